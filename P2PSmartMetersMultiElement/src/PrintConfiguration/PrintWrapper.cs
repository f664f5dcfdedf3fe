/*
 * Builds the configuration report as a PDF and saves it next to the given path. SavePDFReportFile
 * creates the document and one section, then fills it in a fixed order: product details and the
 * configuration sections through PrintFieldData, an end-of-file marker, a signature block, and
 * last the page header and footer. The header and footer read the GlobalData that PrintFieldData
 * loads into mGlobalData. PrintFieldData walks a list of section numbers, and AssignObject maps
 * each number to an IPrintConfiguration class that appends its own tables to the shared PDFSection
 * below a section title. Most steps catch and log their own exceptions, so one failing section
 * does not stop the rest.
 */
namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;    
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using MigraDocCore.DocumentObjectModel.Shapes;
    using MigraDocCore.Rendering;
    using NorriLia.Interpretation.ZSep;
    using NorriLiaMeters.Common.SharedFunctions;
    using Spark.Extensions;
    
    /// <summary>
    /// This Function is used to get the Print Parametrs from respective collocted info
    /// </summary>
    public class PrintWrapper
    {
        /// <summary>
        /// declaration of IPrintConfiguration instance 
        /// </summary>
        IPrintConfiguration IObjPrint;
        /// <summary>
        /// declaration of PDF Generation Method instance
        /// </summary>
        Document PDFDocument;
        /// <summary>
        /// declaration of PDF SEction generation instance
        /// </summary>
        Section PDFSection;
        /// <summary>
        /// declaration of PDF Paragraph instance
        /// </summary>
        Paragraph PDFParagraph;
        /// <summary>
        /// Loaded in PrintFieldData and read by AssignObject and InsertHeaderFooter; it remains
        /// null until PrintFieldData reaches the loading step.
        /// </summary>
        Classes.GlobalData mGlobalData = null;
        /// <summary>
        /// Used to create report pdf.
        /// </summary>
        /// <param name="AFilePath"></param>
        /// <param name="OpenIt"></param>
        /// <returns></returns>
        public int SavePDFReportFile(string AFilePath, bool OpenIt)
        {
            // Nothing below changes ret, so the method returns 0 whenever it does not throw.
            int ret = 0;
            this.PDFDocument = new Document();
            // Sets the base font for the document: text in the Normal style, and in styles built
            // on it, is 8 pt Arial unless a paragraph sets its own font.
            Style style = this.PDFDocument.Styles["Normal"];
            style.Font.Name = "Arial";
            style.Font.Size = 8;
            // The single section that every later step appends to; it is kept in PDFSection so
            // that AssignObject can reach it without a parameter.
            this.PDFSection = this.PDFDocument.AddSection();
            // Starts the section with an empty paragraph ahead of the first section title.
            this.PDFParagraph = this.PDFSection.AddParagraph();
            // Must run before InsertHeaderFooter, because this call is what loads mGlobalData for
            // the header to read.
            this.PrintFieldData(this.PDFSection, AFilePath);
            this.InsertEOFMarker(this.PDFSection);
            this.PrintApprovedBy(this.PDFSection);
            // Header and footer show only the file name with a .pdf extension; for example, a path
            // ending in cfg.xml gives cfg.pdf.
            this.InsertHeaderFooter(this.PDFSection, Path.ChangeExtension(Path.GetFileName(AFilePath), ".pdf"));
            // The true argument selects Unicode text encoding for the rendered PDF.
            PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true); 
            pdfRenderer.Document = this.PDFDocument;
            // Lays out every section built above into PDF pages held by the renderer, ready to
            // save.
            pdfRenderer.RenderDocument();
            this.PDFDocument.LastSection.AddParagraph().AddFootnote().AddParagraph("Configuration Report");
            // Saved beside the input file with its extension replaced by .PDF.
            string f = Path.ChangeExtension(AFilePath, ".PDF");
            pdfRenderer.PdfDocument.Save(f);
            // When OpenIt is false the method ends right after saving.
            if (OpenIt)
            {
                try
                {
                    // The started process is not waited on; the using block only releases its
                    // handle.
                    using (Process process = Process.Start(f))
                    {
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No PDF viewer: the file is saved all the same.
                    Logger.Log("PrintWrapper", "SavePDFReportFile open :" + ex.Message);
                }
            }            
            return ret;
        }
        /// <summary>
        /// Descritption of this method is used to add header and footer for generated PDF Document
        /// </summary>
        /// <param name="section"></param>
        /// <param name="AFileName"></param>
        private void InsertHeaderFooter(Section section, string AFileName)
        {
            // Odd and even pages get separate header and footer sets, so each item below is added
            // to both Primary and EvenPage.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            // Page numbering starts at 1 for this section.
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;
            Paragraph paragraph = new Paragraph();
            HeaderFooter header = section.Headers.Primary;
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // Without a MeterConfig the header shows DEFAULT. With one, the supplier name is read
            // through SupplierSection, and a null on that path, or a null mGlobalData, throws out
            // of this method and out of SavePDFReportFile, since neither catches it.
            if(this.mGlobalData.MeterConfig != null)
            {
                paragraph.AddFormattedText(this.mGlobalData.MeterConfig.SupplierSection.SupplierInformation.SupplierName.ToString(), TextFormat.NotBold);
            }
            else
            {
                paragraph.AddFormattedText("DEFAULT", TextFormat.NotBold);
            }
            paragraph.Format.Font.Name = "Arial";
            paragraph.Format.Font.Color = Colors.DarkBlue;
            paragraph.Format.Font.Size = 10;
            header.Add(paragraph);
            // A copy is added because the same paragraph object is already placed in the primary
            // header.
            section.Headers.EvenPage.Add(paragraph.Clone());
            Paragraph paragraph2 = new Paragraph();
            // Footer line: entry assembly version, report file name, print time in the current
            // culture's format, then the page number after a tab.
            paragraph2.AddFormattedText("ConfigView : " + Assembly.GetEntryAssembly().GetName().Version.ToString() + ",", TextFormat.NotBold);
            paragraph2.AddSpace(4);
            paragraph2.AddFormattedText(AFileName + ",", TextFormat.NotBold | TextFormat.NotItalic);
            paragraph2.AddSpace(4);
            paragraph2.AddFormattedText("Printed on: " + System.DateTime.Now.ToString() + "  ", TextFormat.NotBold | TextFormat.NotItalic);
            paragraph2.AddTab();
            // The page field is filled with the page number when the document is rendered.
            paragraph2.AddPageField();
            paragraph2.Format.Alignment = ParagraphAlignment.Left;
            section.Footers.Primary.Add(paragraph2);
            // A copy again, because paragraph2 already belongs to the primary footer.
            section.Footers.EvenPage.Add(paragraph2.Clone());
        }

        /// <summary>
        /// This Method is used to print header information
        /// </summary>
        /// <param name="section"></param>
        /// <param name="AHeaderText"></param>
        private void PrintHeader(Section section, string AHeaderText)
        {
            try
            {
                // Blank paragraphs before and after keep the shaded heading apart from the text
                // around it.
                section.AddParagraph();
                // Uses the Heading1 style with light gray shading, and the heading text is added
                // non-bold.
                Paragraph paragraph = section.AddParagraph("", "Heading1");
                paragraph.Format.Shading.Color = Colors.LightGray;
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddFormattedText(AHeaderText, TextFormat.NotBold);
                section.AddParagraph();
            }
            catch(Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
			}
        }
        
        /// <summary>
        /// This Method is used to print all the Product Configuration Data 
        /// </summary>
        /// <param name="section"></param>
        private void PrintFieldData(Section section, string AFilePath)
        {
            try
            { 
                // Product details always come first, printed by PrintFieldHeaderData before this
                // method loads the GlobalData.
                this.CreateSectionHeader("Product Details", section);
                this.IObjPrint = new PrintFieldHeaderData();
                this.IObjPrint.PrintData(section);
                if(Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(Classes.GlobalDataInfo.ProductInfoKey))
                {
                    // When the key exists, this is the same GlobalData object that every section
                    // printer loads, so the header, the sections and the footer describe one
                    // configuration.
                    this.mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    // When the key is missing, this new instance serves the header and
                    // AssignObject, and each section printer creates its own separate one.
                    this.mGlobalData = new Classes.GlobalData();
                }
                
                int[] PrintSectionList;
                // The two lists differ only in 62, Display Configuration, which is left out for
                // Sprint215WithAux hardware. The order of the numbers is the order of the sections
                // in the report; for example, 54 prints before 49.
                if( mGlobalData.HardwareType != Classes.HardwareType.Sprint215WithAux )
                {
                         PrintSectionList = new int[]{1, 2, 3,4,54,49,50,53,55,52,56,59,60,62,61};

                }else{
                         PrintSectionList = new int[]{1, 2, 3,4,54,49,50,53,55,52,56,59,60,61};
                }
                
                // A number with no matching case in AssignObject adds nothing to the report.
                for(var loop = 0; loop < PrintSectionList.Length; loop++)
                {
                    // Cleared first so that a case which creates no printer, such as 54 without
                    // its key, leaves IObjPrint null rather than holding the previous section's
                    // printer.
                    this.IObjPrint = null;
                    this.AssignObject( PrintSectionList[loop] );
                }
                
                
            }
            catch(Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
			}
        }
        
        /// <summary>
        /// This Method is used to Print individual section name
        /// </summary>
        /// <param name="AHeaderName"></param>
        /// <param name="section"></param>
        private void CreateSectionHeader(string AHeaderName, Section section)
        {
            try
            {
                // Two blank paragraphs above and one below separate the title from the previous
                // section's table and from the next one.
                section.AddParagraph();
                section.AddParagraph();
                Table table = section.AddTable();
                table.Borders.Width = 0.75;
                // 12 cm matches the 9 cm plus 3 cm field tables that the section printers draw, so
                // titles and data rows have the same width.
                Column column1 = table.AddColumn(Unit.FromCentimeter(12));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Row row = table.AddRow();
                // Section titles are shaded light blue; the end marker uses gray, so the two are
                // easy to tell apart.
                row.Shading.Color = Colors.LightBlue;
                Cell cell = row.Cells[0];
                cell.Format.Font.Size = 10;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);
                section.AddParagraph();
            }
            catch(Exception ex)
            {
                Logger.Log("PrintWrapper", "CreateSectionHeader :" + ex.Message);
			}
        }
        
        /// <summary>
        /// This Mathod is Used to Insert EOF Marker in PDF document
        /// </summary>
        /// <param name="section"></param>
        private void InsertEOFMarker(Section section)
        {
            // Same one-cell 12 cm layout as a section title, but gray and centred, marking the end
            // of the configuration data before the signature block.
            try
            {
                section.AddParagraph();
                Table table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column1 = table.AddColumn(Unit.FromCentimeter(12));
                column1.Format.Alignment = ParagraphAlignment.Center;
                Row row = table.AddRow();
                row.Shading.Color = Colors.Gray;
                Cell cell = row.Cells[0];
                cell.Format.Font.Size = 10;
                cell.Format.Font.Bold = true;
                cell.AddParagraph("End Of File");
                section.AddParagraph();
            }
            catch(Exception ex)
            {
                Logger.Log("PrintWrapper", "CreateSectionHeader :" + ex.Message);
			}
        }
        
        /// <summary>
        /// Description of the Method is used The Details of Person Signature
        /// </summary>
        /// <param name="section"></param>
        private void PrintApprovedBy(Section section)
        {
            try
            {
                // The line breaks and tabs leave blank space after each label for a handwritten
                // name and date; no values are filled in.
                section.AddParagraph();
                Paragraph paragraph = section.AddParagraph();
                paragraph.AddLineBreak();
                paragraph.AddLineBreak();
                paragraph.AddFormattedText("Completed By:", TextFormat.NotBold);
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddFormattedText("Date:", TextFormat.NotBold);
                paragraph.AddLineBreak();
                paragraph.AddLineBreak();
                paragraph.AddFormattedText("Customer Approval:", TextFormat.NotBold);
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddTab();
                paragraph.AddFormattedText("Date:", TextFormat.NotBold);
            }
            catch(Exception ex)
            {
                Logger.Log("PrintWrapper", "PrintApprovedBy :" + ex.Message);
			}
        }
        /// <summary>
        /// This Method Is Used To assign corresponding print instances
        /// </summary>
        /// <param name="ASectionNumber"></param>
        private void AssignObject(int ASectionNumber)
        {
            
            try
            {
                // Each case writes a titled block to PDFSection: it creates the printer, adds the
                // title with CreateSectionHeader, then calls PrintData, which appends its tables
                // below the title. An exception in any case is logged by the catch below, and
                // PrintFieldData moves on to the next number.
                switch(ASectionNumber)
                {
                    case 1:
                        // The Meter Configuration block appears only when MeterConfig exists and
                        // blnSetDefaultConfig is false. The Default Meter Configuration block
                        // after it is printed on every case-1 call.
                        if(this.mGlobalData.MeterConfig != null && !Classes.GlobalDataInfo.blnSetDefaultConfig)
                        {
                            this.IObjPrint = new PrintMeterConfig();
                            if(this.IObjPrint != null)
                            {
                                this.CreateSectionHeader("Meter Configuration", this.PDFSection);
                                this.IObjPrint.PrintData(this.PDFSection);
                            }
                        }
                        
                        this.IObjPrint = new PrintDefaultMeterConfig();
                        if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Default Meter Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                    case 2:
                        this.IObjPrint = new PrintParameterProfileConfig();
                        if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Parameter Profile Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                    case 3:
                        this.IObjPrint = new PrintEventsConfig();
                        if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Events Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                    case 54:
                        // Printed only when the variable-file parameters contain CnVaDmLmtCfg;
                        // otherwise the whole section, title included, is left out.
                        if(this.mGlobalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                        {
                            this.IObjPrint = new PrintDemandLimitConfig();
                            if(this.IObjPrint != null)
                            {
                                this.CreateSectionHeader("Demand Limit and Power Threshold Configuration", this.PDFSection);
                                this.IObjPrint.PrintData(this.PDFSection);
                            }
                        }
                        break;
                    case 4:
                        this.IObjPrint = new PrintDSTConfig();
                        // The DST section is left out when the currency code is OMR. A null
                        // CurrConfig throws here, and the case is logged and skipped.
                        if(this.IObjPrint != null && this.mGlobalData.CurrConfig.CCode != ZbCurrencyCode.OMR)
                        {
                            this.CreateSectionHeader("DST Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                    case 50:
                        this.IObjPrint = new PrintTimeSyncConfig();
                        if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Time Synchronization Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                    case 55:
                        // Printed only when the variable-file parameters contain CnVaTmSyncEvtThd,
                        // the key this threshold depends on.
                        if(this.mGlobalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                        {
                            this.IObjPrint = new PrintTimeSyncLogThConfig();
                            if(this.IObjPrint != null)
                            {
                                this.CreateSectionHeader("Time Synchronization Log Threshold Configuration", this.PDFSection);
                                this.IObjPrint.PrintData(this.PDFSection);
                            }
                        }
                        break;
                    case 53:
                        this.IObjPrint = new PrintTimeZoneConfig();
                        if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Time Zone Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                       
                    case 49:
                        // Only product type 1 gets the persistence section; every other value
                        // skips it without a title.
                        if(this.mGlobalData.selectedproducttype == 1)
                        {
                            this.IObjPrint = new PrintPersistenceTimeandLimitsConfig();
                            if(this.IObjPrint != null)
                            {
                                this.CreateSectionHeader("Persistence Time and Limits Configuration", this.PDFSection);
                                this.IObjPrint.PrintData(this.PDFSection);
                            }
                        }
                        break;
                        
                    case 56:
                        this.IObjPrint = new PrintBoostnDiversityConfig();
                        if(this.IObjPrint != null)
                        {
                                // The printer runs for all hardware and only the title changes: a
                                // HardwareType of 0 or Premier211 gets the shorter "Switch Status
                                // at PDD".
                                if( this.mGlobalData.HardwareType != 0 && this.mGlobalData.HardwareType != Classes.HardwareType.Premier211 )
                                {
                                    this.CreateSectionHeader("Boost Configuration and Switch Status at PDD", this.PDFSection);
                                }else{
                                    this.CreateSectionHeader("Switch Status at PDD", this.PDFSection);
                                }
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                        
                    case 59:
                        this.IObjPrint = new PrintMetroLedConfig();
                        if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Metro LED Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                        
                    case 60:
                        this.IObjPrint = new PrintTimeControlConfig();
                        if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Time Control Parameter Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                        
                    case 62:
                        // Case 62 is reached only from the list used for hardware other than
                        // Sprint215WithAux.
                        this.IObjPrint = new PrintDisplayConfiguration();
                         if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Display Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                        
                    case 61:
                        // The last section in both lists: meter password and display resolution.
                        this.IObjPrint = new PrintSetPasswordConfig();
                        if(this.IObjPrint != null)
                        {
                            this.CreateSectionHeader("Password and Display Resolution Configuration", this.PDFSection);
                            this.IObjPrint.PrintData(this.PDFSection);
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                // Logs and returns, so the loop in PrintFieldData continues with the next section
                // number.
                Logger.Log("PrintWrapper", "AssignObject :" + ex.Message);
			}
        }
    }
 
}
