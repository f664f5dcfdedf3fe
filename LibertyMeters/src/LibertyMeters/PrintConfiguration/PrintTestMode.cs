/*
 * Adds a bordered two-column table to a PDF section with a bold "Test Mode Validity (Days)" label
 * and its value. The value comes from the product info entry in the shared GlobalDataInfo
 * dictionary, or from a new GlobalData when that key is absent. PrintData must run before
 * PrintTestModeInfo because it sets the field the latter reads. Exceptions are logged, not
 * rethrown.
 */
using LibertyMeters.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;
using System;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintTestMode : IPrintConfiguration
    {
        #region Fields
        /// <summary>
        /// Set by PrintData and read by PrintTestModeInfo; it stays null until PrintData has run.
        /// </summary>
        private GlobalData mGlobalData;
        #endregion Fields

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                else
                    mGlobalData = new GlobalData();

                PrintTestModeInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTestMode", "PrintData " + ex.Message);
            }

        }

        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column fcolumn = table.AddColumn(Unit.FromCentimeter(7));
                fcolumn.Format.Alignment = ParagraphAlignment.Justify;
                Column fcolumn1 = table.AddColumn(Unit.FromCentimeter(5));
                fcolumn.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTestMode", " CreateTableFieldHeader " + ex.Message);
            }
            // If AddTable throws, this returns null, so the caller's AddRow throws and is logged
            // there.
            return table;
        }

        public void PrintTestModeInfo(Section section)
        {
            try
            {
                Row row = CreateTableFieldHeader(section).AddRow();
                Cell mCell = row.Cells[0];
                mCell.Format.Font.Bold = true;
                mCell.AddParagraph("Test Mode Validity (Days)");
                // Cells[1] exists because the table was built with two columns, and each new row
                // gets one cell per column.
                row.Cells[1].AddParagraph(mGlobalData.TestModeConfig.ValidityInDays.ToString());

            }
            catch (Exception ex)
            {
                Logger.Log("PrintTestMode", " PrintTestMode " + ex.Message);
            }
        }
    }
}
