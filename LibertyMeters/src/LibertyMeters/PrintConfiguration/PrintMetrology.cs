/*
 * Renders the metrology LED settings as a two-column table of bold labels and values in a MigraDoc
 * section. PrintData, the interface entry point, takes the shared GlobalData stored under the
 * product key, or a new GlobalData when that key is absent, keeps it in mGlobalData, then calls
 * PrintMetroLEDInfo. PrintMetroLEDInfo gets its table from CreateTableFieldHeader and adds three
 * rows, the third chosen by the secondary LED type. Each method catches and logs its own
 * exceptions, so a failure cuts the table short instead of reaching the caller.
 */
using LibertyMeters.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System;

namespace LibertyMeters.PrintConfiguration
{
    /// <summary>
    /// Prints the primary LED energy, the secondary LED mode and either its energy or its reset
    /// method.
    /// </summary>
    public class PrintMetrology : IPrintConfiguration
    {
        /// <summary>
        /// Set only by PrintData, so PrintMetroLEDInfo needs PrintData to have run first; otherwise
        /// its first read of this field throws and is logged.
        /// </summary>
        private GlobalData mGlobalData;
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
                    // With no stored entry, the rows print whatever values a new GlobalData holds.
                    mGlobalData = new GlobalData();
                }
                PrintMetroLEDInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintPTime", "PrintData " + ex.Message);
            }
        }
        /// <summary>
        /// Builds an empty bordered table of a 7 cm label column and a 5 cm value column; if adding
        /// it throws, null is returned and the caller's first AddRow throws into its own catch.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                //Create the table                
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                //2st Col
                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintPTime", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }
        public void PrintMetroLEDInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                string strPropertyValue, tVal2, strPro, pVal;
                Table table = CreateTableFieldHeader(section);

                // Rows are added in a fixed order: primary energy, secondary mode, then one row
                // that depends on that mode.
                Row nnRow = table.AddRow();
                Cell nCell = nnRow.Cells[0];
                nCell.Format.Font.Bold = true;
                nCell.AddParagraph("Energy Configuration for Primary LED");
                // The index selects from Energies and must be within its bounds, otherwise the
                // exception ends the table after the first label.
                strPropertyValue = mGlobalData.Energies[mGlobalData.MetrLEDConfig.PrimaryLEDEngyIndex].ToString();
                nnRow.Cells[1].AddParagraph(strPropertyValue);

                tVal2 = "";
                Row pNRow = table.AddRow();
                Cell pCell = pNRow.Cells[0];
                pCell.Format.Font.Bold = true;
                pCell.AddParagraph("Set Secondary LED Functionality");
                // Type 0 means metrological LED; any other value is printed as event mode.
                if (mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDConfigtype == 0)
                {
                    tVal2 = "as Metrological LED";
                }
                else
                {
                    tVal2 = "as Event";
                }
                pNRow.Cells[1].AddParagraph(tVal2);

                // Exactly one follow-up row is added, chosen by the same type test as above.
                if (mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDConfigtype == 0)
                {
                    Row pRow = table.AddRow();
                    Cell pCellV = pRow.Cells[0];
                    pCellV.Format.Font.Bold = true;
                    pCellV.AddParagraph("Energy Configuration for Secondary LED");
                    // This index must also be within Energies; for example, with four entries,
                    // index 4 throws after the label is written, leaving the value cell empty.
                    strPro = mGlobalData.Energies[mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDEngyIndex].ToString();
                    pRow.Cells[1].AddParagraph(strPro);

                }
                else
                {
                    Row naRow = table.AddRow();
                    Cell naCell = naRow.Cells[0];
                    naCell.Format.Font.Bold = true;
                    naCell.AddParagraph("Secondary LED (as Event) Reset Method");
                    // Reset method 0 prints the first wording; every other value prints the
                    // second.
                    if (mGlobalData.MetrLEDConfig.secLEDconfig.ResetMethod == 0)
                    {
                        pVal = "OFF After Event Restored";
                    }
                    else
                    {
                        pVal = "OFF After Event Restored and Event Read";
                    }
                    naRow.Cells[1].AddParagraph(pVal);
                }
            }
            catch (Exception ex)
            {
                // Rows added before the exception stay in the section, so the printed table can be
                // partial.
                Spark.Extensions.Logger.Log("PrintPTime", " PrintPTime " + ex.Message);
            }
        }
    }
}
