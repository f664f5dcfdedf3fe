/*
 * Builds a product-details table in a PDF section. The table has two bordered 6 cm columns, and
 * each row pairs a label with a value read from Common.GlobalData: the selected product name, the
 * product type and the version. The interface method PrintData forwards to PrintFieldHeaderInfo.
 * That method first gets the table from CreateTableFieldHeader and then appends its three rows in
 * a fixed order. Each method catches and logs its own exceptions, so a failure leaves any rows
 * already added in the section and is not passed to the caller.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;

namespace SkyLinei010.PrintConfiguration
{
    /// <summary>
    /// Has no fields, so every call reads GlobalData again; PrintWrapper reaches PrintData through
    /// its Common.IPrintConfiguration reference.
    /// </summary>
    public class PrintFieldHeaderData : Common.IPrintConfiguration
    {
        /// <summary>
        ///Create the Table for Field Header
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private Table CreateTableFieldHeader(Section section)
        {
            // If AddTable throws, null is returned; the caller's first AddRow then throws a
            // NullReferenceException, which the caller's own catch logs.
            Table TabFieldHeader = null;

            try
            {
                TabFieldHeader = section.AddTable();
                TabFieldHeader.Borders.Width = 0.75;

                // The two 6 cm columns give a 12 cm table, with the label in column 0 and the
                // value in column 1.
                var column = TabFieldHeader.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
                TabFieldHeader.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " CreateTableFieldHeader " + ex.Message);
            }

            return TabFieldHeader;
        }

        /// <summary>
        /// Method to print Field Header
        /// </summary>
        /// <param name="section"></param>
        public void PrintFieldHeaderInfo(Section section)
        {
            try
            {
                String Productname;
                String ProductVersion;

                //Create Field table
                Table tabFieldHeader = CreateTableFieldHeader(section);

                Row row = tabFieldHeader.AddRow();
                Cell cell = row.Cells[0];
                cell.AddParagraph("Family Name");
                Productname = Common.GlobalData.selectedproductname;
                cell = row.Cells[1];
                cell.AddParagraph(Productname);

                row = tabFieldHeader.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Product Type");
                Common.GlobalData.selectedproducttype.ToString();
                cell = row.Cells[1];
                // Only type codes 3 and 4 produce text; for any other code the row and its label
                // are still added, but the value cell stays empty.
                switch (Common.GlobalData.selectedproducttype)
                {
                    case 3:
                        cell.AddParagraph("Gateway (HUB)");
                        break;
                    case 4:
                        cell.AddParagraph("InHomeDisplay(IHD)");
                        break;

                }

                row = tabFieldHeader.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Version");
                ProductVersion = Common.GlobalData.selectedproductversion;
                cell = row.Cells[1];
                cell.AddParagraph(ProductVersion);

            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " PrintFieldHeaderInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Inherites Method to Print Field header Data
        /// </summary>
        /// <param name="PDFSection"></param>
        void Common.IPrintConfiguration.PrintData(Section PDFSection)
        {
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
