/*
 * Renders the daylight-saving settings of a configuration into a MigraDoc section. The interface
 * entry point loads caption strings from the assembly's resources and then builds two things in
 * order: a four-column table of DST periods, and, when the options allow it, a two-column Yes/No
 * table for the logger-event setting. Which period rows appear depends on the meter type and on
 * whether any record starts exactly at a fixed date. The logger-event part catches and logs its
 * own exceptions. Failures in resource loading or in the period table reach the caller and stop
 * the second table from being added.
 */
using JalveLio.Interface;
using Spark.Extensions;
using System.Collections.Generic;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using System;
using System.Reflection;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Linq;

namespace JalveLio.FieldData
{
    public class PrintDSTData : IPrintConfiguration
    {
        /// <summary>
        /// Explicit interface implementation, so it can only be called through IPrintConfiguration.
        /// The caption dictionary is loaded once and used only by the period table. There is no try
        /// block, so a missing caption key or null DST data throws out of this method before
        /// PrintDSTforLoggerEvent runs.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section PDFSection)
        {
            PrintUtility objPrintUtility = new PrintUtility();
            Dictionary<string, string> dictionery = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
            PrintDSTtable(AObjCfgData, PDFSection, dictionery);
            PrintDSTforLoggerEvent(AObjCfgData, PDFSection);
        }
        private void PrintDSTtable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            // Four columns of 1 + 5 + 5 + 2.5 = 13.5 cm hold the serial number, start, end and
            // offset. The shaded header row is filled from caption keys, and a key that is absent
            // from the dictionary throws KeyNotFoundException out of the method.
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            Column colFormat = table.AddColumn(Unit.FromCentimeter(1));
            colFormat.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(5));
            colFormat.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(5));
            colFormat.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(2.5));
            colFormat.Format.Alignment = ParagraphAlignment.Justify;

            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;

            row.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
            row.Cells[1].AddParagraph(commondicAttribute["colStartDate.Text"].ToString());
            row.Cells[2].AddParagraph(commondicAttribute["colEndDate.Text"].ToString());
            row.Cells[3].AddParagraph(commondicAttribute["DSTOffset"].ToString());

            // Day and month are both 1, so the parse gives the same value whatever day/month order
            // the current culture uses.
            DateTime Tempdate = Convert.ToDateTime("1/1/1988 00:00:00");
            ConfigurationData.DSTDateRecord StartDate;
            // FirstOrDefault yields null when no record has exactly this start date, time
            // included, and also when the list is empty.
            StartDate = AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Where(m => m.FDSTStartDate == Tempdate).FirstOrDefault();
            // For meter type 4, period rows are written only when no record matched. If one did
            // match, the table ends up with just its header row.
            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
            {
                if (StartDate == null)
                {
                    for (int i = 0; i < AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Count; i++)
                    {
                        Row row1 = table.AddRow();
                        row1.Cells[0].AddParagraph((i + 1).ToString());
                        // The format gives a two-digit day, the full month name in the current
                        // culture, a four-digit year and a 24-hour time. Serial numbers in the
                        // first column count from 1 in list order.
                        row1.Cells[1].AddParagraph(AObjCfgData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTStartDate.ToString("dd-MMMM-yyyy HH:mm"));
                        row1.Cells[2].AddParagraph(AObjCfgData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTEndDate.ToString("dd-MMMM-yyyy HH:mm"));
                        row1.Cells[3].AddParagraph(AObjCfgData.FObjDSTDates.FObjListDSTDateRecord[i].FEndOffset);
                    }
                    return;
                }
            }
            else
            {
                // For every other meter type, each record is listed whatever the lookup above
                // found. An empty list leaves only the header row.
                for (int i = 0; i < AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Count; i++)
                {
                    Row row1 = table.AddRow();
                    row1.Cells[0].AddParagraph((i + 1).ToString());
                    row1.Cells[1].AddParagraph(AObjCfgData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTStartDate.ToString("dd-MMMM-yyyy HH:mm"));
                    row1.Cells[2].AddParagraph(AObjCfgData.FObjDSTDates.FObjListDSTDateRecord[i].FDSTEndDate.ToString("dd-MMMM-yyyy HH:mm"));
                    row1.Cells[3].AddParagraph(AObjCfgData.FObjDSTDates.FObjListDSTDateRecord[i].FEndOffset);
                }
            }
        }

        private void PrintDSTforLoggerEvent(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                // If FObjOptions or FObjDSTDates is null, the resulting exception is caught below
                // and logged, and no sub-table is added.
                if (AObjCfgData.FObjDSTDates.FObjOptions.FIsDSTForLoggerEventSupported == true)
                {

                    section.AddParagraph();
                    Table Subtable = CreateTableDST(section);
                    string TempEnableDST;
                    // Only an exact true prints "Yes". Anything else prints "No".
                    if (AObjCfgData.FObjDSTDates.FIsSelDSTLoggerEvnt == true)
                    {
                        TempEnableDST = "Yes";
                    }
                    else
                    {
                        TempEnableDST = "No";
                    }

                    MakeDataRow(Subtable, "Configure DST for Logger, Daily Energy Snap and Events", TempEnableDST);
                    section.AddParagraph();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDSTData", "PrintDSTforLoggerEvent :" + ex.Message);
            }
        }
        /// <summary>
        /// Adds one label/value row and needs a table with at least two columns. If anything
        /// throws, the exception is logged, and a row already added stays in the table, possibly
        /// with empty cells.
        /// </summary>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(Akey);
                row.Cells[1].AddParagraph(AValue);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDSTData", "MakeDataRow" + ex.Message);
            }
        }
        /// <summary>
        /// Two columns of 12 cm and 3 cm hold the long label and its short value. No header row is
        /// added, so the first MakeDataRow call supplies the first line.
        /// </summary>
        private Table CreateTableDST(Section section)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            Column colFormat = table.AddColumn(Unit.FromCentimeter(12));
            colFormat.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(3));
            colFormat.Format.Alignment = ParagraphAlignment.Justify;
            return table;
        }
    }
}
