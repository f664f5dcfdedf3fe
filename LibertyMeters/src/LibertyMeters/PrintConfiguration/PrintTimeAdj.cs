/*
 * Writes the stored time adjustment setting into a PDF section as a one-row, two-column table.
 * PrintData picks the GlobalData under ProductInfoKey, or a new one when none is stored, and keeps
 * it in mGlobalData. It then calls PrintTimeAdjInfo, which takes its table from
 * CreateTableFieldHeader. Every method logs its own exceptions instead of raising them.
 */
using System;

using LibertyMeters.Common;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;

namespace LibertyMeters.PrintConfiguration
{
   /// <summary>
   /// Prints a single row holding the clock adjustment value in seconds.
   /// </summary>
   public class PrintTimeAdj:IPrintConfiguration
    {
        /// <summary>
        /// PrintData sets this before PrintTimeAdjInfo reads it. A direct call to the public
        /// PrintTimeAdjInfo before that leaves a label row with no value and a logged null error.
        /// </summary>
        GlobalData mGlobalData;

        /// <summary>
        /// If no product data is stored, a default GlobalData is printed instead. Any exception is
        /// logged, not raised.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintTimeAdjInfo(PdfSection);
            }
            catch (Exception Ex)
            {
                Logger.Log("PrintTimeAdj", "PrintData " + Ex.Message); 
            }
        }

        /// <summary>
        /// On failure this logs and returns null, so the AddRow in PrintTimeAdjInfo throws and no
        /// row is written.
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
                Logger.Log("PrintTimeAdj", " CreateTableFieldHeader " + Ex.Message);
            }
            return table;
        }

        public void PrintTimeAdjInfo(Section section)
        {

            try
            {
                Table table = CreateTableFieldHeader(section);

                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Time Adjustment Value (Sec)");

                string data;
                // The value is printed as stored, with no scaling applied.
                data = mGlobalData.TimeAdjConfig.TimeAdjValue.ToString();
                row.Cells[1].AddParagraph(data);

            }
            catch (Exception Ex)
            {
                // The log tag is the class name, and the text carries only the exception message.
                Logger.Log("PrintTimeAdj", " PrintTimeAdj " + Ex.Message); 
            }
        }


    }
}
