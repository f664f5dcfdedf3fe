/*
 * Adds a bordered four-column table of daylight-saving periods to a PDF section. PrintData,
 * reached through IPrintConfiguration, loads the GlobalData stored under ProductInfoKey in the
 * shared GlobalDataInfo dictionary into mGlobalData, or a new GlobalData when that key is absent.
 * PrintDSTInfo then writes a shaded heading row and one row per entry of DSTConfig.DstSets. Each
 * method catches and logs its own exceptions, so a failure part-way leaves the rows already added
 * in the section.
 */
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;
using Spark.Extensions;

namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    /* This class prints DST info*/

    public class PrintDSTConfig : IPrintConfiguration
    {

        /// <summary>
        /// Set by PrintData before PrintDSTInfo runs. PrintDSTInfo reads it without a null check,
        /// so calling it first throws, and that exception is caught and logged.
        /// </summary>
        private GlobalData mGlobalData;

        /// <summary>
        /// Creates 1, 4, 4 and 3 cm columns and the light-yellow heading row. If AddTable fails it
        /// returns null, and the caller's AddRow then throws into the caller's catch.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(1));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Left;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("SNo");
                row.Cells[1].AddParagraph("Start Time (UTC)");
                row.Cells[2].AddParagraph("End Time (UTC)");
                row.Cells[3].AddParagraph("DST Shift");

            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDSTConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintDSTInfo(Section section)
        {
            try
            {
                // The serial number starts at 1 and rises by one per set, so it always equals i +
                // 1.
                int sNo = 1;
                Table table = CreateTableFieldHeader(section);
                for (int i = 0; i < mGlobalData.DSTConfig.DstSets.Length; i++)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph(sNo++.ToString());
                    row.Cells[1].AddParagraph(mGlobalData.DSTConfig.DstSets[i].DstStartTime.ToString("dd-MMM-yyyy HH:mm"));
                    row.Cells[2].AddParagraph(mGlobalData.DSTConfig.DstSets[i].DstEndTime.ToString("dd-MMM-yyyy HH:mm"));
                    // The shift is divided by 60 to give minutes, then split into hours and
                    // minutes. Integer division truncates toward zero, so 3600 gives 60 and
                    // "+01:00", -5400 gives -90 and "-01:30", and 30 gives 0 and "+00:00".
                    int totalminutes = Convert.ToInt32(mGlobalData.DSTConfig.DstSets[i].DstShift) / (60);
                    string format = "{0}{1}:{2}";
                    // Zero counts as positive. The sign is kept apart because hours and minutes
                    // come from the absolute value, each padded to two digits by "D2".
                    string signal = totalminutes >= 0 ? "+" : "-";
                    string hour = (Math.Abs(totalminutes) / 60).ToString("D2");
                    string min = (Math.Abs(totalminutes) % 60).ToString("D2");
                    row.Cells[3].AddParagraph(string.Format(format, signal, hour, min));
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDSTConfig", " PrintDSTInfo " + ex.Message);
            }

        }
 
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey]; //pass test data from project
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintDSTInfo(PdfSection);
            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDSTConfig", "PrintData " + ex.Message);
            }
        }

    }
}
