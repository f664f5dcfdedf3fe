/*
 * Writes the supplier part of the IHD configuration into a PDF section. PrintData first adds a
 * silver "Supplier Information" heading bar, then a two-column table of labelled values taken from
 * GlobalData.IHDConfig. The configuration ID, supplier name and supplier phone rows are always
 * attempted, and a currency row is added only when a currency is configured. Each level catches
 * and logs its exceptions, so a failure skips the rows that follow but keeps those already written
 * and does not stop the report.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using MigraDocCore.DocumentObjectModel.Shapes;
using System.Drawing;
using MultiUtilityPipit.Common;
using Spark.Extensions;
using System.Linq;
namespace MultiUtilityPipit.PrintConfiguration
{
    public class PrintSupplierInformation : IPrintConfiguration
    {
        /// <summary>
        /// Same layout as the product-details table: two 6 cm columns with borders of width 0.75.
        /// Returns null if creating the table throws.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table mytable = null;
            try
            {
                mytable = section.AddTable();
                mytable.Borders.Width = 0.75;

                Column mycolumnLHS = mytable.AddColumn(Unit.FromCentimeter(6));
                mycolumnLHS.Format.Alignment = ParagraphAlignment.Justify;
                mytable.AddColumn(Unit.FromCentimeter(6));
                mycolumnLHS.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintIHDConfig", " CreateTableFieldHeader " + ex.Message);
            }
            return mytable;
        }


        #region Print Section Header
        /// <summary>
        /// Heading bar made of an empty paragraph, then a one-row, one-column 12 cm table shaded
        /// silver that holds the name in bold 8-point text, then another empty paragraph as spacing
        /// before the next table.
        /// </summary>
        private void CreateSubSectionHeader(string AHeaderName, Section section)
        {

            try
            {
                // Create the item table

                section.AddParagraph();
                Table MainTable = section.AddTable();
                MainTable.Borders.Width = 0.75;

                MainTable.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Justify;
                Row CRow = MainTable.AddRow();
                CRow.Shading.Color = Colors.Silver;
                Cell cell = CRow.Cells[0];
                cell.Format.Font.Size = 8;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);
                section.AddParagraph();

            }
            catch (Exception ex)
            {
                Logger.Log("PrintIHDConfig", "CreateSubSectionHeader :" + ex.Message);
            }
        }
        #endregion
        public void PrintSupplierInfo(Section section)
        {
            // Printing Header information
            try
            {
                string ConfigId, SupplierCode, SupplierPhone, Currency;
                Table mytable = null;

                mytable = CreateTableFieldHeader(section);
                Row Row1 = mytable.AddRow();
                Row1.Cells[0].AddParagraph("Configuration ID");

                ConfigId = GlobalData.IHDConfig.ConfigurationID.ToString();
                Row1.Cells[1].AddParagraph(ConfigId);

                Row Row2 = mytable.AddRow();
                Row2.Cells[0].AddParagraph("Supplier Name");

                // Matches the stored supplier code against the Value of each name/value pair and
                // prints that pair's Name. First throws when no pair matches, which ends the
                // method before the phone and currency rows and leaves only the configuration ID
                // row.
                var Selectedname = CommonFunctions.GetSupplierSelectionNameValues().First(f => f.Value == (int)GlobalData.IHDConfig.SupplierCode);
                SupplierCode = Selectedname.Name;

                Row2.Cells[1].AddParagraph(SupplierCode);

                Row Row3 = mytable.AddRow();
                Row3.Cells[0].AddParagraph("Supplier Phone Number/Text Message");

                SupplierPhone = GlobalData.IHDConfig.SuppliePhoneNo;
                Row3.Cells[1].AddParagraph(SupplierPhone);

                // Without a configured currency the table ends after three rows.
                if (GlobalData.IHDConfig.IsCurrencyConfigured)
                {
                    Row Row4 = mytable.AddRow();
                    Row4.Cells[0].AddParagraph("Currency");

                    Currency = GlobalData.IHDConfig.CurrencyCode.ToString();
                    Row4.Cells[1].AddParagraph(Currency);
                }
            }

            catch (Exception ex)
            {
                Logger.Log("PrintIHDConfig", " PrintSupplierInfoTable " + ex.Message);
            }

        }

        void IPrintConfiguration.PrintData(Section PdfSection)
        {try
            {
                // The heading must come before the table, since both append to the end of the same
                // section in call order.
                CreateSubSectionHeader("Supplier Information", PdfSection);
                PrintSupplierInfo(PdfSection);
            }

            catch (Exception ex)
            {
                Logger.Log("PrintIHDConfig", "PrintData " + ex.Message);
            }


        }


    }

}
