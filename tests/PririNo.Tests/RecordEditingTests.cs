/*
 * Exercises the ConfigurationUtility editors that insert a record into a configuration list. They
 * keep the list sorted and treat a record with the same key as an update rather than a new entry.
 * Each test starts from an empty list, makes several calls against one configuration and then
 * reads the resulting list back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PririNo;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;

namespace PririNo.Tests
{
    public class RecordEditingTests
    {
        [Fact]
        public void DstRecordIsSortedInAndOneWithTheSameDatesOnlyTakesTheNewOffsets()
        {
            Cfg_ConfigurationData cfg = new Cfg_ConfigurationData { FObjDSTDates = new Cfg_DSTDates { FObjListDSTDateRecord = new List<DSTDateRecord>() } };
            DateTime autumn = new DateTime(2024, 10, 27), spring = new DateTime(2024, 3, 31);

            ConfigurationUtility.UpdateDSTDateRecord(cfg, new DSTDateRecord { FDSTStartDate = autumn, FDSTEndDate = autumn.AddDays(7), FStartOffset = "60", FEndOffset = "60" });
            ConfigurationUtility.UpdateDSTDateRecord(cfg, new DSTDateRecord { FDSTStartDate = spring, FDSTEndDate = spring.AddDays(7), FStartOffset = "60", FEndOffset = "60" });
            // This has the same start and end dates as the first call, so only the offsets change
            // and the list keeps two records.
            ConfigurationUtility.UpdateDSTDateRecord(cfg, new DSTDateRecord { FDSTStartDate = autumn, FDSTEndDate = autumn.AddDays(7), FStartOffset = "30", FEndOffset = "45" });

            List<DSTDateRecord> records = cfg.FObjDSTDates.FObjListDSTDateRecord;
            // Autumn was added first but ends last, because records are ordered by start date.
            Assert.Equal(new[] { spring, autumn }, records.Select(r => r.FDSTStartDate));
            Assert.Equal("30", records[1].FStartOffset);
            Assert.Equal("45", records[1].FEndOffset);
        }

        [Fact]
        public void HolidaysSortByMonthAndDayAndTheSameDateAndYearIsUpdated()
        {
            Cfg_ConfigurationData cfg = new Cfg_ConfigurationData { FObjHolidayDates = new Cfg_HolidayDates { FObjListHolidayRecord = new List<HolidayRecord>() } };

            ConfigurationUtility.UpdateHolidayRecord(cfg, new HolidayRecord { Fdtholiday = new DateTime(2023, 3, 1), FApplyYr = "Once", FDayType = 1 });
            ConfigurationUtility.UpdateHolidayRecord(cfg, new HolidayRecord { Fdtholiday = new DateTime(2024, 2, 28), FApplyYr = "Once", FDayType = 1 });
            // This has the same date and FApplyYr as the first call, so FDayType and FDOW are
            // overwritten in place rather than added.
            ConfigurationUtility.UpdateHolidayRecord(cfg, new HolidayRecord { Fdtholiday = new DateTime(2023, 3, 1), FApplyYr = "Once", FDayType = 2, FDOW = "Mon" });
            // The date is the same but FApplyYr is Every, so this is kept as a separate record,
            // which makes three in all.
            ConfigurationUtility.UpdateHolidayRecord(cfg, new HolidayRecord { Fdtholiday = new DateTime(2023, 3, 1), FApplyYr = "Every", FDayType = 3 });

            List<HolidayRecord> records = cfg.FObjHolidayDates.FObjListHolidayRecord;
            Assert.Equal(3, records.Count);
            // The 2024 date sorts before the 2023 one because the order is by month and day, not
            // by year.
            Assert.Equal(new DateTime(2024, 2, 28), records[0].Fdtholiday);
            HolidayRecord updated = records.Single(r => r.FApplyYr == "Once" && r.Fdtholiday.Year == 2023);
            Assert.Equal(2, updated.FDayType);
            Assert.Equal("Mon", updated.FDOW);
        }

        [Fact]
        public void BillingDateForEveryMonthAddsTwelveDatesOnceAndStopsAtAMonthWithoutTheDay()
        {
            Cfg_ConfigurationData cfg = new Cfg_ConfigurationData { FObjBillingDates = new Cfg_BillingData { FObjListBillingrecord = new List<BillingRecord>() } };

            ConfigurationUtility.UpdateBillingRecordForEveryMonth(cfg, new BillingRecord { FBillDate = new DateTime(2024, 5, 15), FApplyType = "Every", FDOWType = "Any" });
            // A second Every record for the same day updates FDOWType on the twelve existing
            // records instead of adding twelve more.
            ConfigurationUtility.UpdateBillingRecordForEveryMonth(cfg, new BillingRecord { FBillDate = new DateTime(2024, 5, 15), FApplyType = "Every", FDOWType = "Mon" });

            List<BillingRecord> records = cfg.FObjBillingDates.FObjListBillingrecord;
            // The May date is spread over the whole year, giving months 1 to 12 in order, starting
            // from January.
            Assert.Equal(Enumerable.Range(1, 12), records.Select(r => r.FBillDate.Month));
            Assert.All(records, r => Assert.Equal("Mon", r.FDOWType));

            Cfg_ConfigurationData cfg31 = new Cfg_ConfigurationData { FObjBillingDates = new Cfg_BillingData { FObjListBillingrecord = new List<BillingRecord>() } };
            // Expansion for day 31 starts in January and stops at February 2023, which has no
            // 31st, so only one record is added.
            ConfigurationUtility.UpdateBillingRecordForEveryMonth(cfg31, new BillingRecord { FBillDate = new DateTime(2023, 8, 31), FApplyType = "Every", FDOWType = "Any" });
            Assert.Equal(new[] { new DateTime(2023, 1, 31) }, cfg31.FObjBillingDates.FObjListBillingrecord.Select(r => r.FBillDate));
        }

        [Fact]
        public void DayTypePeriodIsSplitOffTheFullDayAndMergedBackOnDelete()
        {
            Cfg_ConfigurationData cfg = new Cfg_ConfigurationData { FObjStodData = new Cfg_StodData { FObjListDayTypeRecord = new List<DayTypeRecord>() } };

            ConfigurationUtility.UpdateDayTypeRecord(new DayTypeRecord { FDayType = 0, FStartTimeMins = 0, FEndTimeMins = 1440, FRateReg = 1 }, cfg);
            // A period inside the existing full-day period splits it: 0-480 takes the new rate,
            // and the remaining 480-1440 keeps its own record.
            ConfigurationUtility.UpdateDayTypeRecord(new DayTypeRecord { FDayType = 0, FStartTimeMins = 0, FEndTimeMins = 480, FRateReg = 2 }, cfg);

            List<DayTypeRecord> records = cfg.FObjStodData.FObjListDayTypeRecord;
            Assert.Equal(new[] { "0-480", "480-1440" }, records.Select(r => r.FStartTimeMins + "-" + r.FEndTimeMins));

            // Deleting the second period, at index 1, merges its span back into its neighbour and
            // restores the single full-day period.
            ConfigurationUtility.DeleteDayTypeRecord(cfg, 1);
            Assert.Equal(new[] { "0-1440" }, cfg.FObjStodData.FObjListDayTypeRecord.Select(r => r.FStartTimeMins + "-" + r.FEndTimeMins));
        }
    }
}
