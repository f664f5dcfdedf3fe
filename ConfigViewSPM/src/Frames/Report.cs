/*
 * Turns one panel meter's stored configuration into a PDF report built with MigraDocCore. The
 * constructor finds the meter's product in the configuration options by ProductId. It caches that
 * product's header provider, its option sections and the slot-0 card definitions in fields, then
 * calls GenerateReport. GenerateReport fills a single MigraDoc section with headed blocks, most of
 * them added only when their configuration data is present, and turns stored codes into text
 * through the cached option fields. Alarm/control outputs go to PrintMDCConfigReport, which builds
 * its tables through CreateTableColumn and CeateRowCells. The document is then rendered, saved to
 * the chosen path and, for the default path, opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using ConfigViewSPM.Common;
using System.Collections;

namespace ConfigViewSPM.Frames
{
    /// <summary>
    /// Builds the PDF configuration report for one panel meter from its configuration and the
    /// product option definitions.
    /// </summary>
    class Report
    {
        /// <summary>
        /// The frame supplies the meter, the main frame's option catalogue, and the Ethernet and
        /// commissioning frames that are read near the end of GenerateReport.
        /// </summary>
        PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Holds the weekday converted for the billing-date row being written. It is set and read
        /// only inside that table loop.
        /// </summary>
        WeekDay _DayOfweek;
        /// <summary>
        /// The option sections are filled by the constructor's section scan and stay null when the
        /// product has no section with that number. GenerateReport reads the display, survey, LED,
        /// communication and module-card sections without null checks whenever the matching
        /// configuration block is printed.
        /// </summary>
        ConfigOptionProvider.MultiLineDisplaySection objDisplayData;
        ConfigOptionProvider.EnergyRegisterSection objEnergyData;
        ConfigOptionProvider.SurveyDefinitionSection obSurveyData;
        ConfigOptionProvider.MetrologicalLEDSection objLedData;
        ConfigOptionProvider.GeneralCommunicationSection objGenComm;
        ConfigOptionProvider.HeaderOptionProvider objHeader;
        ConfigOptionProvider.ModuleCardsInformationSection objModuleCard;

        /// <summary>
        /// Card definitions are taken from slot 0 by card code. GenerateReport compares each
        /// configured card's description with these to choose which pin blocks to print. A null
        /// field turns that comparison off.
        /// </summary>
        ConfigOptionProvider.TwoPulseInputTwoPulseOutputCard objPulseIOCard;
        ConfigOptionProvider.TwoPulseInputTwoControlOutputCard objPICOCard;        
        ConfigOptionProvider.FourAnalogOutputCard obj4AOCard;
        ConfigOptionProvider.OneAlarmOutputThreeControlOutputCard objACOCard;

        /// <summary>
        /// The meter whose PanelMeterConfiguration and ProductId drive every block of the report.
        /// </summary>
        PanelMeter _panelMeter = null;
        string _ProductName = string.Empty;
        /// <summary>
        /// Builds and saves the report during construction. Product options and card definitions
        /// must be resolved first, because the generation step reads them.
        /// </summary>
        public Report(PanelMeterFrame panelMeterFrame, string FilePathWithName, bool printCommissioning, bool isReadingUnitSupported)
        {            
            // The page header uses this text, which is the frame's ToString result and not the
            // product description found in the lookup below.
            string ProductName = string.Empty;
            ProductName = panelMeterFrame.ToString();

            // Both the meter and the frame are stored before the lookup, because the loop reads
            // the option catalogue through _panelMeterFrame and matches against
            // _panelMeter.ProductId.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;

            // The product entry is matched by ProductId. If no product matches, objHeader and the
            // section fields stay null, and the sections that read them will throw.
            for (int i = 0; i < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                // Every product is checked and the loop never breaks. With duplicate ids, the
                // later product's header and sections overwrite those of the earlier one.
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == _panelMeter.ProductId)
                {
                    // The header provider supplies the TariffInvokes list, which is used later for
                    // the Invoke Configuration line.
                    objHeader = _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].HeaderOptionProvider;
                    _ProductName = _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Description;
                    for (int j = 0; j < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections.Count; j++)
                    {
                        // Sections are recognised by number. If a number appears more than once,
                        // the last match wins.
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.MultiLineDisplay))
                        {
                            // The cast assumes that a section with this number is of the matching
                            // section class. A section of another type would throw
                            // InvalidCastException here.
                            objDisplayData = (ConfigOptionProvider.MultiLineDisplaySection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                        }
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.EnergyRegister))
                        {
                            objEnergyData = (ConfigOptionProvider.EnergyRegisterSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                        }
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.SurveyDefinition))
                        {
                            obSurveyData = (ConfigOptionProvider.SurveyDefinitionSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                        }
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.MetrologicalLED))
                        {
                            objLedData = (ConfigOptionProvider.MetrologicalLEDSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                        }
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.GeneralCommunication))
                        {
                            objGenComm = (ConfigOptionProvider.GeneralCommunicationSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                        }
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.ModuleCardsInformation))
                        {
                            objModuleCard = (ConfigOptionProvider.ModuleCardsInformationSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                        }
                    }
                }
            }

            // Without a module-cards section, all four card fields stay null.
            if (objModuleCard != null)
            {
                // Only the card list of slot 0 is used to find the card types, by code 1 to 4.
                // Card types that are not listed leave their field null, which the null checks
                // further down rely on.
                for (int j = 0; j < objModuleCard.SupportedSlots[0].SupportedCards.Count; j++)
                {
                    // Codes are tested in an else-if chain, so each card entry sets at most one
                    // field. A code that appears twice lets the later entry win.
                    if (objModuleCard.SupportedSlots[0].SupportedCards[j].Code == 1)
                    {
                        objPulseIOCard = (ConfigOptionProvider.TwoPulseInputTwoPulseOutputCard)objModuleCard.SupportedSlots[0].SupportedCards[j];
                    }
                    else if (objModuleCard.SupportedSlots[0].SupportedCards[j].Code == 2)
                    {
                        objPICOCard = (ConfigOptionProvider.TwoPulseInputTwoControlOutputCard)objModuleCard.SupportedSlots[0].SupportedCards[j];
                    }
                    else if (objModuleCard.SupportedSlots[0].SupportedCards[j].Code == 3)
                    {
                        objACOCard = (ConfigOptionProvider.OneAlarmOutputThreeControlOutputCard)objModuleCard.SupportedSlots[0].SupportedCards[j];
                    }
                    else if (objModuleCard.SupportedSlots[0].SupportedCards[j].Code == 4)
                    {
                        obj4AOCard = (ConfigOptionProvider.FourAnalogOutputCard) objModuleCard.SupportedSlots[0].SupportedCards[j];
                    }
                }
            }
            
            // Generation runs last, after every field it reads has been resolved. Because building
            // and saving happen inside the constructor, creating a Report is the whole operation
            // and the caller needs no further call.
            GenerateReport(ProductName, FilePathWithName, printCommissioning, isReadingUnitSupported);
        }

        /// <summary>
        /// Builds the report in a fixed block order, then adds the header, footer and page
        /// numbering, renders to PDF and saves. Each block checks its own data, so blocks appear
        /// only for configured features. The method returns early, with nothing written, when the
        /// target already exists and a reader process is running.
        /// </summary>
        private void GenerateReport(string productName, string FilePathWithName, bool printCommissioning, bool isReadingUnitSupported)
        {
            // The resolved target path. It is used for the existence check, the delete, the save
            // and the open step.
            string TempPath = "";
            // With an empty path, the report goes to Configuration.pdf in the user's Documents
            // folder and is opened after saving.
            if (FilePathWithName == "")
                TempPath = Environment.GetFolderPath
                         (Environment.SpecialFolder.Personal) + "//Configuration.pdf";
            else
                TempPath = FilePathWithName;
            // An existing report is deleted before saving. The save is abandoned if any process
            // named AcroRd32 is running, whichever file it has open.
            if (System.IO.File.Exists(TempPath))
            {
                // This check runs only when the target already exists. A new path is saved without
                // looking at running processes.
                if (Process.GetProcessesByName("AcroRd32").Count() > 0)
                {
                    MessageBox.Show("A configuration file is already open. Please close it, before open new configuration file.", "Error",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
                    // Returning here skips document building completely, so the old file stays in
                    // place and nothing is written.
                    return;
                }
                // Because the old file is deleted before building starts, an exception later in
                // generation leaves no report at this path rather than the previous one.
                System.IO.File.Delete(TempPath);
            }

            // Shared by the snapshot time and the DST base-time column. Each use assigns it before
            // reading it.
            DateTime s_time;

            // Create a Data.
            Document document = new Document();
            // All content, the headers and the footers go into this one section. The page setup at
            // the end applies to it.
            Section Section2 = document.AddSection();
            // This first paragraph stays empty and only adds space at the top of the page. para is
            // then reused as the current heading or label paragraph in every block.
            Paragraph para = Section2.AddParagraph();

            // General
            if (_panelMeter.PanelMeterConfiguration.ConfigName != null || _panelMeter.PanelMeterConfiguration.InvokeTariff != 5)
            {
                // Headings follow one pattern throughout: a Heading1-style paragraph with light
                // gray shading, centred, holding bold text and followed by a blank paragraph.
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("General", TextFormat.Bold);
                Section2.AddParagraph();
            }

            // A null ConfigName leaves out the identity line. An empty string still prints the
            // label with nothing after it.
            if (_panelMeter.PanelMeterConfiguration.ConfigName != null)
            {
                Section2.AddParagraph("Configuration Identity: " + _panelMeter.PanelMeterConfiguration.ConfigName);
            }

            if (_panelMeter.PanelMeterConfiguration.InvokeTariff != 5)
            {
                // InvokeTariff is a position in TariffInvokes. The value 5 skips both this block
                // and the heading above.
                for (int i = 0; i < objHeader.TariffInvokes.Count; i++)
                {
                    // Comparing each position against InvokeTariff prints at most one line. An
                    // InvokeTariff at or beyond the list length, other than 5, prints the General
                    // heading with no invoke line under it.
                    if (i == _panelMeter.PanelMeterConfiguration.InvokeTariff)
                    {
                        Section2.AddParagraph("Invoke Configuration: " + objHeader.TariffInvokes[i].Description);
                    }
                }
            }


            // Energy Definition
            if (_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count != 0)
            {
                // The blank paragraph before each later heading separates it from the block above.
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("Energy Definition", TextFormat.Bold);
                Section2.AddParagraph();
                // Registers are listed in stored order. The demand, snapshot, pulse-output and
                // control-output indices all refer to positions in this list.
                for (int i = 0; i < _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count; i++)
                {                    
                    Section2.AddParagraph(_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies[i].Description);
                }
            }

            // Demand
            if (_panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Count != 0)
            {
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("Demand Configuration", TextFormat.Bold);
                Section2.AddParagraph();
                // Both window types print the integration period. Only the sliding type also
                // prints SlidingPeriod.
                if (_panelMeter.PanelMeterConfiguration.MaxDemand.FixedType)
                {
                    Section2.AddParagraph("Demand Window: Fixed Type");
                    Section2.AddParagraph("Demand Integration Period (minutes): " + _panelMeter.PanelMeterConfiguration.MaxDemand.Dip.ToString());
                }
                else
                {
                    Section2.AddParagraph("Demand Window: Sliding Type");
                    Section2.AddParagraph("Demand Integration Period (minutes): " + _panelMeter.PanelMeterConfiguration.MaxDemand.Dip.ToString());
                    Section2.AddParagraph("Sliding Period (minutes): " + _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingPeriod.ToString());
                }
                Section2.AddParagraph();
                para = Section2.AddParagraph();
                para.AddFormattedText("Energy registers to use for demand calculation: ", TextFormat.Bold);
                // Output follows IndexValue order, not register order. An index that appears twice
                // prints the same register twice.
                for (int i = 0; i < _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Count; i++)
                {
                    for (int j = 0; j < _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count; j++)
                    {
                        // IndexValue entries are positions in SelectedEnergies. An index outside
                        // that list prints no line.
                        if (j == _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue[i])
                        {
                            Section2.AddParagraph(_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies[j].Description);
                        }
                    }
                }
            }

            // Energy Snapshots
            if (_panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Count != 0)
            {
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("Daily Energy Snapshot", TextFormat.Bold);
                Section2.AddParagraph();              
                para = Section2.AddParagraph();
                para.AddFormattedText("Energy registers to use for Snapshot recording: ", TextFormat.Bold);
                // Snapshot registers are listed in IndexValue order, and a repeated index repeats
                // its line.
                for (int i = 0; i < _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Count; i++)
                {
                    for (int j = 0; j < _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count; j++)
                    {
                        // Snapshot indices use the same positions in SelectedEnergies as the
                        // demand indices do.
                        if (j == _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue[i])
                        {
                            Section2.AddParagraph(_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies[j].Description);
                        }
                    }
                }
                Section2.AddParagraph();
                // The snapshot time is stored as minutes since midnight. For example, 90 gives
                // 1:30 AM in a 12-hour culture.
                s_time = Convert.ToDateTime("00:00:00 AM").AddMinutes(_panelMeter.PanelMeterConfiguration.EgySnapshots.MinutesSinceMidnight);
                // Only the time of day is shown, and the date that Convert.ToDateTime attaches to
                // the parsed midnight is dropped. A value of 1440 or more wraps past midnight, so
                // 1440 prints as midnight again.
                Section2.AddParagraph("Snapshot recording time (0 to 24 hrs): " + s_time.ToShortTimeString());
            }

            // Loadsurvey definitions
            if ((_panelMeter.PanelMeterConfiguration.LoadSurvey.EnergyCount != 0) | (_panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Count != 0) | (_panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Count != 0))
            {
                // The survey block appears when energies, instantaneous parameters or counter
                // inputs are configured. Inside it, each sub-list prints only when it has its own
                // data.
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("Survey Definition", TextFormat.Bold);
                Section2.AddParagraph();
                // Sip is printed for both window types. Ssp is printed only for the sliding type.
                if (_panelMeter.PanelMeterConfiguration.LoadSurvey.FixedType)
                {
                    Section2.AddParagraph("Sampling Window: Fixed Type");
                    Section2.AddParagraph("Period between samples of Load Profile (minutes): " + _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip.ToString());
                }
                else
                {
                    Section2.AddParagraph("Sampling Window: Sliding Type");
                    Section2.AddParagraph("Period between samples of Load Profile (minutes): " + _panelMeter.PanelMeterConfiguration.LoadSurvey.Sip.ToString());
                    Section2.AddParagraph("Sliding Interval of sampling period (minutes): " + _panelMeter.PanelMeterConfiguration.LoadSurvey.Ssp.ToString());
                }

                // Collects the set bit positions in ascending order. Survey registers are
                // therefore printed by bit position and not by their place in SelectedEnergies.
                List<int> Indexvlaue=new List<int>();
                // Only the first 16 bits of the load-survey energy mask are read. A set bit j
                // names the energy register whose ModbusBitMask equals j. For example, bits 0 and
                // 3 set give positions 0 and 3.
                BitArray bitArray = new BitArray(_panelMeter.PanelMeterConfiguration.LoadSurvey.LSEnergyBitMask);
                // The mask has to give at least 16 bits. Otherwise the BitArray indexer throws
                // ArgumentOutOfRangeException for the higher positions.
                for (int j = 0; j < 16; j++)
                {
                    if (bitArray[j])
                    {
                        Indexvlaue.Add(j);
                    }  
                }

                // With no bits set among the first 16, the register subheading is left out even
                // though the survey heading and window lines are printed.
                if (Indexvlaue.Count != 0)
                {
                    Section2.AddParagraph();
                    para = Section2.AddParagraph();
                    para.AddFormattedText("Energy registers for the Survey", TextFormat.Bold);
                    foreach (int val in Indexvlaue)
                    {
                        foreach (ESL.EliteConfigLibrary.ELT_Cfg_o_EnergyRegisterChannels item in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                        {
                            // The first register with a matching bit position is printed, and the
                            // break stops duplicates for that bit.
                            if (val == item.ModbusBitMask)
                            {
                                Section2.AddParagraph(item.Description);
                                break;
                            }
                        }
                    }
                }

                // Each configured parameter is looked up by code in InstLoggingParamms. Lines
                // follow the configured order, and a code defined twice in the options prints one
                // line for each definition.
                if (_panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Count != 0)
                {
                    Section2.AddParagraph();
                    para = Section2.AddParagraph();
                    para.AddFormattedText("Instantaneous parameters for the Survey", TextFormat.Bold);

                    for (int i = 0; i < _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Count; i++)
                    {
                        for (int j = 0; j < obSurveyData.InstLoggingParamms.Count; j++)
                        {
                            // Logged parameters are matched by code against the survey options,
                            // and unknown codes print nothing.
                            if (obSurveyData.InstLoggingParamms[j].Code == _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList[i].Code)
                            {
                                Section2.AddParagraph(obSurveyData.InstLoggingParamms[j].Description);
                            }
                        }
                    }
                }
                if (_panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Count != 0)
                {
                    Section2.AddParagraph();
                    para = Section2.AddParagraph();
                    para.AddFormattedText("Counter Input parameters for the Survey", TextFormat.Bold);

                    for (int i = 0; i < _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Count; i++)
                    {
                        // Counter inputs use the same code lookup against NonElecLoggingParams,
                        // with no break, so duplicate option codes also print twice.
                        for (int j = 0; j < obSurveyData.NonElecLoggingParams.Count; j++)
                        {
                            if (obSurveyData.NonElecLoggingParams[j].Code == _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList[i].Code)
                            {
                                Section2.AddParagraph(obSurveyData.NonElecLoggingParams[j].Description);
                            }
                        }
                    }
                }
            }

            // Billing Dates
            if (_panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue.Count != 0)
            {
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("Billing Dates", TextFormat.Bold);
                Section2.AddParagraph();

                // Three columns are added: 3 cm for the date and 4 cm each for the year and the
                // weekday, 11 cm in all, with 0.75 point borders.
                Table table = Section2.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(3.0));
                column.Format.Alignment = ParagraphAlignment.Justify;
                Column column1 = table.AddColumn(Unit.FromCentimeter(4.0));
                column.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = table.AddColumn(Unit.FromCentimeter(4.0));
                column.Format.Alignment = ParagraphAlignment.Justify;

                // The header row is shaded pale goldenrod. One data row per billing date follows,
                // in list order.
                Row row = table.AddRow();
                row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.PaleGoldenrod;
                Cell cell = row.Cells[0];
                cell.AddParagraph("Date");
                cell = row.Cells[1];
                cell.AddParagraph("Year");
                cell = row.Cells[2];
                cell.AddParagraph("Day of Week");

                for (int i = 0; i < _panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue.Count; i++)
                {
                    row = table.AddRow();
                    cell = row.Cells[0];
                    // This shows the day number and the abbreviated month name in the current
                    // culture, for example "5 Mar".
                    cell.AddParagraph(_panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue[i].Day + " " +  _panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue[i].ToString("MMM"));

                    cell = row.Cells[1];
                    // EveryYear and DayOfWeek are parallel to DateTimeValue by index, so all three
                    // lists must be the same length.
                    if (_panelMeter.PanelMeterConfiguration.BillingDates.EveryYear[i])
                        cell.AddParagraph("----");
                    else
                        cell.AddParagraph(_panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue[i].Year.ToString());

                    cell = row.Cells[2];
                    // A day-of-week value of 15, or a date that repeats every year, shows dashes
                    // instead of a weekday.
                    if ((_panelMeter.PanelMeterConfiguration.BillingDates.DayOfWeek[i] == 15) | (_panelMeter.PanelMeterConfiguration.BillingDates.EveryYear[i]))
                        cell.AddParagraph("----");
                    else
                    {
                          // The stored value is converted by WeekDayHelper.GetWeekDay, and the
                          // result is printed through its ToString text.
                          _DayOfweek = WeekDayHelper.GetWeekDay(_panelMeter.PanelMeterConfiguration.BillingDates.DayOfWeek[i]);
                         cell.AddParagraph(_DayOfweek.ToString());
                     }                        
                }
                
            }

            // DST Definitions
            if (_panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Count != 0)
            {
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("DST Dates Definition", TextFormat.Bold);
                Section2.AddParagraph();

                // Uses the same three-column layout as the billing table. BaseTime and Offset are
                // read by the same index as DSTDate, so they must be at least as long.
                Table table = Section2.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(3.0));
                column.Format.Alignment = ParagraphAlignment.Justify;
                Column column1 = table.AddColumn(Unit.FromCentimeter(4.0));
                column.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = table.AddColumn(Unit.FromCentimeter(4.0));
                column.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();
                row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.PaleGoldenrod;
                Cell cell = row.Cells[0];
                cell.AddParagraph("End Date");
                cell = row.Cells[1];
                cell.AddParagraph("Base Time");
                cell = row.Cells[2];
                cell.AddParagraph("Offset(Base Time)");

                for (int i = 0; i < _panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Count; i++)
                {
                    row = table.AddRow();
                    cell = row.Cells[0];
                    // ToLongDateString uses the current culture's long date pattern, so the date
                    // text depends on the machine's regional settings.
                    cell.AddParagraph(_panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate[i].ToLongDateString());

                    cell = row.Cells[1];
                    // BaseTime counts half-hour steps from midnight. For example, 5 gives 02:30 in
                    // the current culture's short time format.
                    s_time = Convert.ToDateTime("00:00:00 AM").AddMinutes(_panelMeter.PanelMeterConfiguration.DSTDefinitions.BaseTime[i] * 30);
                    cell.AddParagraph(s_time.ToShortTimeString());

                    cell = row.Cells[2];
                    // Offset is added to the cell as stored, with no conversion here.
                    cell.AddParagraph(_panelMeter.PanelMeterConfiguration.DSTDefinitions.Offset[i]);
                }

            }

            // Metro LED definition
            if (_panelMeter.PanelMeterConfiguration.MetroLED.Code != "FF")
            {
                // The LED block prints for any code other than "FF". The option that describes it
                // must match on both Code and MaskCode.
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("Metrological LED Definition", TextFormat.Bold);
                Section2.AddParagraph();
                // The loop stops at the first option that matches both values. With no match, the
                // heading appears with no line under it.
                for (int i = 0; i < objLedData.FlasOnOption.Count; i++)
                {
                    if ((_panelMeter.PanelMeterConfiguration.MetroLED.Code == objLedData.FlasOnOption[i].Code) & (_panelMeter.PanelMeterConfiguration.MetroLED.LEDMaskCode == objLedData.FlasOnOption[i].MaskCode))
                    {
                        Section2.AddParagraph("Energy Configured for LED: " + objLedData.FlasOnOption[i].Description);
                        break;
                    }
                }
            }

            // Display group
            if (_panelMeter.PanelMeterConfiguration.DisplayConfigs.DispGroup.Count != 0)
            {
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("Display Configuration", TextFormat.Bold);
                Section2.AddParagraph();

                // The three timeout values are printed as stored, in seconds, without range
                // checks.
                Section2.AddParagraph("Display On time out period (seconds): " + _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispOnTimeOut.ToString());
                Section2.AddParagraph("Display Off time out period (seconds): " + _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispOffTimeOut.ToString());
                Section2.AddParagraph("Display On auto time out period (seconds): " + _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispOnAutoTimeOut.ToString());
                // A DispScrolling of 0 is reported as starting from the current display, and any
                // other value as starting from the first display.
                if (_panelMeter.PanelMeterConfiguration.DisplayConfigs.DispScrolling == 0)
                    Section2.AddParagraph("Display Scrolling: Start auto scrolling from the current display in the list");
                else
                    Section2.AddParagraph("Display Scrolling: Start auto scrolling from the first display in the list");

                Section2.AddParagraph();
                para = Section2.AddParagraph();
                para.AddFormattedText("Auto displays", TextFormat.Bold);

                // DispGroup and DispItemNum are parallel lists split into three ranges. Positions
                // [0, ManualIndex) are auto displays, [ManualIndex, FavouriteIndex) are manual
                // displays, and [FavouriteIndex, end) are favourites. For example, ManualIndex 3
                // with FavouriteIndex 5 gives 3 auto, 2 manual and the rest favourite.
                for (int j = 0; j < _panelMeter.PanelMeterConfiguration.DisplayConfigs.ManualIndex; j++)
                {
                    // Each position scans all groups and then the items of the matching group. The
                    // inner break stops at the first item with that number, but the group loop
                    // keeps going, so a group number defined twice can print an entry twice.
                    for (int i = 0; i < objDisplayData.DisplayGroups.Count; i++)
                    {
                        // An entry whose group number or item number is missing from the option
                        // definitions is left out without notice.
                        if (objDisplayData.DisplayGroups[i].Number == _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispGroup[j])
                        {
                            for (int k = 0; k < objDisplayData.DisplayGroups[i].DisplayItems.Count; k++)
                            {
                                if (objDisplayData.DisplayGroups[i].DisplayItems[k].Number == _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispItemNum[j])
                                {
                                    Section2.AddParagraph(objDisplayData.DisplayGroups[i].DisplayItems[k].Name);
                                    break;
                                }
                            }
                        }

                    }
                }

                Section2.AddParagraph();
                para = Section2.AddParagraph();
                para.AddFormattedText("Manual displays", TextFormat.Bold);

                // The manual range ends at FavouriteIndex. When FavouriteIndex is 0 or not above
                // ManualIndex, this loop prints nothing under the Manual displays label.
                for (int j = _panelMeter.PanelMeterConfiguration.DisplayConfigs.ManualIndex; j < _panelMeter.PanelMeterConfiguration.DisplayConfigs.FavouriteIndex; j++)
                {
                    for (int i = 0; i < objDisplayData.DisplayGroups.Count; i++)
                    {
                        if (objDisplayData.DisplayGroups[i].Number == _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispGroup[j])
                        {
                            for (int k = 0; k < objDisplayData.DisplayGroups[i].DisplayItems.Count; k++)
                            {
                                if (objDisplayData.DisplayGroups[i].DisplayItems[k].Number == _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispItemNum[j])
                                {
                                    Section2.AddParagraph(objDisplayData.DisplayGroups[i].DisplayItems[k].Name);
                                    break;
                                }
                            }
                        }

                    }
                }
                // A FavouriteIndex of 0 means no favourite range is printed.
                if (_panelMeter.PanelMeterConfiguration.DisplayConfigs.FavouriteIndex != 0)
                {
                    Section2.AddParagraph();
                    para = Section2.AddParagraph();
                    para.AddFormattedText("Favourite displays", TextFormat.Bold);

                    // The favourite range runs to the end of DispGroup, so DispItemNum must be at
                    // least as long as DispGroup.
                    for (int j = _panelMeter.PanelMeterConfiguration.DisplayConfigs.FavouriteIndex; j < _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispGroup.Count; j++)
                    {
                        for (int i = 0; i < objDisplayData.DisplayGroups.Count; i++)
                        {
                            if (objDisplayData.DisplayGroups[i].Number == _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispGroup[j])
                            {
                                for (int k = 0; k < objDisplayData.DisplayGroups[i].DisplayItems.Count; k++)
                                {
                                    if (objDisplayData.DisplayGroups[i].DisplayItems[k].Number == _panelMeter.PanelMeterConfiguration.DisplayConfigs.DispItemNum[j])
                                    {
                                        Section2.AddParagraph(objDisplayData.DisplayGroups[i].DisplayItems[k].Name);
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
                
               
            }

            // Communication parameters
            if (_panelMeter.PanelMeterConfiguration.ModbusSettings.ModbusBaudRate != 20)
            {
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("General Communication", TextFormat.Bold);
                Section2.AddParagraph();
                // The Modbus id line is printed before the baud-rate lookup, so it appears even
                // when the baud code has no matching option.
                Section2.AddParagraph("Modbus Id: " + _panelMeter.PanelMeterConfiguration.ModbusSettings.ModbusID.ToString());

                for (int i = 0; i < objGenComm.BaudRates.Count; i++)
                {
                    // A baud rate code that is not in the configured list prints no baud rate
                    // line.
                    if (_panelMeter.PanelMeterConfiguration.ModbusSettings.ModbusBaudRate == objGenComm.BaudRates[i].Code)
                    {
                        Section2.AddParagraph("Modbus Baud Rate: " + objGenComm.BaudRates[i].Description);
                    }
                }
            }

            // The module block appears when any of the five module lists has entries. What follows
            // each slot line depends on which card that slot holds.
            if (_panelMeter.PanelMeterConfiguration.ModuleConfig.AnalogOutputs.Count != 0 || _panelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Count != 0 || _panelMeter.PanelMeterConfiguration.ModuleConfig.CounterPulseInputs.Count != 0 || _panelMeter.PanelMeterConfiguration.ModuleConfig.PulseOutputs2.Count != 0 || _panelMeter.PanelMeterConfiguration.ModuleConfig.ModuleCardInfo.Count != 0)
            {
                // moduleSetting is a local alias for the configuration's module data. It is used
                // through this block and passed to PrintMDCConfigReport.
                ESL.EliteConfigLibrary.ELT_Cfg_o_ModuleConfiguration moduleSetting = _panelMeter.PanelMeterConfiguration.ModuleConfig;
                Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                // Product id "400" gets the demand-controller heading, and every other product
                // gets the generic I/O heading.
                if (string.Equals(_panelMeter.ProductId, "400"))
                {
                    para.AddFormattedText("Max Demand Controller", TextFormat.Bold);
                }
                else
                {
                    para.AddFormattedText("Input / Output Modules", TextFormat.Bold);
                }
                Section2.AddParagraph();

                
                // There is one entry per configured card. The slot line prints before the card
                // lookup, so an unknown card number leaves a slot line with nothing under it.
                for (int j = 0; j < moduleSetting.ModuleCardInfo.Count; j++)
                {
                    // SlotNum is zero-based and is shown starting from 1.
                    Section2.AddParagraph("Slot number: " + (moduleSetting.ModuleCardInfo[j].SlotNum + 1));
                    // SupportedSlots is indexed by the position in ModuleCardInfo, not by SlotNum.
                    // Each configured card must therefore line up with a supported slot at the
                    // same position.
                    for (int i = 0; i < objModuleCard.SupportedSlots[j].SupportedCards.Count; i++)
                    {
                        // The supported card whose Code equals ModuleCardNum names the card. Its
                        // description then decides which of the detail blocks, if any, follow.
                        if (objModuleCard.SupportedSlots[j].SupportedCards[i].Code == moduleSetting.ModuleCardInfo[j].ModuleCardNum)
                        {
                            Section2.AddParagraph("Module Card: " + objModuleCard.SupportedSlots[j].SupportedCards[i].Description);
                            // Card types are matched by description. A null card field means that
                            // card type is absent, so its block is skipped.
                            if(objPulseIOCard != null)
                            if (objModuleCard.SupportedSlots[j].SupportedCards[i].Description == objPulseIOCard.Description)
                            {
                                if (moduleSetting.CounterPulseInputs.Count != 0)
                                {
                                    Section2.AddParagraph();
                                    para = Section2.AddParagraph();
                                    para.Format.Alignment = ParagraphAlignment.Left;
                                    para.AddFormattedText("Pulse Input", TextFormat.Bold);
                                }
                                // Every configured counter input is listed under this card. The
                                // inputs are not filtered by slot, so two slots holding cards with
                                // pulse inputs print the same inputs twice.
                                for (int k = 0; k < moduleSetting.CounterPulseInputs.Count; k++)
                                {
                                    Section2.AddParagraph("Input pin number: " + moduleSetting.CounterPulseInputs[k].InputNum);
                                    for (int z = 0; z < objPulseIOCard.InputIdentifierList.Count; z++)
                                    {
                                        // The numeric identifier is formatted as two uppercase hex
                                        // digits to match the option Code strings. For example, 10
                                        // becomes "0A".
                                        if (moduleSetting.CounterPulseInputs[k].Identifier.ToString("X2") == objPulseIOCard.InputIdentifierList[z].Code)
                                        {
                                            Section2.AddParagraph("Counter Initialisation: " + objPulseIOCard.InputIdentifierList[z].Description);
                                            break;
                                        }
                                    }

                                }

                                if (moduleSetting.PulseOutputs2.Count != 0)
                                {
                                    Section2.AddParagraph();
                                    para = Section2.AddParagraph();
                                    para.Format.Alignment = ParagraphAlignment.Left;
                                    para.AddFormattedText("Pulse Output", TextFormat.Bold);
                                }
                                for (int k = 0; k < moduleSetting.PulseOutputs2.Count; k++)
                                {
                                    // For each pulse output, the register, duration and multiplier
                                    // lines are looked up separately. A lookup that finds no match
                                    // simply leaves its line out.
                                    Section2.AddParagraph("Output pin number: " + moduleSetting.PulseOutputs2[k].OutputNum);
                                    for (int z = 0; z < _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count; z++)
                                    {
                                        // ChannelNum is a position in SelectedEnergies. A value
                                        // outside that list prints no register line.
                                        if (z == moduleSetting.PulseOutputs2[k].ChannelNum)
                                        {
                                            Section2.AddParagraph("Energy register: " + _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies[z].Description);
                                            break;
                                        }
                                    }
                                    for (int z = 0; z < objPulseIOCard.OutputDurationIdentifier.Count; z++)
                                    {
                                        // The duration and multiplier codes are matched the same
                                        // way, as two uppercase hex digits.
                                        if (moduleSetting.PulseOutputs2[k].Identifier.ToString("X2") == objPulseIOCard.OutputDurationIdentifier[z].Code)
                                        {
                                            Section2.AddParagraph("Output duration identifier: " + objPulseIOCard.OutputDurationIdentifier[z].Description);
                                            break;
                                        }
                                    }
                                    for (int z = 0; z < objPulseIOCard.OutputMultiplierFactor.Count; z++)
                                    {
                                        if (moduleSetting.PulseOutputs2[k].Multiplier.ToString("X2") == objPulseIOCard.OutputMultiplierFactor[z].Code)
                                        {
                                            Section2.AddParagraph("Ratio of output pulses: " + objPulseIOCard.OutputMultiplierFactor[z].Description);
                                            break;
                                        }
                                    }
                                }
                            }

                                // The pulse-input/control-output card prints the same pulse-input
                                // listing and then adds the alarm and control outputs.
                                if (objPICOCard != null)
                            if (objModuleCard.SupportedSlots[j].SupportedCards[i].Description == objPICOCard.Description)
                            {
                                if (moduleSetting.CounterPulseInputs.Count != 0)
                                {
                                    Section2.AddParagraph();
                                    para = Section2.AddParagraph();
                                    para.Format.Alignment = ParagraphAlignment.Left;
                                    para.AddFormattedText("Pulse Input", TextFormat.Bold);
                                }
                                for (int k = 0; k < moduleSetting.CounterPulseInputs.Count; k++)
                                {
                                    Section2.AddParagraph("Input pin number: " + moduleSetting.CounterPulseInputs[k].InputNum);
                                    for (int z = 0; z < objPICOCard.InputIdentifierList.Count; z++)
                                    {
                                        if (moduleSetting.CounterPulseInputs[k].Identifier.ToString("X2") == objPICOCard.InputIdentifierList[z].Code)
                                        {
                                            Section2.AddParagraph("Counter Initialisation: " + objPICOCard.InputIdentifierList[z].Description);
                                            break;
                                        }
                                    }
                                }

                                if (moduleSetting.AlarmAndControlOutput.Count != 0)
                                {
                                    Section2.AddParagraph();
                                    para = Section2.AddParagraph();
                                    para.Format.Alignment = ParagraphAlignment.Left;
                                    para.AddFormattedText("Control Output", TextFormat.Bold);
                                }
                                for (int k = 0; k < moduleSetting.AlarmAndControlOutput.Count; k++)
                                {
                                    Section2.AddParagraph("Output pin number: " + moduleSetting.AlarmAndControlOutput[k].OutputNum);
                                    for (int z = 0; z < _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count; z++)
                                    {
                                        // ChannelDef is a position in SelectedEnergies, and a
                                        // value outside it prints nothing.
                                        if (z == moduleSetting.AlarmAndControlOutput[k].ChannelDef)
                                        {
                                            Section2.AddParagraph("Energy registers: " + _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies[z].Description);
                                            break;
                                        }
                                    }
                                    // Definition and Fraction are printed as stored, without an
                                    // option lookup.
                                    Section2.AddParagraph("Output duration identifier: " + moduleSetting.AlarmAndControlOutput[k].Definition);
                                    Section2.AddParagraph("Percentage limit: " + moduleSetting.AlarmAndControlOutput[k].Fraction);
                                }
                            }

                            // Analog outputs take their parameter text from the card's
                            // AnalogOutputList and print their limits as stored.
                            if (obj4AOCard != null)
                            if (objModuleCard.SupportedSlots[j].SupportedCards[i].Description == obj4AOCard.Description)
                            {
                                if (moduleSetting.AnalogOutputs.Count != 0)
                                {
                                    Section2.AddParagraph();
                                    para = Section2.AddParagraph();
                                    para.Format.Alignment = ParagraphAlignment.Left;
                                    para.AddFormattedText("Analog Output", TextFormat.Bold);
                                }
                                for (int k = 0; k < moduleSetting.AnalogOutputs.Count; k++)
                                {
                                    Section2.AddParagraph("Output pin number: " + moduleSetting.AnalogOutputs[k].OutputNum);
                                    for (int z = 0; z < obj4AOCard.AnalogOutputList.Count; z++)
                                    {
                                        // The parameter type is matched as two uppercase hex
                                        // digits against the card's option codes.
                                        if (moduleSetting.AnalogOutputs[k].ParameterType.ToString("X2") == obj4AOCard.AnalogOutputList[z].Code)
                                        {
                                            Section2.AddParagraph("Parameter: " + obj4AOCard.AnalogOutputList[z].Description);
                                            break;
                                        }
                                    }
                                    Section2.AddParagraph("Percentage lower limit: " + moduleSetting.AnalogOutputs[k].LowerLimit);
                                    Section2.AddParagraph("Percentage upper limit: " + moduleSetting.AnalogOutputs[k].UpperLimit);
                                }
                            }
                        }

                    }
                }
                // The MDC pages are added once, after all slots, whenever any alarm/control output
                // exists, whichever card types were found.
                if (moduleSetting.AlarmAndControlOutput.Count != 0)
                {
                    // The same section is passed in, so the MDC blocks continue on the page after
                    // the module listing.
                    PrintMDCConfigReport(moduleSetting, document, Section2, para); 
                }

            }

           
            // The Ethernet section is printed only when IP address, subnet mask and gateway are
            // all present.
            if (_panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.IPAddress != null
                 && _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.SubnetMask != null
                 && _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.DefaultGateway != null)
            {
                // The Ethernet values come from the Ethernet gateway frame's stored print info and
                // not from the meter configuration.
                Section2.AddParagraph();
                para = Section2.AddParagraph();
                para = Section2.AddParagraph("", "Heading1");
                para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddFormattedText("Ethernet Configuration", TextFormat.Bold);
                para = Section2.AddParagraph(); 
                string getValueForEthernetPrint = string.Empty;

                // IP Address
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.IPAddress;
                Section2.AddParagraph("IP Address: " + getValueForEthernetPrint);

                // Subnet Mask
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.SubnetMask;
                Section2.AddParagraph("Subnet Mask: " + getValueForEthernetPrint);
                
                // Default Gateway
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.DefaultGateway;
                Section2.AddParagraph("Default Gateway: " + getValueForEthernetPrint);                
                            
                Section2.AddParagraph();
                // Serial Number
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.SerialNo;
                // Serial number, MAC address, protocol fields and firmware are not checked. A null
                // value prints only its label, because string concatenation treats null as empty.
                Section2.AddParagraph("Serial Number: " + getValueForEthernetPrint);
                
                // Mac Address
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.MacAddress;
                Section2.AddParagraph("Mac Address: " + getValueForEthernetPrint);
                
                // Product Mode
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.ProductMode;
                // ProductMode "0" means Ethernet only, and every other value is reported as
                // gateway.
                if (string.Equals(_panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.ProductMode, "0"))
                {
                    getValueForEthernetPrint = "Ethernet Only";
                }
                else
                {
                    getValueForEthernetPrint = "Ethernet Gateway";
                }                
                Section2.AddParagraph("Product Mode: " + getValueForEthernetPrint);
                
                // Modbus TCP Protocol Version
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.EthernetProtocolVersion;
                Section2.AddParagraph("Modbus TCP Protocol Version: " + getValueForEthernetPrint);
                
                // Modbus TCP Protocol Revision
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.EthernetProtocolRevision;
                Section2.AddParagraph("Modbus TCP Protocol Revision: " + getValueForEthernetPrint);
               
                // Firmware Version
                getValueForEthernetPrint = _panelMeterFrame._configFrame._ethernetGatewayConfigFrame._ethernetCardInfoPrint.FirmwareVersion;
                Section2.AddParagraph("Firmware Version: " + getValueForEthernetPrint);
            }
            // Commissioning is printed only when the caller asks for it, and then only when the
            // stored commissioning info is filled in.
            if (printCommissioning)
            {
                // Commissioning data is printed only when meter type, primary current and
                // secondary current are all non-zero.
                if ((_panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.MeterType != 0)
                    && (_panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.PrimaryCurrent != 0)
                    && (_panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.SecondaryCurrent != 0))
                {
                    // intVal carries each numeric commissioning value in turn, so every line
                    // prints an integer followed by its unit.
                    int intVal = 0;
                    Section2.AddParagraph();
                    para = Section2.AddParagraph();
                    para = Section2.AddParagraph("", "Heading1");
                    para.Format.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                    para.Format.Alignment = ParagraphAlignment.Center;
                    para.AddFormattedText("Commissioning Information", TextFormat.Bold);
                    para = Section2.AddParagraph();
                    string getValueForCommissioningPrint = string.Empty;

                    // Meter Type
                    string meterType = Convert.ToString(_panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.MeterType);
                    // Meter types 1 and 2 are HT, and every other value is reported as LT. Only
                    // type 3 prints primary voltage as NA. Any other unknown type prints no
                    // voltage line.
                    if (string.Equals(meterType, "1")) // Meter Phase 3 - 4
                    {
                        getValueForCommissioningPrint = "HT 3 Phase 4 Wires";
                    }
                    else if (string.Equals(meterType, "2")) // Meter Phase 3 - 3
                    {
                        getValueForCommissioningPrint = "HT 3 Phase 3 Wires";
                    }
                    else
                    {
                        getValueForCommissioningPrint = "LT 3 Phase 4 Wires";
                    }
                    Section2.AddParagraph("Meter Type: " + getValueForCommissioningPrint);

                    // Primary Voltage
                    if (meterType == "1" || meterType == "2")
                    {
                        // HT meter types print the stored primary voltage in volts.
                        intVal = _panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.PrimaryVoltage;
                        Section2.AddParagraph("Primary Voltage: " + intVal + " V");
                    }
                    else if (meterType == "3")
                    {
                        Section2.AddParagraph("Primary Voltage: NA");
                    }

                    // Primary Current
                    intVal = _panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.PrimaryCurrent;
                    Section2.AddParagraph("Primary Current: " + intVal + " A");


                    // Secondary Voltage
                    intVal = _panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.SecondaryVoltage;
                    // Secondary voltage, basic current and maximum current are printed even when
                    // zero, because only meter type, primary current and secondary current were
                    // checked above.
                    Section2.AddParagraph("Secondary Voltage: " + intVal + " V");

                    // Secondary Current
                    intVal = _panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.SecondaryCurrent;
                    Section2.AddParagraph("Secondary Current: " + intVal + " A");

                    //Basic Current
                    intVal = _panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.BasicCurrent;
                    Section2.AddParagraph("Basic Current: " + intVal + " A");

                    //Maximum Current
                    intVal = _panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commissioningInfo.MaximumCurrent;
                    Section2.AddParagraph("Maximum Current: " + intVal + " A");

                    // Reading units are printed only when the caller reports that the meter
                    // supports them.
                    if (isReadingUnitSupported)
                    {
                        //Energy unit for Reading
                        intVal = _panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commEnergyPowerUnitValues.ReadingEnergyUnit;

                        // A unit code outside the four listed prefixes prints no line.
                        switch (intVal)
                        {
                            // Each case compares with the enum member cast to int, so the stored
                            // code must equal that member's numeric value to print.
                            case (int)ConfigOptionProvider.EnergyUnitPrefix.NoExponent:
                                {
                                    Section2.AddParagraph("Energy Unit For Reading: No Exponent (Basic Unit)");
                                    break;
                                }
                            case (int)ConfigOptionProvider.EnergyUnitPrefix.Kilo:
                                {
                                    Section2.AddParagraph("Energy Unit For Reading: k (kilo)");
                                    break;
                                }
                            case (int)ConfigOptionProvider.EnergyUnitPrefix.Mega:
                                {
                                    Section2.AddParagraph("Energy Unit For Reading: M (Mega)");
                                    break;
                                }
                            case (int)ConfigOptionProvider.EnergyUnitPrefix.Giga:
                                {
                                    Section2.AddParagraph("Energy Unit For Reading: G (Giga)");
                                    break;
                                }
                        }

                        // Product "441" omits the power unit line.
                        if (_panelMeter.ProductId != "441")
                        {
                            //Power unit for Reading
                            intVal = _panelMeterFrame._actionFrame._meterTypeAndCommissioningConfigFrame._commEnergyPowerUnitValues.ReadingPowerUnit;

                            // The power unit uses the same int comparison against PowerUnitPrefix,
                            // and an unlisted code prints no line.
                            switch (intVal)
                            {
                                case (int)ConfigOptionProvider.PowerUnitPrefix.NoExponent:
                                    {
                                        Section2.AddParagraph("Power Unit For Reading: No Exponent (Basic Unit)");
                                        break;
                                    }
                                case (int)ConfigOptionProvider.PowerUnitPrefix.Kilo:
                                    {
                                        Section2.AddParagraph("Power Unit For Reading: k (kilo)");
                                        break;
                                    }
                                case (int)ConfigOptionProvider.PowerUnitPrefix.Mega:
                                    {
                                        Section2.AddParagraph("Power Unit For Reading: M (Mega)");
                                        break;
                                    }
                                case (int)ConfigOptionProvider.PowerUnitPrefix.Giga:
                                    {
                                        Section2.AddParagraph("Power Unit For Reading: G (Giga)");
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
                
            // With separate odd and even pages, both the Primary and the EvenPage header and
            // footer must be filled, or even pages print blank.
            Section2.PageSetup.OddAndEvenPagesHeaderFooter = true;
            // Page numbering for this section starts at 1. The footer's page field shows this
            // number.
            Section2.PageSetup.StartingNumber = 1;

            // The header paragraph is built once, added to the primary header and then cloned for
            // even pages.
            Paragraph paragraph = new Paragraph();
            HeaderFooter header = Section2.Headers.Primary;
            paragraph.AddFormattedText(productName + " Configuration", TextFormat.Bold);
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            header.Add(paragraph);

            header = Section2.Headers.EvenPage;
            // A MigraDoc element can belong to only one parent, so the even-page copy is a clone.
            header.Add(paragraph.Clone());


            // The footer is built the same way, as one paragraph for the primary footer and a
            // clone for even pages.
            Paragraph footer = new Paragraph();
            // The print time uses the local clock and the current culture's format.
            footer.AddText("Printed on: " + DateTime.Now.ToString());
            // Three tabs push the page number to the right of the print time. Its exact position
            // depends on the default tab stops of the paragraph's style.
            footer.AddTab(); footer.AddTab();
            footer.AddTab();

            // AddPageField inserts a field that the renderer fills with each page's number.
            footer.AddPageField();
            Section2.Footers.Primary.Add(footer);
            Section2.Footers.EvenPage.Add(footer.Clone());

            // Create a renderer and prepare (=layout) the document
            MigraDocCore.Rendering.PdfDocumentRenderer pdfRenderer = new MigraDocCore.Rendering.PdfDocumentRenderer(true);
            pdfRenderer.Document = document;
            // RenderDocument lays out and renders every page, and it must run before PdfDocument
            // can be saved.
            pdfRenderer.RenderDocument();

            // The file is written fresh at TempPath, because any earlier file there was deleted
            // before building started.
            pdfRenderer.PdfDocument.Save(TempPath);

            // The report is opened only for the default path. A caller that supplies a path gets
            // the file saved without being opened.
            if (FilePathWithName == "")
            {
                // The using statement releases the process handle that Process.Start returns.
                try
                {
                    // Starting the file path hands it to whatever the system uses to open PDFs. A
                    // failure to find one is caught below.
                    using (Process.Start(TempPath))
                    {
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No PDF viewer: the file is saved all the same.
                    Spark.Extensions.Logger.Log("Report", "GenerateReport open :" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds the basic and advanced Max Demand Controller settings to the section, with one
        /// block per alarm/control output.
        /// </summary>
        private void PrintMDCConfigReport(ESL.EliteConfigLibrary.ELT_Cfg_o_ModuleConfiguration moduleSetting, Document doc, Section sec, Paragraph par)
        {
            // When no MDC configuration has been loaded, nothing is added to the section.
            if (_panelMeter.ModuleConfgiData.MDC_Configs != null)
            {
                // Any exception while building the MDC blocks is thrown again. It leaves
                // GenerateReport before the save, so no PDF is written in that case.
                try
                {
                    string dataValue = string.Empty;
                    string start_time = string.Empty;
                    string end_time = string.Empty;
                    string tableName = "Shifts and Operating Limits For Max Demand Controller";
                    sec.AddParagraph();

                    // The Basic Setting title is added once, before the loop over outputs.
                    par = sec.AddParagraph();
                    par.Format.Alignment = ParagraphAlignment.Center;
                    par.AddFormattedText("Basic Setting", TextFormat.Bold);

                    // Each alarm/control output gets its basic lines, a shift table and its
                    // advanced lines. When it has trips, it also gets two trip tables.
                    for (int i = 0; i < moduleSetting.AlarmAndControlOutput.Count; i++)
                    {
                        // The energy unit of each output labels its contract demand and the
                        // headers of its tables.
                        string enUnit = moduleSetting.AlarmAndControlOutput[i].EnergyUnit;

                        // Contract demand and energy type are strings and are printed as stored,
                        // with the output's unit after the demand.
                        dataValue = moduleSetting.AlarmAndControlOutput[i].ContractDemand;
                        sec.AddParagraph("Contract Demand : " + dataValue + " " + enUnit);

                        dataValue = moduleSetting.AlarmAndControlOutput[i].EnergyType;
                        sec.AddParagraph("Energy Type : " + dataValue);

                        string mode_str = string.Empty;
                        // Mode must not be null, because ToUpper is called on it here and again in
                        // the advanced settings.
                        dataValue = moduleSetting.AlarmAndControlOutput[i].Mode;
                        // The mode text is compared without regard to case, so "Predictive" and
                        // "PREDICTIVE" both get the alarm-and-control label.
                        if (string.Equals("PREDICTIVE", dataValue.ToUpper()))
                        {
                            mode_str = " (Alarm and Control O/P)";
                        }
                        else
                        {
                            mode_str = " (only Alarm O/P)";
                        }

                        sec.AddParagraph("MDC Mode : " + dataValue + mode_str);

                        dataValue = moduleSetting.AlarmAndControlOutput[i].ShiftCounts;
                        sec.AddParagraph("No.of Shifts : " + dataValue);

                        int mdc_shifts;
                        // TryParse leaves mdc_shifts at 0 when ShiftCounts is not numeric, and
                        // then the table gets only its header row.
                        if (int.TryParse(moduleSetting.AlarmAndControlOutput[i].ShiftCounts, out mdc_shifts))
                            mdc_shifts = Convert.ToInt32(moduleSetting.AlarmAndControlOutput[i].ShiftCounts);
                        
                        // The header written below fills five cells, so ShiftColumnCount must be
                        // at least 5 or row.Cells[i] throws.
                        int col = moduleSetting.AlarmAndControlOutput[i].ShiftColumnCount;
                        // Shift-table columns are 3 cm wide. The trip tables further down switch
                        // to 4 cm.
                        int widthSize = 3;
                        // CreateTableColumn writes a bold title before adding the table, so each
                        // table is preceded by its own heading.
                        Table table = CreateTableColumn(col, tableName, sec, par, widthSize);

                        Row row = table.AddRow();
                        row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.PaleGoldenrod;
                        // The header carries the output's energy unit in the demand and limit
                        // columns. For example, an EnergyUnit of "kW" gives "Allowed Demand(kW)".
                        String[] colmunHeader = { "Shift No.", "Shift Start Time", "Shift End Time", "Allowed Demand(" + enUnit + ")", "Alarm Activation Limit(" + enUnit + ")" };
                        Cell cell = CeateRowCells(colmunHeader, row);

                        // Shift_Info is indexed by shift number, so it must hold at least
                        // mdc_shifts entries.
                        for (int j = 0; j < mdc_shifts; j++)
                        {
                            // Shift rows start at index 1, because the header row occupies index
                            // 0.
                            row = table.AddRow();
                            cell = row.Cells[0];
                            cell.AddParagraph((j + 1).ToString());

                            // Each TODEndTimes step is 30 minutes past midnight, so 17 gives
                            // "08:30". A value of 48 adds 24 hours and formats as "00:00", which
                            // is why that text is rewritten as "24:00" below.
                            string time = string.Format("{0:HH:mm}", Convert.ToDateTime("00:00:00 AM").AddMinutes(moduleSetting.AlarmAndControlOutput[i].Shift_Info[j].TODEndTimes * 30));
                            if (time == "00:00")
                            {
                                time = "24:00";
                            }                            
                            // Trace with two shifts ending at steps 16 and 48: row 1 shows 00:00
                            // to 08:00, and row 2 takes 08:00 as its start and ends at 24:00.
                            if (mdc_shifts > 1)
                            {
                                // The header row sits at index 0, so index 1 is the first shift.
                                // That shift starts at midnight, and every later shift starts
                                // where the previous one ended. end_time is kept across iterations
                                // for this reason.
                                if (row.Index > 1)
                                {
                                    start_time = end_time;
                                    end_time = time;
                                }
                                else
                                {
                                    start_time = "00:00";
                                    end_time = time;
                                }
                            }
                            else
                            {
                                // With a single shift, it runs from midnight to its own end time.
                                start_time = "00:00";
                            }

                            cell = row.Cells[1];
                            cell.AddParagraph(start_time);

                             cell = row.Cells[2];
                            cell.AddParagraph(time);

                            cell = row.Cells[3];
                            // AllowedDemand and AlarmLimit are printed with ToString in the
                            // current culture.
                            cell.AddParagraph(moduleSetting.AlarmAndControlOutput[i].Shift_Info[j].AllowedDemand.ToString());
                            cell = row.Cells[4];
                            cell.AddParagraph(moduleSetting.AlarmAndControlOutput[i].Shift_Info[j].AlarmLimit.ToString());
                        }

                        // Blank paragraphs separate the shift table from the Advance Setting
                        // title.
                        sec.AddParagraph();
                        par = sec.AddParagraph();
                        sec.AddParagraph();

                        par = sec.AddParagraph();
                        par.Format.Alignment = ParagraphAlignment.Center;
                        // Like Basic Setting, this title is centred and bold, but it is repeated
                        // for every output.
                        par.AddFormattedText("Advance Setting", TextFormat.Bold);

                        // Reset relay and hysteresis belong to an output in the alarm-and-control
                        // (Predictive) mode.
                        if (string.Equals("PREDICTIVE", moduleSetting.AlarmAndControlOutput[i].Mode.ToUpper()))
                        {
                            dataValue = moduleSetting.AlarmAndControlOutput[i].RelayActivation;
                            sec.AddParagraph("Reset Relay : " + dataValue);

                            dataValue = moduleSetting.AlarmAndControlOutput[i].Hysterisis;
                            sec.AddParagraph("Hysterisis : " + dataValue + "%");                            
                        }
                        dataValue = moduleSetting.AlarmAndControlOutput[i].AveragingPeriod;
                        sec.AddParagraph("Alarm Persistence Period : " + dataValue);

                        dataValue = moduleSetting.AlarmAndControlOutput[i].AveragingPeriod;
                        sec.AddParagraph("Averaging Period : " + dataValue);

                        int mdc_Trips;
                        // If TripCounts is not numeric, mdc_Trips stays 0 and both trip tables are
                        // left out.
                        if (int.TryParse(moduleSetting.AlarmAndControlOutput[i].TripCounts, out mdc_Trips))
                            mdc_Trips = Convert.ToInt32(moduleSetting.AlarmAndControlOutput[i].TripCounts);

                        widthSize = 4;
                        // Both trip tables are built only when the trip count is non-zero, and
                        // both use the 4 cm width set above.
                        if (mdc_Trips != 0)
                        {
                            tableName = "Load On Trip Circuit Shifts Wise";
                            dataValue = moduleSetting.AlarmAndControlOutput[i].TripCounts;
                            sec.AddParagraph("No.of Trip : " + dataValue);
                            
                            // There is one column for the shift number plus one per trip circuit.
                            // For example, 3 trips give 4 columns, and 2 trips take the first 3 headers.
                            col = mdc_Trips + 1;
                            // The table gets its columns here, and the header row is added next.
                            table = CreateTableColumn(col, tableName, sec, par, widthSize);

                            row = table.AddRow();
                            row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.PaleGoldenrod;
                            // Only three trip headers exist. With more than three trips, Take
                            // returns all four strings and the extra header cells stay empty.
                            colmunHeader = new String[] { "Shift No.", "Load On Trip Circuit1(" + enUnit + ")", "Load On Trip Circuit2(" + enUnit + ")", "Load On Trip Circuit3(" + enUnit + ")" };
                            cell = CeateRowCells(colmunHeader.Take(col).ToArray(), row);

                            // There is one row per shift, reusing mdc_shifts from the shift table.
                            for (int j = 0; j < mdc_shifts; j++)
                            {
                                row = table.AddRow();
                                cell = row.Cells[0];
                                cell.AddParagraph((j + 1).ToString());
                                // TripCircuitInfo of every shift must hold at least mdc_Trips
                                // entries.
                                for (int k = 0; k < mdc_Trips; k++)
                                {
                                    // Each cell holds the limit of trip circuit k in shift j,
                                    // placed at column k + 1 after the shift number.
                                    dataValue = moduleSetting.AlarmAndControlOutput[i].Shift_Info[j].TripCircuitInfo[k].CircuitLimit.ToString();
                                    cell = row.Cells[k + 1];
                                    cell.AddParagraph(dataValue);
                                }
                            }
                        }

                        if (mdc_Trips != 0)
                        {
                            tableName = "Disconnection Sequence Of Trip Circuit In Shifts";
                            col = mdc_Trips + 1;
                            // The disconnection table has the same shape as the load table: one
                            // shift column plus one column per trip.
                            table = CreateTableColumn(col, tableName, sec, par, widthSize);

                            row = table.AddRow();
                            row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.PaleGoldenrod;
                            colmunHeader = new String[] { "Shift No.", "Trip Circuit1", "Trip Circuit2", "Trip Circuit3" };
                            cell = CeateRowCells(colmunHeader.Take(col).ToArray(), row);
                            for (int j = 0; j < mdc_shifts; j++)
                            {
                                row = table.AddRow();
                                cell = row.Cells[0];
                                cell.AddParagraph((j + 1).ToString());
                                for (int k = 0; k < mdc_Trips; k++)
                                {
                                    // Each cell holds the Priority of trip circuit k in shift j,
                                    // using the same column layout as the load table.
                                    dataValue = moduleSetting.AlarmAndControlOutput[i].Shift_Info[j].TripCircuitInfo[k].Priority.ToString();
                                    cell = row.Cells[k + 1];
                                    cell.AddParagraph(dataValue);
                                }
                            }                            
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

         /// <summary>
         /// Writes one header string per cell and returns the last cell written, or null for an
         /// empty array. The row needs at least as many cells as there are header strings.
         /// </summary>
         private Cell CeateRowCells(String[] colmunHeader, Row row)
        {
            Cell cell = null;
            for (int i = 0; i < colmunHeader.Length; i++)
            {
                // row.Cells[i] throws when i is not below the table's column count, so the header
                // array must not be longer than the table.
                cell = row.Cells[i];
                cell.AddParagraph(colmunHeader[i]);
            }
            return cell;
        }
        /// <summary>
        /// Adds a bold left-aligned title, then a bordered table with colCount columns, each
        /// colWidth centimetres wide. The par argument is reassigned only locally, so the caller's
        /// paragraph is unchanged.
        /// </summary>
        private Table CreateTableColumn(int colCount,string tableName,Section sec,Paragraph par, int colWidth)
        {
            // A blank paragraph separates the title from whatever comes before it in the section.
            sec.AddParagraph();
            par = sec.AddParagraph();
            par.Format.Alignment = ParagraphAlignment.Left; 
            par.AddFormattedText(tableName, TextFormat.Bold);

            Table table = sec.AddTable();
            Column column = null;
            // The 0.75 point border width matches the billing and DST tables.
            table.Borders.Width = 0.75;
            for (int i = 0; i < colCount; i++)
            {
                // colWidth is read as centimetres, so 3 gives 3 cm columns. Every row added later
                // has exactly colCount cells.
                column = table.AddColumn(Unit.FromCentimeter(colWidth));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            // The table is returned with columns but no rows. Callers add their header row first,
            // then one row per data entry.
            return table;
        }

       
    }
}
