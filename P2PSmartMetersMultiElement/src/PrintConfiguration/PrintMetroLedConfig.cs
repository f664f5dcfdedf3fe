/*
 * Adds to a PDF section a single table row pairing the label "Metro LED Configuration" with a text
 * name for the configured energy type. PrintData, the interface entry point, must run first: it
 * loads mGlobalData from GlobalDataInfo.GlobalDataDic under ProductInfoKey, or uses a new
 * GlobalData when that key is missing, and then calls PrintMetroLedInfo. Each method logs
 * exceptions through Logger and swallows them, so a failure yields a partial table instead of
 * aborting the document.
 */
using System;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;
using Spark.Extensions;
using VelriNex;

namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    public class PrintMetroLedConfig : IPrintConfiguration
    {
        /// <summary>
        /// Only PrintData assigns this. PrintMetroLedInfo dereferences it, so calling that method
        /// directly beforehand throws, and the exception is only logged.
        /// </summary>
        GlobalData mGlobalData;

        #region ISMToolPrintConfiguration Interface Implementation

        /// <summary>
        /// Creates the bordered table with a 9 cm label column and a 3 cm value column. It returns
        /// null if creation fails, which makes the following AddRow throw into the caller's catch.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                MigraDocCore.DocumentObjectModel.Tables.Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(9));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;

                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(3));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            }
            catch (Exception exception)
            {
                Logger.Log("PrintMetroLedConfig", " CreateTableFieldHeader " + exception.Message);
            }
            return table;
        }
        public void PrintMetroLedInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                string EnergyBlinking;

                MigraDocCore.DocumentObjectModel.Tables.Table table = this.CreateTableFieldHeader(section);

                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Metro LED Configuration");

                // Codes 0 to 3 map onto import and export of active and reactive energy. Any other
                // value, for example 4 or -1, prints "Unknown type", so every branch assigns the
                // text and the value cell is never left empty.
                switch (mGlobalData.MetroLEDConfig.EnergyType)
                {
                    case 0:
                        EnergyBlinking = "Active Energy Import";
                        break;
                    case 1:
                        EnergyBlinking = "Active Energy Export";
                        break;
                    case 2:
                        EnergyBlinking = "Reactive Energy Import";
                        break;
                    case 3:
                        EnergyBlinking = "Reactive Energy Export";
                        break;
                    default:
                        EnergyBlinking = "Unknown type";
                        break;
                }

                row.Cells[1].AddParagraph(EnergyBlinking);
            }
            catch (Exception exception)
            {
                Logger.Log("PrintMetroLedConfig", " PrintMetroLedInfo " + exception.Message);
            }
        }

        void IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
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

                PrintMetroLedInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMetroLedConfig", "PrintData " + ex.Message);
            }
        }

        #endregion

    }

}
