/*
 * Builds a configuration report as a MigraDoc document, renders it to PDF with PdfSharpCore and
 * can open the result. SavePDFReportFile fixes the order: product details, then each configuration
 * section, an end-of-file marker, the sign-off lines, and finally headers and footers.
 * PrintFieldData chooses sections by number, and AssignObject maps each number to a printer object
 * after reloading the product's global data. Some sections print only when that data has a given
 * parameter or product type. Every printer writes into the single section held in PDFSection, and
 * each step logs and swallows its own errors.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using Spark.Extensions;
using iCredit450.Classes;

namespace iCredit450.PrintConfiguration
{
    public class PrintWrapper
    {
        #region 'Variables'

        /// <summary>
        /// Printer for the section being written; it is replaced for each section.
        /// </summary>
        NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration IObjPrint = null;
        private Document PDFDocument;
        /// <summary>
        /// The one section every printer adds to, created by SavePDFReportFile before any content.
        /// </summary>
        private Section PDFSection;
        private Paragraph PDFParagraph;
        /// <summary>
        /// Set by AssignObject while sections print, then read by InsertHeaderFooter for the
        /// supplier name.
        /// </summary>
        private GlobalData mGlobalData;

        #endregion

        #region Function   : SavePDFReportFile
        ///<summary>
        ///This function creates a PDF file
        ///</summary>
        ///<param name="AFilePath"></param>
        public int SavePDFReportFile(string AFilePath, bool OpenIt)
        {
            // Callers get 0 on every path that returns. Errors inside the build steps are logged
            // by those steps and not reported here.
            int val = 0;

            PDFDocument = new Document();

            // Initial style to the PDF
            Style style = PDFDocument.Styles["Normal"];
            // Normal is the base style, so Arial 8 pt applies to every paragraph that does not
            // override it.
            style.Font.Name = "Arial";
            style.Font.Size = 8;
            PDFSection = PDFDocument.AddSection();

            // Initial paragraph to the PDF
            PDFParagraph = PDFSection.AddParagraph();

            // Order matters: InsertHeaderFooter reads mGlobalData, which is only set once
            // AssignObject has run inside PrintFieldData. The end marker and sign-off also have to
            // follow the sections.
            PrintFieldData(PDFSection, AFilePath);
            InsertEOFMarker(PDFSection);
            PrintApprovedBy(PDFSection);
            // The footer shows the bare file name with a .pdf extension. For example,
            // C:\reports\meter.xml shows as meter.pdf there and is saved as C:\reports\meter.PDF.
            InsertHeaderFooter(PDFSection, Path.ChangeExtension(Path.GetFileName(AFilePath), ".pdf"));

            // The true argument asks the renderer for Unicode text encoding.
            PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true);
            pdfRenderer.Document = PDFDocument;
            pdfRenderer.RenderDocument();
            PDFDocument.LastSection.AddParagraph().AddFootnote().AddParagraph("Configuration Report");

            string FileName = Path.ChangeExtension(AFilePath, ".PDF");
            pdfRenderer.PdfDocument.Save(FileName);

            if (OpenIt)
            {
                try
                {
                    // The Process object is disposed at once; this does not close the program that
                    // opened the file.
                    using (Process p = Process.Start(FileName))
                    {
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No PDF viewer: the file is saved all the same.
                    Logger.Log("PrintWrapper", "SavePDFReportFile open :" + ex.Message);
                }
            }
            return val;

        }
        #endregion

        #region Function   : InsertHeaderFooter
        ///<summary>
        ///This function insert header footer in all the pages
        ///</summary>
        ///<param name="section"></param>
        ///<param name="AFileName"></param>
        private void InsertHeaderFooter(Section section, string AFileName)
        {
            // With odd and even headers turned on, Primary serves odd pages and EvenPage serves
            // even ones, so each header and footer is added to both.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;
            Paragraph EvenPage_pHeader = new Paragraph();
            HeaderFooter pHeader = section.Headers.Primary;
            
            EvenPage_pHeader.Format.Alignment = ParagraphAlignment.Left;            
            if (mGlobalData.MeterConfig != null)
            {
                // Uses the supplier name when a meter configuration is loaded; otherwise the
                // header reads DEFAULT.
                EvenPage_pHeader.AddFormattedText(mGlobalData.MeterConfig.SupplierSection.SupplierInformation.SupplierName.ToString(), TextFormat.Bold);
            }
            else
            {
                EvenPage_pHeader.AddFormattedText("DEFAULT", TextFormat.Bold);
            }
            EvenPage_pHeader.Format.Font.Name = "Arial";
            EvenPage_pHeader.Format.Font.Color = Colors.DarkBlue;
            EvenPage_pHeader.Format.Font.Size = 10;
            pHeader.Add(EvenPage_pHeader);
            // A clone is added because a MigraDoc paragraph can belong to only one parent
            // collection.
            section.Headers.EvenPage.Add(EvenPage_pHeader.Clone());

            Paragraph pFooter = new Paragraph();
            // Gives the version of the program that was started, not of this assembly.
            pFooter.AddFormattedText("ConfigView : " + Assembly.GetEntryAssembly().GetName().Version.ToString());
            pFooter.AddSpace(4);
            pFooter.AddFormattedText(AFileName + ",", TextFormat.Bold | TextFormat.Italic);
            pFooter.AddSpace(4);
            // The time the report was built, in the current culture's default format.
            pFooter.AddFormattedText("Printed on: " + DateTime.Now.ToString() + "  ", TextFormat.Bold | TextFormat.Italic);
            pFooter.AddTab();
            // The tab pushes the page number after the text. The page field is filled for each
            // page at render time, counting from the StartingNumber of 1.
            pFooter.AddPageField();
            pFooter.Format.Alignment = ParagraphAlignment.Left;
            section.Footers.Primary.Add(pFooter);
            section.Footers.EvenPage.Add(pFooter.Clone());
        }
        #endregion

        #region Function : PrintHeader
        ///<summary>
        ///This function prints heading
        ///</summary>
        ///<param name="section"></param>
        ///<param name="AHeaderText"></param>
        private void PrintHeader(Section section, string AHeaderText)
        {
            try
            {
                // Blank paragraphs before and after set the heading apart. The heading uses the
                // Heading1 style with a light gray background.
                section.AddParagraph();
                Paragraph par = section.AddParagraph("", "Heading1");
                par.Format.Shading.Color = Colors.LightGray;
                par.Format.Alignment = ParagraphAlignment.Left;
                par.AddFormattedText(AHeaderText, TextFormat.Bold);
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
            }
        }
        #endregion

        #region Function   : PrintFieldData
        ///<summary>
        ///This function prints field data
        ///</summary>
        ///<param name="section"></param>
        ///<param name="AFilePath"></param>
        private void PrintFieldData(Section section, string AFilePath)
        {
            try
            {
                // Product details always come first, before the numbered sections.
                CreateSectionHeader("Product Details", section);
                IObjPrint = new PrintFieldHeaderData();
                IObjPrint.PrintData(section);

                // Sections print in this array order, not numeric order: meter and default meter
                // configuration, parameter profile, events, DST, demand limit, persistence, time
                // sync, time zone, time sync log threshold, then service point validity.
                int[] SectionInDisplayOrder = { 1, 2, 3, 4, 54, 49, 50, 53, 55, 52 };
                for (int i = 0; i < SectionInDisplayOrder.Length; i++)
                {
                    // Cleared so each section starts with no printer; AssignObject sets one only
                    // for the numbers it knows.
                    IObjPrint = null;
                    AssignObject(SectionInDisplayOrder[i]);
                }
            }
            catch (Exception ex)
            {
                // Reached only by failures in the product details block or the loop itself, since
                // AssignObject catches its own errors.
                Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Draws a section title as a one-cell, 12 cm bordered table with a light blue row, framed
        /// by blank paragraphs.
        /// </summary>
        void CreateSectionHeader(string AHeaderName, Section section)
        {
            try
            {
                section.AddParagraph();
                section.AddParagraph();
                Table table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(12));
                column.Format.Alignment = ParagraphAlignment.Justify;
                Row row11 = table.AddRow();
                row11.Shading.Color = Colors.LightBlue;
                Cell cell = row11.Cells[0];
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


        /// <summary>
        /// Same layout as a section title but gray and centred, marking the end of the report
        /// content.
        /// </summary>
        void InsertEOFMarker(Section section)
        {
            try
            {
                section.AddParagraph();
                Table table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(12));
                column.Format.Alignment = ParagraphAlignment.Center;
                Row row11 = table.AddRow();
                row11.Shading.Color = Colors.Gray;
                Cell cell = row11.Cells[0];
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

        /// <summary>
        /// Two lines of bold labels for handwritten sign-off, with tabs leaving room before each
        /// Date label.
        /// </summary>
        void PrintApprovedBy(Section section)
        {
            try
            {
                section.AddParagraph();
                Paragraph objPara = section.AddParagraph();
                objPara.AddLineBreak();
                objPara.AddLineBreak();
                objPara.AddFormattedText("Completed By:", TextFormat.Bold);
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddFormattedText("Date:", TextFormat.Bold);
                objPara.AddLineBreak();
                objPara.AddLineBreak();
                objPara.AddFormattedText("Customer Approval:", TextFormat.Bold);
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddTab();
                objPara.AddFormattedText("Date:", TextFormat.Bold);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintApprovedBy :" + ex.Message);
            }
        }

        /// <summary>
        /// Global data is reloaded for every section, so the conditions below see the current
        /// product. When the key has no entry, an empty GlobalData is used.
        /// </summary>
        void AssignObject(int ASectionNumber)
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
                    case 1:
                        // Meter configuration prints only when one is loaded; default meter
                        // configuration prints in every report.
                        if (mGlobalData.MeterConfig != null)
                        {
                            IObjPrint = new PrintMeterConfig();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Meter Configuration", PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        IObjPrint = new PrintDefaultMeterConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Default Meter Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 2:
                        IObjPrint = new PrintParameterProfileConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Parameter Profile Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 3:
                        IObjPrint = new PrintEventsConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Events Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 54:
                        // Same parameter that decides whether PanelMeterFrame adds the demand
                        // limit frame.
                        if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                        {
                            IObjPrint = new PrintDemandLimitConfig();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Demand Limit and Power Threshold Configuration", PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        break;
                    case 4:
                        IObjPrint = new PrintDSTConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("DST Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 52:
                        IObjPrint = new PrintMPANandMPRNConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Service Point Validity Check Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 50:
                        IObjPrint = new PrintTimeSyncConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Time Synchronization Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 55:
                        // Printed only when the product has the CnVaTmSyncEvtThd parameter.
                        if (mGlobalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                        {
                            IObjPrint = new PrintTimeSyncLogThConfig();
                            if (IObjPrint != null)
                            {
                               
                                    CreateSectionHeader("Time Synchronization Log Threshold Configuration", PDFSection);
                              
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        break;
                    case 53:
                        IObjPrint = new PrintTimeZoneConfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Time Zone Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 49:
                        // Matches the product-type check PanelMeterFrame uses for the persistence
                        // frame.
                        if (mGlobalData.selectedproducttype == 1)
                        {
                            IObjPrint = new PrintPersistenceTimeandLimitsConfig();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Persistence Time and Limits Configuration", PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        break;
                    // Section 51 prints nothing and is not in the display order.
                    case 51:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logging here instead of rethrowing lets the loop in PrintFieldData go on to the
                // next section after a failure.
                Logger.Log("PrintWrapper", "AssignObject :" + ex.Message);
            }
        }
    }
}
