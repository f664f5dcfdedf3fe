/*
 * Writes the product identification block of a PDF report as a bordered two-column table. Its
 * label/value rows give family name, meter type, version, program name and element type. PrintData
 * loads the shared GlobalData for ProductInfoKey into mGlobalData, or a new GlobalData when
 * absent. PrintFieldHeaderInfo then reads the selected-product fields and HardwareType from it.
 * Exceptions are logged, leaving any rows already added.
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
    /// <summary>
    /// This class prints Field Header info
    /// </summary>
    public class PrintFieldHeaderData : IPrintConfiguration
    {

        /// <summary>
        /// Set by PrintData, and PrintFieldHeaderInfo relies on it being set before it runs.
        /// </summary>
        private GlobalData mGlobalData;

        /// <summary>
        /// Two 6 cm columns with no heading row. It returns null if AddTable fails, and the
        /// caller's AddRow then throws into the caller's catch.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Left;
                table.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Left;

            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintFieldHeaderInfo(Section section)
        {
            try
            {
                Table table= CreateTableFieldHeader(section);

                // Each row reuses the row and cell variables in three steps: add the row, write
                // the label in cell 0, then write the value in cell 1.
                Row row = table.AddRow();
                Cell cell = row.Cells[0];
                cell.AddParagraph("Family Name");
                string selectedProductName = mGlobalData.selectedproductname;
                cell = row.Cells[1];
                cell.AddParagraph(selectedProductName);

                row = table.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Meter Type");
                 cell = row.Cells[1];
                // Type 1 prints "E Meter" and type 2 prints "G Meter". Any other value adds
                // nothing, leaving the value cell empty.
                switch (mGlobalData.selectedproducttype)
                {
                    case 1:
                        cell.AddParagraph("E Meter");
                        break;
                    case 2:
                        cell.AddParagraph("G Meter");
                        break;
                }
                row = table.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Version");
                string strProudctVersion = mGlobalData.selectedproductversion;
                cell = row.Cells[1];
                cell.AddParagraph(strProudctVersion);

                row = table.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Program Name");
                string strProudctClem = mGlobalData.selectedproductclem;
                cell = row.Cells[1];
                cell.AddParagraph(strProudctClem);

                row = table.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Element Type");
                string elementType;
                // The four listed 211 and 215 types map to Single-Element, Sprint231 maps to
                // Multi-Element, and both ICredit511 types map to Twin-Element. Any other
                // HardwareType also prints Single-Element through the default case.
                switch (mGlobalData.HardwareType)
                {
                    case HardwareType.Sprint211WithoutAux:
                    case HardwareType.Sprint211WithAux:
                    case HardwareType.Premier211:
                    case HardwareType.Sprint215WithAux:
                        elementType = "Single-Element";
                        break;
                    case HardwareType.Sprint231:
                        elementType = "Multi-Element";
                        break;
                    case HardwareType.ICredit511WithRCR:
                    case HardwareType.ICredit511WithoutRCR:
                        elementType = "Twin-Element";
                        break;
                    default:
                        elementType = "Single-Element";
                        break;
                }
                 cell = row.Cells[1];
                cell.AddParagraph(elementType);

            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " PrintFieldHeaderInfo " + ex.Message);
            }

        }


       /// <summary>
       /// Loads the shared data before printing. A missing ProductInfoKey gives a new GlobalData,
       /// whose fields are then printed as they are.
       /// </summary>
       void IPrintConfiguration.PrintData(Section PDFSection)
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
                PrintFieldHeaderInfo(PDFSection);
            }
            catch (System.Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", "PrintData " + ex.Message);
            }

        }

    }
}
