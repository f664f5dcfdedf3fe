/*
 * Builds PDF reports with MigraDoc and saves them with PdfSharpCore, either from a configuration
 * or from meter readings. The public SavePDFReportFile overloads create a document, choose printer
 * objects through AssignObject or AssignReadingObject, and write section headers, data, an end
 * marker, headers and footers before rendering. Printers are held in the IObjPrint and
 * IObjReadPrint fields and replaced before each use. The document and section fields persist
 * between calls, so the load-survey reading call appends to the section built by an earlier
 * reading call. When OpenIt is set, the PDF is shown in the default viewer and deleted after the
 * viewer closes.
 */
using VelriNex;
using PririNo;
using JalveLio.Interface;
using Spark.Extensions;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using IxmeLio;
using SEMDLMSReading;
using System.Windows.Forms;
namespace JalveLio
{
 public class PrintWrapper
  {
    /// <summary>
    /// The configuration printer currently in use; AssignObject and PrintFactoryData replace it
    /// before each block is printed.
    /// </summary>
    IPrintConfiguration IObjPrint;
    /// <summary>
    /// The reading printer chosen by AssignReadingObject and used by PrintReadingData; it keeps its
    /// last value when a session ID matches no case.
    /// </summary>
    IPrintReadingConfiguration IObjReadPrint;
    /// <summary>
    /// Supplies localized text such as headings, "Version", "PrintedOn" and the end-of-readings
    /// label.
    /// </summary>
    ResourceManager readingPath = new ResourceManager("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));

    /// <summary>
    /// Document, section and paragraph of the report being built; they are reassigned at the start
    /// of a new report but otherwise kept between calls.
    /// </summary>
    Document PDFDocument;
    Section PDFSection;
    Paragraph PDFParagraph;
    /// <summary>
    /// This function will create a PDF file.
    /// Return Value of this function could be
    /// 0 No Error,all sections are exported.
    /// 1 some sections were not configured hence they were not printed.
    /// </summary>
    /// <param name="ObjCfgData"></param>
    /// <param name="FilePath"></param>
    /// <returns></returns>
    public int SavePDFReportFile(Cfg_ConfigurationData AObjCfgData, string AFilePath,bool OpenIt)
    {
      int return_value=0;
      try
      {
        // An earlier file at the target path is removed only when the report will be opened. A
        // running AcroRd32 process is taken to mean the PDF may be held open, so the method stops
        // with RC_PDFFILEALREADYOPENED before anything is written.
        if (OpenIt && File.Exists(AFilePath))
         {
          if (Process.GetProcessesByName("AcroRd32").Count() >0)
          {
           return_value = (int)ZalviLin.ConstantDeclaration.ResultCodes.RC_PDFFILEALREADYOPENED;
           return return_value;
          }
          File.Delete (AFilePath);
        }

        PDFDocument=new Document ( );
        Style style = PDFDocument.Styles["Normal"];
        // Because all styles are derived from Normal, the next line changes the
        // font of the whole document. Or, more exactly, it changes the font of
        // all styles and paragraphs that do not redefine the font.
        style.Font.Name = "Arial";
        // Configuration reports use 8 pt text; reading reports use 9 pt.
        style.Font.Size = 8;

        // Field data is always printed, while factory data follows only if every section is
        // configured and both factory files exist.
        SectionValidation objSectionValidation = VelriNex.GenricClass.Singleton < SectionValidation > .Instance;
        PDFSection = PDFDocument.AddSection();
        PDFParagraph = PDFSection.AddParagraph();
        // The section is passed explicitly, and PrintFieldData also uses the PDFSection field;
        // both refer to the same section here.
        PrintFieldData(AObjCfgData, PDFSection, AFilePath);
        if (objSectionValidation.IsAllSectionsConfigured(AObjCfgData) && File.Exists(AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath) && File.Exists(AObjCfgData.FObjFactoryFilePath.FClemObjectFilePath))
        {
          int ret = ConfigurationUtility.Validatefactorydata(AObjCfgData);
          // Factory data is printed only when validation returns 0 or 259; any other result leaves
          // it out without changing the return value.
          if (ret == 0 || ret == 259)
          {
            PrintFactoryData(AObjCfgData, PDFSection);
          }
        }
        // The end marker goes after all data, so it is the last body content before rendering.
        InsertEOFMarker(PDFSection);
        
        // Add header and footer to the pdf file
        string extension = string.Empty;
        // The footer names the companion file rather than the PDF. Meter types 1 to 4 use ".xml"
        // and all others ".tar"; for example "site.cfg" with type 2 shows "site.xml".
        switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
        {
          case 1:
          case 2:
          case 3:
          case 4:
            extension = ".xml";
            break;
          default:
            extension = ".tar";
            break;
        }
        InsertHeaderFooter(PDFSection,Path.ChangeExtension(Path.GetFileName(AFilePath),extension));
        // The true argument asks the renderer for Unicode output.
        PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true) { Document = PDFDocument };
        // Layout and render document to PDF
        pdfRenderer.RenderDocument();
        PDFDocument.LastSection.AddParagraph().AddFootnote().AddParagraph("Configuration Report");
        // The PDF takes the input path with its extension replaced; for example "C:\r\site.cfg"
        // becomes "C:\r\site.PDF".
        string pdfFilePath = Path.ChangeExtension(AFilePath,".PDF");
        // Save the document...
        pdfRenderer.PdfDocument.Save(pdfFilePath);
        //// ...and start a viewer.
        if (OpenIt)
        {
          // This check repeats after saving. If the viewer is already running, the new PDF is
          // deleted and RC_PDFFILEALREADYOPENED is returned.
          if (Process.GetProcessesByName("AcroRd32").Count() >0)
          {
           return_value = (int)ZalviLin.ConstantDeclaration.ResultCodes.RC_PDFFILEALREADYOPENED;
           File.Delete(pdfFilePath);
           return return_value;
          }
          // Process.Start opens the PDF with its associated program and blocks until that process
          // exits.
          using (Process p = Process.Start(pdfFilePath))
          {
            p.WaitForExit ( );
          }
        }
        // With OpenIt the PDF is only for viewing and is removed afterwards. Without OpenIt it
        // stays on disk.
        if (File.Exists(pdfFilePath) & OpenIt)
         File.Delete(pdfFilePath);
      }
      catch (System.ComponentModel.Win32Exception ex)
      {
        // The report is saved; only the viewer could not be started, which is logged.
        Logger.Log("PrintWrapper", "SavePDFReportFile open :"+ex.Message);
      }
      catch (Exception ex)
      {
        // Any other failure is logged and 129 is returned, as for a PDF that is held open, so
        // callers that check the result can tell a failed save from a successful one.
        Logger.Log("PrintWrapper", "SavePDFReportFile :"+ex.Message);
        return_value = 129;
      }
      return return_value;
    }

