/*
 * Defines the constants and enumerations shared by the transducer configuration classes: version
 * codes, error codes, and coded values for measurement, wiring, outputs, supply, brand, hardware
 * and baud rate. Many members carry a Description attribute, which keeps display text apart from
 * the member name. GeneralConfig, InputOutputConfig and AnalogueOutputs store these enums, and
 * XmlSerializer writes the ones marked XmlElement by member name, not by number. Enum_Blocks lays
 * blocks end to end: FCP_BLOCK 7769 plus 7 gives FDCP_BLOCK_CH1 7776, and each channel plus 32
 * reaches the next id. COMMON 7840 plus 28 gives MODBUS_SETTINGS 7868, and that block's 4 reach
 * CH3 at 7872.
 */
using System;
using Evnevio.Mathematics;
using System.ComponentModel;

namespace PTransducer
{
    /// <summary>
    /// Holds the configuration version constants
    /// </summary>
    /// 
    public static class ConfigurationVersion
    {
        /// <summary>
        /// Version codes are four-character strings rather than numbers, matching the string type
        /// of GeneralConfig's configuration version properties.
        /// </summary>
        public const string Version00_00 = "0000";
        public const string Version00_01 = "0001";
    }
    /// <summary>
    /// Values start at 1, so a new AnalogueOutputs holds 0 in LineParameter, which matches no
    /// member until assigned. AnalogueOutputs saves this value by member name, so renaming a member
    /// changes the XML it writes.
    /// </summary>
    public enum Enum_LineParameter
    {
        [Description("L1")]
        PN_L1 = 1,
        [Description("L2")]
        PN_L2 = 2,
        [Description("L3")]
        PN_L3 = 3,

        [Description("L1-L2")]
        PP_L1L2 = 4,
        [Description("L2-L3")]
        PP_L2L3 = 5,
        [Description("L3-L1")]
        PP_L3L1 = 6,

        [Description("System")]
        System = 7,

        // For DC Channel
        [Description("External shunt")]
        External_Shunt = 8,
        [Description("Internal shunt")]
        Internal_Shunt = 9,
        [Description("Resistance")]
        Resistance = 10,
        [Description("NA")]
        NA = 11

    }


    /// <summary>
    /// No values are given, so members count up from None = 0 to BackwardCompatiblityWarning = 14.
    /// Inserting a member shifts every later value, and an unset field reads as None.
    /// </summary>
    public enum Enum_ErrorCode
    {
        None,
        ReadUnsuccessful,
        WriteUnsuccessful,
        InvalidCRC,
        EmptyField,
        DisConnected,
        CurruptData,
        InvalidResponse,
        CommunicationFailure,
        UnCompatibleXMLData,
        UnCompatibleConfiguredData,
        OldConfigViewError,
        NewFileOldConfigViewError,
        NewConfigurationOldFirmwareWarning,
        BackwardCompatiblityWarning
    }

    /// <summary>
    /// Each value equals the number in its Description, so a cast to int gives the range end, e.g.
    /// negTen gives -10. Enum.GetValues sorts by unsigned magnitude, so the negative members come
    /// after twenty.
    /// </summary>
    public enum Enum_OutputRangeValue
    {
        [Description("0")]
        zero = 0,
        [Description("1")]
        one = 1,
        [Description("-1")]
        negOne = -1,
        [Description("2")]
        two = 2,
        [Description("-2")]
        negTwo = -2,
        [Description("4")]
        four = 4,
        [Description("5")]
        five = 5,
        [Description("-5")]
        negFive = -5,
        [Description("10")]
        ten = 10,
        [Description("-10")]
        negTen = -10,
        [Description("20")]
        twenty = 20,
        [Description("-20")]
        negTwenty = -20
    }

    /// <summary>
    /// 0x4 is no function (PossibleError). None is 0x10, one past the largest type code 0xF.
    /// </summary>
    public enum Enum_FunctionType
    {
        /// <summary>
        /// Codes 0xA to 0xE have no member, so a raw code in that range casts to an unnamed value
        /// that Enum.IsDefined rejects.
        /// </summary>
        [Description("resistance")]
        Resistance = 0x0,
        [Description("voltage")]
        Voltage = 0x1,
        [Description("DC current")]
        DCCurrent = 0x2,
        [Description("frequency")]
        Frequency = 0x3,
        PossibleError = 0x4,
        [Description("current")]
        Current = 0x5,
        [Description("active power")]
        ActivePower = 0x6,
        [Description("reactive power")]
        ReactivePower = 0x7,
        [Description("power factor")]
        PowerFactor = 0x8,
        [Description("Apparent Power")]
        ApparentPower = 0x9,
        [Description("multi-function")]
        MultiFunction = 0xF,
        None = 0x10

    }

    /// <summary>
    /// No member is 0 and GeneralConfig leaves _outputType unset, so a new GeneralConfig holds 0
    /// here until assigned. Its OutputType is an XmlElement and is saved by member name.
    /// </summary>
    public enum Enum_OutputType
    {
        [Description("mA")]
        Current = 0x1,
        [Description("V")]
        Voltage = 0x2,
        [Description("mA & V both")]
        Both = 0x3
    }

