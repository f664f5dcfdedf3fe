/*
 * Plain property holders for meter values, settings, limits and event records, with no logic of
 * their own, so every rule about units, ranges and encodings lives in the code that fills or reads
 * them. List properties start as empty lists, so callers can append without checking for null.
 * Nested objects, arrays, the BitArray and the two MBS_o_SystemConditions event lists start null
 * until assigned. The instantaneous and max/min entries share one shape: a description, a type
 * from MBS_o_GlobalDeclaration, a unit string and a value. The max/min kinds also add a time
 * stamp.
 */
using System.Collections.Generic;

namespace ESL.ModbusDriver.DO
{
    /// <summary>
    /// An unset NextBillDate holds DateTime.MinValue, which MBS_c_Registers.PutDateTime writes as
    /// four zero registers and GetDateTime reads back from year 0, so "no date" survives a write
    /// and read.
    /// </summary>
    public class MBS_o_BillingDate
    {
        public System.DateTime NextBillDate { get; set; }
    }

    /// <summary>
    /// Display and reading units are separate raw bytes, and IsReadingUnitSupported is only a flag
    /// set by whoever fills the object; nothing here stops the reading bytes being set while it is
    /// false.
    /// </summary>
    public class MBS_o_CommEnergyPowerUnitInfo
    {
        public byte DisplayEnergyUnit { get; set; }
        public byte DisplayPowerUnit { get; set; }
        public bool IsReadingUnitSupported { get; set; }
        public byte ReadingEnergyUnit { get; set; }
        public byte ReadingPowerUnit { get; set; }
    }

    /// <summary>
    /// Seven independent ints with no range or ratio check, so any relation between primary and
    /// secondary values is left to the code that uses them.
    /// </summary>
    public class MBS_o_CommissioningInfo
    {
        public int MeterType { get; set; }
        public int PrimaryVoltage { get; set; }
        public int SecondaryVoltage { get; set; }
        public int PrimaryCurrent { get; set; }
        public int SecondaryCurrent { get; set; }
        public int BasicCurrent { get; set; }
        public int MaximumCurrent { get; set; }
    }

    public class MBS_o_ConfigEnergyDefinition
    {
        /// <summary>
        /// A uint is 32 bits, which MBS_c_Registers.GetUInt32 and PutUInt32 move as two registers,
        /// high word first.
        /// </summary>
        public uint EnergyBitMask { get; set; }
    }

    public class MBS_o_ConfigLoadSurvey
    {
        /// <summary>
        /// ParameterBitmask and SIP share names with MBS_o_DataLoggingConfigParam, but the two are
        /// separate types and nothing here copies one into the other.
        /// </summary>
        public int ParameterBitmask { get; set; }
        public int SIP { get; set; }
        public int SSP { get; set; }
    }

    public class MBS_o_ConfigMDInfo
    {
        public int Dip { get; set; }
        public int Dsp { get; set; }
        /// <summary>
        /// Each ushort mask is 16 bits, the width of one register in MBS_c_Registers' layout;
        /// MDBitMask and MDApplyBitMask are independent values, so nothing ties a bit in one to the
        /// same bit in the other.
        /// </summary>
        public ushort MDBitMask { get; set; }
        public ushort MDApplyBitMask { get; set; }
        public int MDReset { get; set; }
    }

    public class MBS_o_ConfigMetroLED
    {
        public string MetroLEDCode { get; set; }
        public string MetroLedMaskCode { get; set; }
        public string MetroLedID { get; set; }
    }

    public class MBS_o_ConfigSnapshots
    {
        /// <summary>
        /// The same pairing as MBS_o_ConfigMDInfo, a 16-bit mask beside a separate 16-bit apply
        /// mask; SnapshotTime is a signed short, so it can hold negative values.
        /// </summary>
        public ushort SnapshotBitmask { get; set; }
        public ushort SnapshotApplyBitMask { get; set; }
        public short SnapshotTime { get; set; }
    }

    public class MBS_o_Config_MDC_AlarmAndControlOutput
    {
        public int EnergyTypeIndex { get; set; }
        public int MDCMode { get; set; }
        public int TripCounts { get; set; }
    }

    public class MBS_o_Config_Modules
    {
        /// <summary>
        /// MDC_Configs starts null, so a caller must create the inner object before setting its
        /// fields.
        /// </summary>
        public MBS_o_Config_MDC_AlarmAndControlOutput MDC_Configs { get; set; }
    }

