/*
 * Prints the configuration name as a single labelled row of a two-column table. PrintData loads
 * mGlobalData from the shared dictionary, or a default GlobalData. PrintConfigurationNameinfo then
 * reads ConfigurationNameConfig.configname into the value cell. Failures are logged, not rethrown.
 */
using Spark.Extensions;
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using LibertyMeters.Common;

namespace LibertyMeters.PrintConfiguration
{
    public class PrintConfigurationName : IPrintConfiguration
    {
        #region Private Members
        /// <summary>
        /// Assigned by PrintData just before PrintConfigurationNameinfo reads it.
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
                PrintConfigurationNameinfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintConfigurationName", "PrintData " + ex.Message);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Creates the bordered 7 cm / 5 cm table. It returns null if creation throws, which makes
        /// the caller's AddRow fail into its catch block.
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
                Logger.Log("PrintConfigurationName", " CreateTableFieldHeader "+ex.Message);
            }
            return table;
        }
        public void PrintConfigurationNameinfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Configuration Name");
                // The value shown is whatever configname.ToString() returns. If reading it throws,
                // the label cell has already been added and the row stays without a value.
                row.Cells[1].AddParagraph(mGlobalData.ConfigurationNameConfig.configname.ToString());
            }
            catch (Exception ex)
            {
                // Logged under the method's name instead of the class-name tag used in PrintData,
                // so log searches need both tags.
                Logger.Log("PrintConfigurationNameinfo", " PrintConfigurationNameinfo "+ex.Message);
            }
        }
        #endregion
    }
}
