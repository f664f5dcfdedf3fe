/*
 * Builds a configuration report as a PDF document, saves it next to the given path with a .PDF
 * extension and optionally opens it. SavePDFReportFile sets the base style and creates one
 * section. It then fills the section in reading order: the product-details table, the
 * network-configuration table, an end-of-file marker and a sign-off block. After that it sets the
 * page headers and footers, renders the document and saves it. Section content comes from
 * Common.IPrintConfiguration implementations: PrintFieldData runs PrintFieldHeaderData directly
 * and lets AssignObject pick the rest by section number. The helpers catch and log their own
 * exceptions, while rendering and saving errors reach the caller.
 */
using System;
using System.IO;
using System.Reflection;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using Spark.Extensions;
using System.Diagnostics;

namespace SkyLinei010.PrintConfiguration
{
    public class PrintWrapper
    {
        /// <summary>
        /// Reassigned to each section printer in turn by PrintFieldData and AssignObject; it holds
        /// no state between reports.
        /// </summary>
        private Common.IPrintConfiguration IObjPrint;
        private Document PDFDocument;
        /// <summary>
        /// SavePDFReportFile must set this before PrintFieldData runs, because AssignObject writes
        /// into this field rather than into the section passed to PrintFieldData.
        /// </summary>
        private Section PDFSection;
        private Paragraph PDFParagraph;

        /// <summary>
        /// Create the PDF File from the Document
        /// </summary>
        /// <param name="AFilePath"></param>
        /// <param name="OpenIt"></param>
        public int SavePDFReportFile(string AFilePath, bool OpenIt)
        {
            // Never changes, so the method returns 0 whenever it returns; exceptions from
            // rendering or saving are not caught here.
            int ReturnValue = 0;
            //Create new Document instance
            PDFDocument = new Document();
            //Add Styler to the document
            Style s = PDFDocument.Styles["Normal"];
            // Changing the Normal style makes Arial 8 pt the base for every paragraph and table
            // cell that does not set its own font.
            s.Font.Name = "Arial";
            s.Font.Size = Unit.FromPoint(8);
            //Add first Section in the Document
            PDFSection = PDFDocument.AddSection();
            //Prepare Content in the First Section
            PDFParagraph = PDFSection.AddParagraph();
            // The section is filled in reading order; the headers and footers are added afterwards
            // but apply to every page of the section.
            PrintFieldData(PDFSection, AFilePath);
            InsertEOFMarker(PDFSection);
            PrintApprovedBy(PDFSection);
            //Prepare PDF Page Header and Footer
            InsertHeaderFooter(PDFSection, Path.ChangeExtension(Path.GetFileName(AFilePath), ".pdf"));
            //Create Pdf rendered for physical file
            PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true) { Document = PDFDocument };
            // The true argument requests Unicode text encoding; RenderDocument lays out the whole
            // document into the renderer's PdfDocument, which is then saved.
            pdfRenderer.RenderDocument();
            PDFDocument.LastSection.AddParagraph().AddFootnote().AddParagraph("Configuration Report");
            String fileName = Path.ChangeExtension(AFilePath, ".PDF");
            pdfRenderer.PdfDocument.Save(fileName);
            //Open file if user selects as true
            if (OpenIt) using (Process.Start(fileName)) { }
            //Return success
            return ReturnValue;
        }

        /// <summary>
        /// Method to insert page header and Footer
        /// </summary>
        /// <param name="section"></param>
        /// <param name="AFileName"></param>
        private void InsertHeaderFooter(Section section, string AFileName)
        {
            // With separate odd and even pages, Primary serves odd pages and EvenPage serves even
            // ones, so each header and footer paragraph is added to both.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;
            Paragraph pButton = new Paragraph();
            var header = section.Headers.Primary;
            pButton.Format.Alignment = ParagraphAlignment.Right;
            pButton.Format.Font.Name = "Arial";
            pButton.Format.Font.Size = Unit.FromPoint(8);
            header.Add(pButton);
            // A clone is added because the same paragraph object is already attached to the
            // primary header.
            section.Headers.EvenPage.Add(pButton.Clone());
            Paragraph pFooter = new Paragraph();
            // The footer shows the executing assembly's version, the report file name and the
            // local print time, then a tab and the current page number.
            pFooter.AddFormattedText(@"ConfigView : " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ",", TextFormat.Bold);
            pFooter.AddSpace(4);
            pFooter.AddFormattedText(AFileName + ",", TextFormat.Bold | TextFormat.Italic);
            pFooter.AddSpace(4);
            pFooter.AddFormattedText("Printed on: " + DateTime.Now.ToString() + "  ", TextFormat.Bold | TextFormat.Italic);
            pFooter.AddTab();
            pFooter.AddPageField();
            pFooter.Format.Alignment = ParagraphAlignment.Left;
            section.Footers.Primary.Add(pFooter);
            section.Footers.EvenPage.Add(pFooter.Clone());
        }


