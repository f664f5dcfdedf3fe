/*
 * Renders configurations and a meter reading to PDF through PrintWrapper.SavePDFReportFile and
 * checks the words found in the saved file. Configuration builds a model whose section list, with
 * its configured flags, decides what is printed. It also adds season/TOD data and both factory
 * sections, whose files are created empty under the temp folder. Each test adds the section it
 * examines. SavePDFReportFile returns 0 when the file is saved, and PdfText turns the file back
 * into space-separated words for the Contains and Matches checks. Output goes to fixed names in
 * the temp folder, so each run overwrites the previous one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using SEMDLMSReading;
using SEMDLMSReading.DTO;
using VelriNex;
using VelriNex.ConfigurationData;
using VelriNex.FactoryConfig;
using Xunit;

namespace JalveLio.Tests
{
    public class PrintWrapperTests
    {
        /// <summary>
        /// Every entry is marked supported, so only the configured flag varies between the tests.
        /// </summary>
        static StructSectionMaster Section(int number, string name, bool configured) =>
            new StructSectionMaster { FStructSectionNumber = number, FStructSectionName = name, FIsSupported = true, FIsConfigured = configured };

        /// <summary>
        /// A configuration with a name, a season/TOD section and both factory sections, the factory
        /// files (CLEM variable and object file) written under the temp folder.
        /// </summary>
        static Cfg_ConfigurationData Configuration(params StructSectionMaster[] sections)
        {
            var cfg = new Cfg_ConfigurationData();
            cfg.FObjMasterConfig.DLMSMeterType = 1;
            // All given sections go into a single section-information entry.
            cfg.FObjListSectionInformation = new List<Cfg_SectionInformation> { new Cfg_SectionInformation { FObjStructSectionMaster = new List<StructSectionMaster>(sections) } };
            cfg.FObjConfigurationName.FConfigName = "CFG-047";
            cfg.FObjStodData = new Cfg_StodData
            {
                FObjOptions = new STODOptions { FIsDIPPeriodSup = true, FlistSubSecSupp = new List<int>() },
                FDIPValue = "15",
                FObjListPrimaryChnRateReg = new List<Cfg_Parameters> { new Cfg_Parameters { FParameterName = "Active energy import", FIsSelected = true }, new Cfg_Parameters { FParameterName = "Reactive energy lag" } },
                FObjListPrimaryChnMDReg = new List<Cfg_Parameters>(),
                FObjListDayTypeRecord = new List<DayTypeRecord> { new DayTypeRecord { FDayType = 2, FStartTimeMins = 390, FEndTimeMins = 1290, FRateReg = 3, FMDReg = new List<int> { 1, 4 } } },
                FObjListSeasonRecord = new List<SeasonRecord> { new SeasonRecord { FSeasonDate = new DateTime(2024, 4, 1), FDOWType = "Date", FMonDayType = 2, FTueDayType = 2, FWedDayType = 2, FThuDayType = 2, FFriDayType = 2, FSatDayType = 1, FSunDayType = 1 } },
            };
            // Both factory files are created empty on disk: the variable file and its sibling with
            // a .JAR extension.
            string clem = Path.Combine(Path.GetTempPath(), "JalveLio.Tests.clem.var");
            File.WriteAllText(clem, "");
            File.WriteAllText(Path.ChangeExtension(clem, ".JAR"), "");
            cfg.FObjFactoryFilePath = new Cfg_FactoryFilePath { FClemVariableFilePath = clem, FClemObjectFilePath = Path.ChangeExtension(clem, ".JAR") };
            cfg.FObjFactoryMiscMain = new Cfg_FactoryMiscOptions
            {
                FIsSectionConfigured = true,
                FObjListFactoryMisc = new List<Cfg_FactoryMiscellaneous> { new Cfg_FactoryMiscellaneous { FMiscOptionID = 3, FMiscOptionName = "Backlight mode", FValue = 1,
                    FOptionsKeyValuePair = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Always on", "1"), new KeyValuePair<string, string>("Off", "0") } } }
            };
            cfg.FObjFactoryTamperMain = new Cfg_FactoryTamperMain
            {
                FIsSectionConfigured = true,
                FObjListFactoryLimits = new List<Cfg_FactoryLimitDefinition> { new Cfg_FactoryLimitDefinition { FTamperID = 1, FTamperName = "Cover open",
                    FObjListFactoryLimitOptions = new List<FactoryLimitOptions> { new FactoryLimitOptions { FOptionName = "Persistence time", FOptionValue = 45 } } } }
            };
            return cfg;
        }

        [Fact]
        public void PrintedConfigurationHoldsTheSectionAndFactoryValues()
        {
            var cfg = Configuration(Section(1, "Configuration Name", true), Section(3, "Season and TOD", true));
            string pdf = Path.Combine(Path.GetTempPath(), "JalveLio.Tests.config.PDF");
            // Clearing the file first means the checks read what this call wrote; File.Delete does
            // nothing when the file is absent.
            File.Delete(pdf);

            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(cfg, pdf, false));

            string text = PdfText(pdf);
            // The report names the configuration with the PDF's file name and an .xml extension.
            Assert.Contains("JalveLio.Tests.config.xml", text);
            Assert.Contains("Configuration Name CFG-047", text);
            Assert.Contains("Season and TOD", text);
            // The DIP value "15" prints with its unit because FIsDIPPeriodSup is set.
            Assert.Contains("Demand Integration Period 15 min", text);
            // Only selected rate registers print, numbered from 1, so the unselected "Reactive
            // energy lag" is absent.
            Assert.Contains("1 Active energy import", text);
            Assert.DoesNotContain("Reactive energy lag", text);
            // Day-type row: index 1, day type 2, 390 and 1290 minutes as 06:30 and 21:30, rate
            // register 3, and MD registers 1 and 4 joined by a comma.
            Assert.Contains("1 2 06:30 21:30 3 1,4", text);
            // The season date prints as day and full month name without a year, then the DOW type
            // and the day types from Monday to Sunday.
            Assert.Contains("01-April Date 2 2 2 2 2 1 1", text);
            // Only the file name of the CLEM variable path is printed, not the temp folder.
            Assert.Contains("CLEM Variable File JalveLio.Tests.clem.var", text);
            // FValue 1 prints as the key "Always on", whose value is "1".
            Assert.Contains("1 Backlight mode Always on", text);
            Assert.Contains("Cover open", text);
            Assert.Contains("1 Persistence time 45", text);
            // PdfText adds a space after each word, hence the trailing space.
            Assert.EndsWith("End Of File ", text);
        }

        [Fact]
        public void FactoryDataIsLeftOutWhileASectionIsNotConfigured()
        {
            var cfg = Configuration(Section(1, "Configuration Name", true), Section(4, "Holidays", false));
            string pdf = Path.Combine(Path.GetTempPath(), "JalveLio.Tests.partial.PDF");

            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(cfg, pdf, false));

            string text = PdfText(pdf);
            Assert.Contains("CFG-047", text);
            // With Holidays not configured, that section is left out, and so are both factory
            // sections, even though they are marked configured themselves.
            Assert.DoesNotContain("Holidays", text);
            Assert.DoesNotContain("Factory Master", text);
            Assert.DoesNotContain("Backlight mode", text);
        }

        [Fact]
        public void IOPinsAreNumberedOnceThroughOutputsAndInputs()
        {
            var cfg = Configuration(Section(1, "Configuration Name", true), Section(7, "IO definition", true));
            IOConfigurationRecord Pin(string type) => new IOConfigurationRecord { FPinNo = 1, FPinType = type, FFunctionName = "---", FSubFunctionName = "---", FPulseLength = "50", FIsInverted = "No" };
            cfg.FObjIOTypeDefinition = new Cfg_IOTypeDefintion
            {
                FObjSectionInfo = Section(7, "IO definition", true),
                FObjOptions = new IOTypeOptions(),
                FIOVariantType = new List<IOVariantType> { new IOVariantType { FIOVariantCode = 3, FIOVariantName = "Pulse" } },
                FObjListIOOutputCfgRecord = new List<IOConfigurationRecord> { Pin("Output"), Pin("Output") },
                FObjListIOInputCfgRecord = new List<IOConfigurationRecord> { Pin("Input") },
                FObjListIOConfigurableCfgRecord = new List<IOConfigurationRecord>(),
            };
            string pdf = Path.Combine(Path.GetTempPath(), "JalveLio.Tests.io.PDF");
            File.Delete(pdf);

            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(cfg, pdf, false));

            // The two output rows take numbers 1 and 2, so the input row reads 3, followed by its
            // own pin number 1 and its type.
            Assert.Contains("3 1 Input", PdfText(pdf));
        }

        [Fact]
        public void EachSerialPortHeadingNamesTheChannelWhoseSettingsFollowIt()
        {
            var cfg = Configuration(Section(1, "Configuration Name", true), Section(14, "General comms", true));
            cfg.FObjMasterConfig.DLMSMeterType = ZalviLin.MeterTypes.FIELD_STAR2_24X;
            cfg.FObjGCommsData = new Cfg_GCommsData
            {
                FObjOptions = new GCommsOptions { FlistSubSecSupp = new List<int>() },
                FBaudRateChnA = "9600", FProtocolChnA = "IEC",
                FCommModuleChnB = 1, FBaudRateChnB = "4800", FProtocolChnB = "Disabled",
                FCommModuleChnC = 2, FBaudRateChnC = "19200", FProtocolChnC = "Disabled",
            };
            string pdf = Path.Combine(Path.GetTempPath(), "JalveLio.Tests.gcomms.PDF");
            File.Delete(pdf);

            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(cfg, pdf, false));

            string text = PdfText(pdf);
            // The \s? also accepts "-RS485", because PdfText joins a word ending in a hyphen to
            // the next one. Module 2 on channel C prints RS485, and module 1 on channel B prints
            // RS232.
            Assert.Matches(@"Channel C -\s?RS485 Baud Rate 19200", text);
            Assert.Matches(@"Channel B -\s?RS232 Baud Rate 4800", text);
        }

        [Fact]
        public void AReportThatCannotBeSavedIsNotReportedAsSaved()
        {
            var cfg = Configuration(Section(1, "Configuration Name", true));
            // The folder JalveLio.Tests.missing is not created here, so saving fails and the
            // result must be non-zero.
            string pdf = Path.Combine(Path.GetTempPath(), "JalveLio.Tests.missing", "config.PDF");

            Assert.NotEqual(0, new PrintWrapper().SavePDFReportFile(cfg, pdf, false));
        }

        [Fact]
        public void PrintedEventReadingHoldsTheEventsRead()
        {
            var reading = new DLMS_ReadingMasterData();
            reading.FObjDLMSMasterData.FObjEventDataDTOList = new List<DLMS_EventDataDTO>
            {
                new DLMS_EventDataDTO { EventLogID = 1, EventLogDescription = "Tamper log", EventsDetail = new DLMS_EventsDetail { EventDataTime = new DateTime(2021, 3, 5, 14, 2, 7), EventDescription = "Cover opened" } },
                new DLMS_EventDataDTO { EventLogID = 158, EventLogDescription = "Power quality log", EventsDetail = new DLMS_EventsDetail { EventDataTime = new DateTime(2021, 3, 6, 1, 0, 0, 250), EventDescription = "Voltage sag" } },
            };
            string pdf = Path.Combine(Path.GetTempPath(), "JalveLio.Tests.events.PDF");
            File.Delete(pdf);

            // The overload that takes a reading gets an empty configuration; only the event data
            // is filled.
            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(new Cfg_ConfigurationData(), reading, pdf, false, 4, false, 0));

            string text = PdfText(pdf);
            Assert.Contains("Events", text);
            Assert.Contains("05-Mar-2021 14:02:07 Cover opened Tamper log", text);
            // The 250 ms of the second event print as .250, while the first event, with no
            // milliseconds, prints whole seconds only.
            Assert.Contains("06-Mar-2021 01:00:00.250 Voltage sag Power quality log", text);
            Assert.Contains("End Of Report", text);
        }

        /// <summary>
        /// The words of a PDF written by PdfSharpCore: each is a string of glyph ids (a long one wraps onto the next
        /// line), mapped back to text through the font's ToUnicode ranges; a word broken after a hyphen is joined again.
        /// </summary>
        static string PdfText(string path)
        {
            // Latin-1 maps every byte to one char and back, so binary stream bytes survive the
            // round trip through a string and the regex.
            var latin1 = Encoding.GetEncoding(28591);
            var streams = new StringBuilder();
            foreach (Match m in Regex.Matches(latin1.GetString(File.ReadAllBytes(path)), @"stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                // Skips the two-byte zlib header in front of each compressed stream, since
                // DeflateStream reads raw deflate data.
                var deflated = new MemoryStream(latin1.GetBytes(m.Groups[1].Value), 2, m.Groups[1].Value.Length - 2);
                // Streams that are not deflate data throw InvalidDataException and are skipped.
                try { streams.Append(new StreamReader(new DeflateStream(deflated, CompressionMode.Decompress), latin1).ReadToEnd()); }
                catch (InvalidDataException) { }
            }
            var glyphs = new Dictionary<int, char>();
            // Each ToUnicode range <first><last><unicode> maps consecutive glyph ids to
            // consecutive code points: <0003><0005><0041> gives 3 → A, 4 → B, 5 → C.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]{4})><([0-9A-F]{4})><([0-9A-F]{4})>"))
                for (int g = Convert.ToInt32(m.Groups[1].Value, 16), u = Convert.ToInt32(m.Groups[3].Value, 16); g <= Convert.ToInt32(m.Groups[2].Value, 16); g++, u++)
                    glyphs[g] = (char)u;
            var text = new StringBuilder();
            // Whitespace is allowed inside the hex because a long string wraps onto the next line.
            foreach (Match m in Regex.Matches(streams.ToString(), @"<([0-9A-F\s]+)> Tj"))
            {
                string hex = Regex.Replace(m.Groups[1].Value, @"\s", "");
                // Four hex digits per glyph id, each looked up in the map built above.
                for (int i = 0; i < hex.Length; i += 4)
                    text.Append(glyphs[Convert.ToInt32(hex.Substring(i, 4), 16)]);
                if (text[text.Length - 1] != '-')
                    text.Append(' ');
            }
            return text.ToString();
        }
    }
}