    /// <summary>
    /// reading operating
    /// </summary>
    /// <param name="AObjCfgData"></param>
    /// <param name="ADLMSReadingData"></param>
    /// <param name="AFilePath"></param>
    /// <param name="OpenIt"></param>
    /// <param name="sessionID"></param>
    /// <param name="isEnergy"></param>
    /// <param name="dropname"></param>
    /// <returns></returns>
    public int SavePDFReportFile(Cfg_ConfigurationData AObjCfgData,DLMS_ReadingMasterData ADLMSReadingData, string AFilePath, bool OpenIt,int sessionID,bool isEnergy,int dropname)
    {
      int return_value = 0;
      // The load-survey session builds no new document. It reuses PDFSection from an earlier call,
      // so that call must come first. It saves nothing here, and it passes AFilePath to the
      // printer.
      if (sessionID == (int)ZalviLin.ConstantDeclaration.UsageType.LoadSurveySession)
      {
        AssignReadingObject(sessionID,isEnergy);
        PrintReadingData(ADLMSReadingData,AObjCfgData,PDFSection,sessionID, dropname,isEnergy,AFilePath);
      }
      else
      {
        // This path builds, renders and saves a whole reading report, mirroring the configuration
        // overload but without a catch, so exceptions reach the caller.
        if (OpenIt && File.Exists(AFilePath))
        {
          if (Process.GetProcessesByName("AcroRd32").Count() >0)
          {
           return_value = (int)ZalviLin.ConstantDeclaration.ResultCodes.RC_PDFFILEALREADYOPENED;
           return return_value;
          }
          File.Delete (AFilePath);
        }

        PDFDocument=new Document ( );
        Style style = PDFDocument.Styles["Normal"];
        // Because all styles are derived from Normal, the next line changes the
        // font of the whole document. Or, more exactly, it changes the font of
        // all styles and paragraphs that do not redefine the font.
        style.Font.Name = "Arial";
        style.Font.Size = 9;
        PDFSection = PDFDocument.AddSection();
        AssignReadingObject(sessionID,isEnergy);
        // Header text comes from the session type; the chosen printer then writes the readings.
        PrintReadingData(ADLMSReadingData,AObjCfgData,PDFSection,sessionID, dropname,isEnergy);

        // A4 with narrow side margins and a 40-point top margin leaves room for the page header
        // and wide reading tables.
        PDFSection.PageSetup.PageFormat = PageFormat.A4;
        PDFSection.PageSetup.LeftMargin = 10;
        PDFSection.PageSetup.RightMargin = 10;
        PDFSection.PageSetup.TopMargin = 40;
        // Add header and footer to the pdf file
        InsertHeaderFooter(PDFSection,AFilePath);

        // The end label is added after the readings and before rendering, so it ends the body
        // text.
        InsertEOFReading(PDFSection);
        PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true) { Document = PDFDocument };
        // Layout and render document to PDF
        pdfRenderer.RenderDocument();
        string pdfFilePath = Path.ChangeExtension(AFilePath,".PDF");
        // Save the document...
        pdfRenderer.PdfDocument.Save(pdfFilePath);
        //// ...and start a viewer.
        if (OpenIt)
        {
          if (Process.GetProcessesByName("AcroRd32").Count() >0)
          {
           return_value = (int)ZalviLin.ConstantDeclaration.ResultCodes.RC_PDFFILEALREADYOPENED;
           File.Delete(pdfFilePath);
           return return_value;
          }
          using (Process p = Process.Start(pdfFilePath))
          {
            p.WaitForExit ( );
          }
        }
      // As in the configuration report, the PDF is kept only when OpenIt is false.
      if (File.Exists(pdfFilePath) & OpenIt)
         File.Delete(pdfFilePath);

        return return_value;
      }
      return return_value;
    }
    /// <summary>
    /// reading operating
    /// </summary>
    /// <param name="ASessionID"></param>
    /// <param name="isEnergy"></param>
    private void AssignReadingObject(int ASessionID,bool isEnergy)
    {
      try
      {
        // Session 1 chooses instantaneous or energy printing from isEnergy; sessions 2 and 4 and
        // the load-survey session each have one printer. Exceptions from constructors are logged,
        // not rethrown.
        switch (ASessionID)
        {
                 case 1:
                if (!isEnergy)
                {
                  IObjReadPrint = new Reading.PrintInstantaneousReadingData();
                }
                else
                {
                  IObjReadPrint = new Reading.PrintEnergyReadingData();
                }
            break;

                case 4:
                  IObjReadPrint = new Reading.PrintEventReadingData();
            break;

          case (int)ZalviLin.ConstantDeclaration.UsageType.LoadSurveySession:
            IObjReadPrint = new Reading.PrintLoadSurveyReadingData();
            break;

          case 2:
            IObjReadPrint = new Reading.PrintBillingReadingData();
            break;
        }
      }
      catch (Exception ex)
      {
        Logger.Log("PrintWrapper", "AssignReadingObject :"+ex.Message);
      }
    }

