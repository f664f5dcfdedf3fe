/*
 * Builds and saves the configuration report as a PDF with MigraDoc. SavePDFReportFile creates the
 * document and its single section, then fills it in a fixed order: product details and IHD
 * configuration through IPrintConfiguration implementations, an "End Of File" bar, signature
 * lines, and finally page setup with header and footer. After that it renders the document. The
 * section is kept in the PDFSection field, which AssignObject writes to, so the content steps
 * depend on SavePDFReportFile having set that field first. Most steps catch and log their own
 * exceptions, so a failing part gives a shorter report rather than none.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using System.IO;
using MigraDocCore.DocumentObjectModel.Shapes;
using System.Drawing;
using MultiUtilityPipit.Common;
using System.Diagnostics;
using Spark.Extensions;
using System.Reflection;
namespace MultiUtilityPipit.PrintConfiguration
{
    public class PrintWrapper
    {
        private IPrintConfiguration IObjPrint;
        private Document PDFDocument;
        private Section PDFSection;
        private Paragraph PDFParagraph;

        /// <summary>
        /// Content steps run in the order they should appear, because each one appends to the end
        /// of the section. Rendering and saving sit outside any try block, so their exceptions
        /// reach the caller. The PDF is written next to AFilePath with the extension replaced: for
        /// "site.cfg" the file is "site.PDF" in the same folder, while the footer shows "site.pdf".
        /// </summary>
        public int SavePDFReportFile(string AFilePath, bool OpenIt)
        {
            int result = 0;
            PDFDocument = new Document();

            //Setting up the default style of the report.
            Style style = PDFDocument.Styles["Normal"];
            // Text that is not given its own font inherits Arial 8 from the Normal style.
            style.Font.Name = "Arial";
            style.Font.Size = 8;

            //Creating a New Section.

            PDFSection = PDFDocument.AddSection();
            PDFParagraph = PDFSection.AddParagraph();

            PrintFieldData(PDFSection, AFilePath);
            InsertEOFMarker(PDFSection);
            PrintApprovedBy(PDFSection);

            InsertHeaderFooter(PDFSection, Path.ChangeExtension(Path.GetFileName(AFilePath), ".pdf"));

            //Render the document as PDF.

            PdfDocumentRenderer Pdfrednder = new PdfDocumentRenderer(true)
            { Document = PDFDocument };
            // The renderer was created with true, which selects Unicode text encoding for the
            // rendered PDF.
            Pdfrednder.RenderDocument();

            PDFDocument.LastSection.AddParagraph().AddFootnote().AddParagraph("Configuration Report");

            //Save next to the given file.
            string PdfFileName = Path.ChangeExtension(AFilePath, ".PDF");

            Pdfrednder.PdfDocument.Save(PdfFileName);


            if (OpenIt)
            {   //Open the saved file in the Editor.
                try
                {
                    // The using block only disposes the returned Process object; the started
                    // viewer keeps running.
                    using (System.Diagnostics.Process.Start(PdfFileName))
                    {
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No PDF viewer: the file is saved all the same.
                    Logger.Log("PrintWrapper", "SavePDFReportFile open :" + ex.Message);
                }
            }

            return result;
        }

        private void InsertHeaderFooter(Section section, string AFileName)
        {
            #region Header
            // With odd/even headers on, Primary serves odd pages and EvenPage serves even ones, so
            // each paragraph goes into both, the second time as a clone. Pages are A4 and numbered
            // from 1.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;
            Paragraph paragraph = new Paragraph();
            HeaderFooter CIldHeader = section.Headers.Primary;
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            paragraph.Format.Font.Name = "Arial";
            paragraph.Format.Font.Size = 8;
            CIldHeader.Add(paragraph);
            section.Headers.EvenPage.Add(paragraph.Clone());
            #endregion

            #region Footer
            Paragraph FooterParagraph = new Paragraph();
            // Footer text is the entry-assembly version, the output file name and the print time,
            // followed by a tab and the current page number.
            FooterParagraph.AddFormattedText("ConfigView : " + Assembly.GetEntryAssembly().GetName().Version.ToString()
                + "," , TextFormat.Bold);
            FooterParagraph.AddSpace(4);
            FooterParagraph.AddFormattedText(AFileName + ","
                , TextFormat.Bold | TextFormat.Italic);
            FooterParagraph.AddSpace(4);
            FooterParagraph.AddFormattedText("Printed on: " + DateTime.Now.ToString()
                + "  ", TextFormat.Bold | TextFormat.Italic);
            FooterParagraph.AddTab();
            FooterParagraph.AddPageField();
            FooterParagraph.Format.Alignment = ParagraphAlignment.Left;
            section.Footers.Primary.Add(FooterParagraph);
            section.Footers.EvenPage.Add(FooterParagraph.Clone());
            #endregion
        }
        #region Print Section Header

        /// <summary>
        /// Writes a bold "Heading1" paragraph shaded light gray, with an empty paragraph before and
        /// after it.
        /// </summary>
        private void PrintHeader(Section section, string AHeaderText)
        {
            try
            {

                section.AddParagraph();
                Paragraph paragraph = section.AddParagraph("", "Heading1");
                paragraph.Format.Shading.Color = Colors.LightGray;
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddFormattedText(AHeaderText, TextFormat.Bold);
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
            }
        }
        #endregion
        #region Print FieldData
        private void PrintFieldData(Section section, string AFilePath)
        {
            try
            {
                // Print Section Header
                CreateSectionHeader("Product Details", section);

                IObjPrint = new PrintFieldHeaderData();
                IObjPrint.PrintData(section);
                // Each number is passed to AssignObject. IObjPrint is reset to null first, so an
                // object from an earlier pass is not reused.
                int[] sections = { 1,2 };

                for (int i = 0; i < (sections.Length); i++)
                {
                    IObjPrint = null;
                    AssignObject(sections[i]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
            }
        }


        #endregion
        #region Print Section Header
        /// <summary>
        /// Top-level heading bar, laid out like the supplier sub-heading but with 10-point text: a
        /// silver, 12 cm single-cell table between empty paragraphs.
        /// </summary>
        private void CreateSectionHeader(string AHeaderName, Section section)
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
                cell.Format.Font.Size = 10;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);
                section.AddParagraph();

            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "CreateSectionHeader :" + ex.Message);
            }
        }
        #endregion
        #region Print EOF Section Header
        /// <summary>
        /// Marks the end of the report content with a centred "End Of File" bar shaded gray, darker
        /// than the silver heading bars.
        /// </summary>
        private void InsertEOFMarker(Section section)
        {

            try
            {
                // Create the item table

                section.AddParagraph();
                Table MainTable = section.AddTable();
                MainTable.Borders.Width = 0.75;

                MainTable.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Center;
                Row CRow = MainTable.AddRow();
                CRow.Shading.Color = Colors.Gray;
                Cell cell = CRow.Cells[0];
                cell.Format.Font.Size = 10;
                cell.Format.Font.Bold = true;
                cell.AddParagraph("End Of File");
                section.AddParagraph();

            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "CreateSectionHeader :" + ex.Message);
            }
        }
        #endregion

        #region PrintApprovedBy

        /// <summary>
        /// Signature block of two blank lines, then a "Completed By:" line and a "Customer
        /// Approval:" line, each followed by tabs and a "Date:" label. The second line has one tab
        /// fewer after its longer label.
        /// </summary>
        private void PrintApprovedBy(Section section)
        {
            try
            {
                section.AddParagraph();
                Paragraph paragraph = section.AddParagraph();

                paragraph.AddLineBreak();
                paragraph.AddLineBreak();

                paragraph.AddFormattedText("Completed By:", TextFormat.Bold);
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddFormattedText("Date:", TextFormat.Bold);
                paragraph.AddLineBreak();
                paragraph.AddLineBreak();
                paragraph.AddFormattedText("Customer Approval:", TextFormat.Bold);
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddFormattedText("Date:", TextFormat.Bold);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintApprovedBy :" + ex.Message);

            }
        }
        #endregion
        /// <summary>
        /// Only number 2 has a branch; it adds the "IHD Configuration" heading and then the
        /// supplier information. Any other number adds nothing. Output goes to the PDFSection
        /// field, since no section is passed in.
        /// </summary>
        private void AssignObject(int ASectionNumber)
        {
            try
            {
                if (ASectionNumber == 2) // IHD Configuration
                {
                    IObjPrint = new PrintSupplierInformation();
                    if (IObjPrint != null)
                    {
                        CreateSectionHeader("IHD Configuration", PDFSection);
                        IObjPrint.PrintData(PDFSection);
                    }

                }

            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "AssignObject :" + ex.Message);
            }
        }

    }
}
