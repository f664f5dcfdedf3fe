/*
 * Adds a product-details table to a PDF section. The table is a bordered grid of two 6 cm columns,
 * and each row pairs a label with the selected product's family name, type or version read from
 * GlobalData. The explicit IPrintConfiguration.PrintData entry point forwards to
 * PrintFieldHeaderInfo. Each level catches and logs its own exceptions instead of rethrowing, so a
 * failure keeps the rows already added and the report goes on.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using MigraDocCore.DocumentObjectModel.Shapes;
using MultiUtilityPipit.Common;
using Spark.Extensions;
namespace MultiUtilityPipit.PrintConfiguration
{
    public class PrintFieldHeaderData : IPrintConfiguration
    {

        /// <summary>
        /// Builds the empty table with borders of width 0.75. Its two 6 cm columns make 12 cm, the
        /// same width as the single-column heading bars in PrintWrapper. Returns null if adding the
        /// table throws.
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
                Logger.Log("PrintFieldHeaderData", " CreateTableFieldHeader " + ex.Message);
            }
            return mytable;
        }


        public void PrintFieldHeaderInfo(Section section)
        {
            // Printing Header information.

            try
            {
                string FamilyName, Version;
                Table mytable = null;

                mytable = CreateTableFieldHeader(section);
                // If the table came back null, this call throws and the catch below logs it, so no
                // rows are written.
                Row row1 = mytable.AddRow();

                Cell cell1 = row1.Cells[0];
                cell1.AddParagraph("Family Name");

                FamilyName = GlobalData.selectedproductname;
                cell1 = row1.Cells[1];
                cell1.AddParagraph(FamilyName);

                Row row2 = mytable.AddRow();
                cell1 = row2.Cells[0];
                cell1.AddParagraph("Product Type");

                cell1 = row2.Cells[1];
                // Only the hub and IHD type values have a text here; any other value leaves the
                // right-hand cell of this row empty.
                switch (GlobalData.selectedproducttype)
                {
                    case (int)ProductType.ProductTypeHub:
                        cell1.AddParagraph("Gateway (HUB)");
                        break;
                    case (int)ProductType.ProductTypeIhd:
                        cell1.AddParagraph("InHomeDisplay(IHD)");
                        break;
                }

                Row row3 = mytable.AddRow();
                cell1 = row3.Cells[0];
                cell1.AddParagraph("Version");

                Version = GlobalData.selectedproductversion;

                cell1 = row3.Cells[1];
                cell1.AddParagraph(Version);
            }

            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " PrintFieldHeaderInfo " + ex.Message);
            }
        }
        void IPrintConfiguration.PrintData(Section PDFSection)
        {
            // Printing Header information.

            try
            {
                PrintFieldHeaderInfo(PDFSection);
            }

            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", "PrintData " + ex.Message);
            }
        }

    }

}