    /// <summary>
    /// This function creates a pdf file in the specified path
    /// </summary>
    /// <param name="ADLMSReadingData"></param>
    /// <param name="AObjCfgData"></param>
    /// <param name="section"></param>
    private void PrintReadingData(DLMS_ReadingMasterData ADLMSReadingData,Cfg_ConfigurationData AObjCfgData,MigraDocCore.DocumentObjectModel.Section PDFSection,int sessionID,int dropname,bool isEnergy ,string AFilePath="")
    {
      try
      {
          // Only sessions 1, 2 and 4 get a heading page; the load-survey session and unknown IDs
          // go straight to the printer.
          switch ( sessionID )
          {
              case 1:
                  if ( !isEnergy )
                  {
                      CreateSectionHeaderforReading ( readingPath.GetString ( "readingInstantaneousHeading" ).ToString ( ) , PDFSection );
                  }
                  else
                  {
                      CreateSectionHeaderforReading ( readingPath.GetString ( "readingEnergyHeading" ).ToString ( ) , PDFSection );
                  }
                  break;

              case 4:
                  CreateSectionHeaderforReading ( readingPath.GetString ( "readingEventHeading" ).ToString ( ) , PDFSection );
                  break;

              case 2:
                  CreateSectionHeaderforReading ( readingPath.GetString ( "readingBillingHeading" ).ToString ( ) , PDFSection );
                  break;
          }
      }
      catch (Exception ex)
      {
        Logger.Log("Print Wrapper","PrintReadingDataData: "+ex.Message);
      }

        // This call sits outside the try, so printer failures propagate to the caller. If no
        // printer was ever assigned, IObjReadPrint is null here.
        IObjReadPrint.PrintDLMSReadingData(ADLMSReadingData, AObjCfgData,sessionID,PDFSection,dropname, AFilePath);
    }
    /// <summary>
    /// Create header for every reading section
    /// </summary>
    /// <param name="AHeaderName"></param>
    /// <param name="Doc"></param>
    /// <param name="PDFSection"></param>
    /// <param name="PDFParagraph"></param>
    private void CreateSectionHeaderforReading(string AHeaderName, MigraDocCore.DocumentObjectModel.Section section)
    {
      // Each reading section starts on a new page, after a blank spacing paragraph.
      section.AddPageBreak();
      section.AddParagraph();
      // Text is added to headerRow after the next blank paragraph is appended, but it stays in
      // headerRow, so the 15-point shaded title appears above that blank line.
      Paragraph headerRow = section.AddParagraph();
      headerRow.Format.Shading.Color = Colors.LightGray;
      headerRow.Format.Alignment = ParagraphAlignment.Center;
      headerRow.Format.Font.Size = 15;
      section.AddParagraph();
      headerRow.AddFormattedText(AHeaderName, TextFormat.Bold);
      section.AddParagraph();
    }