    public class MBS_o_CurrentInstParam
    {
        public string ParamDescription { get; set; }
        /// <summary>
        /// CurrentType is an enum value while the description and unit are free text, so the three
        /// can disagree unless the filler keeps them in step.
        /// </summary>
        public MBS_o_GlobalDeclaration.Current CurrentType { get; set; }
        public string CurrentUnit { get; set; }
        public float CurrentValue { get; set; }
    }

    /// <summary>DST changes: parallel lists of date, base time (half hours since midnight) and offset ("+hh:mm").</summary>
    public class MBS_o_DSTConfiguration
    {
        /// <summary>
        /// One change is DSTDate[i], BaseTime[i] and Offset[i] together; adding to one list without
        /// the others shifts every later pairing.
        /// </summary>
        public List<System.DateTime> DSTDate { get; set; } = new List<System.DateTime>();
        public List<int> BaseTime { get; set; } = new List<int>();
        public List<string> Offset { get; set; } = new List<string>();
    }

    public class MBS_o_DailyEnergyAvailableConfig
    {
        public int AvailableSnaps { get; set; }
    }

    public class MBS_o_DataLoggingCompleteInfo
    {
        /// <summary>
        /// Results nest three levels: one day (Date), one MBS_o_DataLoggingParamInfo per logged
        /// channel, and the per-interval samples inside each.
        /// </summary>
        public System.DateTime Date { get; set; }
        public List<MBS_o_DataLoggingParamInfo> ParamValues { get; set; } = new List<MBS_o_DataLoggingParamInfo>();
    }

    /// <summary>What the meter's load survey holds: the logged channels (bits of DataLoggingParams), the survey integration period in minutes and the days stored.</summary>
    public class MBS_o_DataLoggingConfigParam
    {
        public int ParameterBitmask { get; set; }
        public int SIP { get; set; }
        public int DaysAvailable { get; set; }
    }

    public class MBS_o_DataLoggingParamInfo
    {
        public MBS_o_GlobalDeclaration.DataLoggingParams ParamType { get; set; }
        public string Unit { get; set; }
        public List<MBS_o_DataLoggingSIPValues> SipValues { get; set; } = new List<MBS_o_DataLoggingSIPValues>();
    }

    public class MBS_o_DataLoggingSIPValues
    {
        /// <summary>
        /// SipTime is text rather than a DateTime, so its format is set only by whoever fills the
        /// list, and sorting by it compares strings.
        /// </summary>
        public string SipTime { get; set; }
        public float ParamValue { get; set; }
    }

    public class MBS_o_DisplayConfiguration
    {
        /// <summary>
        /// Starts null, and the bit count is whatever the assigned BitArray holds; no length is
        /// fixed here.
        /// </summary>
        public System.Collections.BitArray FavDisplayBitMask { get; set; }
    }

    public class MBS_o_EnergyConfigRegisters
    {
        public int EnergyRegisterType { get; set; }
    }

    public class MBS_o_EnergyDependentConfigData
    {
        /// <summary>
        /// Four separate config objects, each starting null, so a partly filled bundle is possible
        /// and users must check each member.
        /// </summary>
        public MBS_o_ConfigEnergyDefinition MbsEDConfig { get; set; }
        public MBS_o_ConfigMDInfo MbsMDConfig { get; set; }
        public MBS_o_ConfigSnapshots MbsSnapshotConfig { get; set; }
        public MBS_o_ConfigLoadSurvey MbsLoadSurveyConfig { get; set; }
    }

    public class MBS_o_EnergyType
    {
        /// <summary>
        /// EnergyDateTime and HistoryDateTime are independent stamps; nothing here keeps them equal
        /// or ordered.
        /// </summary>
        public System.DateTime EnergyDateTime { get; set; }
        public string EnergyParameterType { get; set; }
        public string EnergyUnit { get; set; }
        public double EnergyValue { get; set; }
        public System.DateTime HistoryDateTime { get; set; }
    }

    public class MBS_o_EthernetCardInfo
    {
        /// <summary>
        /// Addresses are dotted text: MBS_c_Registers.GetIPAddress produces this form, and
        /// PutIPAddress parses it back with IPAddress.Parse after trimming, which throws on text
        /// that is not an address.
        /// </summary>
        public string IPAddress { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public string MacAddress { get; set; }
        public string SerialNo { get; set; }
        public string FirmwareVersion { get; set; }
        public string EthernetProtocolVersion { get; set; }
        public string EthernetProtocolRevision { get; set; }
        public string ProductMode { get; set; }
    }

