/*
 * Data classes that the TAR serialiser in ELT_Cfg_c_ConfigurationFile walks by reflection. The
 * root holds two header values and one property per section. Every nested class is written as a
 * presence byte followed by its settable properties in declaration order. Reordering, adding or
 * retyping a property therefore changes the bytes and makes previously written TARs read wrongly.
 * Only int, long, bool, float, DateTime, string, byte[], generic lists and classes with a
 * parameterless constructor have their own encoding.
 */
using System.Collections.Generic;

namespace ESL.EliteConfigLibrary
{
    /// <summary>
    /// Product_ID and InvokeTariff go into the TAR header; every other property is a section looked
    /// up by name from the Sections table, so renaming one needs the same change there. No property
    /// here has an initializer, so sections missing from a file stay null.
    /// </summary>
    public class ELT_Cfg_o_MainConfigData
    {
        /// <summary>
        /// Stored as 3 ASCII characters, padded with spaces when written and trimmed when read.
        /// </summary>
        public string Product_ID { get; set; }
        /// <summary>
        /// Section 1: a 2-byte UTF-8 byte count and then the bytes, with no presence byte because
        /// it is a string.
        /// </summary>
        public string ConfigName { get; set; }
        public ELT_Cfg_o_EnergyDefinitions EnergyDef { get; set; }
        public ELT_Cfg_o_MaxDemand MaxDemand { get; set; }
        public ELT_Cfg_o_EnergySnapshots EgySnapshots { get; set; }
        public ELT_Cfg_o_LoadSurvey LoadSurvey { get; set; }
        public ELT_Cfg_o_MetrologicalLED MetroLED { get; set; }
        public ELT_Cfg_o_BillingDates BillingDates { get; set; }
        public ELT_Cfg_o_DSTDefinition DSTDefinitions { get; set; }
        public ELT_Cfg_o_DisplayConfigs DisplayConfigs { get; set; }
        public ELT_Cfg_o_ModuleConfiguration ModuleConfig { get; set; }
        public ELT_Cfg_o_ModbusSettings ModbusSettings { get; set; }
        public int InvokeTariff { get; set; }
    }

    public class ELT_Cfg_o_EnergyDefinitions
    {
        /// <summary>
        /// A new instance writes a count of 0 rather than FFFF, because the list starts empty.
        /// </summary>
        public List<ELT_Cfg_o_EnergyRegisterChannels> SelectedEnergies { get; set; } = new List<ELT_Cfg_o_EnergyRegisterChannels>();
    }

    /// <summary>
    /// Each item takes a presence byte, five ints of 4 bytes each and two strings of 2 bytes plus
    /// their UTF-8 bytes. With empty Code and Description that is 1 + 20 + 4 = 25 bytes.
    /// </summary>
    public class ELT_Cfg_o_EnergyRegisterChannels
    {
        public int Index { get; set; }
        public int Annunciator { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public int ModbusBitMask { get; set; }
        public int TypeCategory { get; set; }
        public int ClassType { get; set; }
    }

    public class ELT_Cfg_o_MaxDemand
    {
        /// <summary>
        /// Size of this section: presence 1, Dip 4, two bools at 1 each, SlidingPeriod 4, list
        /// count 2 and 4 bytes per index. With three indexes that is 25 bytes, so it fits in one
        /// record.
        /// </summary>
        public int Dip { get; set; }
        public bool FixedType { get; set; }
        public bool SlidingType { get; set; }
        public int SlidingPeriod { get; set; }
        public List<int> IndexValue { get; set; } = new List<int>();
    }

    public class ELT_Cfg_o_EnergySnapshots
    {
        /// <summary>
        /// Written as 8 big-endian bytes.
        /// </summary>
        public long MinutesSinceMidnight { get; set; }
        public List<int> IndexValue { get; set; } = new List<int>();
    }

    public class ELT_Cfg_o_LoadSurvey
    {
        public int EnergyCount { get; set; }
        public int Sip { get; set; }
        public bool FixedType { get; set; }
        public bool SlidingType { get; set; }
        public int Ssp { get; set; }
        /// <summary>
        /// This property has no initializer, so a new instance writes length FFFF here and reads
        /// back null. The lists below start empty and write a count of 0 instead.
        /// </summary>
        public byte[] LSEnergyBitMask { get; set; }
        public List<ELT_Cfg_o_InstParameters> InstParamList { get; set; } = new List<ELT_Cfg_o_InstParameters>();
        public List<ELT_Cfg_o_NonElecInputsSurvey> NonElecParamList { get; set; } = new List<ELT_Cfg_o_NonElecInputsSurvey>();
    }

    public class ELT_Cfg_o_InstParameters
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public int ModbusBitMask { get; set; }
        public string InstLoggingType { get; set; }
    }

