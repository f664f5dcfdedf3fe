using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Season and time-of-day (STOD) section: seasons, day types with their switching times, the
    /// energy channels of the rate and MD registers, MD triggers, and the DIP, DSP and STOD
    /// offset settings. Every list starts null until assigned.
    /// </summary>
    public class Cfg_StodData
    {
        public StructSectionMaster FObjSectionInfo { get; set; }

        public STODOptions FObjOptions { get; set; }

        public List<SeasonRecord> FObjListSeasonRecord { get; set; }

        public List<DayTypeRecord> FObjListDayTypeRecord { get; set; }

        public List<MDTriggerRecord> FObjListMDTriggerRecord { get; set; }

        public List<Cfg_Parameters> FObjListMDTriggerParameters { get; set; }

        public List<Cfg_Parameters> FObjListPrimaryChnMDReg { get; set; }

        public List<Cfg_Parameters> FObjListPrimaryChnRateReg { get; set; }

        public List<Cfg_Parameters> FObjListDIPValue { get; set; }

        public List<Cfg_Parameters> FObjListSTODOffset { get; set; }

        public List<Cfg_Parameters> FObjListTime { get; set; }

        public List<Cfg_Parameters> FObjListSeasonStart { get; set; }

        /// <summary>
        /// The selections below hold the display text of an entry of the matching list.
        /// </summary>
        public string FDIPValue { get; set; }

        public string FStodOffset { get; set; }

        public string FStodOffsetTime { get; set; }

        public int FDemandSamplingPeriod { get; set; }

        public LimitRecord FSeasonMaxDayType { get; set; }

        public LimitRecord ObjSTODPrimaryMDChanLimits { get; set; }

        public LimitRecord ObjSTODPrimaryRateChanLimits { get; set; }

        public LimitRecord ObjSTODSeasonLimits { get; set; }

        public LimitRecord ObjSTODSwitchingTimeZoneLimits { get; set; }

        public LimitRecord ObjSTODMDRegister { get; set; }

        public LimitRecord ObjSTODRateRegister { get; set; }

        public LimitRecord ObjSTODDSPLimit { get; set; }
    }

    public class STODOptions
    {
        public List<int> FlistSubSecSupp { get; set; }

        public bool FIsDIPPeriodSup { get; set; }
        public bool FIsSTODOffSetSup { get; set; }
        public bool FIsDSPPeriodSup { get; set; }
        public bool FIsPrimaryChnMDSup { get; set; }
        public bool FIsPrimaryChnRateSup { get; set; }
        public bool FIsSecChnMDSup { get; set; }
        public bool FIsSecChnRateSup { get; set; }
        public bool FIsSeasonDateSup { get; set; }
        public bool FIsSeasonDateDOW { get; set; }
        public bool FIsDayTypeOption { get; set; }
        public bool FIsDayTypeStartTypeIndexSup { get; set; }
        public bool FIsSS5TimeSup { get; set; }
        public bool FIsSS5RateSup { get; set; }
        public bool FIsSS5MD5Sup { get; set; }
    }

    /// <summary>
    /// One switching time of a day type: from FStartTimeMins to FEndTimeMins (minutes of the day)
    /// the rate register FRateReg and the MD registers FMDReg are active.
    /// </summary>
    public class DayTypeRecord
    {
        public int FDayType { get; set; }

        public bool FIsSelected { get; set; }

        public int FStartTimeMins { get; set; }

        public int FEndTimeMins { get; set; }

        public int FRateReg { get; set; }

        public List<int> FMDReg { get; set; }
    }

    /// <summary>
    /// One season: its start date, how the start is applied (FDOWType, text of the season start
    /// list) and the day type of each day of the week (-1 when none is set).
    /// </summary>
    public class SeasonRecord
    {
        public System.DateTime FSeasonDate { get; set; }

        public string FDOWType { get; set; }

        public int FMonDayType { get; set; }
        public int FTueDayType { get; set; }
        public int FWedDayType { get; set; }
        public int FThuDayType { get; set; }
        public int FFriDayType { get; set; }
        public int FSatDayType { get; set; }
        public int FSunDayType { get; set; }
    }

    /// <summary>
    /// The parameter that triggers one MD register.
    /// </summary>
    public class MDTriggerRecord
    {
        public int FMDRegisterNumber { get; set; }

        public int FParameterCode { get; set; }

        public string FParameterName { get; set; }
    }
}