    public class MBS_o_FrequencyParam
    {
        public string FrequencyName { get; set; }
        public string FrequencyUnit { get; set; }
        public float FrequencyValue { get; set; }
    }

    public class MBS_o_InstantaneousParam
    {
        /// <summary>
        /// The three single objects start null while the five lists start empty, so a partly filled
        /// object can still be enumerated safely.
        /// </summary>
        public MBS_o_FrequencyParam Frequency { get; set; }
        public MBS_o_MeterTemperature MeterTemperature { get; set; }
        public MBS_o_MeterRealTimeInst MeterRealTime { get; set; }
        public List<MBS_o_VoltageInstParam> VoltageList { get; set; } = new List<MBS_o_VoltageInstParam>();
        public List<MBS_o_CurrentInstParam> CurrentList { get; set; } = new List<MBS_o_CurrentInstParam>();
        public List<MBS_o_PhaseAngleInstParam> PhaseAngleList { get; set; } = new List<MBS_o_PhaseAngleInstParam>();
        public List<MBS_o_PowerFacterInstParam> PowerFacterList { get; set; } = new List<MBS_o_PowerFacterInstParam>();
        public List<MBS_o_THDInstParam> THDList { get; set; } = new List<MBS_o_THDInstParam>();
    }

    public class MBS_o_MDCEvents
    {
        public uint EventCount { get; set; }
        public int RelayNum { get; set; }
        public bool RelayOnOff { get; set; }
        public double PresentLoad { get; set; }
        public System.DateTime EventTime { get; set; }
    }

    public class MBS_o_MDCParameter
    {
        public float RisingDemand { get; set; }
        public float PredectiveDemand { get; set; }
        public float InstantLoad { get; set; }
        public float SuggestedLoad { get; set; }
        public int TimeLeft { get; set; }
        public float SpareCapacity { get; set; }
        /// <summary>
        /// Starts null, and its length is set by whoever assigns it; this class gives no meaning to
        /// any index.
        /// </summary>
        public bool[] RelayAndAlarmState { get; set; }
        public bool SetBitResultForRelay { get; set; }
    }

    public class MBS_o_MaxMinCurrentParam
    {
        public string ParamDescription { get; set; }
        /// <summary>
        /// Each max/min entry carries its own DateTime beside the value, so entries read together
        /// can hold different times.
        /// </summary>
        public System.DateTime CurrentDateTime { get; set; }
        public MBS_o_GlobalDeclaration.MaxMinCur CurrentType { get; set; }
        public string CurrentUnit { get; set; }
        public float CurrentValue { get; set; }
    }

    public class MBS_o_MaxMinFrequencyParam
    {
        public string ParamDescription { get; set; }
        public System.DateTime FrequencyDateTime { get; set; }
        public MBS_o_GlobalDeclaration.MaxMinFrequency FrequencyType { get; set; }
        public string FrequencyUnit { get; set; }
        public float FrequencyValue { get; set; }
    }

    public class MBS_o_MaxMinInstanceParam
    {
        /// <summary>
        /// One list per quantity, all starting empty; an empty list means nothing was added for
        /// that quantity.
        /// </summary>
        public List<MBS_o_MaxMinVoltParam> VoltageList { get; set; } = new List<MBS_o_MaxMinVoltParam>();
        public List<MBS_o_MaxMinCurrentParam> CurrentList { get; set; } = new List<MBS_o_MaxMinCurrentParam>();
        public List<MBS_o_MaxMinPowerParam> PowerList { get; set; } = new List<MBS_o_MaxMinPowerParam>();
        public List<MBS_o_MaxMinPowerFacterParam> PowerFactorList { get; set; } = new List<MBS_o_MaxMinPowerFacterParam>();
        public List<MBS_o_MaxMinFrequencyParam> FrequencyList { get; set; } = new List<MBS_o_MaxMinFrequencyParam>();
    }

    public class MBS_o_MaxMinPowerFacterParam
    {
        public string ParamDescription { get; set; }
        public System.DateTime PowerDateTime { get; set; }
        public MBS_o_GlobalDeclaration.MaxMinPowFactor PowerFacterType { get; set; }
        public string PowerFacterUnit { get; set; }
        public float PowerFacterValue { get; set; }
    }