    /// <summary>
    /// this function will print a header for every page.
    /// </summary>
    /// <param name="AObjCfgData"></param>
    /// <param name="Doc"></param>
    /// <param name="PDFSection"></param>
    private void InsertHeaderFooter(Section section,string AFileName)
    {
      // Odd and even pages have separate headers and footers, so each paragraph below is added to
      // Primary and its clone to EvenPage; without the even copy, even pages would show none.
      section.PageSetup.OddAndEvenPagesHeaderFooter = true;
      section.PageSetup.StartingNumber = 1;
      section.PageSetup.PageFormat = PageFormat.A4;
      Paragraph headerParagraph = new Paragraph();
      var header= section.Headers.Primary;
      Assembly entryAssembly = Assembly.GetEntryAssembly();
      // The entry assembly version formatted with four parts is the fallback when the version of
      // MMM.exe cannot be read.
      var mmmVersion = entryAssembly.GetName().Version.ToString(4).ToString();
      // MMM.exe is looked for in the parent of the entry assembly's folder; for example an entry
      // in "C:\App\bin" gives "C:\App\MMM.exe".
      var mmmPath = Directory.GetParent(Path.GetDirectoryName(entryAssembly.Location)).ToString() + @"\MMM.exe";
      var exeVersion = string.Empty;
      try
      {
        // Any error reading the file version, such as a missing file, is swallowed and leaves
        // exeVersion empty, which selects the fallback.
        exeVersion =FileVersionInfo.GetVersionInfo(mmmPath).FileVersion.ToString();
      }
      catch{}
      if(!string.IsNullOrEmpty(exeVersion))
      {
        headerParagraph.AddFormattedText(readingPath.GetString("Version").ToString() + " " + exeVersion, TextFormat.Bold);
      }
      else
      {
        headerParagraph.AddFormattedText(readingPath.GetString("Version").ToString() + " " + mmmVersion, TextFormat.Bold);
      }
      headerParagraph.Format.Alignment = ParagraphAlignment.Right;
      headerParagraph.Format.Font.Name = "Arial";
      headerParagraph.Format.Font.Size = 8;
      header.Add(headerParagraph);
      header = section.Headers.EvenPage;
      header.Add(headerParagraph.Clone());

      Paragraph footerParagraph = new Paragraph();
      // The footer shows the file name, the localized "PrintedOn" label and the current local time
      // in a form such as "05-Mar-2021 14:07:09".
      footerParagraph.AddFormattedText(AFileName + ",  " + readingPath.GetString("PrintedOn").ToString() + ":" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "  ", TextFormat.Bold | TextFormat.Italic);
      footerParagraph.AddTab();
      footerParagraph.AddTab();
      // The page field is filled in by the renderer with each page's number, counted from
      // StartingNumber 1.
      footerParagraph.AddPageField();
      footerParagraph.Format.Alignment = ParagraphAlignment.Right;
      section.Footers.Primary.Add(footerParagraph);
      section.Footers.EvenPage.Add(footerParagraph.Clone());
    }

