/*
 * Round-trip tests of the binary tariff encoding of a configuration model. ConfigurationToTar
 * turns the header (section 0) and single sections of a Cfg_ConfigurationData into byte blocks,
 * and TarToConfigurationConverter parses a whole image back into another model. Each section block
 * begins with two size bytes counting the bytes that follow them, then the section number. A round
 * trip needs the static converter to be given the image first and the target second. The target is
 * built by the same factory method as the source, so it has the same lists and sub-section size
 * table (FDicSecNodicSSNoSize) before decoding. Some tests compare exact encoded bytes instead of
 * decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeTia;
using JalteMex;
using VelriNex;
using VelriNex.ConfigurationData;
using VelriNex.FactoryConfig;
using Xunit;

namespace EvmeTia.Tests
{
    /// <summary>
    /// Sections encoded by 040 and decoded back by 049 (tar -> model) into a fresh model.
    /// </summary>
    public class ConfigurationToTarTests
    {
        static StructSectionMaster Info(int number)
        {
            // FIsConfigured is set because a configured section is wanted in every test that uses
            // this helper.
            return new StructSectionMaster { FStructSectionNumber = number, FIsConfigured = true };
        }

        static List<Cfg_Parameters> Parameters(params string[] names)
        {
            // Codes are 1-based in the order given, so Parameters("1:00", "2:00", "3:00") gives
            // codes 1, 2 and 3.
            return names.Select((n, i) => new Cfg_Parameters { FParameterCode = i + 1, FParameterName = n }).ToList();
        }

        static Dictionary<int, int> Sizes(params int[] sizes)
        {
            // Maps sub-section numbers from 1 upward to their sizes: Sizes(4, 1) gives {1: 4, 2:
            // 1}.
            return sizes.Select((s, i) => new { s, i }).ToDictionary(x => x.i + 1, x => x.s);
        }

        /// <summary>
        /// The header, the given sections and the end marker, decoded by 049 into ATarget.
        /// </summary>
        static void RoundTrip(Cfg_ConfigurationData ASource, Cfg_ConfigurationData ATarget, params int[] sections)
        {
            // Section number 0 produces the header, which always comes first in the image.
            var image = new List<byte>(ConfigurationToTar.ConvertConfigurationStructureToTariff(ASource, 0));
            foreach (int section in sections)
                image.AddRange(ConfigurationToTar.ConvertConfigurationStructureToTariff(ASource, section));
            // 0xFF 0xFF closes the image; the parser reads sections up to this marker.
            image.AddRange(new byte[] { 0xFF, 0xFF });
            // The converter is static: the image has to be handed over before the target is
            // assigned, and both calls use the state kept between them.
            TarToConfigurationConverter.AssignTariffData(image);
            TarToConfigurationConverter.AssignConfigurationObject(ATarget);
        }

        static Cfg_ConfigurationData DSTModel()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjDSTDates = new Cfg_DSTDates
            {
                FObjSectionInfo = Info(6),
                FObjOptions = new DSTDateOptions { FIsDSTForLoggerEventSupported = true },
                FObjListBaseTime = Parameters("1:00", "2:00", "3:00"),
                FObjListOffSetTime = Parameters("0:30", "1:00", "-1:00"),
                FObjDSTDatesNoodDatesLimit = new LimitRecord { FMax = 5 },
                FObjListDSTDateRecord = new List<DSTDateRecord>()
            };
            // Section 6 has two sub-sections, of 4 bytes and 1 byte.
            data.FDicSecNodicSSNoSize[6] = Sizes(4, 1);
            return data;
        }

        [Fact]
        public void DSTDatesComeBackWithTheirOffsets()
        {
            Cfg_ConfigurationData source = DSTModel();
            source.FObjDSTDates.FObjListDSTDateRecord.Add(new DSTDateRecord
            {
                FDSTStartDate = new DateTime(2024, 3, 31, 2, 0, 0), FStartOffset = "1:00",
                FDSTEndDate = new DateTime(2024, 10, 27, 3, 30, 0), FEndOffset = "0:30"
            });
            Cfg_ConfigurationData target = DSTModel();

            RoundTrip(source, target, 6);

            // Assert.Single also checks that exactly one record came back and no extra one was
            // added.
            DSTDateRecord record = Assert.Single(target.FObjDSTDates.FObjListDSTDateRecord);
            Assert.Equal(new DateTime(2024, 3, 31, 2, 0, 0), record.FDSTStartDate);
            Assert.Equal(new DateTime(2024, 10, 27, 3, 30, 0), record.FDSTEndDate);
            Assert.Equal(new[] { "1:00", "0:30" }, new[] { record.FStartOffset, record.FEndOffset });
        }

        [Fact]
        public void DSTEntryPacksBaseTimeOffsetAndDayCount()
        {
            Cfg_ConfigurationData source = DSTModel();
            source.FObjDSTDates.FObjListDSTDateRecord.Add(new DSTDateRecord
            {
                FDSTStartDate = new DateTime(1988, 1, 3, 2, 0, 0), FStartOffset = "-1:00",
                FDSTEndDate = new DateTime(1988, 1, 10, 2, 0, 0), FEndOffset = "1:00"
            });

            List<byte> section = ConfigurationToTar.ConvertConfigurationStructureToTariff(source, 6);

            // Size 12, section 6, two 4-byte entries (base time code, offset code << 4, days), the
            // DST for logger event byte.
            Assert.Equal(new byte[] { 0, 12, 6, 2, 2, 0x30, 0, 2, 1, 0x20, 0, 9, 1, 1 }, section);
        }

        static Cfg_ConfigurationData DisplayModel(int meterType, int sectionNumber, int codeBytes)
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = meterType;
            data.FObjDisplayData = new Cfg_DisplayData
            {
                FObjSectionInfo = Info(sectionNumber),
                FDicOfDisplayList = Enumerable.Range(0, 3).ToDictionary(i => i, i => new List<Display>()),
                FdicPageSeparatorNoAndName = new Dictionary<int, string>(),
                FNoOfDisplayPageSep = 2,
                FObjLanguageList = Parameters("English", "Svenska"),
                FListGroupMaster = new[]
                {
                    new Display(1, 5, -1, -1, -1), new Display(2, 7, 3, -1, -1), new Display(3, 5, 3, 1, -1),
                    new Display(4, -1, 1, 2, 3), new Display(10, 20, 2, -1, -1)
                }.Select(d => new GroupDisplay { FGroupNo = d.FGroupNo, FListDisplay = new List<Display> { d } }).ToList()
            };
            // Meter types 1 to 3 get ten sub-sections, the others four. Sub-section 2 has
            // codeBytes bytes and the rest one, so (1, 40, 4) gives {1: 1, 2: 4, 3: 1, ..., 10:
            // 1}.
            data.FDicSecNodicSSNoSize[sectionNumber] = Sizes(Enumerable.Range(1, meterType >= 1 && meterType <= 3 ? 10 : 4).Select(s => s == 2 ? codeBytes : 1).ToArray());
            return data;
        }

        static IEnumerable<string> Codes(List<Display> ADisplays)
        {
            // The target holds different Display instances, so displays are compared by their five
            // codes joined as text.
            return ADisplays.Select(d => string.Join(",", d.FGroupNo, d.FItemCode, d.FType1Code, d.FType2Code, d.FType3Code));
        }

        [Theory]
        [InlineData(1, 40, 4)]
        [InlineData(0, 9, 2)]
        public void DisplayPagesTimeOutsAndNamesComeBack(int meterType, int sectionNumber, int codeBytes)
        {
            Cfg_ConfigurationData source = DisplayModel(meterType, sectionNumber, codeBytes);
            Cfg_DisplayData display = source.FObjDisplayData;
            List<Display> groups = display.FListGroupMaster.Select(g => g.FListDisplay[0]).ToList();
            // Page 0 gets groups 1 and 2, page 1 gets group 3, and page 2 gets groups 4 and 10;
            // each page is later compared in order.
            display.FDicOfDisplayList[0].AddRange(groups.Take(2));
            display.FDicOfDisplayList[1].Add(groups[2]);
            display.FDicOfDisplayList[2].AddRange(groups.Skip(3));
            display.FdicPageSeparatorNoAndName[1] = "Day";
            display.FdicPageSeparatorNoAndName[2] = "Night";
            display.FSelNormalTimeOut = 30;
            display.FSelAutoScrollTimeOut = 10;
            display.FSelStartAutoScrollingIndex = 1;
            display.FSelDisplayOffTimeOut = 300;
            display.FDisplayFeaturesSS1 = 5;
            display.FSelDisplayLanguage = "Svenska";
            display.FSelDisplayConfigPagePassword = "1234";
            Cfg_ConfigurationData target = DisplayModel(meterType, sectionNumber, codeBytes);

            RoundTrip(source, target, sectionNumber);

            Cfg_DisplayData result = target.FObjDisplayData;
            for (int page = 0; page < 3; page++)
                Assert.Equal(Codes(display.FDicOfDisplayList[page]), Codes(result.FDicOfDisplayList[page]));
            Assert.Equal(new[] { "Day", "Night" }, result.FdicPageSeparatorNoAndName.OrderBy(p => p.Key).Select(p => p.Value));
            Assert.Equal(new[] { 30, 10, 1, 300, 5 }, new[] { result.FSelNormalTimeOut, result.FSelAutoScrollTimeOut,
                result.FSelStartAutoScrollingIndex, result.FSelDisplayOffTimeOut, result.FDisplayFeaturesSS1 });
            Assert.Equal("Svenska", result.FSelDisplayLanguage);
            Assert.Equal("1234", result.FSelDisplayConfigPagePassword);
        }

        [Fact]
        public void ProQDisplayKeepsItsFeatureBitPasswordVectorViewAndPageNames()
        {
            // Meter type 4 gives the four-sub-section layout with 2-byte codes in section 40.
            Cfg_ConfigurationData source = DisplayModel(4, 40, 2);
            Cfg_DisplayData display = source.FObjDisplayData;
            display.FDicOfDisplayList[0].AddRange(display.FListGroupMaster.Take(2).Select(g => g.FListDisplay[0]));
            display.FdicPageSeparatorNoAndName[1] = "Day";
            display.FdicPageSeparatorNoAndName[2] = "Night";
            display.FDisplayFeaturesSS1 = 1;
            display.FSelDisplayConfigPagePassword = "0042";
            display.FVectorViewProQ = 3;
            display.FSelDisplayLanguage = "English";
            Cfg_ConfigurationData target = DisplayModel(4, 40, 2);

            RoundTrip(source, target, 40);

            Cfg_DisplayData result = target.FObjDisplayData;
            Assert.Equal(Codes(display.FDicOfDisplayList[0]), Codes(result.FDicOfDisplayList[0]));
            Assert.Equal(new[] { "Day", "Night" }, result.FdicPageSeparatorNoAndName.OrderBy(p => p.Key).Select(p => p.Value));
            Assert.Equal(1, result.FDisplayFeaturesSS1);
            Assert.Equal("0042", result.FSelDisplayConfigPagePassword);
            Assert.Equal(3, result.FVectorViewProQ);
        }

        static Cfg_ConfigurationData EventModel()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjEventEnable = new Cfg_EventEnable
            {
                FObjSectionInfo = Info(36),
                FObjListEventAlarmRecord = new List<EventAlarmRecord>(),
                FObjListEventEnb = new[] { 5, 7, 35 }.Select(bit => new Cfg_EventAlarms_Parameters
                {
                    FParameterCode = 100 + bit, FParameterName = "E" + bit, FEventCodeBit = bit, FCategory = "Events",
                    FEventAlarmLimitDetails = new List<EventAlarmLimitDetail>()
                }).ToList()
            };
            data.FDicSecNodicSSNoSize[36] = Sizes(1, 1);
            return data;
        }

        [Fact]
        public void LoggedEventsComeBackAndOthersStayOff()
        {
            Cfg_ConfigurationData source = EventModel();
            source.FObjEventEnable.FObjListEventAlarmRecord = new[] { 5, 7, 35 }.Select(bit => new EventAlarmRecord
            {
                FParameterCode = 100 + bit, FEventCodeBit = bit, FCategory = "Events", FIsEventLogging = bit != 7
            }).ToList();
            Cfg_ConfigurationData target = EventModel();

            RoundTrip(source, target, 36);

            // Code 107 is missing: only events with logging on are written, and only those come
            // back as records.
            Assert.Equal(new[] { 105, 135 }, target.FObjEventEnable.FObjListEventAlarmRecord.Select(r => r.FParameterCode));
        }

        static Cfg_ConfigurationData FactoryModel()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = 4;
            data.FObjFactoryDataProQ = new Cfg_FactoryDataProQ { FObjSectionInfo = Info(126) };
            data.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits.Add(new Cfg_FactoryLimitDefinition
            {
                FObjListFactoryLimitOptions = new[] { 3, 34, 70 }.Select(no => new FactoryLimitOptions { FOptionNo = no }).ToList()
            });
            data.FDicSecNodicSSNoSize[126] = Sizes(1, 1);
            return data;
        }

        [Fact]
        public void FactoryFlagsAndLimitsComeBack()
        {
            Cfg_ConfigurationData source = FactoryModel();
            Cfg_FactoryDataProQ factory = source.FObjFactoryDataProQ;
            factory.IEC61850 = 1;
            factory.MarketType = 2;
            factory.Freelicensing = 3;
            factory.SVKlog = 4;
            List<FactoryLimitOptions> options = factory.FObjFactoryTamperMain.FObjListFactoryLimits[0].FObjListFactoryLimitOptions;
            options[0].FOptionValue = 180.5;
            options[1].FOptionValue = 10;
            // Values with fractions (180.5, 2.25) check that limits are not reduced to whole
            // numbers.
            options[2].FOptionValue = 2.25;
            Cfg_ConfigurationData target = FactoryModel();

            RoundTrip(source, target, 126);

            Cfg_FactoryDataProQ result = target.FObjFactoryDataProQ;
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { result.IEC61850, result.MarketType, result.Freelicensing, result.SVKlog });
            Assert.Equal(new[] { 180.5, 10, 2.25 }, result.FObjFactoryTamperMain.FObjListFactoryLimits[0].FObjListFactoryLimitOptions.Select(o => o.FOptionValue));
        }
    
        [Fact]
        public void WholeTariffIsHeaderThenSectionsThenVariantThenEndMarker()
        {
            Cfg_ConfigurationData data = DisplayModel(1, 40, 4);
            // An empty password is set on the combined model.
            data.FObjDisplayData.FSelDisplayConfigPagePassword = "";
            data.FObjConfigurationName.FObjSectionInfo = Info(1);
            data.FObjConfigurationName.FConfigName = "East";
            Cfg_ConfigurationData dst = DSTModel();
            data.FObjDSTDates = dst.FObjDSTDates;
            data.FDicSecNodicSSNoSize[6] = dst.FDicSecNodicSSNoSize[6];
            Cfg_ConfigurationData events = EventModel();
            data.FObjEventEnable = events.FObjEventEnable;
            data.FDicSecNodicSSNoSize[36] = events.FDicSecNodicSSNoSize[36];
            // Not configured: only its IO variant goes into the variant section.
            data.FObjIOTypeDefinition = new Cfg_IOTypeDefintion { FObjSectionInfo = new StructSectionMaster() };

            List<List<byte>> blocks = ConfigurationToTar.SaveAllConfigurationData(data).ToList();

            Assert.Equal(8, blocks[0].Count);
            // Byte 2 of each block is its section number. Sections come in the order 1, 6, 40, 36,
            // followed by the variant section 34, between the header and the end marker.
            Assert.Equal(new[] { 1, 6, 40, 36, 34 }, blocks.Skip(1).Take(blocks.Count - 2).Select(b => (int)b[2]));
            Assert.Equal(new byte[] { 0xFF, 0xFF }, blocks.Last());
            var sections = new Dictionary<int, List<int>>();
            // Parsing the concatenated blocks finds the header as section 0 as well as every
            // section block.
            TarToConfigurationConverter.ExtractSectionNoAndSize(blocks.SelectMany(b => b).ToArray(), sections);
            Assert.Equal(new[] { 0, 1, 6, 40, 36, 34 }, sections.Keys);
        }

        static Cfg_ConfigurationData HeaderRoundTrip(int meterType, Action<Cfg_ConfigurationData> set)
        {
            var source = new Cfg_ConfigurationData();
            source.FObjMasterConfig.DLMSMeterType = meterType;
            set(source);
            var target = new Cfg_ConfigurationData();
            target.FObjMasterConfig.DLMSMeterType = meterType;
            // No sections are passed, so the image is the header and the end marker only; the
            // meter type, set on both models, decides which header fields are written and read.
            RoundTrip(source, target);
            return target;
        }

        [Fact]
        public void HeaderCarriesSubProductSummationTypeOrInvokeDateByMeterType()
        {
            Cfg_HeaderData single = HeaderRoundTrip((int)StructureToTar.DLMSMeterTyeEnum.PactDLMS1phase, d =>
            {
                d.FObjHeaderData.FClassTypeID = 3;
                d.FObjHeaderData.FSubProductSupported = true;
                d.FObjHeaderData.FSubProductTypeID = (int)StructureToTar.EnumPACTSubProductTypes.PACT1PhaseMiniCouple;
            }).FObjHeaderData;
            // The class type and the sub-product type, asserted to read back as 2.
            Assert.Equal(new[] { 3, 2 }, new[] { single.FClassTypeID, single.FSubProductTypeID });

            Cfg_HeaderData summation = HeaderRoundTrip((int)StructureToTar.DLMSMeterTyeEnum.PactDLMS3phase, d =>
            {
                d.FObjHeaderData.FSummationTypeID = 2;
                d.FObjHeaderData.FSwitchSummationType = 1;
            }).FObjHeaderData;
            Assert.Equal(new[] { 2, 1 }, new[] { summation.FSummationTypeID, summation.FSwitchSummationType });

            Cfg_ConfigurationName proQ = HeaderRoundTrip((int)StructureToTar.DLMSMeterTyeEnum.PactDLMS3Element, d =>
            {
                d.FObjConfigurationName.FInvokeId = 1;
                d.FObjConfigurationName.FBillingDateInvoke = new DateTime(2024, 5, 1);
            }).FObjConfigurationName;
            Assert.Equal(1, proQ.FInvokeId);
            Assert.Equal(new DateTime(2024, 5, 1), proQ.FBillingDateInvoke);
        }

        static Cfg_ConfigurationData SnapModel()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = (int)StructureToTar.E_DLMSMeterType.AM200_HP;
            data.FObjEnergySnapData = new Cfg_EnergySnapData
            {
                FObjSectionInfo = Info(33),
                FObjListParameters = Enumerable.Range(1, 24).Select(c => new Cfg_Parameters { FParameterCode = c, FParameterName = "P" + c }).ToList(),
                FObjOptions = new EnergySnapOptions { FIsHeaderSupported = true, FIsSnapTimeSupported = true }
            };
            data.FDicSecNodicSSNoSize[33] = Sizes(1, 1);
            return data;
        }

        [Fact]
        public void SnapshotOfADLMSMeterKeepsCodesAbove16AndItsTime()
        {
            Cfg_ConfigurationData source = SnapModel();
            source.FObjEnergySnapData.FObjListParameters.Where(p => new[] { 1, 3, 20 }.Contains(p.FParameterCode)).ToList().ForEach(p => p.FIsSelected = true);
            // The snap time is set because the options mark it as supported.
            source.FObjEnergySnapData.FSnapTime = 22;
            Cfg_ConfigurationData target = SnapModel();

            RoundTrip(source, target, 33);

            Assert.Equal(new[] { 1, 3, 20 }, target.FObjEnergySnapData.FObjListParameters.Where(p => p.FIsSelected).Select(p => p.FParameterCode));
            Assert.Equal(22, target.FObjEnergySnapData.FSnapTime);
        }

        static Cfg_ConfigurationData PowerQualityModel()
        {
            Cfg_ConfigurationData data = EventModel();
            data.FObjMasterConfig.DLMSMeterType = (int)StructureToTar.MeterType.Point7;
            // Power quality supports sub-section 2 only.
            data.FObjPowerQuality = new Cfg_PowerQuality { FObjSectionInfo = Info(12), FObjOptions = new PowerQualityOptions { FlistSubSecSupp = new List<int> { 2 } } };
            // A current value of 4 for the power-quality section size, on the event model.
            data.FObjEventEnable.FPowerQualitySectionSize = new LimitRecord { FCurrentValue = 4 };
            data.FObjEventEnable.FObjListEventEnb.Add(new Cfg_EventAlarms_Parameters
            {
                FParameterCode = 201, FMainParameterCode = 1, FCategory = "Events",
                FEventAlarmLimitDetails = new List<EventAlarmLimitDetail> { new EventAlarmLimitDetail { FLimitType = "Occurrence", FOffsetSection = 2 } }
            });
            data.FDicSecNodicSSNoSize[12] = Sizes(1, 1);
            return data;
        }

        [Fact]
        public void PowerQualityLimitOfAPoint7MeterComesBackInItsSteps()
        {
            Cfg_ConfigurationData source = PowerQualityModel();
            source.FObjEventEnable.FObjListEventAlarmRecord.Add(new EventAlarmRecord
            {
                FParameterCode = 201, FMainParameterCode = 1, FCategory = "Events", FOccurrenceOffset = 2, FOccurrenceLimit = 50
            });
            Cfg_ConfigurationData target = PowerQualityModel();

            RoundTrip(source, target, 12);

            // The record comes back once, with its limit of 50.
            Assert.Equal(50, Assert.Single(target.FObjEventEnable.FObjListEventAlarmRecord).FOccurrenceLimit);
        }

        [Fact]
        public void DisabledIEEE519KeepsItsTwelveByteRecord()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjIEEE519Data = new Cfg_IEEE519Data { FObjSectionInfo = Info(46) };
            data.FDicSecNodicSSNoSize[46] = Sizes(1);

            List<byte> section = ConfigurationToTar.ConvertConfigurationStructureToTariff(data, 46);

            // Size 14, section 46, 12 bytes: the enable byte twice, two 0xFF bytes, two 0xFFFFFFFF words.
            Assert.Equal(new byte[] { 0, 14, 46, 12, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }, section);
        }

        static Cfg_ConfigurationData LoadSurveyModel(bool logger1Off, bool cumulative1, bool logger2Off, bool cumulative2)
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = ZalviLin.MeterTypes.L1000;
            data.FObjLoadSurveyData = new Cfg_LoadSurveyData
            {
                FObjSectionInfo = Info(10),
                FObjOptions = new LoadSurveyOptions { FIsCumulativeEnergySupportedLogger1 = true, FIsCumulativeEnergySupportedLogger2 = true }
            };
            // Logger 1 is read without being added, so it already exists in a new
            // Cfg_LoadSurveyData; logger 2 is added here.
            Dictionary<int, Loggerdata> loggers = data.FObjLoadSurveyData.dicLoggerData;
            loggers[2] = new Loggerdata { FObjListEnergyParam = new List<Cfg_Parameters>(), FObjListInstParamLogger = new List<InstParamGlobalRecord>() };
            loggers[1].FIsDisableLogger = logger1Off;
            loggers[1].FIsLogCumulativeEnergy = cumulative1;
            loggers[2].FIsDisableLogger = logger2Off;
            loggers[2].FIsLogCumulativeEnergy = cumulative2;
            // Nine sub-sections: one byte for the first, two bytes for each of the other eight.
            data.FDicSecNodicSSNoSize[10] = Sizes(1, 2, 2, 2, 2, 2, 2, 2, 2);
            return data;
        }

        [Fact]
        public void LoggerControlBitsComeBackPerLogger()
        {
            Cfg_ConfigurationData source = LoadSurveyModel(false, false, true, true);
            // The target starts with every flag the opposite of the source, so each value asserted
            // must have been written by the decode.
            Cfg_ConfigurationData target = LoadSurveyModel(true, true, false, false);

            RoundTrip(source, target, 10);

            Dictionary<int, Loggerdata> loggers = target.FObjLoadSurveyData.dicLoggerData;
            Assert.Equal(new[] { false, false, true, true }, new[] { loggers[1].FIsDisableLogger, loggers[1].FIsLogCumulativeEnergy,
                loggers[2].FIsDisableLogger, loggers[2].FIsLogCumulativeEnergy });
        }

        [Fact]
        public void ProQLoggerParameterDaysComeBack()
        {
            Cfg_ConfigurationData[] models = { LoadSurveyModel(false, false, false, false), LoadSurveyModel(false, false, false, false) };
            foreach (Cfg_ConfigurationData model in models)
            {
                // Both models get the PROTECTIONIEC meter type and the per-logger parameter-day
                // option before either is used.
                model.FObjMasterConfig.DLMSMeterType = ZalviLin.MeterTypes.PROTECTIONIEC;
                model.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger1 = true;
            }
            // Only the source sets 35, so the target can only hold 35 if it was decoded.
            models[0].FObjLoadSurveyData.dicLoggerData[1].FLoggerParameterDay = 35;

            RoundTrip(models[0], models[1], 10);

            Assert.Equal(35, models[1].FObjLoadSurveyData.dicLoggerData[1].FLoggerParameterDay);
        }

        [Fact]
        public void EnabledIEEE519WithoutAWeekdayKeepsItsRecord()
        {
            Cfg_ConfigurationData[] models = { new Cfg_ConfigurationData(), new Cfg_ConfigurationData() };
            foreach (Cfg_ConfigurationData model in models)
            {
                // Both models get the same weekday list; the enable flag and the two values are
                // then set only on the source.
                model.FObjIEEE519Data = new Cfg_IEEE519Data { FObjSectionInfo = Info(46), FObjPQWeekDay = new List<PQWeekDay> { new PQWeekDay { WeekDayCode = 1 } } };
                model.FDicSecNodicSSNoSize[46] = Sizes(1);
            }
            models[0].FObjIEEE519Data.FIsIEEE519_Enable = true;
            models[0].FObjIEEE519Data.FIsc = 20;
            models[0].FObjIEEE519Data.FIL = 5;

            RoundTrip(models[0], models[1], 46);

            Cfg_IEEE519Data result = models[1].FObjIEEE519Data;
            Assert.True(result.FIsIEEE519_Enable);
            Assert.Equal(new[] { 20f, 5f }, new[] { result.FIsc, result.FIL });
        }

        static Cfg_ConfigurationData IOModel(int meterType, int subSection, string function, string subFunction)
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = meterType;
            data.FObjIOTypeDefinition = new Cfg_IOTypeDefintion
            {
                FObjSectionInfo = Info(7),
                FObjOptions = new IOTypeOptions { FlistSubSecSupp = new List<int> { subSection } },
                FListIOMaster = new List<Cfg_IOMaster>
                {
                    new Cfg_IOMaster { FIOPinType = 0, FIOFunctionCode = 2, FIOFunctionName = "Energy Pulse", FListIOSubFunction = new List<Cfg_IOSubFunction>() },
                    new Cfg_IOMaster { FIOPinType = 1, FIOFunctionCode = 9, FIOFunctionName = "Time Sync", FListIOSubFunction = new List<Cfg_IOSubFunction>() }
                },
                FObjListEnergyPulseParam = Parameters("kWh Import"),
                FObjListMultiplier = new List<IOMultiplierMaster> { new IOMultiplierMaster { FParameterName = "1", FParameterCode = 1 } },
                FObjListIOOutputCfgRecord = new List<IOConfigurationRecord>(),
                FObjListIOInputCfgRecord = new List<IOConfigurationRecord>(),
                FObjListIOConfigurableCfgRecord = new List<IOConfigurationRecord>()
            };
            var record = new IOConfigurationRecord { FPinNo = 1, FFunctionName = function, FSubFunctionName = subFunction, FPulseLength = "50 ms" };
            (function == "Time Sync" ? data.FObjIOTypeDefinition.FObjListIOInputCfgRecord : data.FObjIOTypeDefinition.FObjListIOOutputCfgRecord).Add(record);
            // Section 7 has a single one-byte sub-section.
            data.FDicSecNodicSSNoSize[7] = Sizes(1);
            return data;
        }

        [Fact]
        public void TimeSyncMinutesStayTheSameOnTheNextConversion()
        {
            Cfg_ConfigurationData data = IOModel(0, 1, "Time Sync", "15 Minutes");

            List<byte> first = ConfigurationToTar.ConvertConfigurationStructureToTariff(data, 7);
            List<byte> second = ConfigurationToTar.ConvertConfigurationStructureToTariff(data, 7);

            // Converting twice gives the same bytes and leaves the record's sub-function text as
            // it was.
            Assert.Equal(first, second);
            Assert.Equal("15 Minutes", data.FObjIOTypeDefinition.FObjListIOInputCfgRecord[0].FSubFunctionName);
        }

        [Fact]
        public void EnergyPulseWithAnUnknownMultiplierStillWritesItsZeroCount()
        {
            // Multiplier 2 is not in the multiplier list, which holds only "1".
            Cfg_ConfigurationData data = IOModel(0, 2, "Energy Pulse", "ENERGY TYPE : kWh Import, MULTIPLIER : 2");

            List<byte> section = ConfigurationToTar.ConvertConfigurationStructureToTariff(data, 7);

            // Size 9, section 7, a zero count for each of sub sections 1 to 8.
            Assert.Equal(new byte[] { 0, 9, 7, 0, 0, 0, 0, 0, 0, 0, 0 }, section);
        }

        [Fact]
        public void ProQPulseConstantWithoutAPrefixIsWritten()
        {
            Cfg_ConfigurationData data = IOModel(4, 13, "Energy Pulse", "ENERGY TYPE : kWh Import, PULSE CONSTANT : 1000 ");

            List<byte> section = ConfigurationToTar.ConvertConfigurationStructureToTariff(data, 7);

            // Sub section 13 last: one record, the constant 1000, then length 50, parameter 1, pin 0.
            Assert.Equal(new byte[] { 1 }.Concat(BitConverter.GetBytes(1000f)).Concat(new byte[] { 0x00, 0x32, 0x01, 0x00 }), section.Skip(section.Count - 9));
        }

        [Fact]
        public void GCommsWithoutSubSection2KeepsItsZeroCount()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjGCommsData = new Cfg_GCommsData { FObjSectionInfo = Info(14), FObjOptions = new GCommsOptions { FlistSubSecSupp = new List<int> { 1 } } };
            // Five one-byte sub-sections, with only sub-section 1 marked as supported.
            data.FDicSecNodicSSNoSize[14] = Sizes(1, 1, 1, 1, 1);

            List<byte> section = ConfigurationToTar.ConvertConfigurationStructureToTariff(data, 14);

            // Size 10, section 14, sub section 1 with seven unsupported 0xFF slots, sub section 2's zero count.
            Assert.Equal(new byte[] { 0, 10, 14, 7, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0 }, section);
        }
    }
}