    public class MBS_o_MaxMinPowerParam
    {
        public string ParamDescription { get; set; }
        public System.DateTime PowerDateTime { get; set; }
        public MBS_o_GlobalDeclaration.MaxMinPowerParameters PowerType { get; set; }
        public string PowerUnit { get; set; }
        public float PowerValue { get; set; }
    }

    public class MBS_o_MaxMinVoltParam
    {
        public string ParamDescription { get; set; }
        public System.DateTime VoltDateTime { get; set; }
        public MBS_o_GlobalDeclaration.MaxMinVolt VoltageType { get; set; }
        public string VoltageUnit { get; set; }
        public float VoltageValue { get; set; }
    }

    public class MBS_o_MeterGeneralInformation
    {
        public string SerialNumber { get; set; }
        public string ProductCode { get; set; }
        public int ModbusID { get; set; }
        public int ModbusVersion { get; set; }
        public int ModbusRevision { get; set; }
        public string MeterSoftwareName { get; set; }
        public string FirmwareNameModule1 { get; set; }
        public string FirmwareNameModule2 { get; set; }
        public string ExternalModule { get; set; }
        public float LedPulseRate { get; set; }
    }

    public class MBS_o_MeterRealTimeInst
    {
        public System.DateTime MeterTimeValue { get; set; }
    }

    public class MBS_o_MeterTemperature
    {
        public string ParamDescription { get; set; }
        public string TempUnit { get; set; }
        public float TempValue { get; set; }
    }

    public class MBS_o_ModbusCommunication
    {
        public int ModbusID { get; set; }
    }

    public class MBS_o_OnOffHistoryParams
    {
        /// <summary>
        /// MBS_o_OnOffHistoryParams and MBS_o_OnOffRecentParams have identical members but are
        /// distinct types, so an instance of one cannot go into the other's list without copying.
        /// </summary>
        public MBS_o_GlobalDeclaration.OnOffParams OnoffType { get; set; }
        public int Hours { get; set; }
        public int Minutes { get; set; }
    }

    public class MBS_o_OnOffInfo
    {
        /// <summary>
        /// One time stamp for the whole object, not one per entry in either list.
        /// </summary>
        public System.DateTime HistoryDateTime { get; set; }
        public List<MBS_o_OnOffRecentParams> OnOffRecentParamList { get; set; } = new List<MBS_o_OnOffRecentParams>();
        public List<MBS_o_OnOffHistoryParams> OnOffHistoryParamList { get; set; } = new List<MBS_o_OnOffHistoryParams>();
    }

    public class MBS_o_OnOffRecentParams
    {
        public MBS_o_GlobalDeclaration.OnOffParams OnoffType { get; set; }
        public int Hours { get; set; }
        public int Minutes { get; set; }
    }

    public class MBS_o_PhaseAngleInstParam
    {
        public string ParamDescription { get; set; }
        public MBS_o_GlobalDeclaration.PhaseAngle PhaseAngleType { get; set; }
        public string PhaseAngleUnit { get; set; }
        public float PhaseAngleValue { get; set; }
    }

    public class MBS_o_PowerFacterInstParam
    {
        public string ParamDescription { get; set; }
        public MBS_o_GlobalDeclaration.PowerFactor PowerFactorType { get; set; }
        public string PowerFactorUnit { get; set; }
        public float PowerFactorValue { get; set; }
    }

    public class MBS_o_SystemConditions
    {
        /// <summary>
        /// Unlike the other list properties in this file, these two have no initializer and stay
        /// null until assigned, so readers must check for null.
        /// </summary>
        public List<MBS_o_GlobalDeclaration.Events> CurrentEvents { get; set; }
        public List<MBS_o_GlobalDeclaration.Events> LastOccurredEvents { get; set; }
        public System.DateTime LastEventsDateTime { get; set; }
    }

    public class MBS_o_THDInstParam
    {
        public string ParamDescription { get; set; }
        public MBS_o_GlobalDeclaration.THD THDType { get; set; }
        public string THDUnit { get; set; }
        public float THDValue { get; set; }
    }

    public class MBS_o_VoltageInstParam
    {
        public string ParamDescription { get; set; }
        public MBS_o_GlobalDeclaration.Voltage VoltageType { get; set; }
        public string VoltageUnit { get; set; }
        public float VoltageValue { get; set; }
    }

    /// <summary>Processor type of the Ethernet card; ConfigViewSPM holds one but reads nothing from it.</summary>
    public class MBS_o_ProcessorTypeInfo
    {
    }
}
