/*
 * Renders the daylight-saving schedule from the shared GlobalData as a table in a MigraDoc
 * section. PrintData resolves the GlobalData instance into mGlobalData. It then calls
 * PrintDSTInfo, which adds the header table through CreateTableFieldHeader and appends one
 * numbered row per DST set. Each method catches its own exceptions and only logs them, so a
 * failure part way leaves the rows already added in the section.
 */
using GBLiberty112.Classes;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;
using System;

namespace GBLiberty112.PrintConfiguration
{
    public class PrintDSTConfig : IPrintConfiguration
    {
        /// <summary>
        /// Set on each PrintData call and read by PrintDSTInfo, so it must be assigned before that
        /// method runs; otherwise the access throws and the exception is only logged.
        /// </summary>
        GlobalData mGlobalData;

        /// <summary>
        /// Adds the table to the section at once and gives it four columns (1, 4, 4 and 3 cm) plus
        /// a shaded header row. On any exception it logs and returns whatever was assigned, which
        /// may be null.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;

            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(1));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(4));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row HeaderRow = table.AddRow();

                HeaderRow.Shading.Color = Colors.LightYellow;
                HeaderRow.Cells[0].AddParagraph("SNo");
                HeaderRow.Cells[1].AddParagraph("Start Time (UTC)");
                HeaderRow.Cells[2].AddParagraph("End Time (UTC)");
                HeaderRow.Cells[3].AddParagraph("DST Shift");
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDSTConfig", " CreateTableFieldHeader " + ex.Message);                
            }

            return table;
        }

        public void PrintDSTInfo(Section section)
        {
            try
            {
                // Serial numbers start at 1 and count printed rows, separately from the array
                // index i.
                int SNo = 1;
                Table DSTInfo_table = CreateTableFieldHeader(section);

                Row eventRow;

                for (int i = 0; i < mGlobalData.DSTConfig.DstSets.Length; i++)
                {
                    eventRow = DSTInfo_table.AddRow();
                    eventRow.Cells[0].AddParagraph(SNo++.ToString());
                    eventRow.Cells[1].AddParagraph(mGlobalData.DSTConfig.DstSets[i].DstStartTime.ToString("dd-MMM-yyyy HH:mm"));
                    eventRow.Cells[2].AddParagraph(mGlobalData.DSTConfig.DstSets[i].DstEndTime.ToString("dd-MMM-yyyy HH:mm"));
                    // Integer division truncates toward zero, and the result is then split into
                    // hours and minutes: 3600 gives 60 and prints +01:00, -1800 gives -30 and
                    // prints -00:30, and zero prints +00:00.
                    int dstShift = Convert.ToInt32(mGlobalData.DSTConfig.DstSets[i].DstShift) / 60;
                    eventRow.Cells[3].AddParagraph(string.Format("{0}{1}:{2}", dstShift < 0 ? "-" : "+", (Math.Abs(dstShift) / 60).ToString("D2"), (Math.Abs(dstShift) % 60).ToString("D2")));

                }

            }
            catch (Exception ex)
            {
                Logger.Log("PrintDSTConfig", " PrintDSTInfo " + ex.Message);                
            }
        }


        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // Falls back to a default GlobalData when the dictionary has no entry for the
                // product key, so printing is still attempted.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintDSTInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDSTConfig", "PrintData " + ex.Message);                
            }
        }
    }
}
