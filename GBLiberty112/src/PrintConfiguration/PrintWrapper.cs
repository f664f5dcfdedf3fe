/*
 * Writes the current meter configuration out as a PDF report using MigraDocCore and PdfSharpCore.
 * SavePDFReportFile fills one section in order: a product details block, the numbered
 * configuration sections, an end-of-file marker and a sign-off block. It then adds page headers
 * and footers, renders and saves. Each numbered section goes through AssignObject, which refreshes
 * mGlobalData from GlobalDataInfo and picks an IPrintConfiguration writer that appends to the
 * shared PDFSection. The helpers catch and log their own exceptions, so a failing section is left
 * out while the rest of the report is still produced.
 */
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using Spark.Extensions;
using GBLiberty112.Classes;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;

namespace GBLiberty112.PrintConfiguration
{
    public class PrintWrapper
    {
        /// <summary>
        /// Writer for the section currently being printed; AssignObject replaces it for each
        /// section.
        /// </summary>
        IPrintConfiguration IObjPrint;
        /// <summary>
        /// Assigned only inside AssignObject, so it is null until the first numbered section is
        /// processed.
        /// </summary>
        GBLiberty112.Classes.GlobalData mGlobalData;
        /// <summary>
        /// Document and section are rebuilt on each SavePDFReportFile call and reached by
        /// AssignObject through these fields rather than parameters.
        /// </summary>
        Document PDFDocument;
        Section PDFSection;
        Paragraph PDFParagraph;

