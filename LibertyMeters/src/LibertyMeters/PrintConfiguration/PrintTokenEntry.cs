/*
 * Writes the stored token-entry timeout into a PDF section as a one-row, two-column table.
 * PrintData picks the GlobalData under ProductInfoKey, or a new one when none is stored, into
 * mGlobalData. It then calls PrintTokenEntryInfo, which takes its table from
 * CreateTableFieldHeader and fills the single row. An exception in any step is logged and stops
 * only this table.
 */
using System;
using LibertyMeters.Common;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;

namespace LibertyMeters.PrintConfiguration
{
    /// <summary>
    /// Prints a single row holding the keypad token-entry timeout in seconds.
    /// </summary>
    public class PrintTokenEntry : IPrintConfiguration
    {
        /// <summary>
        /// This is reassigned on every PrintData call, so each print reflects the dictionary at
        /// that moment. PrintTokenEntryInfo relies on it being set first.
        /// </summary>
        GlobalData mGlobalData;

        /// <summary>
        /// If no product data is stored, a default GlobalData is printed. Exceptions are only
        /// logged, so the report continues without this table.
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
                PrintTokenEntryInfo(PdfSection);
            }
            catch (Exception Ex)
            {
                Logger.Log("PrintTokenEntry", "PrintData " + Ex.Message); 
            }
        }

        /// <summary>
        /// Returns null after logging if the table cannot be built. That makes the AddRow in
        /// PrintTokenEntryInfo throw into its catch, with no row added.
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
                Logger.Log("PrintTokenEntry", " CreateTableFieldHeader " + Ex.Message);
            }
            return table;
        }

        public void PrintTokenEntryInfo(Section section)
        {

            try
            {
                Table table = CreateTableFieldHeader(section);

                // The label is written before the value is read, so a null mGlobalData or
                // TokenConfig leaves this row with a label and an empty value cell.
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Time Out Of Token Entry On Keypad (Sec)");

                string data;
                // The timeout is printed as stored, with no resolution scaling.
                data = mGlobalData.TokenConfig.KeyPadTimeOut.ToString();
                row.Cells[1].AddParagraph(data);

            }
            catch (Exception Ex)
            {
                Logger.Log("PrintTokenEntry", " PrintTokenEntry " + Ex.Message); 
            }
        }

    }
}
