/*
 * Writes the event thresholds and warning limits of the stored product data into a PDF section as
 * a bordered two-column table. PrintData picks the GlobalData under ProductInfoKey, or a new one
 * when none is stored, into mGlobalData, then calls PrintLimitsInfo. That method takes its table
 * from CreateTableFieldHeader and adds one row per limit in a fixed order: earth load, current
 * reverse, the two warning limits, then high and low voltage occurrence and restoration. Power
 * Fail and Magnetic Influence have no rows here. Exceptions are logged under the tag
 * PrintLimitsInfo rather than the class name, and they never reach the caller.
 */
using System;
using LibertyMeters.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;

namespace LibertyMeters.PrintConfiguration
{
    /// <summary>
    /// Prints the threshold table. Event-based rows show "--" when the event is missing from
    /// Events, while the two warning limits always print.
    /// </summary>
    public class PrintThresholdLimits : IPrintConfiguration
    {
        /// <summary>
        /// Holds the data chosen by the latest PrintData. PrintLimitsInfo reads it, so PrintData
        /// must run first; otherwise the first value read throws on null, and that exception is
        /// only logged.
        /// </summary>
        GlobalData mGlobalData;

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // The dictionary is read on every call, so a later print picks up data stored
                // since an earlier one.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintLimitsInfo(PdfSection);
            }
            catch (Exception Ex)
            {
                Logger.Log("PrintLimitsInfo", "PrintData " + Ex.Message); 
            }
        }

        /// <summary>
        /// Uses the same 7 cm label and 5 cm value layout as the other configuration tables. On
        /// failure it logs and returns null, so the first AddRow below throws into the catch of
        /// PrintLimitsInfo.
        /// </summary>
        Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception Ex)
            {
                Logger.Log("PrintLimitsInfo", " CreateTableFieldHeader " + Ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Values print as stored with no resolution scaling, unlike the persistence times, and the
        /// units are the percentages named in the labels.
        /// </summary>
        public void PrintLimitsInfo(Section section)
        {

            try
            {
                // If the table is null, the first AddRow throws and no row is added. If Events is
                // null, Array.IndexOf throws after the first label is written, so that row has no
                // value. Either way the rest of the table is skipped and the error is only logged.
                Table table = CreateTableFieldHeader(section);

                Row row = new Row(); ;
                Cell cell = new Cell(); ;

                string data = "";

                // Earth Load Occ

                row = table.AddRow();
                Cell cell1 = row.Cells[0];
                cell1.Format.Font.Bold = true;
                cell1.AddParagraph("Earth Load Threshold (% of Ibasic)");
                // This uses the same exact, case-sensitive event names as the persistence-time
                // table, so both reports hide the same events.
                if(System.Array.IndexOf(mGlobalData.Events, "Earth Load") > -1)
                {
                    data = mGlobalData.ThresholdConfig.EarthLoad.ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                //Current Revrsal Occ

                row = table.AddRow();
                Cell cell2 = row.Cells[0];
                cell2.Format.Font.Bold = true;
                cell2.AddParagraph("Current Reversal Threshold (% of Ibasic)");

                // The event is matched as "Current Reverse", not the "Current Reversal" wording of
                // the label, so the name in Events must use the shorter form.
                if (System.Array.IndexOf(mGlobalData.Events, "Current Reverse") > -1)
                {
                    data = mGlobalData.ThresholdConfig.CTReversal.ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                //High Load Warning Limit

                row = table.AddRow();
                Cell cell3 = row.Cells[0];
                cell3.Format.Font.Bold = true;
                cell3.AddParagraph("High Load Warning Limit (%)");

                // The warning limits do not depend on any event and print even when Events is
                // empty.
                data = mGlobalData.ThresholdConfig.HLWarning.ToString();
                row.Cells[1].AddParagraph(data);

                // High Current Warning Limit

                row = table.AddRow();
                Cell cell4 = row.Cells[0];
                cell4.Format.Font.Bold = true;
                cell4.AddParagraph("High Current Warning Limit (%)");


                data = mGlobalData.ThresholdConfig.HCWarning.ToString();
                row.Cells[1].AddParagraph(data);


                // High Voltage Occ

                row = table.AddRow();
                Cell cell7 = row.Cells[0];
                cell7.Format.Font.Bold = true;
                cell7.AddParagraph("High Voltage Occurrence Threshold (% of Vnom)");


                // Occurrence and restoration rows test the same event, so both show values or both
                // show "--".
                if (System.Array.IndexOf(mGlobalData.Events, "High Voltage") > -1)
                {
                    data = mGlobalData.ThresholdConfig.HVOcc.ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }
                // High Voltage Res

                row = table.AddRow();
                Cell cell8 = row.Cells[0];
                cell8.Format.Font.Bold = true;
                cell8.AddParagraph("High Voltage Restoration Threshold (% of Vnom)");

                if (System.Array.IndexOf(mGlobalData.Events, "High Voltage") > -1)
                {
                    data = mGlobalData.ThresholdConfig.HVRes.ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Low Voltage Occ

                row = table.AddRow();
                Cell cell9 = row.Cells[0];
                cell9.Format.Font.Bold = true;
                cell9.AddParagraph("Low Voltage Occurrence Threshold (% of Vnom)");

                if (System.Array.IndexOf(mGlobalData.Events, "Low Voltage") > -1)
                {
                    // For example, with "Low Voltage" absent from Events, this row and the next
                    // print "--" whatever LVOcc and LVRes hold.
                    data = mGlobalData.ThresholdConfig.LVOcc.ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Low Voltage Res

                row = table.AddRow();
                Cell cell10 = row.Cells[0];
                cell10.Format.Font.Bold = true;
                cell10.AddParagraph("Low Voltage Restoration Threshold (% of Vnom)");

                if (System.Array.IndexOf(mGlobalData.Events, "Low Voltage") > -1)
                {
                    data = mGlobalData.ThresholdConfig.LVRes.ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

            }
            catch (Exception Ex)
            {
                // Rows added before the failure stay in the section, and only the message text is
                // logged.
                Logger.Log("PrintLimitsInfo", " PrintLimitsInfo " + Ex.Message); 
            }
        }
    }
}