    /// <summary>
    /// This function will print the section data.
    /// </summary>
    /// <param name="AObjCfgData"></param>
    /// <param name="AHeaderText"></param>
    /// <param name="Doc"></param>
    /// <param name="PDFSection"></param>
    /// <param name="PDFParagraph"></param>
    private void PrintHeader(Cfg_ConfigurationData AObjCfgdata,Section section, string AHeaderText)
    {
      try
      {
        section.AddParagraph();
        // Writes a left-aligned, shaded, bold paragraph in the Heading1 style between blank
        // paragraphs; errors are logged, not thrown.
        Paragraph HeaderRow = section.AddParagraph("", "Heading1");
        HeaderRow.Format.Shading.Color = Colors.LightGray;
        HeaderRow.Format.Alignment = ParagraphAlignment.Left;
        HeaderRow.AddFormattedText(AHeaderText, TextFormat.Bold);
        section.AddParagraph();
      }
      catch (Exception ex)
      {
        Logger.Log("PrintWrapper", "PrintHeader :"+ex.Message);
      }
    }

    /// <summary>
    /// This functions calls all the print functions for fieldmaster
    /// </summary>
    /// <param name="AObjCfgData"></param>
    /// <param name="Doc"></param>
    /// <param name="PDFSection"></param>
    /// <param name="PDFParagraph"></param>
    private void PrintFieldData(Cfg_ConfigurationData AObjCfgData,Section section,string AFilePath)
    {
      try
      {
        // Only meter types 0, 2 and 3 get the Field Master block before the configured sections.
        switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
        {
          case 0:
          case 2:
          case 3:
            CreateSectionHeader("Field Master",section);
            IObjPrint = new FieldData.PrintFieldHeaderData();
            IObjPrint.PrintData(AObjCfgData, section);
            break;
        }
        // Walks every section list and each entry in it in stored order; only entries marked
        // configured are printed.
        for (int SectionIndex = 0; SectionIndex < AObjCfgData.FObjListSectionInformation.Count; SectionIndex++)
        {
          for (int ListIndex = 0; ListIndex < AObjCfgData.FObjListSectionInformation[SectionIndex].FObjStructSectionMaster.Count; ListIndex++)
          {
            if (AObjCfgData.FObjListSectionInformation[SectionIndex].FObjStructSectionMaster[ListIndex].FIsConfigured)
            {
              // IObjPrint is cleared first, so a section number with no printer leaves it null and
              // is skipped instead of being printed by the previous printer.
              IObjPrint = null;
              AssignObject(AObjCfgData.FObjListSectionInformation[SectionIndex].FObjStructSectionMaster[ListIndex].FStructSectionNumber);
              if (IObjPrint != null)
              {
                // Each printed block gets a header with the section's stored name, then its data.
                CreateSectionHeader(AObjCfgData.FObjListSectionInformation[SectionIndex].FObjStructSectionMaster[ListIndex].FStructSectionName,PDFSection);
                IObjPrint.PrintData(AObjCfgData, PDFSection);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Log("PrintWrapper", "PrintFieldData :"+ex.Message);
      }
    }

    /// <summary>
    /// This function creates the headers for each and every section.
    /// </summary>
    /// <param name="AHeaderName"></param>
    /// <param name="Doc"></param>
    /// <param name="PDFSection"></param>
    /// <param name="PDFParagraph"></param>
    private void CreateSectionHeader(string AHeaderName,Section section)
    {
      try
      {
        section.AddParagraph();
        // A one-column, 15 cm table with a silver row and 0.75-point borders forms the header box,
        // with blank paragraphs before and after for spacing.
        Table table = section.AddTable();
        table.Borders.Width = (Unit)0.75;
        table.AddColumn(Unit.FromCentimeter(15)).Format.Alignment = ParagraphAlignment.Justify;
        Row row = table.AddRow();
        row.Shading.Color = Colors.Silver;
        Cell cell = row.Cells[0];
        cell.Format.Font.Size = 10;
        cell.Format.Font.Bold = true;
        cell.AddParagraph(AHeaderName);
        section.AddParagraph();
      }
      catch (Exception ex)
      {
        Logger.Log("PrintWrapper", "CreateSectionHeader :"+ex.Message);
      }
    }

    /// <summary>
    /// This function inserts a end of file marker in the PDF
    /// </summary>
    /// <param name="section"></param>
    private void InsertEOFMarker(Section section)
    {
      try
      {
        section.AddParagraph();
        // Same layout as a section header but centered on gray, holding the fixed text "End Of
        // File".
        Table table = section.AddTable();
        table.Borders.Width = (Unit)0.75;
        table.AddColumn(Unit.FromCentimeter(15)).Format.Alignment = ParagraphAlignment.Center;
        Row row = table.AddRow();
        row.Shading.Color = Colors.Gray ;
        Cell cell = row.Cells[0];
        cell.Format.Font.Size = 10;
        cell.Format.Font.Bold = true;
        cell.AddParagraph("End Of File");
        section.AddParagraph();
      }
      catch (Exception ex)
      {
        Logger.Log("PrintWrapper", "CreateSectionHeader :"+ex.Message);
      }
    }

    private void InsertEOFReading(Section section)
    {
      try
      {
        section.AddParagraph();
        Paragraph headerRow = section.AddParagraph();
        headerRow.Format.Shading.Color = Colors.LightGray;
        headerRow.Format.Alignment = ParagraphAlignment.Center;
        // Reading reports end with a shaded, centered, localized label instead of the bordered
        // table used for configuration reports.
        headerRow.AddFormattedText(readingPath.GetString("readingEOF").ToString(),TextFormat.Bold);
        section.AddParagraph();
      }
      catch (Exception ex)
      {
        Logger.Log("PrintWrapper", "InsertEOFReading :" + ex.Message);
      }
    }
    /// <summary>
    /// This function assigns the helper object to print the data
    /// </summary>
    /// <param name="ASectionNumber"></param>
    private void AssignObject(int ASectionNumber)
    {
      try
      {

        // Section numbers map to printer objects by the shared enum. Any number not handled leaves
        // IObjPrint unchanged, and PrintFieldData has set it to null.
        switch (ASectionNumber)
        {
          case (int)ZalviLin.ConstantDeclaration.SectionNames.GCOMMS:
            IObjPrint = new FieldData.PrintGCommsData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.LOADSURVEY:
            IObjPrint = new FieldData.PrintLoadSurveyData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.MIDNIGHTSNAP:
            IObjPrint = new FieldData.PrintMidnightSnapData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.METROLOGICALLED:
            IObjPrint = new FieldData.PrintMetrologicalLEDData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.CONFIGURATIONNAME:
            IObjPrint = new FieldData.PrintConfigurationNameData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.EVENTENABLE:
            IObjPrint = new FieldData.PrintEventEnableData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.DATACOMMUNICATION:
            IObjPrint = new FieldData.PrintDataComms();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.TIMEADJUSTMENT:
            IObjPrint = new FieldData.PrintTimeAdjData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.BILLDATES:
            IObjPrint = new FieldData.PrintBillingData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.DSTDATES:
            IObjPrint = new FieldData.PrintDSTData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.STOD:
            IObjPrint = new FieldData.PrintTODData();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.ENERGYCHANNEL:
            IObjPrint = new FieldData.PrintEnergyData();
            break;
         
          case (int)ZalviLin.ConstantDeclaration.SectionNames.IODEFINITION:
            IObjPrint = new FieldData.PrintIODefinitionData();
            break;
         
          case (int)ZalviLin.ConstantDeclaration.SectionNames.SCALINGINFO:
            IObjPrint = new FieldData.PrintCommissioningData();
            break;
        
          // Both display layouts are printed by the same printer.
          case (int)ZalviLin.ConstantDeclaration.SectionNames.DISPLAY:
          case (int)ZalviLin.ConstantDeclaration.SectionNames.DISPLAY4Byte:
            IObjPrint = new FieldData.PrintDisplayData();
            break;
        
          case (int)ZalviLin.ConstantDeclaration.SectionNames.HOLIDAYDATES:
            IObjPrint = new FieldData.PrintHolidayData();
            break;
        
          case (int)ZalviLin.ConstantDeclaration.SectionNames.BUTTON:
            IObjPrint = new FieldData.PrintButtonData();
            break;
         
          case (int)ZalviLin.ConstantDeclaration.SectionNames.IEC61850:
            IObjPrint = new FieldData.PrintIEC61850();
            break;

          case (int)ZalviLin.ConstantDeclaration.SectionNames.PowerQualityEvent:
            IObjPrint = new FieldData.PrintPowerQualityEvent();
            break;

          case (int)ZalviLin.ConstantDeclaration.SectionNames.PowerQualityEN50160:
            IObjPrint = new FieldData.PrintEN50160ReportData();
            break;
            
          case (int)ZalviLin.ConstantDeclaration.SectionNames.FactoryConfiguration:
            IObjPrint = new FieldData.PrintFactoryConfigurationData();
            break;
            
          case (int)ZalviLin.ConstantDeclaration.SectionNames.SUMMATOR:
            IObjPrint = new FieldData.PrintSummatorConfig();
            break;
          
          case (int)ZalviLin.ConstantDeclaration.SectionNames.IEEE519:
            IObjPrint = new FieldData.PrintIEEE519Data();
            break;

          // These section numbers are matched explicitly but assign no printer, so PrintFieldData
          // skips them.
          case 12:
          case 15:
          case 16:
          case 19:
          case 20:
          case 21:
          case 22:
          case 23:
          case 24:
          case 25:
          case 26:
          case 27:
          case 28:
          case 29:
          case 30:
          case 31:
          case 32:
          case 34:
          case 35:
          case 37:
          case 38:
          case 39:
          case 41:
          case 44:
            break;

        }
      }
      catch (Exception ex)
      {
        Logger.Log("PrintWrapper", "AssignObject :" + ex.Message);
      }
    }
    private void PrintFactoryData(Cfg_ConfigurationData AObjCfgData,Section section)
    {
      try
      {
        // Factory Master is printed when either the miscellaneous or the tamper part is
        // configured; each part then follows only if it is configured itself.
        if (AObjCfgData.FObjFactoryMiscMain.FIsSectionConfigured || AObjCfgData.FObjFactoryTamperMain.FIsSectionConfigured)
        {
          CreateSectionHeader("Factory Master",section);
          IObjPrint = new FactoryData.PrintFactoryMaster();
          IObjPrint.PrintData(AObjCfgData, section);

          if (AObjCfgData.FObjFactoryMiscMain.FIsSectionConfigured)
          {
            CreateSectionHeader("Miscellaneous",section);
            IObjPrint = new FactoryData.PrintFactoryMiscellaneous();
            IObjPrint.PrintData(AObjCfgData, section);
          }

          if (AObjCfgData.FObjFactoryTamperMain.FIsSectionConfigured)
          {
            CreateSectionHeader("Event Limits",section);
            IObjPrint = new FactoryData.PrintFactoryTamperLimits();
            IObjPrint.PrintData(AObjCfgData, section);
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Log("PrintWrapper", "PrintFactoryData :" + ex.Message);
      }
    }
  }
}
