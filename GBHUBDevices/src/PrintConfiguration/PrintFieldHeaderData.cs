/*
 * Adds a bordered two-column table to a MigraDoc section that lists the selected product's family
 * name, product type and version, one label/value pair per row, all read from GlobalData.
 * PrintData is the IPrintConfiguration entry point; it passes its section to PrintFieldHeaderInfo,
 * which builds the empty table through CreateTableFieldHeader and then fills three rows. Failures
 * are logged through Logger with the class and method name, not rethrown.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using GBHUBDevices.Common;
using Spark.Extensions;
using Logger = Spark.Extensions.Logger;


namespace GBHUBDevices.PrintConfiguration
{
    public class PrintFieldHeaderData : IPrintConfiguration
    {
        //this function create table
        Table CreateTableFieldHeader(Section section)
        {
            Table PrintingTable = null;
            try
            {
                // The table is appended to the given section, so it prints after whatever the
                // section already holds; the two 6 cm columns make it 12 cm wide.
                PrintingTable = section.AddTable();
                PrintingTable.Borders.Width = 0.75;

                //Add two columns set to print data
                Column column = PrintingTable.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
                PrintingTable.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                // On failure the partly built or null table is still returned, and the caller's
                // first AddRow then throws into its own catch, which logs it.
                Logger.Log("PrintFieldHeaderData", " CreateTableFieldHeader " + ex.Message);
            }
            return PrintingTable;
        }

        //this function create row and print data
        public void PrintFieldHeaderInfo(Section section)
        {
            try
            {
                string selectedproductname = GlobalData.selectedproductname;     // product name for this product
                string selectedproductversion = GlobalData.selectedproductversion;     // version for this product

                // The values above are read before the table exists, so the rows show GlobalData
                // as it was when this method started.
                Table PrintingTable = CreateTableFieldHeader(section);

                //Add rows

                Row row = PrintingTable.AddRow();
                Cell cell = row.Cells[0];
                cell.AddParagraph("Family Name");
                string productname = selectedproductname;
                cell = row.Cells[1];
                cell.AddParagraph(productname);


                Row row1 = PrintingTable.AddRow();
                cell = row1.Cells[0];
                cell.AddParagraph("Product Type");

                String productType = GlobalData.selectedproducttype.ToString();
                cell = row1.Cells[1];
                // Only codes 3 and 4 have a label; for any other value the default branch leaves
                // the value cell empty, though the Product Type row is still added.
                switch (GlobalData.selectedproducttype)
                {

                    case 3:
                        cell.AddParagraph("Gateway (HUB)");
                        break;
                    case 4:
                        cell.AddParagraph("InHomeDisplay(IHD)");
                        break;
                    default:
                        break;
                }

                Row row2 = PrintingTable.AddRow();
                cell = row2.Cells[0];
                cell.AddParagraph("Version");

                string productversion = selectedproductversion;
                cell = row2.Cells[1];
                cell.AddParagraph(productversion);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " PrintFieldHeaderInfo " + ex.Message);
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through an
        /// IPrintConfiguration reference; code holding the concrete type calls PrintFieldHeaderInfo
        /// instead.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PDFSection)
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
