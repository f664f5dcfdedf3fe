/*
 * Renders the billing-date configuration into a MigraDoc section as bordered tables. PrintData
 * loads the localized labels, always writes the billing-record table, and then adds a billing-time
 * table only when the meter type, the options flag and a non-empty record list all allow it. Both
 * table builders read their header text from the shared label dictionary, so a missing key throws.
 * Any exception is logged and swallowed, which can leave a partly built table in the section.
 */
using System;
using System.Collections.Generic;
using MigraDocCore.DocumentObjectModel;
using VelriNex;
using PririNo;
using ZalviLin;
using JalveLio.Interface;
using IxmeLio;


using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;

namespace JalveLio.FieldData
{
    public class PrintBillingData : IPrintConfiguration
    {
        /// <summary>
        /// Builds a four-column table with a light-yellow header row of localized labels, then one
        /// row per billing record in list order. Each row holds a serial number, the bill day and
        /// month, the apply type and the day-of-week type.
        /// </summary>
        private void PrintBillingtable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(1));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(4));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(4));
            column.Format.Alignment = ParagraphAlignment.Justify;


            Row row;
            row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;

            Cell cell = row.Cells[0];
            cell.AddParagraph(commondicAttribute["SerielNo"].ToString());
            cell = row.Cells[1];
            cell.AddParagraph(commondicAttribute["BillingPage"].ToString());
            cell = row.Cells[2];
            cell.AddParagraph(commondicAttribute["Apply"].ToString());
            cell = row.Cells[3];
            cell.AddParagraph(commondicAttribute["BillStart"].ToString());
           
            // Holds the parameter code found by matching the record's FApplyType text against the
            // descriptions in FObjListBillingApply; it is recomputed for every record.
            int type = 0;
           
            for (int i = 0; i < AObjCfgData.FObjBillingDates.FObjListBillingrecord.Count; i++)
            {
                type = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjBillingDates.FObjListBillingApply, AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FApplyType);
                
                row = table.AddRow();

                cell = row.Cells[0];
                // Serial numbers are 1-based, so the first record prints "1".
                cell.AddParagraph((i+1).ToString());
                cell = row.Cells[1];
                
                // "dd-MMMM" prints a two-digit day and the full month name in the current culture,
                // for example "05-March"; the year is left out here.
                cell.AddParagraph(AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FBillDate.ToString("dd-MMMM"));
                cell = row.Cells[2];
                // Code 1 prints the apply type alone. Any other code prints the apply type, a
                // hyphen and the bill date's four-digit year.
                if (type == 1)
                {
                    cell.AddParagraph(AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FApplyType);
                }
                else
                {
                    cell.AddParagraph(AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FApplyType + "-" + AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FBillDate.Year.ToString());
                }
                cell = row.Cells[3];
                cell.AddParagraph(AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FDOWType);
            }
          
        }
        /// <summary>
        /// Adds a blank paragraph so this table sits apart from the billing table, then a
        /// two-column table with a single label/value row.
        /// </summary>
        private void PrintBillingTime(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            section.AddParagraph();
            Table BillingTimeTable = section.AddTable();
            BillingTimeTable.Borders.Width = 0.75;

            Column column = BillingTimeTable.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Justify;

            BillingTimeTable.AddColumn(Unit.FromCentimeter(4));
            column.Format.Alignment = ParagraphAlignment.Justify;

            Row row;
            row = BillingTimeTable.AddRow();

            row.Cells[0].AddParagraph(commondicAttribute["PrintBilTime"].ToString());
            Cell cell = row.Cells[1];
            // FBillingTime is split into hours and minutes. For example, 390 gives 390/60 = 6 and
            // 390%60 = 30, which prints as "6   " followed by the hours label, then "30  " and the
            // minutes label.
            int billtime = AObjCfgData.FObjBillingDates.FBillingTime;
            cell.AddParagraph((billtime / 60).ToString() + "   " + commondicAttribute["BillingDateHrs"].ToString() + (billtime % 60).ToString() + "  " + commondicAttribute["BillingDateMins"].ToString());

        }
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        { 
            try
            {
                PrintUtility printUtility = new PrintUtility();
                // The labels come from the embedded resource set
                // "JalveLio.Resources.PrintConfigResource" in the assembly named "JalveLio". They
                // are reloaded on every call.
                Dictionary<string, string> DictionaryAttribute = printUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", System.Reflection.Assembly.Load("JalveLio"));
                PrintBillingtable(AObjCfgData, PDFSection, DictionaryAttribute);

                // The billing time is skipped for meter type 4, when bill time is not supported,
                // or when there are no billing records.
                if(AObjCfgData.FObjMasterConfig.DLMSMeterType != 4)
                    if (AObjCfgData.FObjBillingDates.FObjOptions.FIsBillTimeSupported == true && AObjCfgData.FObjBillingDates.FObjListBillingrecord.Count > 0)
                    {
                        PrintBillingTime(AObjCfgData, PDFSection, DictionaryAttribute);
                    }
            }
            catch (Exception e)
            {
                // The error is only logged, so the caller gets no signal that the section is
                // incomplete.
                Logger.Log("PrintBillingData", "PrintData :" + e.Message);
                
            }
        }
    }
}
