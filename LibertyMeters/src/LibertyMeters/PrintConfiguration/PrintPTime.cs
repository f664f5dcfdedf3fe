/*
 * Renders a two-column table of persistence-time settings into a MigraDoc section for a
 * configuration printout. PrintData loads the GlobalData stored under the product-info key, or a
 * fresh GlobalData when that key is absent, into the shared mGlobalData field and then calls
 * PrintPTimeInfo, which reads that field. PrintPTimeInfo takes its table from
 * CreateTableFieldHeader and adds eleven rows. Each row pairs a bold label with a configured value
 * scaled by DfResolution, or with "--" when the matching event name is missing from Events. Every
 * method catches and logs its own exceptions, so a failure leaves whatever rows were already added
 * in the section.
 */
using System;

using LibertyMeters.Common;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintPTime : IPrintConfiguration
    {
        /// <summary>
        /// Shared between PrintData, which sets it, and PrintPTimeInfo, which only reads it;
        /// PrintPTimeInfo must therefore run after PrintData has assigned it.
        /// </summary>
        GlobalData mGlobalData;

        /// <summary>
        /// Explicit interface implementation, reachable only through an IPrintConfiguration
        /// reference; the dictionary lookup runs on every call, so each print reflects the
        /// GlobalData stored at that moment.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if(GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                
                PrintPTimeInfo(PdfSection);
            }
            catch(Exception Ex)
            {
                // The exception is logged by message only and not rethrown, so the caller carries
                // on with a section that may hold a partial table.
                Logger.Log("PrintPTime", "PrintData " + Ex.Message); 
            }
        }

        /// <summary>
        /// Adds a table with 0.75-point borders, a 7 cm label column and a 5 cm value column; if
        /// AddTable throws, null is returned and PrintPTimeInfo's first AddRow then fails into its
        /// own catch.
        /// </summary>
        Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                // A bare double converts to a MigraDoc Unit in points.
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception Ex)
            {
                Logger.Log("PrintPTime", " CreateTableFieldHeader " + Ex.Message);
            }
            return table; 
        }
        public void PrintPTimeInfo(Section section)
        {

            try
            {
                Table table = CreateTableFieldHeader(section);

                Row row = new Row(); ;
                Cell cell = new Cell(); ;

                string data = "";


                // Earth Load Occ

                row = table.AddRow();
                // Column 0 holds the bold label and column 1 the value; every block below repeats
                // this layout.
                Cell cell1 = row.Cells[0];
                cell1.Format.Font.Bold = true;
                cell1.AddParagraph("Earth Load Occurrence P-Time (Sec)");

                // Array.IndexOf does an exact, case-sensitive match and returns -1 when the name
                // is absent, which selects the "--" placeholder. A null Events array makes it
                // throw, which ends the method after this label row is added and skips all later
                // rows.
                if(System.Array.IndexOf(mGlobalData.Events, "Earth Load")>-1)
                {
                    // The stored count is multiplied by DfResolution to give seconds for the
                    // label; for example, EarthLoadOcc 6 with DfResolution 5 prints "30".
                    data = (mGlobalData.PTimeConfig.EarthLoadOcc * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                //Earth Load Res

                row = table.AddRow();
                Cell cell2 = row.Cells[0];
                cell2.Format.Font.Bold = true;
                cell2.AddParagraph("Earth Load Restoration P-Time (Sec)");

                // Occurrence and restoration rows for one event test the same event name, so both
                // show values or both show "--".
                if (System.Array.IndexOf(mGlobalData.Events, "Earth Load") > -1)
                {
                    data = (mGlobalData.PTimeConfig.EarthLoadRes * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Current Revrsal Occ

                row = table.AddRow();
                Cell cell3 = row.Cells[0];
                cell3.Format.Font.Bold = true;
                cell3.AddParagraph("Current Reversal Occurrence P-Time (Sec)");

                // The match uses the string "Current Reverse" even though the label says
                // "Reversal"; Events must hold that exact text for the CT reversal values to
                // print.
                if (System.Array.IndexOf(mGlobalData.Events, "Current Reverse") > -1)
                {
                    data = (mGlobalData.PTimeConfig.CTReversalOcc * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Current Reverse Res

                row = table.AddRow();
                Cell cell4 = row.Cells[0];
                cell4.Format.Font.Bold = true;
                cell4.AddParagraph("Current Reversal Restoration P-Time (Sec)");


                if (System.Array.IndexOf(mGlobalData.Events, "Current Reverse") > -1)
                {
                    data = (mGlobalData.PTimeConfig.CTReversalRes * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Power Fail Occ

                row = table.AddRow();
                Cell cell5 = row.Cells[0];
                cell5.Format.Font.Bold = true;
                cell5.AddParagraph("Power Fail Occurrence P-Time (Sec)");


                // Power Fail gets only an occurrence row; no restoration row follows it.
                if (System.Array.IndexOf(mGlobalData.Events, "Power Fail") > -1)
                {
                    data = (mGlobalData.PTimeConfig.PowerFailOcc * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Magnetic Influence Occ

                row = table.AddRow();
                Cell cell6 = row.Cells[0];
                cell6.Format.Font.Bold = true;
                cell6.AddParagraph("Magnetic Influence Occurrence P-Time (Sec)");


                // Both magnetic rows depend on the "Magnetic Influence" entry and read MagnetOcc
                // and MagnetRes.
                if (System.Array.IndexOf(mGlobalData.Events, "Magnetic Influence") > -1)
                {
                    data = (mGlobalData.PTimeConfig.MagnetOcc * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Magnetic Influence Res

                row = table.AddRow();
                Cell cell7 = row.Cells[0];
                cell7.Format.Font.Bold = true;
                cell7.AddParagraph("Magnetic Influence Restoration P-Time (Sec)");


                if (System.Array.IndexOf(mGlobalData.Events, "Magnetic Influence") > -1)
                {
                    data = (mGlobalData.PTimeConfig.MagnetRes * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }


                // High Voltage Occ

                row = table.AddRow();
                Cell cell8 = row.Cells[0];
                cell8.Format.Font.Bold = true;
                cell8.AddParagraph("High Voltage Occurrence P-Time (Sec)");



                // High-voltage rows read the HVOcc and HVRes fields, scaled the same way as the
                // others.
                if (System.Array.IndexOf(mGlobalData.Events, "High Voltage") > -1)
                {
                    data = (mGlobalData.PTimeConfig.HVOcc * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // High Voltage Res

                row = table.AddRow();
                Cell cell9 = row.Cells[0];
                cell9.Format.Font.Bold = true;
                cell9.AddParagraph("High Voltage Restoration P-Time (Sec)");

                if (System.Array.IndexOf(mGlobalData.Events, "High Voltage") > -1)
                {
                    data = (mGlobalData.PTimeConfig.HVRes * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Low Voltage Occ

                row = table.AddRow();
                Cell cell10 = row.Cells[0];
                cell10.Format.Font.Bold = true;
                // The label text, with its double space, is printed exactly as written.
                cell10.AddParagraph("Low  Voltage Occurrence P-Time (Sec)");

                if (System.Array.IndexOf(mGlobalData.Events, "Low Voltage") > -1)
                {
                    data = (mGlobalData.PTimeConfig.LVOcc * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

                // Low Voltage Res

                row = table.AddRow();
                Cell cell11 = row.Cells[0];
                cell11.Format.Font.Bold = true;
                cell11.AddParagraph("Low  Voltage Restoration P-Time (Sec)");

                if (System.Array.IndexOf(mGlobalData.Events, "Low Voltage") > -1)
                {
                    // This is the last row, so the table always ends with Low Voltage restoration
                    // when no exception occurs earlier.
                    data = (mGlobalData.PTimeConfig.LVRes * mGlobalData.DfResolution).ToString();
                    row.Cells[1].AddParagraph(data);
                }
                else
                {
                    row.Cells[1].AddParagraph("--");
                }

            }
            catch (Exception Ex)
            {
                // Any failure part-way through leaves the rows added so far in the section; the
                // error is only logged.
                Logger.Log("PrintPTime", " PrintPTime " + Ex.Message); 
            }
        }
    }
}
