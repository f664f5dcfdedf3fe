/*
 * Builds one MigraDoc document, renders it to PDF, saves it and can open it afterwards.
 * SavePDFReportFile drives the whole run. It creates the document, its single section and the
 * shared Normal style, then fills the section in a fixed order: field data, end marker, sign-off
 * lines, header and footer. The field step hands the same section to IPrintConfiguration printers,
 * and each appends its own tables after a grey title bar. Each helper logs and swallows its own
 * exceptions, so a failing part yields a shorter report rather than a failed save.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using GBHUBDevices.Common;
using Spark.Extensions;

namespace GBHUBDevices.PrintConfiguration
{
    /// <summary>
    /// Builds the gateway configuration report (product details, then the network configuration from
    /// GlobalData.GateWayConfig) as one A4 section and saves it as a PDF at the given path.
    /// </summary>
    public class PrintWrapper
    {
        /// <summary>
        /// Holds whichever printer PrintFieldData ran last; it is reassigned for each block of the
        /// report.
        /// </summary>
        private IPrintConfiguration IObjPrint;
        private Document PDFDocument;
        private Section PDFSection;
        private Paragraph PDFParagraph;

        /// <summary>
        /// Returns RC_SUCCESS, or RC_PDFFILEALREADYOPENED when the file cannot be written (e.g. it is open in a
        /// viewer). The file gets a .PDF extension.
        /// </summary>
        public int SavePDFReportFile(string AFilePath, bool OpenIt)
        {
            // ReturnValue is not changed after this, so the only other result is the early return
            // when Save throws an IOException.
            int ReturnValue = (int)ConstantDeclaration.ResultCodes.RC_SUCCESS;
            PDFDocument = new Document();
            // Setting the Normal style before adding content makes every paragraph and cell use
            // Arial 8 pt unless it sets its own font, as the title bars do with 10 pt.
            Style s = PDFDocument.Styles["Normal"];
            s.Font.Name = "Arial";
            s.Font.Size = Unit.FromPoint(8);
            PDFSection = PDFDocument.AddSection();
            PDFParagraph = PDFSection.AddParagraph();
            // Content first, then the end marker and the sign-off lines; header and footer apply to every page.
            PrintFieldData(PDFSection);
            InsertEOFMarker(PDFSection);
            PrintApprovedBy(PDFSection);
            // The footer shows only the file name with a lowercase extension: for
            // C:\out\report.txt it shows report.pdf, while the file is saved as C:\out\report.PDF.
            InsertHeaderFooter(PDFSection, Path.ChangeExtension(Path.GetFileName(AFilePath), ".pdf"));

            // RenderDocument lays out every page before Save; it sits outside the try, so a layout
            // exception reaches the caller instead of becoming a result code.
            PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true) { Document = PDFDocument };
            pdfRenderer.RenderDocument();
            String fileName = Path.ChangeExtension(AFilePath, ".PDF");
            try
            {
                pdfRenderer.PdfDocument.Save(fileName);
            }
            catch (IOException ex)
            {
                Logger.Log("PrintWrapper", "SavePDFReportFile :" + ex.Message);
                return (int)ConstantDeclaration.ResultCodes.RC_PDFFILEALREADYOPENED;
            }
            if (OpenIt)
            {
                try
                {
                    // The returned Process is disposed at once, so the method does not wait for
                    // the viewer to close.
                    using (Process.Start(fileName)) { }
                }
                catch (Win32Exception ex)
                {
                    // No PDF viewer: the file is saved all the same.
                    Logger.Log("PrintWrapper", "SavePDFReportFile open :" + ex.Message);
                }
            }
            return ReturnValue;
        }

        private void InsertHeaderFooter(Section section, string AFileName)
        {
            // With odd/even headers on, even pages use the EvenPage header and footer, so each gets a clone.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            // Page numbering starts at 1, so the page field in the footer counts this report's
            // pages from 1.
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;
            Paragraph pHeader = new Paragraph();
            pHeader.Format.Alignment = ParagraphAlignment.Right;
            pHeader.Format.Font.Name = "Arial";
            pHeader.Format.Font.Size = Unit.FromPoint(8);
            section.Headers.Primary.Add(pHeader);
            section.Headers.EvenPage.Add(pHeader.Clone());
            Paragraph pFooter = new Paragraph();
            // The version comes from the assembly that contains this class.
            pFooter.AddFormattedText(@"ConfigView : " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ",", TextFormat.Bold);
            pFooter.AddSpace(4);
            pFooter.AddFormattedText(AFileName + ",", TextFormat.Bold | TextFormat.Italic);
            pFooter.AddSpace(4);
            // DateTime.Now.ToString() uses the current culture, so the printed date format follows
            // the machine's regional settings.
            pFooter.AddFormattedText("Printed on: " + DateTime.Now.ToString() + "  ", TextFormat.Bold | TextFormat.Italic);
            // The tab moves the page number after the footer text, to the next tab position.
            pFooter.AddTab();
            pFooter.AddPageField();
            pFooter.Format.Alignment = ParagraphAlignment.Left;
            section.Footers.Primary.Add(pFooter);
            section.Footers.EvenPage.Add(pFooter.Clone());
        }

        private void PrintFieldData(Section section)
        {
            try
            {
                CreateSectionHeader("Product Details", section);
                IObjPrint = new PrintFieldHeaderData();
                IObjPrint.PrintData(section);

                CreateSectionHeader("Network Configuration", section);
                IObjPrint = new PrintGwConfig();
                // An exception that escapes a printer ends this method there, so a failure in the
                // product details also drops the network block, while PrintGwConfig catches its
                // own errors.
                IObjPrint.PrintData(section);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintFieldData :" + ex.Message);
            }
        }

        /// <summary>
        /// A grey 12 cm bar naming a group of settings.
        /// </summary>
        private void CreateSectionHeader(String AHeaderName, Section section)
        {
            try
            {
                section.AddParagraph();
                Table TabDocInfo = section.AddTable();
                TabDocInfo.Borders.Width = .75;
                // The 12 cm column matches the two 6 cm columns of the gateway table, so title
                // bars and data tables line up at the same width.
                TabDocInfo.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Justify;
                Row row = TabDocInfo.AddRow();
                row.Shading.Color = Colors.Silver;
                Cell cell = row.Cells[0];
                cell.Format.Font.Size = 10;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);
                // This trailing empty paragraph keeps a blank line between the bar and the table
                // the next printer appends.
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
                Table TabDocInfo = section.AddTable();
                TabDocInfo.Borders.Width = .75;
                TabDocInfo.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Center;
                Row row = TabDocInfo.AddRow();
                // Gray is darker than the silver of the section title bars, which sets the end
                // marker apart from them.
                row.Shading.Color = Colors.Gray;
                Cell cell = row.Cells[0];
                cell.Format.Font.Size = 10;
                cell.Format.Font.Bold = true;
                cell.AddParagraph("End Of File");
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "InsertEOFMarker :" + ex.Message);
            }
        }

        private void PrintApprovedBy(Section section)
        {
            try
            {
                section.AddParagraph();
                Paragraph p = section.AddParagraph();
                // The empty paragraph and the two line breaks leave room for a signature above
                // each label.
                p.AddLineBreak();
                p.AddLineBreak();
                p.AddFormattedText("Completed By:", TextFormat.Bold);
                // The tab counts line the two "Date:" labels up after labels of different widths.
                for (int i = 0; i < 6; i++)
                {
                    p.AddTab();
                }
                p.AddFormattedText("Date:", TextFormat.Bold);
                p.AddLineBreak();
                p.AddLineBreak();
                p.AddFormattedText("Customer Approval:", TextFormat.Bold);
                for (int i = 0; i < 5; i++)
                {
                    p.AddTab();
                }
                p.AddFormattedText("Date:", TextFormat.Bold);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintApprovedBy :" + ex.Message);
            }
        }
    }
}
