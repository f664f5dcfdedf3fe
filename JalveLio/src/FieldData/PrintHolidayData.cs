/*
 * Prints holiday records as one five-column table. A light-yellow header row holds the resource
 * labels, then each holiday gets a row with serial number, day and month, apply-to text, day type
 * and the value of FDOW. PrintData loads the label dictionary and calls PrintHolidaytable, which
 * builds the header through CreateTableForHoliday and adds rows in list order. None of these
 * methods catches exceptions, so a missing label key or a failed lookup reaches the caller.
 */
#region NameSpace

using System.Collections.Generic;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Reflection;
using MigraDocCore.DocumentObjectModel;
using Spark.Extensions;
using VelriNex;
using PririNo;
using JalveLio.Interface;

#endregion

namespace JalveLio.FieldData
{
    public class PrintHolidayData : IPrintConfiguration
    {
        /// <summary>
        /// The column widths add up to 13.5 cm. The header row is added here, so the table has it
        /// even when there are no holidays.
        /// </summary>
        private Table CreateTableForHoliday(Section section, Dictionary<string, string> commondicAttribute)
        {
            Table table = section.AddTable();            
            table.Borders.Width = 0.75;
            //for print
            Column column = table.AddColumn(Unit.FromCentimeter(1));
            
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.5));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(4));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(4));
            column.Format.Alignment = ParagraphAlignment.Justify;
            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;
            row.Cells[0].AddParagraph(commondicAttribute["colSNo"].ToString());
            row.Cells[1].AddParagraph(commondicAttribute["lblholidayDate"].ToString());
            row.Cells[2].AddParagraph(commondicAttribute["colApplyTo"].ToString());
            row.Cells[3].AddParagraph(commondicAttribute["colDaytype"].ToString());
            row.Cells[4].AddParagraph(commondicAttribute["lblHolidaystart"].ToString());
                          
            return table;
        }

        private void PrintHolidaytable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            Cell cell;
            int applyTypeCode = 0;
            Row row;
            Table PDFTable = CreateTableForHoliday(section, commondicAttribute);

            // An empty holiday list leaves only the header row.
            for (int iHolidayCount = 0; iHolidayCount < AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.Count; iHolidayCount++)
            {
                // The apply-to description is turned into its code. Code 1 prints the description
                // alone; any other code appends a dash and the year of the holiday date.
                applyTypeCode = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjHolidayDates.FObjListApplyType, AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[iHolidayCount].FApplyYr);

                row = PDFTable.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = false;
                cell.Format.Font.Color = Colors.Black;
                // Serial numbers start at 1, following the list index.
                cell.AddParagraph((iHolidayCount + 1).ToString());
                cell = row.Cells[1];
                // "dd-MMMM" prints the day and the full month name in the current culture, and
                // leaves out the year.
                cell.AddParagraph(AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[iHolidayCount].Fdtholiday.ToString("dd-MMMM"));
                cell = row.Cells[2];
                if (applyTypeCode == 1)
                {
                    cell.AddParagraph(AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[iHolidayCount].FApplyYr);
                }
                else
                {
                    cell.AddParagraph(AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[iHolidayCount].FApplyYr + "-" + AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[iHolidayCount].Fdtholiday.Year.ToString());
                }
                cell = row.Cells[3];
                cell.AddParagraph(AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[iHolidayCount].FDayType.ToString());
                cell = row.Cells[4];
                cell.AddParagraph(AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[iHolidayCount].FDOW);                    
            }
        }

        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        {
            Dictionary<string, string> commondicAttribute;
            PrintUtility objPrintUtility = new PrintUtility();
            commondicAttribute = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
            PrintHolidaytable(AObjCfgData, PDFSection, commondicAttribute);            
        }
    }
}
