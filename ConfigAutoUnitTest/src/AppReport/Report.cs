/*
 * Builds a one-page PDF summary of a configuration unit-testing run, saves it, and opens it for
 * viewing. PublishReport sets up the document and its Arial 8 Normal style, then calls
 * PrintUnitTestingResult to fill the section. PrintUnitTestingResult adds a shaded title table
 * through CreateSectionHeader and a two-column facts table through AddRow. The counts come from
 * the shared App_o_UnitTesting singleton, which must already hold the run's tariffs and results.
 * Errors while building the content are logged rather than thrown, so a partly filled report still
 * renders and saves.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using MigraDocCore.DocumentObjectModel.Shapes;
using Spark.Extensions;
using Spark;
using ConfigAutoUnitTest.AppDataObject;

namespace ConfigAutoUnitTest.AppReport
{
    public class Report
    {
        private Document PDFDocument;
        private Section PDFSection;
        private Paragraph PDFParagraph;
        /// <summary>
        /// This is the shared singleton, so the report shows whatever FDataBankTariffs and FResult
        /// hold when PublishReport runs.
        /// </summary>
        private App_o_UnitTesting objApp_o_Ut = Singleton<App_o_UnitTesting>.Instance;

        public void PublishReport(string aReportName)
        {
            PdfDocumentRenderer renderer = null;

            // Each call builds a new Document, so the fields always refer to the most recent
            // report.
            PDFDocument = new Document();

            Style style = PDFDocument.Styles["Normal"];
            style.Font.Name = "Arial";
            style.Font.Size = 8;

            PDFSection = PDFDocument.AddSection();
            PDFParagraph = PDFSection.AddParagraph(); 

            PrintUnitTestingResult(PDFSection);

            // The true argument asks the renderer for Unicode text encoding in the PDF.
            renderer = new PdfDocumentRenderer(true);
            renderer.Document = PDFDocument;
            renderer.RenderDocument();
            string filename = aReportName;
            // The same path is used to save the file and to open it, so a relative name resolves
            // against the current working directory both times.
            renderer.PdfDocument.Save(filename);
            // Process.Start opens the file through its shell association; without a PDF viewer
            // registered for .pdf the file stays saved, unopened.
            try
            {
                // WaitForExit blocks the calling thread until the viewer process closes; a null
                // process skips the wait.
                using (Process process = Process.Start(filename)) //start the PDF application
                    if (process != null) process.WaitForExit(); //wait for PDF to exit
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // No PDF viewer: the file is saved all the same.
                Logger.Log("ConfigAutoUnitTest.AppReport.Report", "PublishReport" + ex.Message);
            }
        }

        /// <summary>
        /// Draws a one-cell, 15 cm, light-gray table holding the bold 12 pt title, with an empty
        /// paragraph above and below it for spacing.
        /// </summary>
        private void CreateSectionHeader(string AHeaderName, Section section)
        {
            try
            {
                Paragraph paragraph1 = section.AddParagraph();
                Table table1 = section.AddTable();
                table1.Borders.Width = 0.75;

                Column column3 = table1.AddColumn(Unit.FromCentimeter(15));
                column3.Format.Alignment = ParagraphAlignment.Center;

                Row row5 = table1.AddRow();
                row5.Shading.Color = Colors.LightGray;

                Cell cell10 = row5.Cells[0];
                cell10.Format.Font.Name = "Arial";
                cell10.Format.Font.Size = 12;
                cell10.Format.Font.Bold = true;
                cell10.AddParagraph(AHeaderName);

                Paragraph paragraph2 = section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigAutoUnitTest.AppReport.Report",
                                "CreateSectionHeader" + ex.Message);
            }
        }

        /// <summary>
        /// Writes to Cells[0] and Cells[1], so the table must already have at least two columns.
        /// </summary>
        private void AddRow(Table table, string desc, string value)
        {
            Row row1 = table.AddRow();
            row1.Shading.Color = Colors.Snow;

            Cell cell1 = row1.Cells[0];
            cell1.Format.Font.Color = Colors.Blue;
            cell1.Format.Font.Name = "Arial";
            cell1.Format.Font.Bold = true;
            cell1.Format.Font.Size = 10;
            cell1.AddParagraph(desc);

            cell1 = row1.Cells[1];
            cell1.Format.Font.Color = Colors.Blue;
            cell1.Format.Font.Name = "Arial";
            cell1.Format.Font.Bold = true;
            cell1.Format.Font.Size = 10;
            cell1.AddParagraph(value);

        }

        /// <summary>
        /// Rows go into the table in the order they are added, and the table follows the title
        /// table in the section.
        /// </summary>
        private void PrintUnitTestingResult(Section section)
        {
            try
            {
                CreateSectionHeader("Config View Unit Testing Report", section);

                Table table1 = section.AddTable();
                table1.Borders.Width = 0.5;

                Column column1 = table1.AddColumn(Unit.FromCentimeter(7));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                Column column2 = table1.AddColumn(Unit.FromCentimeter(4.50));
                column1.Format.Alignment = ParagraphAlignment.Left;

                AddRow(table1, "Product", "Elite 440/Maxchek 400");
                AddRow(table1, "Application Version", Application.ProductVersion);
                AddRow(table1, "Report Date Time", DateTime.Now.ToString());
                AddRow(table1, "Created On", System.Environment.MachineName);
                AddRow(table1, "Generated By", System.Environment.UserName);
                AddRow(table1, "No of Configuration Tested",objApp_o_Ut.FDataBankTariffs.Count().ToString());

                // The pass and fail counts come from the true and false entries in FResult. For
                // example, {true, false, true} gives 2 matched, 1 unmatched, and a Final Result of
                // Fail.
                int mPass = objApp_o_Ut.FResult.Where(row => row == true).AsEnumerable().Count();
                AddRow(table1, "Matched Configuration Count", mPass.ToString());
                int mFail = objApp_o_Ut.FResult.Where(row => row == false).AsEnumerable().Count();
                AddRow(table1, "Unmatched Configuration Count", mFail.ToString());
                // Pass needs zero false entries, so an empty FResult also reports Pass, with both
                // counts at 0.
                if (mFail == 0)
                    AddRow(table1, "Final Result", "Pass");
                else
                    AddRow(table1, "Final Result", "Fail");
            }
            catch (Exception ex)
            {
                // Rows added before the exception stay in the table, and PublishReport still
                // renders and saves the document.
                Logger.Log("ConfigAutoUnitTest.AppReport.Report",
                                "PrintUnitTestingResult" + ex.Message);
            }
        }

    }
}