    /// <summary>
    /// Codes run from 0x52 to 0x55 with None last, so the default 0 matches no member.
    /// </summary>
    public enum Enum_MeasurementType
    {
        [Description("Resistance")]
        ResistanceT = 0x52,
        [Description("Single-phase")]
        SinglePhase = 0x53,
        [Description("Three-phase")]
        ThreePhase = 0x54,
        None = 0x55
    }

    /// <summary>
    /// Each value equals its output count, so a cast to int gives the count itself: (int)Four is 4.
    /// </summary>
    public enum Enum_NoOfOutput
    {
        [Description("1 outputs")]
        One = 0x1,
        [Description("2 outputs")]
        Two = 0x2,
        [Description("4 outputs")]
        Four = 0x4,
        None = 0x5
    }

    /// <summary>
    /// InputOutputConfig saves OperationalFreq as an XmlElement, so Freq_50 is written by that name
    /// rather than as 1.
    /// </summary>
    public enum Enum_OperatingFreq
    {
        Freq_50 = 0x1,
        Freq_60 = 0x2,
        NA = 0x3,
    }

    /// <summary>
    /// Members are declared out of value order. Enum.GetValues lists them by value: SinglePhase,
    /// TwoElement, ThreeElement, TwoThreeWire, FourWire.
    /// </summary>
    public enum Enum_MeasuringMethod
    {
        [Description("4-wire system, 3-element")]
        ThreeElement = 0x2,
        [Description("3-wire system, 2-element")]
        TwoElement = 0x1,
        [Description("Single phase")]
        SinglePhase = 0x0,
        [Description("2-wire/ 3-wire system")]
        TwoThreeWire = 0x3,
        [Description("4-wire system")]
        FourWire = 0x4

    }

    /// <summary>
    /// Codes run without gaps from 0x1 to 0x10. 0x1 to 0x8 are phase wirings, and 0x9 to 0x10 come
    /// in 2/3-wire and 4-wire pairs per sensor type.
    /// </summary>
    public enum Enum_MeasuringMethodWithWiring
    {
        [Description("Single phase")]
        SinglePhaseL1 = 0x1,

        [Description("3-wire 2-element, asymmetric (D)")]
        TwoElementAsymmetricD = 0x2,

        [Description("3-wire 2-element, balanced U12,U23,L1")]
        TwoElementBalancedU12_U23_L1 = 0x3,
        [Description("3-wire 2-element, balanced U12, L1")]
        TwoElementBalancedU12_L1 = 0x4,
        [Description("3-wire 2-element, balanced U23, L1")]
        TwoElementBalancedU23_L1 = 0x5,
        [Description("3-wire 2-element, balanced U31, L1")]
        TwoElementBalancedU31_L1 = 0x6,

        [Description("4-wire 3-element, asymmetric (Y)")]
        ThreeElementAsymmetricY = 0x7,
        [Description("4-wire 3-element, balanced")]
        ThreeElementBalanced = 0x8,

        [Description("2-wire/ 3-wire, PT100")]
        TwoThreeWire_PT100 = 0x9,
        [Description("4-wire, PT100")]
        FourWire_PT100 = 0xA,
        [Description("2-wire/ 3-wire, PT500")]
        TwoThreeWire_PT500 = 0xB,
        [Description("4-wire, PT500")]
        FourWire_PT500 = 0xC,
        [Description("2-wire/ 3-wire, PT1000")]
        TwoThreeWire_PT1000 = 0xD,
        [Description("4-wire, PT1000")]
        FourWire_PT1000 = 0xE,
        [Description("2-wire/ 3-wire, RT(0 to 14 Kohm")]
        TwoThreeWire_RT_0_to_15Kohm = 0xF,
        [Description("4-wire, RT(0 to 14 Kohm)")]
        FourWire__RT_0_to_15Kohm = 0x10
    }

    /// <summary>
    /// By value the order is class1 (1), Pt2 (2), Pt5 (5), classOpen (7), None (8), not the
    /// declared order.
    /// </summary>
    public enum Enum_MeasurementAccuracy
    {
        [Description("class 0.2 accuracy")]
        Pt2 = 0x2,
        [Description("class 0.5 accuracy")]
        Pt5 = 0x5,
        [Description("class 1.0 accuracy")]
        class1 = 0x1,
        [Description("class 0.2-1.0 accuracy")]
        classOpen = 0x7,
        None = 0x8
    }

    /// <summary>
    /// None is 3, not 0, so an unset field holds 0, which is neither Read, Write nor None.
    /// </summary>
    public enum Enum_OperationType
    {
        Read = 1,
        Write = 2,
        None = 3
    }

    /// <summary>
    /// GeneralConfig starts _brandType at Secure, so a new GeneralConfig reports Secure until
    /// changed.
    /// </summary>
    public enum Enum_Brand
    {
        [Description("SECURE")]
        Secure = 0x1,
        [Description("TALSAVIA")]
        TALSAVIA = 0x2,
        None = 0x3,
    }