    public class ELT_Cfg_o_NonElecInputsSurvey
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public int ModbusBitMask { get; set; }
        public string NonElecLoggingType { get; set; }
    }

    public class ELT_Cfg_o_MetrologicalLED
    {
        /// <summary>
        /// Each of these strings is a 2-byte UTF-8 byte count and then the bytes; a null string is
        /// written as FFFF and reads back null.
        /// </summary>
        public string ID { get; set; }
        public string Code { get; set; }
        public string LEDMaskCode { get; set; }
    }

    public class ELT_Cfg_o_BillingDates
    {
        public int NoOfBillDates { get; set; }
        public int MaximumBillDatesSupported { get; set; }
        public bool RemoveBillingDates { get; set; }
        /// <summary>
        /// Each date takes 7 bytes and each bool 1 byte, after the list's 2-byte count.
        /// </summary>
        public List<System.DateTime> DateTimeValue { get; set; } = new List<System.DateTime>();
        public List<int> DayOfWeek { get; set; } = new List<int>();
        public List<bool> EveryYear { get; set; } = new List<bool>();
        public List<bool> ExactDate { get; set; } = new List<bool>();
    }

    public class ELT_Cfg_o_DSTDefinition
    {
        public int DefinitionNumber { get; set; }
        public bool RemoveDST { get; set; }
        public List<System.DateTime> DSTDate { get; set; } = new List<System.DateTime>();
        public List<int> BaseTime { get; set; } = new List<int>();
        /// <summary>
        /// A null item in this list is written as FFFF and reads back as null.
        /// </summary>
        public List<string> Offset { get; set; } = new List<string>();
    }

    public class ELT_Cfg_o_DisplayConfigs
    {
        public int DispOnTimeOut { get; set; }
        public int DispOffTimeOut { get; set; }
        public int DispOnAutoTimeOut { get; set; }
        public int DispScrolling { get; set; }
        public int ManualIndex { get; set; }
        public int FavouriteIndex { get; set; }
        public List<int> DispGroup { get; set; } = new List<int>();
        public List<int> DispItemNum { get; set; } = new List<int>();
    }

    public class ELT_Cfg_o_ModbusSettings
    {
        /// <summary>
        /// This section is 9 bytes: a presence byte and two 4-byte ints. With the 3-byte record
        /// header that makes one 12-byte record.
        /// </summary>
        public int ModbusID { get; set; }
        public int ModbusBaudRate { get; set; }
    }

    public class ELT_Cfg_o_ModuleConfiguration
    {
        /// <summary>
        /// A null item in these lists writes presence byte 0 and reads back as null.
        /// </summary>
        public List<ELT_Cfg_o_ModuleCardInfo> ModuleCardInfo { get; set; } = new List<ELT_Cfg_o_ModuleCardInfo>();
        public List<ELT_Cfg_o_AnalogOutput> AnalogOutputs { get; set; } = new List<ELT_Cfg_o_AnalogOutput>();
        public List<ELT_Cfg_o_CounterPulseInput> CounterPulseInputs { get; set; } = new List<ELT_Cfg_o_CounterPulseInput>();
        public List<ELT_Cfg_o_PulseOutput> PulseOutputs2 { get; set; } = new List<ELT_Cfg_o_PulseOutput>();
        public List<ELT_Cfg_o_AlarmAndControlOutput> AlarmAndControlOutput { get; set; } = new List<ELT_Cfg_o_AlarmAndControlOutput>();
    }

    public class ELT_Cfg_o_ModuleCardInfo
    {
        public int SlotNum { get; set; }
        public int ModuleCardNum { get; set; }
    }

    public class ELT_Cfg_o_AnalogOutput
    {
        public int OutputNum { get; set; }
        public int ParameterType { get; set; }
        public float LowerLimit { get; set; }
        public float UpperLimit { get; set; }
    }

    public class ELT_Cfg_o_CounterPulseInput
    {
        public int InputNum { get; set; }
        public int Identifier { get; set; }
    }

    public class ELT_Cfg_o_PulseOutput
    {
        public int OutputNum { get; set; }
        public int ChannelNum { get; set; }
        public int Identifier { get; set; }
        public int Multiplier { get; set; }
    }

    public class ELT_Cfg_o_AlarmAndControlOutput
    {
        /// <summary>How the controller's outputs act (value a guess).</summary>
        public enum MDCMode
        {
            /// <summary>
            /// Not written to the TAR: Fields takes only properties, and no property here has this
            /// type.
            /// </summary>
            AlarmAndControlMode = 0
        }

        public int OutputNum { get; set; }
        /// <summary>
        /// Each string in this class costs at least 2 bytes, even when it is empty or null.
        /// </summary>
        public string Definition { get; set; }
        public int ChannelDef { get; set; }
        public string EnergyType { get; set; }
        public string EnergyUnit { get; set; }
        public string ContractDemand { get; set; }
        public string Mode { get; set; }
        public string ShiftCounts { get; set; }
        public int ShiftColumnCount { get; set; }
        public string TripCounts { get; set; }
        public string RelayActivation { get; set; }
        public string Hysterisis { get; set; }
        public string AveragingPeriod { get; set; }
        public int Fraction { get; set; }
        /// <summary>
        /// Nested three levels deep: each shift writes its presence byte, an int, two floats, and
        /// then its own list of trip circuits.
        /// </summary>
        public List<ELT_Cfg_o_ShiftInfo> Shift_Info { get; set; } = new List<ELT_Cfg_o_ShiftInfo>();
    }

    public class ELT_Cfg_o_ShiftInfo
    {
        public int TODEndTimes { get; set; }
        /// <summary>
        /// Written as its 4-byte IEEE bit pattern, big-endian.
        /// </summary>
        public float AllowedDemand { get; set; }
        public float AlarmLimit { get; set; }
        public List<ELT_Cfg_o_TripCircuitInfo> TripCircuitInfo { get; set; } = new List<ELT_Cfg_o_TripCircuitInfo>();
    }

    public class ELT_Cfg_o_TripCircuitInfo
    {
        /// <summary>
        /// Each circuit is 9 bytes: presence 1, float 4 and int 4.
        /// </summary>
        public float CircuitLimit { get; set; }
        public int Priority { get; set; }
    }
}