        /// <summary>
        /// Method to create document Header
        /// </summary>
        /// <param name="section"></param>
        private void PrintHeader(Section section, String AHeaderText)
        {
            // Adds a blank line, a Heading1-styled paragraph on light-gray shading with the bold
            // text, and another blank line.
            try
            {
                section.AddParagraph();
                Paragraph HeadText = section.AddParagraph("", "Heading1");
                HeadText.Format.Shading.Color = Colors.LightGray;
                HeadText.Format.Alignment = ParagraphAlignment.Left;
                HeadText.AddFormattedText(AHeaderText, TextFormat.Bold);
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Method to create  Field Header
        /// </summary>
        /// <param name="section"></param>
        /// 
        private void PrintFieldData(Section section, string AFilePath)
        {
            try
            {
                // The section header is drawn before each printer runs, so its silver bar sits
                // directly above that printer's table.
                CreateSectionHeader("Product Details", section);

                IObjPrint = new PrintFieldHeaderData();
                IObjPrint.PrintData(section);
                // Each number in this array selects one further report section through
                // AssignObject; only 1, the network configuration, is handled there.
                int[] arrInt = { 1 };

                for (int i = 0; i < arrInt.Length; i++)
                {
                    // Cleared before each lookup so that a number AssignObject does not handle
                    // leaves no earlier printer in place.
                    IObjPrint = null;
                    AssignObject(arrInt[i]);
                }

            }

            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Mehtod to create Section Header of a group of configuration
        /// </summary>
        /// <param name="AHeaderName"></param>
        private void CreateSectionHeader(String AHeaderName, Section section)
        {
            try
            {
                // A one-column, 12 cm, silver-shaded table whose single bold 10 pt row serves as
                // the title; it matches the 12 cm width of the two-column data tables. The blank
                // paragraphs around it space it from those tables.
                section.AddParagraph();
                Table TabDocInfo = section.AddTable();
                TabDocInfo.Borders.Width = .75;
                TabDocInfo.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Justify;
                Row row = TabDocInfo.AddRow();
                row.Shading.Color = Colors.Silver;
                Cell cell = row.Cells[0];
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

        private void InsertEOFMarker(Section section)
        {
            try
            {
                section.AddParagraph();
                // Same shape as the section header, but centred and gray, with the fixed text "End
                // Of File", marking where the configuration tables finish.
                Table TabDocInfo = section.AddTable();
                TabDocInfo.Borders.Width = .75;
                TabDocInfo.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Center;
                Row row = TabDocInfo.AddRow();
                row.Shading.Color = Colors.Gray;
                Cell cell = row.Cells[0];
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

        private void PrintApprovedBy(Section section)
        {
            try
            {
                section.AddParagraph();
                // Two label lines, each followed by runs of tabs that push its "Date:" label to
                // the right, leaving room for handwritten names and dates.
                Paragraph p = section.AddParagraph();
                p.AddLineBreak();
                p.AddLineBreak();
                p.AddFormattedText("Completed By:", TextFormat.Bold);
                p.AddTab();
                p.AddTab();
                p.AddTab();
                p.AddTab();
                p.AddTab();
                p.AddTab();
                p.AddFormattedText("Date:", TextFormat.Bold);
                p.AddLineBreak();
                p.AddLineBreak();
                p.AddFormattedText("Customer Approval:", TextFormat.Bold);
                p.AddTab();
                p.AddTab();
                p.AddTab();
                p.AddTab();
                p.AddTab();
                p.AddFormattedText("Date:", TextFormat.Bold);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintApprovedBy :" + ex.Message);
            }
        }

        private void AssignObject(int ASectionNumber)
        {
            try
            {
                // Section 1 maps to PrintGwConfig under the "Network Configuration" header; any
                // other number adds nothing to the report.
                if (ASectionNumber == 1)
                {
                    IObjPrint = new PrintGwConfig();
                    if (IObjPrint != null) { CreateSectionHeader("Network Configuration", PDFSection); IObjPrint.PrintData(PDFSection); }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "AssignObject :" + ex.Message);
            }
        }
    }
}