    /// <summary>
    /// Holds the HW Configuration
    /// </summary>
    public enum Enum_HWConfiguration
    {
        [Description("Default")]
        Default = 0x1,
        [Description("DC Current")]
        DC = 0x2,
        [Description("_3P")]
        _3P = 0x3,
        [Description("Resistance")]
        Resistance = 0x4,
        /// <summary>
        /// None has no explicit value and takes the next one, 0x5. GeneralConfig starts _hwConfig
        /// at Default (0x1).
        /// </summary>
        None
    }

    /// <summary>
    /// Output types of the PTransducer device
    /// </summary>
    public enum Enum_OutputFrame
    {
        /// <summary>
        /// Each value equals its frame number, 1 to 4.
        /// </summary>
        outputFrame1 = 0x1,
        outputFrame2 = 0x2,
        outputFrame3 = 0x3,
        outputFrame4 = 0x4
    }

    /// <summary>
    /// Configuration of the PTransducer device
    /// </summary>
    public enum Enum_Blocks
    {

        /// <summary>
        /// Holds the General config block
        /// </summary>
        GEN_BLOCK = 7680,

        /// <summary>
        /// Holds the General config block size
        /// </summary>
        GEN_BLOCK_SIZE = 12,

        /// <summary>
        /// Holds FCP Block that holds the Aux type and no. of outputs
        /// </summary>
        FCP_BLOCK = 7769,

        /// <summary>
        /// Holds the FCP block size
        /// </summary>
        FCP_BLOCK_SIZE = 7,

        /// <summary>
        /// Holds the FDCP channel block size
        /// </summary>
        FDCP_BLOCK_CH_SIZE = 32,

        /// <summary>
        /// Holds the FDCP channel1 block id
        /// </summary>
        FDCP_BLOCK_CH1 = 7776,

        /// <summary>
        /// Holds the FDCP channel2 block id
        /// </summary>
        FDCP_BLOCK_CH2 = 7808,

        /// <summary>
        /// Holds the FDCP channel3 block id
        /// </summary>
        FDCP_BLOCK_CH3 = 7872,

        /// <summary>
        /// Holds the FDCP channel4 block id
        /// </summary>
        FDCP_BLOCK_CH4 = 7904,

        /// <summary>
        /// Holds the FDCP common settings block size
        /// </summary>
        FDCP_BLOCK_COMMON_SIZE = 28,

        /// <summary>
        /// Holds the FDCP common settings block id
        /// </summary>
        FDCP_BLOCK_COMMON = 7840,

        /// <summary>
        /// Holds the FDCP common modbus settings block id
        /// </summary>
        FDCP_BLOCK_MODBUS_SETTINGS = 7868,

        /// <summary>
        /// Holds the FDCP common modbus settings block size
        /// </summary>
        FDCP_BLOCK_MODBUS_SETTINGS_SIZE = 4
    }

    /// <summary>
    /// Holds the auxiliary power supply type
    /// </summary>
    public enum Enum_AuxPowerSupply
    {
        /// <summary>
        /// Codes run from 6 to 9, so the default 0 names no member.
        /// </summary>
        [Description("high auxiliary supply")]
        High = 0x6,

        [Description("low auxiliary supply")]
        Low = 0x7,

        [Description("self powered")]
        Self = 0x8,
        None = 0x9
    }

    /// <summary>
    /// Holds the baudrate type
    /// </summary>
    public enum Enum_BaudRate
    {
        /// <summary>
        /// Values are codes, not rates: _9600 is 3, while InputOutputConfig.Baudrate stores the
        /// rate 9600 itself. Code 0x6 has no member.
        /// </summary>
        [Description("1200")]
        _1200 = 0x0,
        [Description("2400")]
        _2400 = 0x1,
        [Description("4800")]
        _4800 = 0x2,
        [Description("9600")]
        _9600 = 0x3,
        [Description("14400")]
        _14400 = 0x4,
        [Description("19200")]
        _19200 = 0x5,
        [Description("38400")]
        _38400 = 0x7
    }

    /// <summary>
    /// Holds the output measurand
    /// </summary>
    public enum Enum_Measurand
    {
        /// <summary>
        /// Values are device codes, not the declaration order: DCVoltage is 1 while Current is 6,
        /// and 0xB has no member. A new AnalogueOutputs holds 0 here until assigned.
        /// </summary>
        [Description("Current")]
        Current = 0x6,
        [Description("AC voltage")]
        Voltage = 0x5,
        [Description("Active power")]
        ActivePower = 0x7,
        [Description("Reactive power")]
        ReactivePower = 0x8,
        [Description("Apparent Power")]
        ApparentPower = 0x9,
        [Description("DC voltage")]
        DCVoltage = 0x1,
        [Description("DC current")]
        DCCurrent = 0x2,
        [Description("Resistance")]
        Resistance = 0x3,
        [Description("Frequency")]
        Frequency = 0x4,
        [Description("Power factor(P/S)")]
        PowerFactor = 0xA,
        [Description("Load Power factor")]
        LoadPowerFactor = 0xC,
        [Description("Remote Control")]
        RemoteControl = 0xD,
        None = 0xE
    }
}
