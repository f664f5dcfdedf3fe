/*
 * Renders a meter's load-survey readings into one or more A4 PDF files, using MigraDoc to build
 * documents and PdfSharpCore to render and save them. The interface method hands the reading and
 * configuration data to PrintLoadSurveyValues, which walks the survey day by day. For each
 * category in a day it builds a table of parameter names and then tables of interval values, seven
 * registers at a time, with a flags column and a flag legend after the last chunk. After a
 * configured number of days it appends a summary page, header, footer and end marker, then saves
 * that batch as its own PDF. SetProperty and setColor style single cells, and every label comes
 * from the shared resource manager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MigraDocCore.DocumentObjectModel;
using VelriNex;
using SEMDLMSReading;
using SEMDLMSReading.DTO;
using JalveLio.Interface;
using PdfSharpCore.Pdf;
using System.Linq;
using VelriNex.ConfigurationData;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using System.Reflection;
using System.Diagnostics;
using System.Resources;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using Spark.Extensions;

namespace JalveLio.Reading
{
    /// <summary>
    /// Load-survey implementation of IPrintReadingConfiguration; the resource manager is its only
    /// field, so nothing else carries over between calls.
    /// </summary>
    public class PrintLoadSurveyReadingData : IPrintReadingConfiguration
    {
        /// <summary>
        /// GetString returns null for an unknown key, and call sites that append .ToString() would
        /// then throw. Keys include fixed labels and, at the day heading, the category names taken
        /// from the reading data.
        /// </summary>
        private ResourceManager resources = new ResourceManager("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
        #region Private Method

        /// <summary>
        /// For Setting property for table heading and its parameter values
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="isHeaderColumn"></param>
        /// <param name="fontsize"></param>
        /// <param name="alignment"></param>
        private void SetProperty(ref Cell cell, bool isHeaderColumn = false, int fontsize = 9, VerticalAlignment alignment = VerticalAlignment.Top)
        {
            // Any exception while setting font or alignment is logged under the class name and
            // swallowed, so rendering carries on with that cell partly formatted.
            try
            {
                cell.VerticalAlignment = alignment;
                cell.Format.Font.Size = fontsize;
                cell.Format.Font.Name = "Arial";
                // Header cells are the only ones made bold here; 9 pt Arial, top-aligned, is the
                // default for both kinds.
                if (isHeaderColumn)
                {
                    cell.Format.Font.Bold = true;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyReadingData", "SetProperty " + ex.Message);
            }
        }

        /// <summary>
        /// For setting Yellow color for alternate rows, background color
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cell"></param>
        /// <param name="table"></param>
        private void setColor(Row row, ref Cell cell, Table table)
        {
            try
            {
                // The parity is taken from the row's index in the table, and index 0 is the header
                // row. So the header stays plain and data rows 1, 3, 5… turn light yellow. Shading
                // is applied per cell, so callers run this for every cell of a row.
                if (table.Rows.IndexOf(row) % 2 != 0)
                {
                    cell.Shading.Color = Colors.LightYellow;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyReadingData", "setColor -  " + ex.Message);
            }
        }

        /// <summary>
        /// For Inserting PDF headers
        /// </summary>
        /// <param name="section"></param>
        /// <param name="AFileName"></param>
        private void InsertHeaderFooter(Section section, string AFileName)
        {
            // With odd/even headers enabled, the even-page header and footer are kept apart from
            // the primary ones, so both sets are filled below.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;
            section.PageSetup.StartingNumber = 1;
            section.PageSetup.PageFormat = PageFormat.A4;

            Paragraph ParaHeader = new Paragraph();
            HeaderFooter header = section.Headers.Primary;
            // The version shown prefers the file version of MMM.exe in the parent of the entry
            // assembly's folder. For example, an entry assembly in …\App\bin makes it look at
            // …\App\MMM.exe.
            Assembly AssemblyObj = Assembly.GetEntryAssembly();
            string HHUVersion = AssemblyObj.GetName().Version.ToString(4);
            string ApplicationPath = Directory.GetParent(Path.GetDirectoryName(AssemblyObj.Location)).FullName + Path.DirectorySeparatorChar + "MMM.exe";
            string MMMFileVersion = string.Empty;
            // A failure here is swallowed and leaves the string empty, so the entry assembly's
            // four-part version is used instead. Failures include a missing file, or a null
            // FileVersion making ToString throw.
            try
            {
                MMMFileVersion = FileVersionInfo.GetVersionInfo(ApplicationPath).FileVersion.ToString();
            }
            catch
            {

            }

            if (!string.IsNullOrEmpty(MMMFileVersion))
            {
                // This runs outside any try, so a missing "Version" resource throws out of this
                // method into the caller's catch.
                ParaHeader.AddFormattedText(resources.GetString("Version").ToString() + " " + MMMFileVersion, TextFormat.Bold);
            }
            else
            {
                ParaHeader.AddFormattedText(resources.GetString("Version").ToString() + " " + HHUVersion, TextFormat.Bold);
            }

            ParaHeader.Format.Alignment = ParagraphAlignment.Right;
            ParaHeader.Format.Font.Name = "Arial";
            ParaHeader.Format.Font.Size = 8.0;
            header.Add(ParaHeader);


            // The primary header already holds ParaHeader, so a clone is added to the even-page
            // header; the footer is copied the same way at the end.
            header = section.Headers.EvenPage;
            header.Add(ParaHeader.Clone());

            Paragraph ParaFooter = new Paragraph();
            // Footer content is the file name, the "printed on" label with the current local time,
            // two tabs and then a page-number field, all right-aligned.
            ParaFooter.AddFormattedText(AFileName + ",  " + resources.GetString("PrintedOn").ToString() + ":" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")+"  ", TextFormat.Bold | TextFormat.Italic);///Date and Time
            ParaFooter.AddTab();
            ParaFooter.AddTab();
            ParaFooter.AddPageField();////Page No
            ParaFooter.Format.Alignment = ParagraphAlignment.Right;


            section.Footers.Primary.Add(ParaFooter);
            section.Footers.EvenPage.Add(ParaFooter.Clone());
        }

        /// <summary>
        /// For Inserting End of reading in PDF
        /// </summary>
        /// <param name="section"></param>
        private void InsertEOFReading(Section section)
        {
            try
            {
                // The empty paragraphs before and after keep the grey, centred end-of-reading
                // banner apart from the content around it.
                section.AddParagraph();
                Paragraph para = section.AddParagraph();
                para.Format.Shading.Color = Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText(resources.GetString("readingEOF").ToString(), TextFormat.Bold);
                section.AddParagraph();

            }
            catch (Exception ex)
            {
                Logger.Log("PrintWrapper", "InsertEOFReading :" + ex.Message);
            }
        }

        /// <summary>
        /// Creates Load Survey reading section
        /// </summary>
        /// <param name="section"></param>
        private void PrintLoadSurveyValues(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, Section section,string AFilePath)
        {
            // The whole body shares one try. An exception stops all remaining days, and PDFs
            // already saved stay on disk. Causes include a short band list, a missing resource, an
            // unknown flag code, a non-numeric value or a path without a dot.
            try
            {
                Document document = null;
                Section sec;
                Row row;
                Cell cell;
                Table table = null;
                int totalRegister = 0;
                // registerLimit is the exclusive end index of the current chunk of register
                // columns; it is reset to 7 for each category.
                int registerLimit = 7;
                int register = 0;
                bool flagBreak = false;
                bool createNewDocument = true;
                // Once any table gets a flags column this stays true, because it is never reset.
                // It then adds one to the parameter total in that batch's summary and in every
                // later one.
                bool flagColumnAdded = false;
                // The interval, in minutes, selects the configuration bands and sets the start
                // time of each printed row.
                int lsInterval = ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.sipInterval;
                int noOfDaysPerPDF = 0;
                // The parameter count comes only from the first interval of the first day that has
                // intervals. Days
                // with a different register count still use the days-per-PDF band chosen here.
                int parameterCount = ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay.Where(d => d.FSIPValues.dicSIPValues.Count > 0).Select(d => d.FSIPValues.dicSIPValues.ElementAt(0).Value.listParameterRegister.dicRegisterData.Count).FirstOrDefault();
                // The rows for this interval keep their configured order. The band checks below
                // read indexes 0, 1 and 2, so at least three rows are needed. The first band whose
                // FNoOfParameterDays is not below the count wins.
                List<ReadingSIPParameterDaysDetail> LSparameterDays = new List<ReadingSIPParameterDaysDetail>(AObjCfgData.FObjMasterConfig.FListLoadsurveyDaysDetails.Where(m => m.FSIP == lsInterval));

                // Example with thresholds 20, 40 and 60: a count of 30 fails the first band and
                // takes the second band's FNoOfDays. Above all three, noOfDaysPerPDF stays 0, so
                // dayCount >= 0 holds after every day and each day is saved to its own PDF.
                if (parameterCount <= LSparameterDays[0].FNoOfParameterDays)
                {
                    noOfDaysPerPDF = LSparameterDays[0].FNoOfDays;
                }
                else if (parameterCount <= LSparameterDays[1].FNoOfParameterDays)
                {
                    noOfDaysPerPDF = LSparameterDays[1].FNoOfDays;
                }
                else if (parameterCount <= LSparameterDays[2].FNoOfParameterDays)
                {
                    noOfDaysPerPDF = LSparameterDays[2].FNoOfDays;
                }

                int dayCount = 0;
                // These two record how many days earlier batches have covered, so that the shorter
                // final batch can be recognised.
                bool LastWholeLogPrinted = false;
                int lastDayPrinted = 0;

                for (int i = 0; i < ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay.Count; i++)
                {
                    // DoEvents processes pending Windows Forms messages, so the window keeps
                    // responding during this long loop; the inner loops call it too.
                    Application.DoEvents();

                    // A new Document is started at the beginning of each batch and reused for the
                    // following days until that batch is saved.
                    if (createNewDocument == true)
                    {
                        document = new Document();
                        createNewDocument = false;
                    }
                    Style style = document.Styles["Normal"];
                    style.Font.Name = "Arial";
                    style.Font.Size = 9;

                    // Each day gets its own section in the current document. Page setup, summary,
                    // header and footer are added only to the section of the batch's last day.
                    sec = document.AddSection();

                    double FirstColWidth = 2.15;
                    double LastColWidth = 2.645;
                    List<int> dlms_ls_Flags = new List<int>();
                    DLMS_LoadSurveyDay LoadSurveyDayDetail = ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay.ElementAt(i);
                    // A day with no intervals still adds an empty section and still counts toward
                    // the batch size.
                    if (LoadSurveyDayDetail.FSIPValues.dicSIPValues.Count > 0)
                    {
                        Application.DoEvents();

                        // Categories come from the first interval of the day, made distinct and
                        // sorted by name. Each one becomes a heading, a parameter-name table and
                        // one or more value tables.
                        var AllCategories = LoadSurveyDayDetail.FSIPValues.dicSIPValues.ElementAt(0).Value.listParameterRegister.dicRegisterData
                            .GroupBy(b => b.Value.Category)
                            .Select(b => b.Key)               //// Named Group of Paramters
                            .OrderBy(b => b);                 //// Alphabetical order Of Group Names

                        for (int j = 0; j < AllCategories.Count(); j++) /// For Looping each set or group in one day 
                        {
                            Paragraph parapara = sec.AddParagraph();
                            parapara.Format.Alignment = ParagraphAlignment.Center;
                            parapara.Format.Font.Size = 12;
                            // The category name is looked up as a resource key for the heading
                            // text.
                            parapara.AddFormattedText(LoadSurveyDayDetail.FDate.ToString("dd-MMM-yyyy") + " : " + resources.GetString(AllCategories.ElementAt(j)), TextFormat.Bold);/////////for Printing Day and Group name

                            sec.AddParagraph();
                            List<DLMS_LoadSurveyStatusFlag> listLoadSurveyFlags = LoadSurveyDayDetail.FSIPValues.dicSIPValues.ElementAt(0).Value.listLoadSurveyFlag;
                            var paramList = LoadSurveyDayDetail.FSIPValues.dicSIPValues.ElementAt(0).Value.listParameterRegister.dicRegisterData
                                .Where(b => b.Value.Category == AllCategories.ElementAt(j))
                                .Select(b => b);                     //// Selecting only that one group Parameters

                            table = sec.AddTable();
                            table.AddColumn(Unit.FromCentimeter(1)).Format.Alignment = ParagraphAlignment.Left;

                            table.AddColumn(Unit.FromCentimeter(9.3)).Format.Alignment = ParagraphAlignment.Left;

                            table.AddColumn(Unit.FromCentimeter(1)).Format.Alignment = ParagraphAlignment.Left;

                            table.AddColumn(Unit.FromCentimeter(9.3)).Format.Alignment = ParagraphAlignment.Left;

                            // Two parameters go on each row. For example, five parameters give
                            // rows P1/P2 and P3/P4, then P5 with the right half empty.
                            for (int b = 0; b < paramList.Count(); b = b + 2) /////////////for Register addition in Header
                            {
                                row = table.AddRow();
                                cell = row.Cells[0];
                                cell.AddParagraph("P" + (b + 1).ToString() + " : ");//////////For register number

                                cell = row.Cells[1];
                                cell.AddParagraph(paramList.ElementAt(b).Value.ParamDescription + "(" + paramList.ElementAt(b).Value.ParameterUnit + ")");

                                if (b + 1 < paramList.Count())
                                {
                                    cell = row.Cells[2];
                                    cell.AddParagraph("P" + (b + 2).ToString() + " : ");//////////For register number

                                    cell = row.Cells[3];
                                    cell.AddParagraph(paramList.ElementAt(b + 1).Value.ParamDescription + "(" + paramList.ElementAt(b + 1).Value.ParameterUnit + ")");
                                }
                            }
                            sec.AddParagraph();

                            // Registers are printed in chunks of seven. For 17 registers the
                            // limits run 7, then 14, then 21, which is capped to 17. That gives
                            // tables P1–P7, P8–P14 and P15–P17, and only the last sets flagBreak.
                            totalRegister = paramList.Count();
                            registerLimit = 7;

                            register = 0;
                            flagBreak = false;
                            while (!flagBreak)
                            {
                                Application.DoEvents();
                                if (registerLimit >= totalRegister)
                                {
                                    registerLimit = totalRegister;
                                    flagBreak = true;
                                }
                                table = sec.AddTable();
                                table.Borders.Width = 0.6;

                                table.AddColumn(Unit.FromCentimeter(FirstColWidth)).Format.Alignment = ParagraphAlignment.Left;

                                // The table has the period column plus one column per register in
                                // this chunk; the flags column, when present, is added after them.
                                for (int k = 0; k < registerLimit - register; k++)
                                {
                                    table.AddColumn(Unit.FromCentimeter(FirstColWidth)).Format.Alignment = ParagraphAlignment.Left;
                                }
                                // The flags column appears only on the final chunk, and only if
                                // the day's first interval has flag entries.
                                if (flagBreak)
                                {
                                    if (listLoadSurveyFlags.Count > 0)
                                    {
                                        flagColumnAdded = true;
                                        table.AddColumn(Unit.FromCentimeter(LastColWidth)).Format.Alignment = ParagraphAlignment.Left;
                                    }
                                }

                                row = table.AddRow();
                                row.Height = "0.5cm";
                                cell = row.Cells[0];
                                SetProperty(ref cell, true);
                                cell.AddParagraph(resources.GetString("Period"));


                                for (int l = 1; l <= registerLimit - register; l++)
                                {
                                    cell = row.Cells[l];
                                    SetProperty(ref cell, true);
                                    cell.AddParagraph("P" + (l + register).ToString());
                                }

                                if (flagBreak)  ///To Print flags
                                {
                                    if (listLoadSurveyFlags.Count > 0)
                                    {
                                        // The index registerLimit - register + 1 is the column
                                        // just after the last register column of this chunk.
                                        cell = row.Cells[registerLimit - register + 1];
                                        SetProperty(ref cell, true);
                                        cell.AddParagraph("Flags");
                                    }
                                }

                                // Rows are written from the last interval key to the first, so
                                // they appear in reverse of the dictionary's enumeration order.
                                for (int k = LoadSurveyDayDetail.FSIPValues.dicSIPValues.Count - 1; k >= 0; k--)  /////////For Printing Serial Reading
                                {
                                    Application.DoEvents();

                                    // Values are picked by position l in this interval's filtered
                                    // list. Each interval must list the category's registers in
                                    // the same order and count as the first interval, which set
                                    // the headers.
                                    var ValidParams = LoadSurveyDayDetail.FSIPValues.dicSIPValues.ElementAt(k).Value.listParameterRegister.dicRegisterData
                                        .Where(b => b.Value.Category == AllCategories.ElementAt(j))
                                        .Select(b => b);

                                    DateTime logDate = LoadSurveyDayDetail.FSIPValues.dicSIPValues.ElementAt(k).Key;
                                    // Each row is labelled with the interval's start and end. For
                                    // example, key 10:30 with a 15-minute interval prints "10:15 -
                                    // 10:30".
                                    DateTime TimeStart = logDate.AddMinutes(-lsInterval);
                                    row = table.AddRow();
                                    row.Height = "0.5cm";
                                    cell = row.Cells[0];
                                    SetProperty(cell: ref cell, isHeaderColumn: false);
                                    cell.AddParagraph(TimeStart.ToString("HH:mm") + " - " + LoadSurveyDayDetail.FSIPValues.dicSIPValues.ElementAt(k).Key.ToString("HH:mm"));
                                    setColor(row, ref cell, table);

                                    int selectedCol = 1;
                                    for (int l = register; l < registerLimit; l++) // For Printing Register Value in corresponding cell
                                    {
                                        Application.DoEvents();

                                        cell = row.Cells[selectedCol];
                                        SetProperty(cell: ref cell, isHeaderColumn: false);
                                        // The stored string is parsed with the invariant culture,
                                        // rounded to six places and shown with four. For example,
                                        // "3.1415926" becomes 3.141593 and then "3.1416". A
                                        // non-numeric string throws FormatException, which lands
                                        // in the outer catch.
                                        cell.AddParagraph(Math.Round(Convert.ToDouble(ValidParams.ElementAt(l).Value.ParameterValue, CultureInfo.InvariantCulture), 6).ToString("#0.0000"));
                                        setColor(row, ref cell, table);
                                        selectedCol++;
                                    }
                                    if (flagBreak)
                                    {
                                        if (listLoadSurveyFlags.Count > 0)
                                        {
                                            string flagNo = string.Empty;

                                            // The flags cell is written only when the first
                                            // interval had flags. Its content comes from this
                                            // interval's own flag list, keeping only valid
                                            // entries.
                                            cell = row.Cells[selectedCol++];        ////For Printing Flags
                                            SetProperty(cell: ref cell, isHeaderColumn: false);

                                            foreach (DLMS_LoadSurveyStatusFlag flag in LoadSurveyDayDetail.FSIPValues.dicSIPValues.ElementAt(k).Value.listLoadSurveyFlag)
                                            {
                                                if (flag.isValid)
                                                {
                                                    // dlms_ls_Flags gathers each distinct valid code
                                                    // seen anywhere in the day, across all categories,
                                                    // for the legend table.
                                                    if (!dlms_ls_Flags.Contains((int)flag.FlagCode))
                                                    {
                                                        dlms_ls_Flags.Add((int)flag.FlagCode);
                                                    }

                                                    // Each FlagAbberviation is appended after a comma.
                                                    // Valid flags X and Y build ",X,Y", and the
                                                    // Substring below strips the leading comma to give
                                                    // "X,Y". A code missing from the dictionary throws
                                                    // KeyNotFoundException.
                                                    flagNo = (flagNo + "," + AObjCfgData.FObjMasterConfig.FdicLSFlagCodeToInfo[(int)flag.FlagCode].FlagAbberviation.ToString());
                                                }

                                            }
                                            // This is true only when at least one valid flag was
                                            // appended.
                                            if (!string.IsNullOrEmpty(flagNo) || flagNo != string.Empty)
                                            {
                                                cell.AddParagraph(flagNo.Substring(1));
                                            }
                                            else
                                            {
                                                cell.AddParagraph(string.Empty);
                                            }
                                            setColor(row, ref cell, table);
                                        }
                                    }
                                }
                                // The next chunk starts where this one ended. The limit goes up by
                                // seven and is capped against totalRegister on the next pass.
                                register = registerLimit;
                                registerLimit = registerLimit + 7;

                                sec.AddParagraph();
                                Application.DoEvents();
                                // The legend follows the last chunk of each category. The code
                                // list spans the whole day, so a later category's legend also
                                // lists codes seen in earlier categories.
                                if (flagBreak)
                                {
                                    if (dlms_ls_Flags.Count > 0)
                                    {
                                        Application.DoEvents();

                                        Paragraph para = sec.AddParagraph();
                                        para.Format.Alignment = ParagraphAlignment.Left;
                                        para.Format.Font.Size = 10;
                                        para.AddFormattedText(resources.GetString("LSFlagLegends"), TextFormat.Bold);

                                        sec.AddParagraph();
                                        Table tableForLegends = sec.AddTable();
                                        tableForLegends.Borders.Width = 0.6;
                                        tableForLegends.Rows.Alignment = RowAlignment.Center;
                                        tableForLegends.AddColumn(Unit.FromCentimeter(10)).Format.Alignment = ParagraphAlignment.Left;
                                        tableForLegends.AddColumn(Unit.FromCentimeter(10)).Format.Alignment = ParagraphAlignment.Left;

                                        row = tableForLegends.AddRow();
                                        row.Height = "0.6cm";
                                        cell = row.Cells[0];
                                        SetProperty(ref cell, alignment: VerticalAlignment.Center);
                                        cell.AddParagraph(resources.GetString("lsFlagsAbbreviation"));
                                        cell = row.Cells[1];
                                        SetProperty(ref cell, alignment: VerticalAlignment.Center);
                                        cell.AddParagraph(resources.GetString("lsFlagsDescription"));

                                        for (int fl = 0; fl < dlms_ls_Flags.Count; fl++)
                                        {
                                            row = tableForLegends.AddRow();
                                            row.Height = "0.6cm";
                                            cell = row.Cells[0];
                                            SetProperty(ref cell, alignment: VerticalAlignment.Center);
                                            cell.AddParagraph(AObjCfgData.FObjMasterConfig.FdicLSFlagCodeToInfo[dlms_ls_Flags[fl]].FlagAbberviation.ToString());
                                            cell = row.Cells[1];
                                            SetProperty(ref cell, alignment: VerticalAlignment.Center);
                                            cell.AddParagraph(AObjCfgData.FObjMasterConfig.FdicLSFlagCodeToInfo[dlms_ls_Flags[fl]].FlagDescription.ToString());
                                        }
                                        sec.AddParagraph();
                                    }
                                }
                            }
                        }
                    }
                    dayCount++;
                    // A batch ends when it has reached the configured size or the last day has
                    // been processed.
                    if ((dayCount >= noOfDaysPerPDF) || i == (ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay.Count - 1))
                    {
                        int remainingDays = 0;
                        // After the first full batch, remainingDays is the count of days not yet
                        // covered by earlier batches. It is used to confirm that the current
                        // dayCount is that final remainder.
                        if (LastWholeLogPrinted)
                        {
                            remainingDays = ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay.Count - lastDayPrinted;
                        }

                        // Trace with 10 days and 3 per PDF: batches close at days 3, 6 and 9, and
                        // lastDayPrinted goes 3, 6, 9. At the last day remainingDays = 10 - 9 = 1
                        // = dayCount, so it saves. With 2 days and 5 per PDF, the last clause (2
                        // == Count) saves.
                        if ((dayCount >= noOfDaysPerPDF) || ((remainingDays > 0 && remainingDays == dayCount) || (dayCount < noOfDaysPerPDF && dayCount == ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay.Count)))
                        {
                            Application.DoEvents();
                            // This adds the full batch size even when the batch was shorter; the
                            // value is only used for the remainingDays check above.
                            lastDayPrinted += noOfDaysPerPDF;

                            LastWholeLogPrinted = true;

                            // The summary begins on a new page after the last day's tables.
                            sec.AddPageBreak();

                            //heading summary
                            Paragraph paraMain = sec.AddParagraph();
                            paraMain.Format.Alignment = ParagraphAlignment.Center;
                            paraMain.Format.Font.Size = 12;
                            paraMain.AddFormattedText(resources.GetString("Summary"), TextFormat.Bold);
                            sec.AddParagraph();

                            table = sec.AddTable();
                            table.Borders.Width = 0.6;
                            table.Rows.Alignment = RowAlignment.Center;

                            table.AddColumn(Unit.FromCentimeter(10)).Format.Alignment = ParagraphAlignment.Left;
                            table.AddColumn(Unit.FromCentimeter(10)).Format.Alignment = ParagraphAlignment.Left;

                            row = table.AddRow();
                            row.Height = "0.6cm";
                            cell = row.Cells[0];
                            cell.MergeRight = 1;
                            SetProperty(ref cell, true, 10, VerticalAlignment.Center);
                            cell.AddParagraph(resources.GetString("LoadSurveyDetail"));


                            row = table.AddRow();
                            row.Height = "0.6cm";
                            cell = row.Cells[0];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            cell.AddParagraph("Survey start date");
                            cell = row.Cells[1];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            // The printed date is day i's date minus (dayCount - 1) days, which is
                            // the batch's first day when days are consecutive. For example, with
                            // dayCount 3 it is two days before day i. The same value is used in
                            // the file name.
                            DateTime SurveytartDate = ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay[i].FDate;
                            DateTime SurveyEndDate = SurveytartDate.AddDays(-dayCount + 1);
                            cell.AddParagraph(SurveyEndDate.ToString("dd-MMM-yyyy"));


                            row = table.AddRow();
                            row.Height = "0.6cm";
                            cell = row.Cells[0];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            cell.AddParagraph(resources.GetString("Activedays"));
                            cell = row.Cells[1];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            cell.AddParagraph(dayCount.ToString());

                            row = table.AddRow();
                            row.Height = "0.6cm";
                            cell = row.Cells[0];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            cell.AddParagraph(resources.GetString("Logger"));
                            cell = row.Cells[1];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            cell.AddParagraph(ADLMSReadingData.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.loggerName);

                            row = table.AddRow();
                            row.Height = "0.6cm";
                            cell = row.Cells[0];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            cell.AddParagraph(resources.GetString("LogInterval"));

                            cell = row.Cells[1];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            cell.AddParagraph(lsInterval.ToString() + " min");


                            row = table.AddRow();
                            row.Height = "0.6cm";
                            cell = row.Cells[0];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);
                            cell.AddParagraph(resources.GetString("TotalParameters"));
                            cell = row.Cells[1];
                            SetProperty(ref cell, false, 9, VerticalAlignment.Center);

                            // The total is the band-selection parameter count, plus one when a
                            // flags column has been added.
                            int totalNoOfParameter = parameterCount;
                            if (flagColumnAdded)
                                totalNoOfParameter++;
                            cell.AddParagraph(totalNoOfParameter.ToString());

                            // Numeric margins convert to MigraDoc units in points. This setup
                            // applies only to the batch's last section, which also receives the
                            // header and footer.
                            sec.PageSetup.PageFormat = PageFormat.A4;
                            sec.PageSetup.LeftMargin = 10;
                            sec.PageSetup.RightMargin = 10;
                            sec.PageSetup.TopMargin = 40;
                            Application.DoEvents();

                            // The footer's file text is AFilePath with the loop index i appended.
                            InsertHeaderFooter(sec, AFilePath + i);
                            InsertEOFReading(sec);
                            //PDF Creation
                            PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true);
                            pdfRenderer.Document = document;
                            pdfRenderer.RenderDocument();
                            //Save file in PDF
                            string LSpdfPath = AFilePath.Substring(0, AFilePath.LastIndexOf('.'));
                            LSpdfPath = (LSpdfPath + "_" + SurveyEndDate.ToString("yyyy-MMM-dd") + "_" + dayCount + "d" + ".PDF");
                            string pdfFilename = Path.ChangeExtension(LSpdfPath, ".PDF");
                            pdfRenderer.PdfDocument.Save(pdfFilename);
                            pdfRenderer.PdfDocument.Close();

                            // Resetting here makes the next day start both a fresh count and a
                            // fresh Document.
                            dayCount = 0;
                            createNewDocument = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyReadingData", "PrintLoadSurveyValues " + ex.Message);
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IPrintReadingConfiguration reference. It delegates all work to PrintLoadSurveyValues and
        /// logs rather than rethrows any exception.
        /// </summary>
        void IPrintReadingConfiguration.PrintDLMSReadingData(DLMS_ReadingMasterData ADLMSReadingData, Cfg_ConfigurationData AObjCfgData, int sessionID, Section PDFSection, int dropname, string AFilePath)
        {
            try
            {
                PrintLoadSurveyValues(ADLMSReadingData, AObjCfgData, PDFSection, AFilePath);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintLoadSurveyReadingData", "PrintDLMSReadingData " + ex.Message);
            }
        }

        #endregion
    }
}
