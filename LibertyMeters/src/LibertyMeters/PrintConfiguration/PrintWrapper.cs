/*
 * Renders the product configuration held in the shared GlobalData into an A4 PDF report with
 * MigraDocCore and PdfSharpCore. SavePDFReportFile drives the work: it creates the document and
 * its single section and writes a product header. Depending on field mode, it then has
 * AssignObject print either the numbered configuration sections or the billing and DIP/SIP
 * sections, each through an IPrintConfiguration implementation under a shaded title table. Finally
 * it appends removed-display details and an End Of File marker, adds headers and footers, renders
 * and saves. The document, section, current printer and GlobalData live in fields shared by all
 * methods, so SavePDFReportFile must set them before the others run.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;
using ESL.Hawk;
using ObteVan;
using RalleRex.Common.Contracts;
using MigraDocCore.DocumentObjectModel.Shapes;
using LibertyMeters.Common;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using System.Diagnostics;
using VelriNex;


using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
namespace LibertyMeters.PrintConfiguration
{
    public class PrintWrapper
    {
        #region Declarations
        /// <summary>
        /// Printer for the section being written; replaced on each AssignObject call.
        /// </summary>
        LibertyMeters.Common.IPrintConfiguration IObjPrint;
        MigraDocCore.DocumentObjectModel.Document PDFDocument;
        MigraDocCore.DocumentObjectModel.Section PDFSection;
        MigraDocCore.DocumentObjectModel.Paragraph PDFParagraph;
        /// <summary>
        /// Loaded from GlobalDataDic by SavePDFReportFile and again by each AssignObject call,
        /// falling back to a new GlobalData when ProductInfoKey is absent.
        /// </summary>
        GlobalData mGlobalData;
        #endregion
        #region framework

        /// <summary>
        /// Returns 0 after a successful save, and 99 when an IOException reports that the file is
        /// in use by another process, for example when the previous report is still open in a
        /// viewer. Any other IOException also ends with 0, while exceptions of other types
        /// propagate to the caller.
        /// </summary>
        public int SavePDFReportFile(string AFilePath, bool OpenIt)
        {
            int lReturn = 0;
            try
            {
                PDFDocument = new MigraDocCore.DocumentObjectModel.Document();
                // Setting the Normal style before any content is added gives every paragraph Arial
                // 6 unless it sets its own font.
                MigraDocCore.DocumentObjectModel.Style style = PDFDocument.Styles["Normal"];
                style.Font.Name = "Arial";
                style.Font.Size = 6;

                PDFSection = PDFDocument.AddSection();
                PDFParagraph = PDFSection.AddParagraph();
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                // Field mode prints only sections 17 and 18; otherwise the full list of
                // configuration sections is printed.
                if (!mGlobalData.blnSwitchToFieldMode)
                {
                    PrintFieldData(PDFSection, AFilePath);
                }
                else
                {
                    PrintActualFieldData(PDFSection, AFilePath);
                }
                // Content, the end marker and the headers must all be in place before
                // RenderDocument lays out the pages.
                InsertEOFMarker(PDFSection);
                InsertHeaderFooter(PDFSection, Path.ChangeExtension(Path.GetFileName(AFilePath), ".PDF"));
                // The true argument asks the renderer for Unicode text encoding.
                MigraDocCore.Rendering.PdfDocumentRenderer renderer = new MigraDocCore.Rendering.PdfDocumentRenderer(true);
                renderer.Document = PDFDocument;
                renderer.RenderDocument();
                PDFDocument.LastSection.AddParagraph().AddFootnote().AddParagraph("Configuration Report");
                // Example: "cfg.edd.xml" becomes "cfg.edd.PDF" here and "cfg.PDF" after the
                // replacements below; Replace is case-sensitive, so ".EDD.PDF" is left as it is.
                string fileName = Path.ChangeExtension(AFilePath, ".PDF");
                //for edd file
                fileName = fileName.Replace(".edd.PDF", ".PDF"); 
                // for bpd file
                fileName = fileName.Replace(".bpd.PDF", ".PDF");
                // A file locked by another process raises the IOException handled below.
                renderer.PdfDocument.Save(fileName);
                if (OpenIt)
                {
                    try
                    {
                        // The using block only releases the Process handle, not the viewer.
                        // Process.Start can return null when an existing process takes the file,
                        // which using tolerates.
                        using (Process p = Process.Start(fileName)) { }
                    }
                    catch (System.ComponentModel.Win32Exception ex)
                    {
                        // No PDF viewer: the file is saved all the same.
                        Spark.Extensions.Logger.Log("PrintWrapper", "SavePDFReportFile open :" + ex.Message);
                    }
                }
                return lReturn;
            }
            catch (IOException e)
            {
                // Only an IOException whose message contains this text yields 99.
                if (e.Message.Contains("The process cannot access the file"))
                {
                    lReturn = 99;
                    return lReturn;
                }
            }
            return lReturn;
        }

        private void InsertHeaderFooter(MigraDocCore.DocumentObjectModel.Section section, string AFileName)
        {
            // With odd and even headers enabled, Primary serves odd pages and EvenPage even ones,
            // so each header and footer is added to both.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = MigraDocCore.DocumentObjectModel.PageFormat.A4;
            Paragraph headerText = new Paragraph();
            MigraDocCore.DocumentObjectModel.HeaderFooter header = section.Headers.Primary;
            // Header text: file name, executing assembly version, current user name and the local
            // time formatted by the current culture.
            string Text = AFileName + " (Tool Used: ConfigView " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + "  || Created By: " + System.Environment.UserName + " || On: " + DateTime.Now.ToString() + ")";
            headerText.AddFormattedText(Text, MigraDocCore.DocumentObjectModel.TextFormat.Bold);
            headerText.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
            headerText.Format.Font.Name = "Arial";
            headerText.Format.Font.Size = 6;
            header.Add(headerText);
            header = section.Headers.EvenPage;
            // The even-page header gets its own copy of the paragraph rather than the same object.
            header.Add(headerText.Clone());
            string footerText = "";
            Paragraph footer = new Paragraph();
            // footerText is empty, so the bold italic run is just two spaces; the two tabs then
            // place the page number, which starts at 1.
            footer.AddFormattedText(footerText + "  ", MigraDocCore.DocumentObjectModel.TextFormat.Bold | MigraDocCore.DocumentObjectModel.TextFormat.Italic);
            footer.AddTab();
            footer.AddTab();
            footer.AddPageField();
            footer.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
            section.Footers.Primary.Add(footer);
            section.Footers.EvenPage.Add(footer.Clone());

        }

        private void PrintFieldData(MigraDocCore.DocumentObjectModel.Section section, string AFilePath)
        {
            try
            {
                CreateSectionHeader("Product Details", section);
                IObjPrint = new PrintFieldHeaderData();
                IObjPrint.PrintData(section);
                // Each number goes to AssignObject; 9 and 16 match no case there and print
                // nothing, so the report order is 0 to 7, then 10, 11, 12, 14, 15, 19 and 20.
                // Sections 15 and 20 also depend on prepayment data.
                int[] arr = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11, 12, 14, 15, 16, 19, 20 };
                for (int i = 0; i < arr.Length; i++)
                {
                    // Clearing IObjPrint before each call keeps a skipped section from leaving the
                    // previous printer in the field.
                    IObjPrint = null;
                    AssignObject(arr[i]);
                }
            }
            catch (Exception ex)
            {
                // An exception from the product header printer skips every section; exceptions
                // inside a section are caught by AssignObject, and SavePDFReportFile still adds
                // the end marker and saves.
                Spark.Extensions.Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
            }
        }
        private void PrintActualFieldData(MigraDocCore.DocumentObjectModel.Section section, string AFilePath)
        {
            try
            {
                CreateSectionHeader("Product Details", section);
                IObjPrint = new PrintFieldHeaderData();
                IObjPrint.PrintData(section);
                // Only billing dates (17) and DIP/SIP (18) print in field mode, each subject to
                // its save flag.
                int[] arr = new int[] { 17, 18 };
                for (int i = 0; i < arr.Length; i++)
                {
                    IObjPrint = null;
                    AssignObject(arr[i]);
                }

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintWrapper", "PrintHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Two blank paragraphs separate the title from earlier content; the title sits in a single
        /// 12 cm cell, as wide as the 5 cm plus 7 cm data tables.
        /// </summary>
        private void CreateSectionHeader(string AHeaderName, MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                section.AddParagraph();
                section.AddParagraph();
                Table table;
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(12));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
                Row row = table.AddRow();
                row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightBlue;
                // Only this exact header name gets a yellow row; every other title stays light
                // blue.
                if (AHeaderName == "Missing Default Displays Information")
                {
                    row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.Yellow;
                }
                Cell titleCell = row.Cells[0];
                titleCell.Format.Font.Size = 10;
                titleCell.Format.Font.Bold = true;
                titleCell.AddParagraph(AHeaderName);
                section.AddParagraph();        
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("PrintWrapper", "CreateSectionHeader :" + Ex.Message);
            }

        }

        private void InsertEOFMarker(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                // Removed-display details are printed first so that they sit just before the end
                // marker.
                PrintMissingDisplayInfo(section);
                section.AddParagraph();
                Table table;
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(12));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
                Row row = table.AddRow();
                // A gray, centered 12 cm row holding the words End Of File closes the content.
                row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.Gray;
                Cell titleCell = row.Cells[0];
                titleCell.Format.Font.Size = 10;
                titleCell.Format.Font.Bold = true;
                titleCell.AddParagraph("End Of File");
                section.AddParagraph();
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("PrintWrapper", "CreateSectionHeader :" + Ex.Message);
            }

        }

        /// <summary>
        /// Needs mGlobalData and PDFSection already set by SavePDFReportFile; otherwise the null
        /// reference is caught and logged.
        /// </summary>
        public void PrintMissingDisplayInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                bool blnFlag = false;

                // blnFlag becomes true if any entry in the whole array is non-null, although only
                // indexes 0 to 10 are printed below.
                for (int i = 0; i < mGlobalData.MissingDisplayDetail.Count(); i++)
                {
                    if (mGlobalData.MissingDisplayDetail[i] != null)
                    {
                        blnFlag = true;
                    }
                }

                if (blnFlag)
                {
                    // The title goes to the PDFSection field while the table goes to the section
                    // argument; InsertEOFMarker passes PDFSection, so both land in the same
                    // section.
                    CreateSectionHeader("Information of Removed Default Displays on Each Key", PDFSection);

                    string strMissingDisplayInfo = "";
                    Table table = CreateTableFieldHeader(section);
                    //Auto Display
                    if (mGlobalData.MissingDisplayDetail[0] != null)
                    {
                        Row row = table.AddRow();
                        Cell cell = row.Cells[0];
                        cell.Format.Font.Bold = true;
                        cell.AddParagraph("Auto Displays");
                        strMissingDisplayInfo = mGlobalData.MissingDisplayDetail[0];
                        row.Cells[1].AddParagraph(strMissingDisplayInfo);
                    }
                    //Key Displays
                    for (int i = 1; i < 11; i++)
                    {
                        if (mGlobalData.MissingDisplayDetail[i] != null)
                        {
                            Row row = table.AddRow();
                            Cell cell = row.Cells[0];
                            cell.Format.Font.Bold = true;
                            cell.AddParagraph("Key " + (i - 1).ToString() + " Displays");
                            strMissingDisplayInfo = mGlobalData.MissingDisplayDetail[i];
                            row.Cells[1].AddParagraph(strMissingDisplayInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintMissingDisplayInfo", " PrintMissingDisplayInfo " + ex.Message);
            }
        }

        #endregion

        #region other functions

        /// <summary>
        ///Description:This function creates a two-column table used for the summary data.
        /// </summary>
        /// <param name="section"></param>
        /// <returns>Table:Returns the created table</returns>
        private Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            // If AddTable throws, null is returned and the caller's first AddRow fails inside the
            // caller's own try block.
            Table table = null;
            try
            {                
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column1 = table.AddColumn(Unit.FromCentimeter(5));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = table.AddColumn(Unit.FromCentimeter(7));
                column1.Format.Alignment = ParagraphAlignment.Justify;

            }
            catch (Exception) { }
            return table;
        }

        /// <summary>
        /// Maps a section number to a printer and a title; a number with no case prints nothing.
        /// </summary>
        private void AssignObject(int ASectionNumber)
        {
            try
            {
                // GlobalData is reloaded for every section, so each case tests the current shared
                // entry.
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
                    case 0: // Set Configuration Name Before Configuration Details
                        IObjPrint = new PrintConfigurationName();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Configuration Name", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                    case 1:
                        IObjPrint = new PrintEnergy();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Energy Definition", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                    case 2:
                        IObjPrint = new PrintMetrology();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Metrological LED", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                    case 3:
                        IObjPrint = new PrintLoadSurvey();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Load Survey", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 4:
                        IObjPrint = new PrintEvents();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Events", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 5:
                        IObjPrint = new PrintPTime();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Persistence Time Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 6:
                        IObjPrint = new PrintThresholdLimits();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Threshold Limits Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 7:
                        IObjPrint = new PrintDisplay();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Display", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 14:
                        IObjPrint = new PrintAlarm();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Alarm", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                    case 11:
                        IObjPrint = new PrintTokenEntry();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Token", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;
                    case 10:
                        IObjPrint = new PrintSwitch();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Switch", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                    case 20:
                        // The prepayment section here and the default tariff index below print
                        // only when a prepayment file name or a configuration bitmask is present.
                        if (mGlobalData.prepayFilename != null || mGlobalData.ConfigurationBitMask != null)//ApplicationConfigPresent
                        {
                            IObjPrint = new PrintPrepay();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Prepayment Details", PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        break;
                    case 15:
                        if (mGlobalData.prepayFilename != null || mGlobalData.ConfigurationBitMask != null)//ApplicationConfigPresent
                        {
                            IObjPrint = new PrintDefTariffIndex();
                            if (IObjPrint != null)
                            {
                                CreateSectionHeader("Default Tariff Index Configuration", PDFSection);
                                IObjPrint.PrintData(PDFSection);
                            }
                        }
                        break;
                    case 12: // Energy Drain Limits or ABC Configuration
                        IObjPrint = new PrintABCconfig();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("ABC Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                    case 17: // Billing Details
                        IObjPrint = new PrintBillingDates();
                        // Billing dates print only when blnSaveBilling is set; the printer object
                        // is created either way.
                        if ((IObjPrint != null) && mGlobalData.blnSaveBilling)
                        {
                            CreateSectionHeader("Billing Dates Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                    case 18: // Convenience - DIP and SIP
                        IObjPrint = new PrintDipSip();
                        // DIP and SIP likewise print only when blnSaveDipSip is set.
                        if ((IObjPrint != null) && mGlobalData.blnSaveDipSip)
                        {
                            CreateSectionHeader("DIP and SIP Configuration", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                    case 19: // Convenience - Test Mode Validity
                        IObjPrint = new PrintTestMode();
                        if (IObjPrint != null)
                        {
                            CreateSectionHeader("Test Mode Validity", PDFSection);
                            IObjPrint.PrintData(PDFSection);
                        }
                        break;

                }


            }
            catch (Exception Ex)
            {
                // A failing section is logged and skipped, and the caller's loop moves on to the
                // next number.
                Spark.Extensions.Logger.Log("PrintWrapper", "AssignObject :" + Ex.Message);

            }


        }


        #endregion
    }




}
