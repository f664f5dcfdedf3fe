/*
 * Holds plain data containers for profile readings, EN50160 power-quality results and settings,
 * and fixed power-quality logger records. None of them has any behavior beyond a constructor that
 * creates an empty collection. ProfileMeterData groups MeterData records. EN50160MasterDTO groups
 * EN50160Data_DTO entries, each of which maps a parameter to its EN50160ParamInfo statistics.
 * EN50160ConfigurationData maps parameters to their configured limits. PQ_FixedLoggerMaster groups
 * PQ_FixedLoggerDTO records keyed by logger parameter.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
namespace DLMS
{
    public class ProfileMeterData
    {

        /// <summary>
        /// Backing field for ProfileMeterDataList. The setter accepts any list, including null, so
        /// the empty list from the constructor only holds until something assigns over it.
        /// </summary>
        List<MeterData> _profileMeterDataList;
        public List<MeterData> ProfileMeterDataList
        {
            get { return _profileMeterDataList; }
            set { _profileMeterDataList = value; }
        }

        /// <summary>
        /// Starts with an empty list, so callers can call Add right away without a null check.
        /// </summary>
        public ProfileMeterData()
        {
            _profileMeterDataList = new List<MeterData>();
        }
    }

    public class EN50160MasterDTO
    {

        public List<EN50160Data_DTO> listEN50160Data_DTO { get; set; }
        public EN50160MasterDTO()
        {
            // Created empty, so a result with no periods is an empty list rather than null.
            listEN50160Data_DTO = new List<EN50160Data_DTO>();
        }

    }

    public class EN50160Data_DTO
    {

        /// <summary>
        /// 7.6.2.2.1 qualityLoggerMonitoringPeriod
        /// Retrieve Day time and Aggregation time
        /// </summary>
        public DateTime? LogDateTime { get; set; }

        /// <summary>
        /// 7.6.2.2.2 QualityLoggerSagSwell And 7.6.2.2.3 QualityLoggerVoltageAbove_Below_LowerHigherLimit
        /// 7.6.2.2.4  QualityLoggerVoltageInterruption
        /// Retrieve Param Values Min, Max, TotalCount, InRangeCount, OutsideRangeCount, CompliancePercentage
        /// Min and Max can be null because for few days may have no data
        /// </summary>
        public Dictionary<EN50160_Parameter, EN50160ParamInfo> dicParamToInfo { get; set; }

        public EN50160Data_DTO()
        {
            // Being a Dictionary, it holds at most one statistics entry per parameter; a second
            // Add with the same key throws.
            dicParamToInfo = new Dictionary<EN50160_Parameter, EN50160ParamInfo>();
        }

    }

    /// <summary>
    /// Param Info for Min/Max/SagSwell etc.
    /// </summary>
    public class EN50160ParamInfo
    {
        /// <summary>
        /// Unsigned counts, so they can never go negative; nothing here keeps TotalValidSamples at
        /// or below TotalSamples.
        /// </summary>
        public uint TotalSamples { get; set; }
        public uint TotalValidSamples { get; set; }

        public float? MinValue { get; set; }
        public float? MaxValue { get; set; }

        /// <summary>
        /// Nullable like the values they time-stamp, so when MinValue is null the matching time can
        /// be null too.
        /// </summary>
        public DateTime? MinOccuredTime { get; set; }
        public DateTime? MaxOccuredTime { get; set; }

        /// <summary>
        /// First sample record time
        /// </summary>
        public DateTime? FirstSampleTime { get; set; }
        public uint SamplesInsideRange { get; set; }
        public uint SamplesOutsideRange { get; set; }
        /// <summary>
        /// Counts for each side of the configured limits. No code here keeps their sum equal to
        /// SamplesOutsideRange.
        /// </summary>
        public uint LessThenLowerLimitCount { get; set; }
        public uint HighThenHigherLimitCount { get; set; }

        /// <summary>
        /// Same shape as EN50160_ParamConfigData, so the configured limits can be copied beside the
        /// measured statistics.
        /// </summary>
        public float? LowerLimitConfigured { get; set; }
        public float? HigherLimitConfigured { get; set; }

        public float? ComplianceLimit { get; set; }

        public EN50160ParamInfo()
        {

        }
    }

    public class EN50160ConfigurationData
    {
        public string ReportName { get; set; }
        public DLMSClassConstants.EN50160Days WeekStartDay { get; set; }

        public float? NominalFrequency { get; set; }
        public float? PrimaryVoltage { get; set; }

        public DateTime? EN50160ConfigurationDate { get; set; }
        /// <summary>
        /// A plain int; this file defines no named values for it.
        /// </summary>
        public int ConnectionType { get; set; }

        public MeterVoltageType MeterVoltageType { get; set; }

        public float? Udin { get; set; }

        /// <summary>
        /// Holds limits per parameter; each EN50160_Parameter key appears at most once.
        /// </summary>
        public Dictionary<EN50160_Parameter, EN50160_ParamConfigData> dicEN50160_ConfigData { get; set; }

        public EN50160ConfigurationData()
        {
            dicEN50160_ConfigData = new Dictionary<EN50160_Parameter, EN50160_ParamConfigData>();

        }

    }

    public class EN50160_ParamConfigData
    {
        public float? LowerLimitConfigured { get; set; }
        public float? HigherLimitConfigured { get; set; }

        public float? ComplianceLimit { get; set; }

        public EN50160_ParamConfigData()
        {

        }
    }

    ///PQ fixed Logger
    public class PQ_FixedLoggerMaster
    {
        public List<PQ_FixedLoggerDTO> listPQFixedLogger { get; set; }

        public PQ_FixedLoggerMaster()
        {
            listPQFixedLogger = new List<PQ_FixedLoggerDTO>();
        }
    }



    public class PQ_FixedLoggerDTO
    {
        /// <summary>
        /// 7.6.2.3.4 fixedLoggerMonitoringPeriod
        /// </summary>
        public DateTime? aggregrationTime { get; set; }

        /// <summary>
        /// A non-nullable double here, unlike the nullable float Udin in EN50160ConfigurationData,
        /// so a value copied between them needs a conversion and a null check.
        /// </summary>
        public double udin { get; set; }

        //Parameter Specific Voltage, current, PF etc..
        public Dictionary<PQLoggerParameter, PQLoggerParameterInfo> dicPQParamToInfo { get; set; }

        public PQ_FixedLoggerDTO()
        {
            // Starts empty so per-parameter values can be added for each aggregation time.
            dicPQParamToInfo = new Dictionary<PQLoggerParameter, PQLoggerParameterInfo>();
        }
    }



    public class PQLoggerParameterInfo
    {
        /// <summary>
        /// Nullable, so a parameter with no reading can be kept apart from a reading of zero; this
        /// file does not define the bits of Flag.
        /// </summary>
        public double? Paramvalue { get; set; }
        public ushort Flag { get; set; }


    }
}
