/*
 * Tests that each configuration section's validator returns 0 for a good input and the expected
 * result code for each broken one, reached through SectionValidation. The `Online` helper checks a
 * single record against a full Cfg_ConfigurationData through GetResultCode. The `Offline` helpers
 * check a whole section object, or the whole data for some sections, through
 * GetOfflineValidationCode. Each call builds a fresh SectionValidation, so the only state that
 * carries between asserts is the data objects a test changes between calls. The last tests run
 * GetValidationCode over whole data and check the configured flags and the list of section/code
 * pairs it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxmeLio.Interface;
using IxmeLio.Resources;
using IxmeLio.Sections.FCTValidation;
using IxmeLio.Sections.FieldValidation;
using IxmeLio.Sections.ISTValidation;
using PririNo;
using VelriNex;
using VelriNex.CommonClass;
using VelriNex.Constants;
using VelriNex.ConfigurationData;
using VelriNex.FactoryConfig;
using Xunit;
using ZalviLin;

namespace IxmeLio.Tests
{
    /// <summary>
    /// Each validator through SectionValidation, as 036's ValidateRecord and GetOfflineResultCode
    /// call it: a good record gives 0, each rule's bad case its code.
    /// </summary>
    public class SectionValidationTests
    {
        /// <summary>
        /// Casts the section enum to the int GetResultCode takes. `data` is the full configuration
        /// the record is checked against, so limits and existing records come from there rather
        /// than from the record.
        /// </summary>
        static int Online<T>(T record, ESectionNumber section, Cfg_ConfigurationData data)
        {
            return new SectionValidation().GetResultCode(record, (int)section, data);
        }

        /// <summary>
        /// Checks a whole section at once with no separate record. Some tests pass a section object
        /// and others the entire Cfg_ConfigurationData, depending on what that section's validator
        /// takes.
        /// </summary>
        static int Offline<T>(T section, int number)
        {
            return new SectionValidation().GetOfflineValidationCode(section, number);
        }

        /// <summary>
        /// Enum convenience overload; it only casts and forwards to the int overload.
        /// </summary>
        static int Offline<T>(T section, ESectionNumber number)
        {
            return Offline(section, (int)number);
        }

        /// <summary>
        /// Gives each name a 1-based code in order, so Parameters("Every year", "Selected year")
        /// yields codes 1 and 2.
        /// </summary>
        static List<Cfg_Parameters> Parameters(params string[] names)
        {
            return names.Select((n, i) => new Cfg_Parameters { FParameterCode = i + 1, FParameterName = n }).ToList();
        }

        /// <summary>
        /// Builds `count` parameters P1..Pn and selects the first `selected` of them. For example,
        /// Selected(2) gives P1 and P2 selected and P3 not, and Selected(0) gives three unselected
        /// entries.
        /// </summary>
        static List<Cfg_Parameters> Selected(int selected, int count = 3)
        {
            return Enumerable.Range(1, count).Select(i => new Cfg_Parameters { FParameterCode = i, FParameterName = "P" + i, FIsSelected = i <= selected }).ToList();
        }

        /// <summary>
        /// The minimum defaults to 0, so Limit(2) means 0..2 and Limit(100, 1) means 1..100.
        /// </summary>
        static LimitRecord Limit(int max, int min = 0)
        {
            return new LimitRecord { FMax = max, FMin = min };
        }

        [Fact]
        public void SectionNumbersPickTheirValidators()
        {
            // One SectionValidation is reused here, and AssignObject overwrites the same
            // `validator` reference on each call.
            var validation = new SectionValidation();
            IValidateSections validator = null;

            // Section numbers from both ESectionNumber and ISTSections go through the same
            // AssignObject call.
            validation.AssignObject(ref validator, (int)ESectionNumber.eSecHoliday);
            Assert.IsType<ValidateHoliday>(validator);
            validation.AssignObject(ref validator, (int)ISTSections.eIstMiscOptions);
            Assert.IsType<ValidateFactoryMiscOptions>(validator);
            validation.AssignObject(ref validator, (int)ISTSections.eIstTamperLimits);
            Assert.IsType<ValidateFactoryTamperLimits>(validator);
            // An unknown number such as 999 sets the reference back to null, even though it held a
            // validator from the previous call.
            validation.AssignObject(ref validator, 999);
            Assert.Null(validator);
        }

        [Fact]
        public void ConfigurationNameIsEightWordCharacters()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjConfigurationName.FConfigName = "EAST_001";

            // "EAST_001" is eight characters of letters, digits and underscore, and the test
            // expects it to pass both the online and the offline check.
            Assert.Equal(0, Online(data.FObjConfigurationName, ESectionNumber.eSecNoConfiguraionName, data));
            Assert.Equal(0, Offline(data.FObjConfigurationName, ESectionNumber.eSecNoConfiguraionName));
            // Seven characters is rejected online as an invalid name.
            data.FObjConfigurationName.FConfigName = "EAST_01";
            Assert.Equal(ResultCode.InvalidName, Online(data.FObjConfigurationName, ESectionNumber.eSecNoConfiguraionName, data));
            // The hyphen makes this eight-character name fail offline with the invalid-character
            // code instead.
            Assert.Equal(ResultCode.InvalidCharaterInName, Offline(new Cfg_ConfigurationName { FConfigName = "EAST-001" }, ESectionNumber.eSecNoConfiguraionName));
        }

        /// <summary>
        /// The apply list has codes 1 and 2, and the start list pairs the Billingawarecurrenttime
        /// code with "Billing aware" plus one other entry with code 1. With Limit(2), two existing
        /// records already reach the maximum.
        /// </summary>
        static Cfg_ConfigurationData BillingData(params BillingRecord[] records)
        {
            var data = new Cfg_ConfigurationData();
            data.FObjBillingDates = new Cfg_BillingData
            {
                FObjListBillingApply = Parameters("Every year", "Selected year"),
                FObjListBillingStart = new List<Cfg_Parameters>
                {
                    new Cfg_Parameters { FParameterCode = (int)Cfg_BillingData.StartFromType.Billingawarecurrenttime, FParameterName = "Billing aware" },
                    new Cfg_Parameters { FParameterCode = 1, FParameterName = "Other" }
                },
                FObjListBillingrecord = records.ToList(),
                FObjBillingNoofDatesLimit = Limit(2)
            };
            return data;
        }

        /// <summary>
        /// The default strings equal names that BillingData puts in its lists. Tests change one
        /// argument at a time to break one rule.
        /// </summary>
        static BillingRecord Billing(int year, int month, int day, string apply = "Every year", string start = "Billing aware", string type = "Single")
        {
            return new BillingRecord { FBillDate = new DateTime(year, month, day), FApplyType = apply, FDOWType = start, FValidationType = type };
        }

        [Fact]
        public void BillingDateRules()
        {
            // Uses next year so that dates stay in the future whenever the test runs.
            int next = DateTime.Now.Year + 1;
            Assert.Equal(0, Online(Billing(next, 3, 15), ESectionNumber.eSecBilling, BillingData()));
            // The existing record is 2001-03-15, which shares month and day with the new record.
            // With "Selected year" this gives DuplicateDate.
            Assert.Equal(ResultCode.DuplicateDate, Online(Billing(next, 3, 15, "Selected year"), ESectionNumber.eSecBilling, BillingData(Billing(2001, 3, 15))));
            // "Selected year" combined with the "Other" start choice is the rejected combination.
            Assert.Equal(ResultCode.InvalidCombinationSelection, Online(Billing(next, 3, 15, "Selected year", "Other"), ESectionNumber.eSecBilling, BillingData()));
            // Two records already exist and the limit is 2, so a third gives MaxBilling.
            Assert.Equal(ResultCode.MaxBilling, Online(Billing(next, 3, 15), ESectionNumber.eSecBilling, BillingData(Billing(next, 1, 1), Billing(next, 2, 1))));
            // 2028 is a leap year, so 29 February is a real date. The test still expects
            // InvalidBillingDate for it as a billing date.
            Assert.Equal(ResultCode.InvalidBillingDate, Online(Billing(2028, 2, 29), ESectionNumber.eSecBilling, BillingData()));
            // A selected year that is already past (2001) fails with its own code.
            Assert.Equal(ResultCode.InvalidDateForSelectedYear, Online(Billing(2001, 3, 15, "Selected year"), ESectionNumber.eSecBilling, BillingData()));
            // An unrecognised validation type makes the add fail as a whole.
            Assert.Equal(ResultCode.FailedToAdd, Online(Billing(next, 3, 15, type: "ForEveryMonth"), ESectionNumber.eSecBilling, BillingData()));

            // An enabled billing section with no records fails offline with AtLeastOneBilling.
            Cfg_BillingData section = BillingData().FObjBillingDates;
            Assert.Equal(ResultCode.AtLeastOneBilling, Offline(section, ESectionNumber.eSecBilling));
            // Disabling billing lifts the need for any record.
            section.FBillingDisabled = true;
            Assert.Equal(0, Offline(section, ESectionNumber.eSecBilling));
        }

        /// <summary>
        /// The DOW list has codes 1..15, where 15 is named "Any" and the rest are "Day1".."Day14".
        /// The limit is 2 records.
        /// </summary>
        static Cfg_ConfigurationData HolidayData(params HolidayRecord[] records)
        {
            var data = new Cfg_ConfigurationData();
            data.FObjHolidayDates = new Cfg_HolidayDates
            {
                FObjListApplyType = Parameters("Every year", "Selected year"),
                FObjListDOWType = Enumerable.Range(1, 15).Select(i => new Cfg_Parameters { FParameterCode = i, FParameterName = i == 15 ? "Any" : "Day" + i }).ToList(),
                FObjListHolidayRecord = records.ToList(),
                ObjHolidayDatesNoofDatesLimit = Limit(2)
            };
            return data;
        }

        /// <summary>
        /// Defaults to "Every year" and "Any", which are names present in HolidayData's lists.
        /// </summary>
        static HolidayRecord Holiday(int year, int month, int day, string apply = "Every year", string dow = "Any")
        {
            return new HolidayRecord { Fdtholiday = new DateTime(year, month, day), FApplyYr = apply, FDOW = dow, FValidationType = "Single" };
        }

        [Fact]
        public void HolidayRules()
        {
            int next = DateTime.Now.Year + 1;
            Assert.Equal(0, Online(Holiday(next, 12, 25), ESectionNumber.eSecHoliday, HolidayData()));
            // These cases parallel the billing ones, but the holiday validator is pinned to raw
            // numbers. A selected year combined with a specific weekday ("Day1") gives 3.
            Assert.Equal(3, Online(Holiday(next, 12, 25, "Selected year", "Day1"), ESectionNumber.eSecHoliday, HolidayData()));
            // Two existing holidays at a limit of 2 give 2.
            Assert.Equal(2, Online(Holiday(next, 12, 25), ESectionNumber.eSecHoliday, HolidayData(Holiday(next, 1, 1), Holiday(next, 5, 1))));
            // Same month and day as the existing 2001-12-25 gives 1.
            Assert.Equal(1, Online(Holiday(next, 12, 25, "Selected year"), ESectionNumber.eSecHoliday, HolidayData(Holiday(2001, 12, 25))));
            // The leap day gives 206, and a past selected year gives 234 on the next assert.
            Assert.Equal(206, Online(Holiday(2028, 2, 29), ESectionNumber.eSecHoliday, HolidayData()));
            Assert.Equal(234, Online(Holiday(2001, 12, 25, "Selected year"), ESectionNumber.eSecHoliday, HolidayData()));
        }

        /// <summary>
        /// Limit(1) allows one DST period, so any existing record fills the list.
        /// </summary>
        static Cfg_ConfigurationData DSTData(params DSTDateRecord[] records)
        {
            var data = new Cfg_ConfigurationData();
            data.FObjDSTDates = new Cfg_DSTDates { FObjListDSTDateRecord = records.ToList(), FObjDSTDatesNoodDatesLimit = Limit(1) };
            return data;
        }

        /// <summary>
        /// The end offset is fixed at "1:00". Only the dates and the validation type vary between
        /// cases.
        /// </summary>
        static DSTDateRecord DST(DateTime start, DateTime end, string type = "Single")
        {
            return new DSTDateRecord { FDSTStartDate = start, FDSTEndDate = end, FEndOffset = "1:00", FValidationType = type };
        }

        [Fact]
        public void DSTPeriodRules()
        {
            // Both dates are in 2030: start 30 March and end 26 October, which lie in different
            // months.
            DateTime march = new DateTime(2030, 3, 30), october = new DateTime(2030, 10, 26);
            Assert.Equal(0, Online(DST(march, october), ESectionNumber.eSecDstDates, DSTData()));
            // Swapping start and end gives StartDTCannotBeGreaterThanEndDT.
            Assert.Equal(ResultCode.StartDTCannotBeGreaterThanEndDT, Online(DST(october, march), ESectionNumber.eSecDstDates, DSTData()));
            // Ending two years after the start exceeds the one-year span.
            Assert.Equal(ResultCode.TimeDifferenceOfDSTExceedsMoreThanOneYear, Online(DST(march, october.AddYears(2)), ESectionNumber.eSecDstDates, DSTData()));
            // march.AddDays(-20) is 10 March 2030, so start and end fall in the same month.
            Assert.Equal(ResultCode.StartAndEndMonthCannotBeSame, Online(DST(march.AddDays(-20), march), ESectionNumber.eSecDstDates, DSTData()));
            // An identical existing period gives DuplicateDSTDate.
            Assert.Equal(ResultCode.DuplicateDSTDate, Online(DST(march, october), ESectionNumber.eSecDstDates, DSTData(DST(march, october))));
            // The existing period runs from 4 April to 21 October 2030, inside the new one, so the
            // result is FallInSlot.
            Assert.Equal(ResultCode.FallInSlot, Online(DST(march, october), ESectionNumber.eSecDstDates, DSTData(DST(march.AddDays(5), october.AddDays(-5)))));
            // The existing period is a year later and therefore does not overlap. It still fills
            // the limit of 1, so the result is MaxNoOfDstDates.
            Assert.Equal(ResultCode.MaxNoOfDstDates, Online(DST(march, october), ESectionNumber.eSecDstDates, DSTData(DST(march.AddYears(1), october.AddYears(1)))));
            // Shifting back 29 years gives 2001 dates. With "ForEveryYear" these give InvalidDate.
            Assert.Equal(ResultCode.InvalidDate, Online(DST(march.AddYears(-29), october.AddYears(-29), "ForEveryYear"), ESectionNumber.eSecDstDates, DSTData()));

            // An empty DST list fails offline with AtLeastOneDST.
            Assert.Equal(ResultCode.AtLeastOneDST, Offline(DSTData().FObjDSTDates, ESectionNumber.eSecDstDates));
        }

        /// <summary>
        /// Each argument is the number of displays on a page, keyed from 0. Separators run from 1
        /// to the page count minus 1. For example, Display(1, 1, 0) gives pages 0..2 holding 1, 1
        /// and 0 displays, separators "Page 1" and "Page 2", and a display limit of 5. Group 7
        /// always holds two displays.
        /// </summary>
        static Cfg_DisplayData Display(params int[] pageSizes)
        {
            var display = new Cfg_DisplayData
            {
                FNoOfDisplayPageSep = pageSizes.Length - 1,
                FDisplayLimit = Limit(5),
                FdicPageSeparatorNoAndName = Enumerable.Range(1, pageSizes.Length - 1).ToDictionary(i => i, i => "Page " + i),
                FDicOfDisplayList = new Dictionary<int, List<Display>>(),
                FListGroupMaster = new List<GroupDisplay> { new GroupDisplay { FGroupNo = 7, FListDisplay = new List<Display> { new Display(), new Display() } } }
            };
            // Fills FDicOfDisplayList after construction, because the dictionary is created empty
            // in the initializer.
            for (int page = 0; page < pageSizes.Length; page++)
                display.FDicOfDisplayList[page] = Enumerable.Range(0, pageSizes[page]).Select(i => new Display()).ToList();
            return display;
        }

        [Fact]
        public void DisplayPageRules()
        {
            // The online lambda closes over `data`, so the later change to page 2 is seen by the
            // calls after it.
            var data = new Cfg_ConfigurationData { FObjDisplayData = Display(1, 1, 0) };
            Func<int, int, string, int> online = (option, key, value) =>
                Online(new ValidateSingleParameter { FOptionId = option, FKeyValue = key, FUpdateVal = value }, ESectionNumber.eSecDisplayConfiguration, data);

            Assert.Equal(0, online(1, 0, null));
            Assert.Equal(0, online(3, 0, "dd/MM/yy"));
            // "dd/MM/yy" passes as format option 3, while "dd/MM" does not match the selected
            // label.
            Assert.Equal(ResultCode.SelectedLabelNotMatchWithFormat, online(3, 0, "dd/MM"));
            // Option 2 with key 7 targets group 7. That group's two displays give
            // GroupDNDStatusDisplayCountExceeds.
            Assert.Equal(ResultCode.GroupDNDStatusDisplayCountExceeds, online(2, 7, null));
            // Adding a display to the empty last page makes the same option 1 call, which passed
            // earlier, now fail with InsertDragModeFailed.
            data.FObjDisplayData.FDicOfDisplayList[2].Add(new Display());
            Assert.Equal(ResultCode.InsertDragModeFailed, online(1, 0, null));

            // A trailing empty page passes offline.
            Assert.Equal(0, Offline(Display(1, 1, 0), ESectionNumber.eSecDisplayConfiguration));
            // An empty page between filled ones gives BlankPageSeparator.
            Assert.Equal(ResultCode.BlankPageSeparator, Offline(Display(1, 0, 1), ESectionNumber.eSecDisplayConfiguration));
            // With only the first page filled, the result is AtLeastOneDisplay rather than
            // BlankPageSeparator.
            Assert.Equal(ResultCode.AtLeastOneDisplay, Offline(Display(1, 0, 0), ESectionNumber.eSecDisplayConfiguration));
        }

        [Fact]
        public void EnergyChannelRules()
        {
            var data = new Cfg_ConfigurationData();
            // Two selected energy records and two selected billing parameters sit exactly at
            // limits of 2. The MDC range is 1..100.
            data.FObjEnergyData = new Cfg_EnergyData
            {
                FObjListEnergyRecord = new List<EnergyRecord> { new EnergyRecord { FIsSelected = true }, new EnergyRecord { FIsSelected = true } },
                FObjListEnergyParamforBilling = Selected(2),
                FSelEnergyLimits = Limit(2),
                FSelEnergyBillingLimits = Limit(2),
                FMDCLimitRange = Limit(100, 1),
                FObjOptions = new EnergyOptions { FIsEnergyLimitSelected = true }
            };
            // Sends a selected parameter tagged with a subsection number. Subsections 1, 4 and 7
            // each hit a different rule below.
            Func<int, string, int> online = (subSection, name) =>
                Online(new Cfg_Parameters { FSubSectionNo = subSection, FIsSelected = true, FParameterName = name }, ESectionNumber.eEnergyDefinition, data);

            Assert.Equal(0, online(1, null));
            Assert.Equal(0, online(4, null));
            // Subsection 7 reads the name as a number. "50" is inside 1..100, while "5x" (not
            // numeric) and "500" (above 100) both give ResultCodeReadExceptionTOU.
            Assert.Equal(0, online(7, "50"));
            Assert.Equal(ResultCode.ResultCodeReadExceptionTOU, online(7, "5x"));
            Assert.Equal(ResultCode.ResultCodeReadExceptionTOU, online(7, "500"));
            // Lowering both maxima to 1 puts the two selected items over each limit.
            data.FObjEnergyData.FSelEnergyLimits.FMax = 1;
            data.FObjEnergyData.FSelEnergyBillingLimits.FMax = 1;
            Assert.Equal(ResultCode.InvalidSelectedLimitsCount, online(1, null));
            Assert.Equal(ResultCode.InvalidSelectedChannelBilling, online(4, null));

            // The offline checks reuse the same section object, and each flag change below carries
            // into the following assert.
            Cfg_EnergyData section = data.FObjEnergyData;
            Assert.Equal(0, Offline(section, ESectionNumber.eEnergyDefinition));
            // With the limit option cleared, the offline check asks for at least one energy
            // parameter.
            section.FObjOptions.FIsEnergyLimitSelected = false;
            Assert.Equal(ResultCode.OneEnergyParamRequired, Offline(section, ESectionNumber.eEnergyDefinition));
            // Selecting the billing channel option while no billing parameter is selected gives
            // the same code.
            section.FObjOptions.FIsEnergyBillingChannelSelected = true;
            section.FObjListEnergyParamforBilling = Selected(0);
            Assert.Equal(ResultCode.OneEnergyParamRequired, Offline(section, ESectionNumber.eEnergyDefinition));
        }

        [Fact]
        public void MidnightSnapshotNeedsOneParameterAndKeepsItsLimit()
        {
            var data = new Cfg_ConfigurationData();
            // Two selected parameters at a limit of 2 pass. The `ticked` record is tagged with the
            // BillingSnap subsection.
            data.FObjEnergySnapData = new Cfg_EnergySnapData { FObjListParameters = Selected(2), FSelEnergySnapLimits = Limit(2) };
            var ticked = new Cfg_Parameters { FSubSectionNo = (int)SubSectionNo.BillingSnap, FIsSelected = true };

            Assert.Equal(0, Online(ticked, ESectionNumber.eSecMidnightEnergySnap, data));
            Assert.Equal(0, Offline(data.FObjEnergySnapData, ESectionNumber.eSecMidnightEnergySnap));
            // Dropping the maximum to 1 makes the same online call give 12.
            data.FObjEnergySnapData.FSelEnergySnapLimits.FMax = 1;
            Assert.Equal(12, Online(ticked, ESectionNumber.eSecMidnightEnergySnap, data));
            // With nothing selected, the offline check gives 105.
            data.FObjEnergySnapData.FObjListParameters = Selected(0);
            Assert.Equal(105, Offline(data.FObjEnergySnapData, ESectionNumber.eSecMidnightEnergySnap));
        }

        [Fact]
        public void PersistenceTimeNeedsOneEvent()
        {
            // One of the two records is selected, which is enough to pass. The test expects 29
            // once none is selected.
            var section = new Cfg_PtimeData { FObjPtimeRecord = new List<PtimeRecord> { new PtimeRecord { FIsSelected = true }, new PtimeRecord() } };

            Assert.Equal(0, Offline(section, ESectionNumber.eSecPTimeEventConfig));
            section.FObjPtimeRecord[0].FIsSelected = false;
            Assert.Equal(29, Offline(section, ESectionNumber.eSecPTimeEventConfig));
        }

        [Fact]
        public void LoadSurveyRules()
        {
            // Builds a survey with a single logger keyed 1 holding the given energy parameters and
            // three unselected instant parameters. The minimum-parameter limit and the energy
            // channel limit are both 0..2.
            Func<Cfg_Parameters[], Cfg_LoadSurveyData> survey = energy =>
            {
                var section = new Cfg_LoadSurveyData { FObjMinLSParameter = Limit(2), ObjSelEnergyChanLimits = Limit(2) };
                section.dicLoggerData[1] = new Loggerdata { FObjListEnergyParam = energy.ToList(), FObjListInstParam = Selected(0) };
                return section;
            };
            // Only the name and the selected flag are set. The "Status Flag" case relies on the
            // name alone.
            Func<string, bool, Cfg_Parameters> energyParam = (name, selected) => new Cfg_Parameters { FParameterName = name, FIsSelected = selected };

            Assert.Equal(0, Offline(survey(new[] { energyParam("kWh", true), energyParam("kVArh", true) }), ESectionNumber.eSecLoadSurvey));
            // Nothing selected gives 103. A single selected kWh gives 104, while two selected
            // energy parameters pass.
            Assert.Equal(103, Offline(survey(new[] { energyParam("kWh", false) }), ESectionNumber.eSecLoadSurvey));
            Assert.Equal(104, Offline(survey(new[] { energyParam("kWh", true) }), ESectionNumber.eSecLoadSurvey));
            // A lone selected "Status Flag" gives 254, unlike a lone kWh.
            Assert.Equal(254, Offline(survey(new[] { energyParam("Status Flag", true) }), ESectionNumber.eSecLoadSurvey));

            // Starts the online data from the passing two-parameter survey.
            var data = new Cfg_ConfigurationData { FObjLoadSurveyData = survey(new[] { energyParam("kWh", true), energyParam("kVArh", true) }) };
            Assert.Equal(0, Online(new Cfg_Parameters { FIsSelected = true }, ESectionNumber.eSecLoadSurvey, data));
            // Selecting one instant parameter makes the same online call give 6.
            data.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam = Selected(1);
            Assert.Equal(6, Online(new Cfg_Parameters { FIsSelected = true }, ESectionNumber.eSecLoadSurvey, data));
        }

        /// <summary>
        /// A season starting on the 1st of `month` in 2030, with every weekday mapped to day type
        /// 1.
        /// </summary>
        static SeasonRecord Season(int month)
        {
            return new SeasonRecord
            {
                FSeasonDate = new DateTime(2030, month, 1), FDOWType = "On exact date",
                FMonDayType = 1, FTueDayType = 1, FWedDayType = 1, FThuDayType = 1, FFriDayType = 1, FSatDayType = 1, FSunDayType = 1
            };
        }

        [Fact]
        public void STODRules()
        {
            var data = new Cfg_ConfigurationData();
            // One April season, and day type 1 covering 0..1440 minutes (a full day) with no MD
            // registers. One MD register and one rate register are selected out of three each.
            // Limits are 1 MD channel, 1 season and 4 switching zones.
            data.FObjStodData = new Cfg_StodData
            {
                FObjListSeasonRecord = new List<SeasonRecord> { Season(4) },
                FObjListDayTypeRecord = new List<DayTypeRecord> { new DayTypeRecord { FDayType = 1, FStartTimeMins = 0, FEndTimeMins = 1440, FMDReg = new List<int>() } },
                FObjListPrimaryChnMDReg = Selected(1),
                FObjListPrimaryChnRateReg = Selected(1),
                ObjSTODPrimaryMDChanLimits = Limit(1),
                ObjSTODSeasonLimits = Limit(1),
                ObjSTODSwitchingTimeZoneLimits = Limit(4)
            };
            // Checks a day-type record against the shared STOD data. The start and end times are
            // minutes from midnight.
            Func<int, int, int, int> dayType = (type, start, end) =>
                Online(new DayTypeRecord { FDayType = type, FStartTimeMins = start, FEndTimeMins = end, FMDReg = new List<int>() }, ESectionNumber.eSecStod, data);

            // Subsection 1, option 1 with one MD register selected is within the limit of 1.
            Assert.Equal(0, Online(new Cfg_Parameters { FSubSectionNo = 1, FOptionNumber = 1, FIsSelected = true }, ESectionNumber.eSecStod, data));
            Assert.Equal(0, dayType(2, 0, 1440));
            // Day type 2 over the full day passes, and type 3 gives 32. A type 2 covering only
            // 0..600 gives 31.
            Assert.Equal(32, dayType(3, 0, 1440));
            Assert.Equal(31, dayType(2, 0, 600));
            // Type 1 exists already: a zero-length slot 600..600 gives 18, and 600..900 gives 20.
            Assert.Equal(18, dayType(1, 600, 600));
            Assert.Equal(20, dayType(1, 600, 900));
            // Another April season gives 17. A May season gives 15, because the season limit of 1
            // is already used.
            Assert.Equal(17, Online(Season(4), ESectionNumber.eSecStod, data));
            Assert.Equal(15, Online(Season(5), ESectionNumber.eSecStod, data));
            // Two selected MD registers against a limit of 1 give 13 for the same parameter that
            // passed above.
            data.FObjStodData.FObjListPrimaryChnMDReg = Selected(2);
            Assert.Equal(13, Online(new Cfg_Parameters { FSubSectionNo = 1, FOptionNumber = 1, FIsSelected = true }, ESectionNumber.eSecStod, data));

            Cfg_StodData section = data.FObjStodData;
            // With no rate register the result is 21. Once MD registers are cleared too, the
            // result is 22, so the MD check is reported ahead of the rate one.
            section.FObjListPrimaryChnRateReg = Selected(0);
            Assert.Equal(21, Offline(section, ESectionNumber.eSecStod));
            section.FObjListPrimaryChnMDReg = Selected(0);
            Assert.Equal(22, Offline(section, ESectionNumber.eSecStod));
            // With no seasons the result is 107, reported ahead of the 22 the empty MD list still
            // causes.
            section.FObjListSeasonRecord.Clear();
            Assert.Equal(107, Offline(section, ESectionNumber.eSecStod));
        }

        [Fact]
        public void CommunicationAddressRules()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = 1;
            // Physical IDs run 1..100 and Modbus IDs 1..247. The online lambda sends option 3, 4
            // or 7 with a string value.
            data.FObjGCommsData = new Cfg_GCommsData { FPhysicalIDLimit = Limit(100, 1), FModbusIDLimit = Limit(247, 1) };
            Func<int, string, int> online = (option, value) =>
                Online(new ValidateSingleParameter { FOptionId = option, FUpdateVal = value }, ESectionNumber.eSecGCommunication, data);

            Assert.Equal(0, online(3, "16"));
            // Option 3 rejects 0 and 101, both just outside 1..100.
            Assert.Equal(227, online(3, "0"));
            Assert.Equal(227, online(3, "101"));
            Assert.Equal(0, online(4, "247"));
            // Option 4 accepts 247 and rejects 248, one past the Modbus maximum.
            Assert.Equal(228, online(4, "248"));
            Assert.Equal(0, online(7, "10.1.2.3"));
            // Option 7 is an IP address, and "10.1.2" has only three parts.
            Assert.Equal((int)eViewValidationResult.InvalidIPAddress, online(7, "10.1.2"));
        }

        [Fact]
        public void AnOutOfRangeBusAddressFailsWithTimeSyncConfigured()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = 1;
            // Channel B uses "Modbus master" (code 4) with bus address 248. SNTP support and time
            // sync are on, with a valid primary SNTP address.
            data.FObjGCommsData = new Cfg_GCommsData
            {
                FObjOptions = new GCommsOptions { FSNTPConfigurationSupport = true },
                FObjProtocolMasterList = new List<Cfg_Parameters> { new Cfg_Parameters { FParameterName = "Modbus master", FParameterCode = 4 } },
                FProtocolChnB = "Modbus master",
                FBusAddressChnB = "248",
                FModbusIDLimit = Limit(247, 1),
                FIsTimeSyncConfigured = true,
                FCommModuleTCPChn = 1,
                FSNTPIPAddressPrimary = "10.1.2.3"
            };

            // The offline check takes the whole data and reports 228 for the out-of-range bus
            // address even with time sync configured.
            Assert.Equal(228, Offline(data, ESectionNumber.eSecGCommunication));
        }

        [Fact]
        public void ABlankBusAddressFailsOfflineAsOnline()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = 1;
            // Default options and a blank bus address on the Modbus channel.
            data.FObjGCommsData = new Cfg_GCommsData
            {
                FObjOptions = new GCommsOptions(),
                FObjProtocolMasterList = new List<Cfg_Parameters> { new Cfg_Parameters { FParameterName = "Modbus master", FParameterCode = 4 } },
                FProtocolChnB = "Modbus master",
                FBusAddressChnB = "",
                FModbusIDLimit = Limit(247, 1)
            };

            // A blank bus address gives 228 both online (option 4) and offline.
            Assert.Equal(228, Online(new ValidateSingleParameter { FOptionId = 4, FUpdateVal = "" }, ESectionNumber.eSecGCommunication, data));
            Assert.Equal(228, Offline(data, ESectionNumber.eSecGCommunication));
        }

        [Fact]
        public void IEC61850ServerSettingsRules()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjGCommsData = new Cfg_GCommsData();
            // Time sync runs 1..24. Server IP settings are on, with a valid address and mask.
            data.FObjIEC61850Data = new Cfg_IEC61850Data { FTimeSynLimit = Limit(24, 1), FIsServerIPSettingsConfigured = true, FEthernetIPAddress = "10.1.2.3", FEthernetSubnetMask = "255.255.255.0" };
            Func<IEC61850, string, int> online = (option, value) =>
                Online(new ValidateSingleParameter { FOptionId = (int)option, FUpdateVal = value }, ESectionNumber.eIEC61850, data);

            Assert.Equal(0, online(IEC61850.IEDIPAddress1, "10.1.2.4"));
            // 256 exceeds the 0..255 range of an IPv4 octet.
            Assert.Equal((int)eViewValidationResult.InvalidIPAddress, online(IEC61850.IEDIPAddress2, "10.1.2.256"));
            Assert.Equal(0, online(IEC61850.TimeSynchronisation, "10"));
            // A sync interval of 30 is outside 1..24.
            Assert.Equal((int)eViewValidationResult.InvalidSyncInterval, online(IEC61850.TimeSynchronisation, "30"));
            // "1+" is rejected as a UTC offset.
            Assert.Equal((int)eViewValidationResult.InvalidUTCTimeOffsetRange, online(IEC61850.UTCOffSet, "1+"));

            Assert.Equal(0, Offline(data, ESectionNumber.eIEC61850));
            // A blank subnet mask fails offline as an invalid IP address.
            data.FObjIEC61850Data.FEthernetSubnetMask = "";
            Assert.Equal((int)eViewValidationResult.InvalidIPAddress, Offline(data, ESectionNumber.eIEC61850));
            // With server IP settings off, the same data gives -1 rather than 0.
            data.FObjIEC61850Data.FIsServerIPSettingsConfigured = false;
            Assert.Equal(-1, Offline(data, ESectionNumber.eIEC61850));
        }

        [Fact]
        public void IEEE519Rules()
        {
            var data = new Cfg_ConfigurationData();
            // Isc 20 lies in 1..50 and IL 5 in 1..10, and weekday 2 is selected.
            data.FObjIEEE519Data = new Cfg_IEEE519Data
            {
                FIsIEEE519_Enable = true, FIsc = 20, FIL = 5, FIscLimit = Limit(50, 1), FILLimit = Limit(10, 1),
                FObjPQWeekDay = new List<PQWeekDay> { new PQWeekDay { WeekDayCode = 2, IsSelected = 1 } }
            };

            Assert.Equal(0, Offline(data, ESectionNumber.eSecIEEE519));
            Assert.Equal(0, Online(new ValidateSingleParameter { FOptionId = 1, FUpdateVal = "20" }, ESectionNumber.eSecIEEE519, data));
            // Option 1 is Isc, and 60 exceeds 50. Option 2 is IL, and 0 is below its minimum of 1.
            Assert.Equal(ValidationErrMsg.IEEE519_ISC_LIMIT_RANGE, Online(new ValidateSingleParameter { FOptionId = 1, FUpdateVal = "60" }, ESectionNumber.eSecIEEE519, data));
            Assert.Equal(ValidationErrMsg.IEEE519_IL_LIMIT_RANGE, Online(new ValidateSingleParameter { FOptionId = 2, FUpdateVal = "0" }, ESectionNumber.eSecIEEE519, data));
            // IL 11 is above 10, so the offline check reports the IL range.
            data.FObjIEEE519Data.FIL = 11;
            Assert.Equal(ValidationErrMsg.IEEE519_IL_LIMIT_RANGE, Offline(data, ESectionNumber.eSecIEEE519));
            // Isc 0 is now also out of range and is reported instead, so Isc is checked ahead of
            // IL.
            data.FObjIEEE519Data.FIsc = 0;
            Assert.Equal(ValidationErrMsg.IEEE519_ISC_LIMIT_RANGE, Offline(data, ESectionNumber.eSecIEEE519));
            // Isc and IL are still invalid, yet the weekday code comes back, so the weekday check
            // runs first.
            data.FObjIEEE519Data.FObjPQWeekDay[0].IsSelected = 0;
            Assert.Equal(ValidationErrMsg.IEEE519_WEEKDAY, Offline(data, ESectionNumber.eSecIEEE519));
        }

        [Fact]
        public void PowerQualityReportAndEventRules()
        {
            // A weekly report with a name and weekday 2 selected.
            var report = new Cfg_PowerQualityEN50160
            {
                ReportName = "Weekly",
                PQReportEnable = (byte)PowerQualityReportTypeCode.Weekly,
                FObjReportWeekDay = new List<WeekDay> { new WeekDay { WeekDayCode = 2, IsSelected = 1 } }
            };
            Assert.Equal(0, Offline(report, ESectionNumber.eSecPonQuality));
            // A weekday code of -1 gives 283.
            report.FObjReportWeekDay[0].WeekDayCode = -1;
            Assert.Equal(283, Offline(report, ESectionNumber.eSecPonQuality));
            // A blank name gives 282 while the weekday is still bad, so the name is checked first.
            report.ReportName = "";
            Assert.Equal(282, Offline(report, ESectionNumber.eSecPonQuality));

            var data = new Cfg_ConfigurationData();
            // One selected PQ event is enough to pass. With none selected the result is 284,
            // unless FDisablePQSection is set.
            data.FObjPowerQualityEvent = new Cfg_PowerQualityEvent
            {
                ObjListPowerQualityEvent = new List<Cfg_PowerQualityEventAlarms_Parameters> { new Cfg_PowerQualityEventAlarms_Parameters { FIsSelected = true } }
            };
            Assert.Equal(0, Offline(data, ESectionNumber.ePQ_Event));
            data.FObjPowerQualityEvent.ObjListPowerQualityEvent[0].FIsSelected = false;
            Assert.Equal(284, Offline(data, ESectionNumber.ePQ_Event));
            data.FObjPowerQualityEvent.FDisablePQSection = true;
            Assert.Equal(0, Offline(data, ESectionNumber.ePQ_Event));
        }

        [Fact]
        public void AWeeklyReportWithNoWeekdaySelectedGives283()
        {
            // A valid weekday code that is not selected also gives 283, the same as the invalid
            // code above.
            var report = new Cfg_PowerQualityEN50160
            {
                ReportName = "Weekly",
                PQReportEnable = (byte)PowerQualityReportTypeCode.Weekly,
                FObjReportWeekDay = new List<WeekDay> { new WeekDay { WeekDayCode = 2, IsSelected = 0 } }
            };
            Assert.Equal(283, Offline(report, ESectionNumber.eSecPonQuality));
        }

        [Fact]
        public void MetrologicalLEDPulseConstantRange()
        {
            var data = new Cfg_ConfigurationData();
            // Sets the vendor type to L_T. Online receives the whole data as its record.
            data.FObjMasterConfig.DLMSMeterType = (int)VendorType.L_T;
            data.FObjMetrologicalLED = new Cfg_MetrologicalLED { PulseconstantFreqProQ = 10 };

            Assert.Equal(0, Online(data, ESectionNumber.eSecMetalLogical, data));
            // A pulse constant of 10 passes, and 200.5 gives 289 both online and offline.
            data.FObjMetrologicalLED.PulseconstantFreqProQ = 200.5f;
            Assert.Equal(289, Online(data, ESectionNumber.eSecMetalLogical, data));
            Assert.Equal(289, Offline(data, ESectionNumber.eSecMetalLogical));
            // Setting the flash value to 1 makes the offline check pass while 200.5 stays.
            data.FObjMetrologicalLED.PulseconstantFlashProQ = 1;
            Assert.Equal(0, Offline(data, ESectionNumber.eSecMetalLogical));
        }

        /// <summary>
        /// A feeder meter with a serial number string and a FAC value.
        /// </summary>
        static FeederMeterDetail Feeder(string serial, int fac)
        {
            return new FeederMeterDetail { FFeederSerialNo = serial, FFAC = fac };
        }

        [Fact]
        public void SummatorFeederRules()
        {
            var data = new Cfg_ConfigurationData();
            // The feeder limit is 3, and the two starting feeders use FAC 1 and 2.
            data.FObjSummatorData = new Cfg_SummatorData { FFeederLimit = Limit(3) };
            data.FObjSummatorData.FListFeederMeterDetail.AddRange(new[] { Feeder("10000001", 1), Feeder("10000002", 2) });
            Func<FeederMeterDetail, int> add = feeder =>
                Online(new ValidateFeederParameter { FOptionId = (int)SummatorOptions.ADD, FUpdateRecord = feeder }, ESectionNumber.eSecSummatorConfig, data);

            // An eight-digit serial with FAC 3 is accepted.
            Assert.Equal(0, add(Feeder("10000003", 3)));
            // An empty serial, a seven-digit serial, and FAC 4 each fail with their own code.
            Assert.Equal(ValidationErrMsg.INVALID_EMPTY_ENTRY, add(Feeder("", 1)));
            Assert.Equal(ValidationErrMsg.MINLENGTH, add(Feeder("1000003", 1)));
            Assert.Equal(ValidationErrMsg.FACERROR, add(Feeder("10000003", 4)));
            // Two feeders pass offline.
            Assert.Equal(0, Offline(data, ESectionNumber.eSecSummatorConfig));
            // The list now holds three feeders, which is the limit, so the next add gives
            // FACTORYLIMIT.
            data.FObjSummatorData.FListFeederMeterDetail.Add(Feeder("10000003", 2));
            Assert.Equal(ValidationErrMsg.FACTORYLIMIT, add(Feeder("10000004", 2)));
            // Four feeders exceed the limit of 3 offline as well.
            data.FObjSummatorData.FListFeederMeterDetail.Add(Feeder("10000004", 2));
            Assert.Equal(ValidationErrMsg.FACTORYLIMIT, Offline(data, ESectionNumber.eSecSummatorConfig));
            // Removing indices 1..3 leaves only "10000001", and a single feeder gives FEEDERCOUNT.
            data.FObjSummatorData.FListFeederMeterDetail.RemoveRange(1, 3);
            Assert.Equal(ValidationErrMsg.FEEDERCOUNT, Offline(data, ESectionNumber.eSecSummatorConfig));
        }

        [Fact]
        public void EventAlarmRules()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjIOTypeDefinition = new Cfg_IOTypeDefintion { FObjOptions = new IOTypeOptions() };
            // Parameter 5 has an occurrence limit of 1..10 at a resolution of 1, and allows
            // digital output. An existing record for main code 9 already uses output "2".
            data.FObjEventEnable = new Cfg_EventEnable
            {
                FObjListEventAlarmRecord = new List<EventAlarmRecord> { new EventAlarmRecord { FMainParameterCode = 9, FDigitalOutput = "2" } },
                FObjListEventEnb = new List<Cfg_EventAlarms_Parameters>
                {
                    new Cfg_EventAlarms_Parameters
                    {
                        FParameterCode = 5, FMainParameterCode = 5, FIsLimitApplicable = true, FIsDigitalOPApplicable = true,
                        FEventAlarmLimitDetails = new List<EventAlarmLimitDetail> { new EventAlarmLimitDetail { FLimitType = "Occurrence", FMinValue = 1, FMaxValue = 10, FResolutionAllowed = 1 } }
                    }
                }
            };
            // Builds a record for parameter 5 with an occurrence limit, a digital output string
            // and a logging flag. Each case varies one of these.
            Func<double?, string, bool?, int> online = (limit, output, logging) => Online(
                new ValidateEventAlarmParameter { FKeyValue = 5, FUpdateRecord = new EventAlarmRecord { FMainParameterCode = 5, FOccurrenceLimit = limit, FDigitalOutput = output, FIsEventLogging = logging } },
                ESectionNumber.eSecEventEnable, data);

            // Either an output or event logging is enough to pass.
            Assert.Equal((int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE, online(5, "1", null));
            Assert.Equal((int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE, online(5, null, true));
            // With neither output nor logging set, the result is the outputs-not-selected code.
            Assert.Equal((int)ValEventAlarmValidationkey.SEM_PAS_1PHASE_OUTPUTS_NOT_SELECTED, online(5, null, null));
            // A missing occurrence limit is reported as not configured.
            Assert.Equal((int)ValEventAlarmValidationkey.SIM_PAS_ALARM_OCCVAL_NOT_CONFIGURED, online(null, "1", null));
            // 0.5 is under the resolution of 1, and 11 exceeds the maximum of 10.
            Assert.Equal((int)ValEventAlarmValidationkey.SIM_PAS_LESSTHAAN_MINRESOLUTION, online(0.5, "1", null));
            Assert.Equal((int)ValEventAlarmValidationkey.SIM_PAS_MORETHAAN_MAXRESOLUTION, online(11, "1", null));
            // "1,3" names two outputs at once.
            Assert.Equal((int)ValEventAlarmValidationkey.SIM_PAS_ERROR_MULTIPLE_OUTPUTS_NOT_SUPPORTED, online(5, "1,3", null));
            // Output "2" is already taken by the record for main code 9.
            Assert.Equal((int)ValEventAlarmValidationkey.SIM_PAS_ERROR_OUTPUT_ALREADY_SELECTED, online(5, "2", null));
            // Key 6 has no entry in FObjListEventEnb, which only holds parameter 5.
            Assert.Equal((int)ValEventAlarmValidationkey.SEM_PAS_EVENTGROUP_NOT_SUPPORTED, Online(new ValidateEventAlarmParameter { FKeyValue = 6 }, ESectionNumber.eSecEventEnable, data));
        }

        /// <summary>
        /// The IO master has function 3 "MD register" and function 8 "Healthy". Output pin 2 is
        /// already "Healthy", and FMaxIOOutputPin is 1.
        /// </summary>
        static Cfg_ConfigurationData IOData()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjIOTypeDefinition = new Cfg_IOTypeDefintion
            {
                FListIOMaster = new List<Cfg_IOMaster>
                {
                    new Cfg_IOMaster { FIOFunctionCode = 3, FIOFunctionName = "MD register" },
                    new Cfg_IOMaster { FIOFunctionCode = 8, FIOFunctionName = "Healthy" }
                },
                FObjListIOOutputCfgRecord = new List<IOConfigurationRecord> { new IOConfigurationRecord { FPinNo = 2, FPinType = "O", FFunctionName = "Healthy", FSubFunctionName = "---", FSubOptionName = "---" } },
                FObjListIOInputCfgRecord = new List<IOConfigurationRecord>(),
                FObjListIOConfigurableCfgRecord = new List<IOConfigurationRecord>(),
                FMaxIOOutputPin = 1
            };
            return data;
        }

        [Fact]
        public void IODefinitionRules()
        {
            Cfg_ConfigurationData data = IOData();
            Func<string, string, int> online = (function, subFunction) => Online(
                new IOConfigurationRecord { FPinNo = 1, FPinType = "O", FFunctionName = function, FSubFunctionName = subFunction, FSubOptionName = "---" },
                ESectionNumber.eSecIODefinition, data);

            // On pin 1, "MD register" passes with sub-function "Register 1" but gives 133 with
            // "---". "Healthy" gives 131.
            Assert.Equal(0, online("MD register", "Register 1"));
            Assert.Equal(133, online("MD register", "---"));
            Assert.Equal(131, online("Healthy", "---"));

            // Blanking pin 2's function to "---" gives 132 offline.
            data.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[0].FFunctionName = "---";
            Assert.Equal(132, Offline(data, ESectionNumber.eSecIODefinition));
        }

        [Fact]
        public void AnEnergyPulseRateMustEqualTheOneStored()
        {
            Cfg_ConfigurationData data = IOData();
            // Adds function 2 "Energy pulse", already used on pin 3 at "100 Hz,80 ms".
            data.FObjIOTypeDefinition.FListIOMaster.Add(new Cfg_IOMaster { FIOFunctionCode = 2, FIOFunctionName = "Energy pulse" });
            data.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Add(new IOConfigurationRecord { FPinNo = 3, FPinType = "O", FFunctionName = "Energy pulse", FSubFunctionName = "---", FSubOptionName = "---", FPulseLength = "100 Hz,80 ms" });

            // A second energy pulse at "10 Hz,80 ms" differs from the stored rate and gives 231.
            Assert.Equal(231, Online(new IOConfigurationRecord { FPinNo = 1, FPinType = "O", FFunctionName = "Energy pulse", FSubFunctionName = "---", FSubOptionName = "---", FPulseLength = "10 Hz,80 ms" },
                ESectionNumber.eSecIODefinition, data));
        }

        [Fact]
        public void ScalingPrimaryVoltageRules()
        {
            var data = new Cfg_ConfigurationData();
            // The secondary voltage is 110. Only option PrimaryVoltage is tested.
            data.FObjScalingInfo = new Cfg_ScalingInformation { FObjOptions = new ScalingInformation { FCommissioningParameter = new VelriNex.ConfigurationData.CommissioningParameter { VoltageSecondary = 110 } } };
            Func<string, int> primaryVoltage = value => Online(
                new ValidateScalingParameter { FOptionId = (int)IxmeLio.Sections.FieldValidation.CommissioningParameter.PrimaryVoltage, FUpdateVal = value },
                ESectionNumber.eScalingInfo, data);

            // 11000 passes, 0 gives 117 and 10000000 gives 118.
            Assert.Equal(0, primaryVoltage("11000"));
            Assert.Equal(117, primaryVoltage("0"));
            Assert.Equal(118, primaryVoltage("10000000"));
            // A primary of 100, which is below the secondary of 110, gives 127.
            Assert.Equal(127, primaryVoltage("100"));
        }

        [Fact]
        public void FactoryTamperLimitRules()
        {
            // Tamper 1, option 1 allows 10..100 in steps of 5.
            var data = new Cfg_ConfigurationData();
            data.FObjFactoryTamperMain = new Cfg_FactoryTamperMain
            {
                FObjListFactoryLimits = new List<Cfg_FactoryLimitDefinition>
                {
                    new Cfg_FactoryLimitDefinition { FTamperID = 1, FObjListFactoryLimitOptions = new List<FactoryLimitOptions> { new FactoryLimitOptions { FOptionNo = 1, FMinValue = 10, FMaxValue = 100, FResolutionAllowed = 5 } } }
                }
            };
            Func<string, int> proposed = value => Online(new ValidateObjectForFactoryLmt { FVTamperID = 1, FVOptionID = 1, FProposedVal = value }, ESectionNumber.eSecFactoryTamperMain, data);

            // 15 is in range and a multiple of 5.
            Assert.Equal(ValidationErrMsg.DEFAULT, proposed("15"));
            // "1x" is not a number, 105 is above 100, 5 is below 10, and 12 is not a multiple of
            // 5.
            Assert.Equal(ValidationErrMsg.INVALID_CHARACTER_ENTERED, proposed("1x"));
            Assert.Equal(ValidationErrMsg.FACTORYMISC_MAX_LIMIT, proposed("105"));
            Assert.Equal(ValidationErrMsg.FACTORYMISC_MIN_LIMIT, proposed("5"));
            Assert.Equal(ValidationErrMsg.FACTORYMISC_TEST_RESOLUTION, proposed("12"));
        }

        [Fact]
        public void FactoryMiscellaneousOptionRules()
        {
            var data = new Cfg_ConfigurationData();
            // Option 7 allows 1..10 in steps of 0.5. The LSPA and MSGDUR entries allow 1..100, and
            // MSGDUR holds a value of 20.
            data.FObjFactoryMiscMain = new Cfg_FactoryMiscOptions
            {
                FObjListFactoryMisc = new List<Cfg_FactoryMiscellaneous>
                {
                    new Cfg_FactoryMiscellaneous { FMiscOptionID = 7, FMinValue = 1, FMaxValue = 10, FResolution = 0.5 },
                    new Cfg_FactoryMiscellaneous { FMiscOptionID = ValidationConstants.LSPA_ID, FMinValue = 1, FMaxValue = 100, FResolution = 1 },
                    new Cfg_FactoryMiscellaneous { FMiscOptionID = ValidationConstants.MSGDUR_ID, FMinValue = 1, FMaxValue = 100, FResolution = 1, FValue = 20 }
                }
            };
            // Calls GetResultCode directly with the ISTSections number. The value travels in
            // FParameterName and the option ID in FKeyValue.
            Func<int, string, int> limit = (option, value) => new SectionValidation().GetResultCode(
                new ValidateSingleParameter { FOptionId = (int)FactoryMiscCodes.MISCELLANEOUS_OPTION_LIMIT, FKeyValue = option, FParameterName = value },
                (int)ISTSections.eIstMiscOptions, data);

            // 2.5 is a multiple of 0.5 inside 1..10.
            Assert.Equal(ValidationErrMsg.DEFAULT, limit(7, "2.5"));
            Assert.Equal(ValidationErrMsg.INVALID_CHARACTER_ENTERED, limit(7, "x"));
            Assert.Equal(ValidationErrMsg.FACTORYMISC_MAX_LIMIT, limit(7, "20"));
            // 0.5 is below the minimum of 1. 2.25 is in range but not a multiple of 0.5.
            Assert.Equal(ValidationErrMsg.FACTORYMISC_MIN_LIMIT, limit(7, "0.5"));
            Assert.Equal(ValidationErrMsg.FACTORYMISC_TEST_RESOLUTION, limit(7, "2.25"));
            // An LSPA of 10 is within its own range but not greater than the MSGDUR value of 20.
            Assert.Equal(ValidationErrMsg.FACTORYMISC_LSPA_SHOULD_BE_GT_MSGDUR, limit(ValidationConstants.LSPA_ID, "10"));
        }

        [Fact]
        public void ADecimalMultipleOfTheResolutionPasses()
        {
            // Both the tamper option and misc option 7 use 0..1 in steps of 0.1. Neither 0.3 nor
            // 0.1 is exact as a binary double, so 0.3 / 0.1 does not come out as exactly 3.
            var data = new Cfg_ConfigurationData();
            data.FObjFactoryTamperMain = new Cfg_FactoryTamperMain
            {
                FObjListFactoryLimits = new List<Cfg_FactoryLimitDefinition>
                {
                    new Cfg_FactoryLimitDefinition { FTamperID = 1, FObjListFactoryLimitOptions = new List<FactoryLimitOptions> { new FactoryLimitOptions { FOptionNo = 1, FMinValue = 0, FMaxValue = 1, FResolutionAllowed = 0.1 } } }
                }
            };
            data.FObjFactoryMiscMain = new Cfg_FactoryMiscOptions
            {
                FObjListFactoryMisc = new List<Cfg_FactoryMiscellaneous> { new Cfg_FactoryMiscellaneous { FMiscOptionID = 7, FMinValue = 0, FMaxValue = 1, FResolution = 0.1 } }
            };

            // 0.3 is expected to pass the step check for both validators.
            Assert.Equal(ValidationErrMsg.DEFAULT, Online(new ValidateObjectForFactoryLmt { FVTamperID = 1, FVOptionID = 1, FProposedVal = "0.3" }, ESectionNumber.eSecFactoryTamperMain, data));
            Assert.Equal(ValidationErrMsg.DEFAULT, new SectionValidation().GetResultCode(
                new ValidateSingleParameter { FOptionId = (int)FactoryMiscCodes.MISCELLANEOUS_OPTION_LIMIT, FKeyValue = 7, FParameterName = "0.3" },
                (int)ISTSections.eIstMiscOptions, data));
        }

        [Fact]
        public void AVisitedNameSectionWithoutANameStopsNoLaterSection()
        {
            // The name section is visited but has no name set. The button section (number 8) is
            // also visited.
            var data = new Cfg_ConfigurationData();
            data.FObjConfigurationName.FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 1, FIsVisited = true };
            data.FObjButton = new Cfg_ButtonData { FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 8, FIsVisited = true } };
            var codes = new List<KeyValuePair<int, int>>();

            // Fills `codes` with section/result pairs and sets FIsConfigured on each visited
            // section.
            new SectionValidation().GetValidationCode(data, ref codes);

            // The name section stays unconfigured while the button section is marked configured,
            // so one failing section does not stop the later ones.
            Assert.False(data.FObjConfigurationName.FObjSectionInfo.FIsConfigured);
            Assert.True(data.FObjButton.FObjSectionInfo.FIsConfigured);
        }

        [Fact]
        public void VisitedSectionsGetTheirConfiguredFlagsAndCodes()
        {
            // Billing is visited with FIsConfigured already true and no records. Persistence time
            // is visited with an empty list. Load survey is visited with a minimum of 1 and no
            // energy parameter selected.
            var data = BillingData();
            data.FObjBillingDates.FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 5, FIsVisited = true, FIsConfigured = true };
            data.FObjPtimeData = new Cfg_PtimeData { FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 30, FIsVisited = true }, FObjPtimeRecord = new List<PtimeRecord>() };
            data.FObjLoadSurveyData = new Cfg_LoadSurveyData { FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = 10, FIsVisited = true }, FObjMinLSParameter = Limit(1) };
            data.FObjLoadSurveyData.dicLoggerData[1] = new Loggerdata { FObjListEnergyParam = Selected(0), FObjListInstParam = Selected(0) };
            var codes = new List<KeyValuePair<int, int>>();

            new SectionValidation().GetValidationCode(data, ref codes);

            // The preset true flag on billing is cleared to false by the run.
            Assert.False(data.FObjBillingDates.FObjSectionInfo.FIsConfigured);
            Assert.False(data.FObjLoadSurveyData.FObjSectionInfo.FIsConfigured);
            // Only the load survey pair (section 10, code 103) lands in the list, even though
            // billing's flag was also cleared.
            Assert.Equal(new[] { new KeyValuePair<int, int>(10, 103) }, codes);

            // Adding a billing date and selecting one energy parameter satisfies both sections.
            // `codes` is cleared so the second run starts empty.
            data.FObjBillingDates.FObjListBillingrecord.Add(Billing(2030, 3, 15));
            data.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam = Selected(1);
            codes.Clear();
            new SectionValidation().GetValidationCode(data, ref codes);

            Assert.True(data.FObjBillingDates.FObjSectionInfo.FIsConfigured);
            Assert.True(data.FObjLoadSurveyData.FObjSectionInfo.FIsConfigured);
            // After the second run every visited section reports configured.
            Assert.True(new SectionValidation().IsAllSectionsConfigured(data));
        }
    }
}
