/*
 * Builds the whole report in one MigraDoc document with a single A4 section, renders it to PDF,
 * saves it, and can open it in the default viewer. Each report part is a shaded banner followed by
 * an IPrintConfiguration that writes its own tables into that same section. Each of those parts
 * logs and swallows its own errors, so a failing part leaves a gap but does not stop the save.
 */
using System;
using System.Diagnostics;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using NorriLiaMeters.Common.SharedFunctions;
using Spark.Extensions;

namespace NorriLiaMeters.PrintConfiguration
{
    /// <summary>
    /// The configuration report of the selected meter as a PDF: product details, then the events,
    /// DST and demand limit sections, an end marker and the sign-off lines.
    /// </summary>
    public class PrintWrapper
    {
        /// <summary>
        /// Writes the report to AFilePath with the extension ".PDF" and opens it when OpenIt is set.
        /// Returns 0.
        /// </summary>
        public int SavePDFReportFile(string AFilePath, bool OpenIt)
        {
            Document document = new Document();
            // Text that sets no font of its own inherits Arial 8 from the Normal style; banners
            // override the size and weight.
            Style style = document.Styles["Normal"];
            style.Font.Name = "Arial";
            style.Font.Size = 8;
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;

            // All parts write into one section, so the order of these calls is the order they
            // appear in the report.
            Print(section, "Product Details", new PrintFieldHeaderData());
            Print(section, "Events Configuration", new PrintEventsConfig());
            Print(section, "DST Configuration", new PrintDSTConfig());
            Print(section, "Demand Limit and Power Threshold Configuration", new PrintDemandLimitConfig());
            Banner(section, "End Of File", Colors.Gray, ParagraphAlignment.Center);

            Paragraph signOff = section.AddParagraph();
            signOff.AddLineBreak();
            signOff.AddFormattedText("Completed By:", TextFormat.Bold);
            signOff.AddTab();
            signOff.AddTab();
            signOff.AddTab();
            signOff.AddFormattedText("Date:", TextFormat.Bold);
            signOff.AddLineBreak();
            signOff.AddLineBreak();
            signOff.AddFormattedText("Customer Approval:", TextFormat.Bold);
            signOff.AddTab();
            signOff.AddTab();
            signOff.AddFormattedText("Date:", TextFormat.Bold);

            Paragraph footer = section.Footers.Primary.AddParagraph();
            // The footer shows just the file name with ".pdf", while the saved path keeps its
            // folder and uses ".PDF"; e.g. "C:\r\meter.cfg" gives "meter.pdf" here and
            // "C:\r\meter.PDF" on disk.
            footer.AddFormattedText(Path.ChangeExtension(Path.GetFileName(AFilePath), ".pdf") + ", Printed on: " + DateTime.Now + "  ", TextFormat.Italic);
            footer.AddPageField();

            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
            renderer.Document = document;
            // All content has to be added before this call, since rendering lays out the document
            // as it stands now.
            renderer.RenderDocument();
            string fileName = Path.ChangeExtension(AFilePath, ".PDF");
            renderer.PdfDocument.Save(fileName);
            if (OpenIt)
            {
                try
                {
                    // The using only releases the Process handle; it does not wait for the viewer
                    // to close.
                    using (Process.Start(fileName))
                    {
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No PDF viewer: the file is saved all the same.
                    Logger.Log("PrintWrapper", "SavePDFReportFile open :" + ex.Message);
                }
            }
            return 0;
        }

        private static void Print(Section section, string header, IPrintConfiguration print)
        {
            // The banner is added first so each heading sits directly above the tables its part
            // writes.
            Banner(section, header, Colors.LightBlue, ParagraphAlignment.Justify);
            print.PrintData(section);
        }

        /// <summary>
        /// A section banner: a one-cell, 12 cm table with the text in bold.
        /// </summary>
        private static void Banner(Section section, string text, Color shading, ParagraphAlignment alignment)
        {
            // The empty paragraphs before and after keep the banner apart from the neighbouring
            // tables.
            section.AddParagraph();
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            // Alignment set on the single column applies to the banner text: centred for the end
            // marker, justified for section headings.
            table.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = alignment;
            Row row = table.AddRow();
            row.Shading.Color = shading;
            row.Cells[0].Format.Font.Size = 10;
            row.Cells[0].Format.Font.Bold = true;
            row.Cells[0].AddParagraph(text);
            section.AddParagraph();
        }
    }
}
