/*
 * Prints the default tariff index as one labelled row. PrintData picks mGlobalData from
 * GlobalDataInfo.GlobalDataDic by ProductInfoKey, or a new GlobalData. PrintDefTarIndexInfo then
 * writes DfTarIndex into a table built by CreateTableFieldHeader. Exceptions are logged instead of
 * propagated.
 */
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using LibertyMeters.Common;
using Spark.Extensions;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintDefTariffIndex : IPrintConfiguration
    {
        #region Private Members
        /// <summary>
        /// Assigned by PrintData on each call; it is null until then.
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
                PrintDefTarIndexInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDefTarIndexInfo", "PrintData " + ex.Message);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Bordered table with a 7 cm label column and a 5 cm value column. It returns null after
        /// logging on failure.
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
                Logger.Log("PrintDefTarIndexInfo", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        public void PrintDefTarIndexInfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Default Tariff Index");
                // DfTarIndex is stored zero-based and shown one-based: a stored 0 prints 1 and a
                // stored 3 prints 4.
                row.Cells[1].AddParagraph((mGlobalData.DfTarIndex + 1).ToString());
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDefTarIndexInfo", " PrintDefTarIndexInfo "+ex.Message);
            }
        }
        #endregion
    }
}