        /// <summary>
        /// The result stays 0, since nothing changes it. The PDF is saved beside AFilePath with the
        /// extension changed, so cfg\m1.xml becomes cfg\m1.PDF.
        /// </summary>
        public int SavePDFReportFile(string AFilePath, bool OpenIt)
        {
            int Return = 0;

            PDFDocument = new Document();

            // Setting the Normal style first makes Arial 8 pt the base for every later paragraph
            // that does not override it.
            Style style = PDFDocument.Styles["Normal"];
            style.Font.Name = "Arial";
            style.Font.Size = Unit.FromPoint(8);

            //Create a section
            PDFSection = PDFDocument.AddSection();

            PDFParagraph = PDFSection.AddParagraph();
            //Print the configuration data to PDF Document
            PrintFieldData(PDFSection, AFilePath);


            InsertEOFMarker(PDFSection);

            PrintApprovedBy(PDFSection);

            // Must run after PrintFieldData, because the header reads mGlobalData, which is
            // assigned only in AssignObject. The footer shows just the file name with .pdf, so
            // cfg\m1.xml gives m1.pdf.
            InsertHeaderFooter(PDFSection, Path.ChangeExtension(Path.GetFileName(AFilePath), ".pdf"));

            // The true argument requests Unicode text encoding in the rendered PDF.
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
            renderer.Document = PDFDocument;

            // Layout happens here; renderer.PdfDocument holds the output that is saved below.
            renderer.RenderDocument();

            PDFDocument.LastSection.AddParagraph()
         .AddFootnote().AddParagraph("Configuration Report");

            string PdfPath = Path.ChangeExtension(AFilePath, ".PDF");

            renderer.PdfDocument.Save(PdfPath);
            //Open it if the "OpenIt"  is true.
            if (OpenIt)
            {

                try
                {
                    // Starts the saved file by its path; the Process handle is disposed
                    // immediately, without waiting for the viewer.
                    using (Process proc = Process.Start(PdfPath))
                    {

                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No PDF viewer: the file is saved all the same.
                    Logger.Log("PrintWrapper", "SavePDFReportFile open :" + ex.Message);
                }
            }

            return Return;
        }

        private void InsertHeaderFooter(Section section, string AFileName)
        {
            // With odd/even headers enabled, Primary serves odd pages and EvenPage must be filled
            // separately, which is why header and footer are each added twice.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;

            Paragraph paragraph = new Paragraph();
            HeaderFooter Hdrsection = section.Headers.Primary;

            paragraph.Format.Alignment = ParagraphAlignment.Left;

            if (this.mGlobalData.MeterConfig != null && GlobalDataInfo.blnSetDefaultConfig == false)
            {
                // DefaultTariff is one-based and is reduced by one to index MeterConfig, so
                // DefaultTariff 2 reads MeterConfig[1]. The condition matches the meter
                // configuration section in AssignObject.
                paragraph.AddFormattedText(this.mGlobalData.MeterConfig[this.mGlobalData.DefaultTariff - 1].SupplierSection.SupplierInformation.SupplierName.ToString(), TextFormat.Bold);
            }
            else
            {
                paragraph.AddFormattedText("DEFAULT", TextFormat.Bold);
            }
            paragraph.Format.Font.Name = "Arial";
            paragraph.Format.Font.Color = Colors.DarkBlue;
            paragraph.Format.Font.Size = Unit.FromPoint(10);
            Hdrsection.Add(paragraph);

            // Even pages get a clone rather than the paragraph already placed in the primary
            // header.
            section.Headers.EvenPage.Add(paragraph.Clone());

            Paragraph Footerparagraph = new Paragraph();
            // The footer line holds the entry assembly version, the report file name and the print
            // time, then a tab and the page number field.
            Footerparagraph.AddFormattedText("ConfigView : " + System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString() + ",", TextFormat.Bold);
            Footerparagraph.AddSpace(4);
            Footerparagraph.AddFormattedText(AFileName + ",", TextFormat.Bold | TextFormat.Italic);
            Footerparagraph.AddSpace(4);
            Footerparagraph.AddFormattedText("Printed on: " + DateTime.Now.ToString() + "  ", TextFormat.Bold | TextFormat.Italic);
            Footerparagraph.AddTab();
            Footerparagraph.AddPageField();
            Footerparagraph.Format.Alignment = ParagraphAlignment.Left;
            section.Footers.Primary.Add(Footerparagraph);

            section.Footers.EvenPage.Add(Footerparagraph.Clone());
        }

        /// <summary>
        /// Writes a heading as a Heading1 paragraph shaded light gray, with a blank paragraph
        /// before and after; errors are logged and swallowed.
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
            catch (Exception _e)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + _e.Message);
            }
        }

        /// <summary>
        /// Product details always come first through PrintFieldHeaderData; the numbered sections
        /// follow in SectionArray order.
        /// </summary>
        private void PrintFieldData(Section section, string AFilePath)
        {
            try
            {
                CreateSectionHeader("Product Details", section);
                IObjPrint = new PrintFieldHeaderData();

                IObjPrint.PrintData(section);

                // Print order follows this array, not numeric order. Each number selects a case in
                // AssignObject, and a number with no case prints nothing.
                int[] SectionArray = { 1, 2, 3, 4, 54, 49, 50, 53, 55, 52,56 };
                for (int loopArray = 0; loopArray < SectionArray.Length; loopArray++)
                {
                    // Cleared before each section, so a section that creates no writer leaves no
                    // earlier writer in the field.
                    IObjPrint = null;
                    AssignObject(SectionArray[loopArray]);
                }
            }
            catch (Exception _e)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + _e.Message);
            }
        }

        /// <summary>
        /// Draws the section title as a one-row, one-column table 12 cm wide with a light blue row,
        /// preceded by two blank paragraphs and followed by one.
        /// </summary>
        private void CreateSectionHeader(string AHeaderName, Section section)
        {
            try
            {
                section.AddParagraph();
                section.AddParagraph();
                Table Headertable = section.AddTable();
                Headertable.Borders.Width = 0.75;
                //column A
                Column column = Headertable.AddColumn(Unit.FromCentimeter(12));
                column.Format.Alignment = ParagraphAlignment.Justify;

                //Row headerrow
                Row headerrow = Headertable.AddRow();
                headerrow.Shading.Color = Colors.LightBlue;
                Cell table_Cell = headerrow.Cells[0];
                table_Cell.Format.Font.Size = Unit.FromPoint(10);
                table_Cell.Format.Font.Bold = true;
                table_Cell.AddParagraph(AHeaderName);
                section.AddParagraph();
            }
            catch (Exception _e)
            {
                Logger.Log("PrintWrapper", "CreateSectionHeader :" + _e.Message);
            }
        }

        /// <summary>
        /// Uses the same table shape as CreateSectionHeader, but gray and centered with one blank
        /// paragraph before, holding the End Of File text.
        /// </summary>
        private void InsertEOFMarker(Section section)
        {
            try
            {
                section.AddParagraph();
                Table Headertable = section.AddTable();
                Headertable.Borders.Width = 0.75;
                //column A
                Column column = Headertable.AddColumn(Unit.FromCentimeter(12));
                column.Format.Alignment = ParagraphAlignment.Center;

                //Row headerrow
                Row headerrow = Headertable.AddRow();
                headerrow.Shading.Color = Colors.Gray;
                Cell table_Cell = headerrow.Cells[0];
                table_Cell.Format.Font.Size = Unit.FromPoint(10);
                table_Cell.Format.Font.Bold = true;
                table_Cell.AddParagraph("End Of File");
                section.AddParagraph();
            }
            catch (Exception _e)
            {
                Logger.Log("PrintWrapper", "CreateSectionHeader :" + _e.Message);
            }
        }

        /// <summary>
        /// Appends a sign-off block with Completed By and Customer Approval labels, each followed
        /// by tabs and a Date label; the first label gets six tabs and the second five.
        /// </summary>
        private void PrintApprovedBy(Section section)
        {
            try
            {
                section.AddParagraph();
                Paragraph ApprovedParagraph = section.AddParagraph();

                ApprovedParagraph.AddLineBreak();
                ApprovedParagraph.AddLineBreak();
                ApprovedParagraph.AddFormattedText("Completed By:", TextFormat.Bold);
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddFormattedText("Date:", TextFormat.Bold);
                ApprovedParagraph.AddLineBreak();
                ApprovedParagraph.AddLineBreak();
                ApprovedParagraph.AddFormattedText("Customer Approval:", TextFormat.Bold);
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddTab();
                ApprovedParagraph.AddFormattedText("Date:", TextFormat.Bold);
            }
            catch (Exception _e)
            {
                Logger.Log("PrintWrapper", "PrintApprovedBy :" + _e.Message);
            }
        }



        /// <summary>
        /// Prints one numbered section into PDFSection. It re-reads the product entry on every call
        /// and falls back to a new GlobalData when the key is absent. Exceptions are logged here,
        /// so PrintFieldData's loop moves on to the next section.
        /// </summary>
        private void AssignObject(int ASectionNumber)
        {

            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }

                switch (ASectionNumber)
                {
                    // The meter configuration prints only under the same condition PanelMeterFrame
                    // uses to build tariff frames; the default meter configuration prints in
                    // either case.
                    case 1:

                        if (this.mGlobalData.MeterConfig != null && GlobalDataInfo.blnSetDefaultConfig == false)
                        {
                            IObjPrint = new PrintMeterConfig();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Meter Configuration", this.PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }

                        IObjPrint = new PrintDefaultMeterConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Default Meter Configuration", this.PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 2:
                        IObjPrint = new PrintParameterProfileConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Parameter Profile Configuration", this.PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }


                        break;
                    case 3:
                        IObjPrint = new PrintEventsConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Events Configuration", this.PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }

                        break;
                    // Printed only when the variable-file parameters contain CnVaDmLmtCfg,
                    // matching the condition for creating the demand limit frame.
                    case 54:
                        if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                        {
                            IObjPrint = new PrintDemandLimitConfig();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Demand Limit and Power Threshold Configuration", this.PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        break;
                    case 4:
                        IObjPrint = new PrintDSTConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("DST Configuration", this.PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 52:
                        IObjPrint = new PrintMPANandMPRNConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Service Point Validity Check Configuration", this.PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 50:
                        IObjPrint = new PrintTimeSyncConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Time Synchronization Configuration", this.PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 55:
                        // Gated on the CnVaTmSyncEvtThd key; without it the section is skipped
                        // entirely, header included.
                        if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                        {
                            IObjPrint = new PrintTimeSyncLogThConfig();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Time Synchronization Log Threshold Configuration", this.PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        break;
                    case 53:
                        IObjPrint = new PrintTimeZoneConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Time Zone Configuration", this.PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 49:

                        // Printed only for product type 1, matching the persistence frame
                        // condition in PanelMeterFrame.
                        if (mGlobalData.selectedproducttype == 1)
                        {
                            IObjPrint = new PrintPersistenceTimeandLimitsConfig();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Persistence Time and Limits Configuration", this.PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        break;
                    case 56:
                        IObjPrint = new PrintBoostnDiversityConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Boost and Diversity Configuration", this.PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    // Section 51 has a case but prints nothing, and it does not appear in
                    // SectionArray.
                    case 51:
                        break;

                }
            }
            catch (Exception _e)
            {
                Logger.Log("PrintWrapper", "AssignObject :" + _e.Message);
            }



        }

    }
}
