/*
 * Lists the configured displays in a PDF section as a two-column table of display name and
 * identifier. PrintData loads the shared GlobalData for ProductInfoKey, or a new GlobalData when
 * absent. PrintDisplayConfigInfo then adds one row per entry of
 * ConfigDisplay.DisplayConfigParameter under a shaded heading row. Exceptions are logged, not
 * rethrown.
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
    /*This class prints DisplaysConfiguration info*/

    class PrintDisplayConfiguration : IPrintConfiguration
    {

        /// <summary>
        /// Filled by PrintData and read by PrintDisplayConfigInfo.
        /// </summary>
        private GlobalData mGlobalData;

        /// <summary>
        /// Creates 8.6 cm and 3.3 cm columns and the light-yellow heading row. It returns the table
        /// even if a later step fails, or null if AddTable itself fails.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(8.6));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(3.3));
                column.Format.Alignment = ParagraphAlignment.Left;

                Row row = table.AddRow();
                row.Shading.Color = Colors.LightYellow;
                row.Cells[0].AddParagraph("Display Name");
                row.Cells[1].AddParagraph("Display Identifier");

            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDiplayConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintDisplayConfigInfo(Section section)
        {
            try
            {

                Table table = CreateTableFieldHeader(section);

                // Rows follow array order. An empty array leaves only the heading row. A null
                // entry or field throws, and the catch logs it and ends the loop, keeping the
                // earlier rows.
                for (int i = 0; i < mGlobalData.ConfigDisplay.DisplayConfigParameter.Length; i++)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph(mGlobalData.ConfigDisplay.DisplayConfigParameter[i].Displayname.ToString());
                    row.Cells[1].AddParagraph(mGlobalData.ConfigDisplay.DisplayConfigParameter[i].DisplayIdentifier.ToString());
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDiplayConfig", " PrintDiplayConfigInfo " + ex.Message);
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
                PrintDisplayConfigInfo(PdfSection);
            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintDiplayConfig", "PrintData " + ex.Message);
            }
        }

    }
}
