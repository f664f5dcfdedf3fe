/*
 * Prints the configured SIP and DIP values, labelled in seconds, as two rows of a two-column
 * table. PrintData loads mGlobalData from GlobalDataInfo.GlobalDataDic under ProductInfoKey, or a
 * default GlobalData. It then calls PrintDipSipInfo, which fills a table from
 * CreateTableFieldHeader. Exceptions in each step are logged through Logger.Log and never thrown
 * to the caller.
 */
using Spark.Extensions;
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using LibertyMeters.Common;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintDipSip : IPrintConfiguration
    {
        #region Private Members
        /// <summary>
        /// Set only by PrintData. PrintDipSipInfo reads it without a null check, so calling it
        /// directly first ends in a logged exception.
        /// </summary>
        GlobalData mGlobalData;
        #endregion

        #region public Methods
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
                PrintDipSipInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDipSipInfo", "PrintData " + ex.Message);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Creates the bordered 7 cm / 5 cm table. It returns null after logging if MigraDoc
        /// throws.
        /// </summary>
        Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Right;

                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Right;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDipSipInfo", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        public void PrintDipSipInfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("SIP Configured (Sec)");
                // SIP is printed exactly as stored via ToString, with no unit conversion; the
                // "(Sec)" label is the only unit shown.
                row.Cells[1].AddParagraph(mGlobalData.DipSipConfig.SIP.ToString());

                Row row2 = table.AddRow();
                cell = row2.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("DIP Configured (Sec)");
                // DIP follows the same rule. If SIP's row throws, this row is never added, because
                // one catch covers both rows.
                row2.Cells[1].AddParagraph(mGlobalData.DipSipConfig.DIP.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDipSipInfo", " PrintDipSipInfo " + ex.Message);
            }
        }
        #endregion
    }
}
