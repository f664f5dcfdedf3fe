namespace VelriNex.ConfigurationData
{
    // Codes of the configuration model. Where the code beside them shows a number (a bit the
    // decoders test, a section or limit number the providers pass, a comment with an example),
    // that number is used. The other codes are written here only, with numbers no other code of
    // the same kind uses; the configuration database must use the same numbers.

    /// <summary>
    /// Connection used to reach the meter. The settings screen writes the CT_ names, the
    /// connection controllers test OPTICAL and TCPIP, so the names of one kind of link share a
    /// number.
    /// </summary>
    public enum eConnectionType
    {
        Serial = 0,
        OPTICAL = 0,
        CT_Serial = 0,
        TCPIP = 1,
        NetworkConnection = 1,
        CT_Network = 1,
        MODEM = 2,
        Modem = 2
    }

    /// <summary>
    /// Product of the meter. Bit 5 of the variant byte selects APEX_200 (PACT1000), otherwise the
    /// product is Prometer100 (PROMETER_100). Apex150 is 2, as the packing of the DLMS variant
    /// (product code above the five variant bits) gives 64 for it.
    /// </summary>
    public enum ProductCode
    {
        Prometer100 = 0,
        PROMETER_100 = 0,
        APEX_200 = 1,
        PACT1000 = 1,
        Apex150 = 2,
        Apex100 = 3,
        PROMETER_V12 = 4,
        PROMETER_V014 = 5
    }

    /// <summary>
    /// Variant of the meter. Normal, IO and NSE are the variant bits 0 and 1 of the variant byte
    /// (none, bit 0, bit 1). The transformer meter with disabled IO is variant 2, the variant the
    /// IO screens test together with IO variant 9. Values stay below 32, the five bits the
    /// factory file keeps for the variant.
    /// </summary>
    public enum MeterVariantCode
    {
        Normal = 0,
        Advance = 0,
        IO = 1,
        NSE = 2,
        eTRANSFORMER_METER = 2,
        THREE_WIRE_WITH_DISABLED_IO = 2,
        Solo = 3,
        ESeries = 4,
        ASeries = 5,
        _100S = 6,
        Benchmark = 7,
        LowVarient = 8,
        STANDARD = 9,
        Pro_Q_A1800 = 10,
        Pro_Q_A1809_WPS = 11,
        Pro_Q_Std = 12,
        BM_CL = 13,
        Non_Communicable = 14,
        C370 = 15,
        // The variant whose DLMS meters keep no second load survey logger (039 AssignLoadSurveySection).
        AntiTheft = 16
    }

    /// <summary>
    /// IO variant codes of the IO definition section; 9 is the variant with disabled IO pins.
    /// </summary>
    public enum Cfg_IOVariantCode
    {
        IOWithDisabled = 9
    }

    /// <summary>
    /// DLMS meter type numbers, compared with Cfg_MasterData.DLMSMeterType (the database's meter
    /// type) in switches on that int, hence constants. 0 to 4 are the meter types the header
    /// decoder tells apart: 0 and 2 carry a sub product, 3 the summation type, 4 the billing
    /// date invoke.
    /// </summary>
    public static class DLMSMeterType
    {
        public const int NONE = 0;
        public const int GENUS_INTERFACE2 = 1;
        public const int META2 = 2;
        public const int META = 3;
        public const int GENUS_INTERFACE7 = 4;

        public const int Relay = 21;
        public const int LTCT = 22;
        public const int LTPoly = 23;
        public const int LTIR = 24;
    }

    /// <summary>
    /// Meter types whose button section starts with one push button.
    /// </summary>
    public static class DLMSMeterTypeEnum
    {
        public const int SP = 31;
        public const int DP = 32;
        public const int T3 = 33;
    }

    /// <summary>
    /// Meter types of the communication and IO option providers (pulse, battery, physical ID
    /// and Modbus limits): the DLMS meter types 1 to 4, for which 034's IO screen shows the
    /// pulse weight and offset limits these types load (Union, with channels B and C, is the
    /// ProQ's type 4).
    /// </summary>
    public enum Cfg_DLMSMeterType
    {
        Secure = 1,
        FeatureSecure = 2,
        BasicSecure = 3,
        Union = 4
    }

    /// <summary>
    /// Meter types the load survey screen treats apart.
    /// </summary>
    public enum eOSType
    {
        CT = 51,
        DEG = 52,
        EV = 53,
        RM = 54
    }

    /// <summary>
    /// Logical section numbers (LogicalSectionMstRefNo) of the sections the option providers
    /// look up by name; the other providers pass the same numbers as literals.
    /// </summary>
    public enum Cfg_SectionID
    {
        GComms = 4,
        Holiday = 6,
        IO = 9
    }

    /// <summary>
    /// Struct section numbers of the same sections (general comms 14, holiday dates 4, IO
    /// definition 7).
    /// </summary>
    public enum Cfg_SectionOptionID
    {
        GComms = 14,
        Holiday = 4,
        IO = 7
    }

    /// <summary>
    /// Limit numbers (LimitRecord.FLimitNo). The MD and rate register maxima are the limits 3
    /// and 2 the tariff section reads, the Modbus ID limit is 55 as for the summator, and the
    /// time sync limits are 62 and 63 as for IEC 61850.
    /// </summary>
    public enum Cfg_LimitOptionID
    {
        HolidayDatesNoofDayTypes = 1,
        MaxRateRegisters = 2,
        MaxMDRegisters = 3,
        HolidayDatesDayTypeLimit = 13,
        HolidayDatesNoofDatesLimit = 14,
        ModbusIDLimit = 55,
        NTPTimeSynIntervalLimit = 62,
        UTCTimeOffsetLimit = 63,
        MaxIOOutput = 81,
        MaxIOInput = 82,
        MaxIOConfigurable = 83,
        IOPulseWeightLimit = 84,
        IOPulseOffsetLimit = 85,
        BatteryModeLimit = 86,
        PhysicalIDLimit = 87
    }

    /// <summary>
    /// Limit numbers of the load survey harmonics.
    /// </summary>
    public enum Cfg_LimitTypes
    {
        HarmonicsVoltage = 88,
        IntraHarmonicsCurrent = 89
    }

    /// <summary>
    /// Keys matched with Cfg_Parameters.FDefaultBehaviour to find the default protocol, baud
    /// rate and comm module of a channel: channel A 1, B 2, C 3, TCP1 4, TCP2 5, TCP 6.
    /// </summary>
    public enum Cfg_SubOptionID
    {
        ProtocolChnA = 1,
        ProtocolChnB = 2,
        ProtocolChnC = 3,
        ProtocolChnTCP1 = 4,
        ProtocolChnTCP2 = 5,
        ProtocolChnTCP = 6,
        BaudRateChnA = 1,
        BaudRateChnB = 2,
        BaudRateChnC = 3,
        CommModuleChnB = 2,
        CommModuleChnC = 3
    }

    /// <summary>
    /// Hardware security level; None is the "default, no security" level.
    /// </summary>
    public enum Cfg_SecurityLevel
    {
        None = 0
    }

    public enum HWSecurityLevel
    {
        DefaultHasNoSecurity = 0
    }

    /// <summary>
    /// Sub product type numbers (FSubProductTypeID); the feeder is 2 as in the sub product list.
    /// </summary>
    public enum SubProducts
    {
        SMFeeder = 2
    }

    public enum Cfg_SubProductType
    {
        GSM = 3
    }

    /// <summary>
    /// Protocol (comms mode) codes of a channel: 3 is the mode with a bus address (physical
    /// ID), 4 the mode with a Modbus ID, 0 an unknown or disabled protocol.
    /// </summary>
    public enum CommsModeCode
    {
        Disable = 0,
        Enable = 1,
        LOV = 2,
        ModbusSlave = 3,
        ModbusMaster = 4
    }

    /// <summary>
    /// Comm module codes of channels B and C: 0 no module, 4 the unnamed module, 5 the RS485
    /// feeder module, 6 the RS485 summator module.
    /// </summary>
    public enum CommsModuleCode
    {
        Disable = 0,
        LOV = 4,
        EnableWithProMode = 5,
        ModbusMaster = 6
    }

    /// <summary>
    /// Channel numbers passed to the comm module name look-up: channels B and C are serial, 3
    /// the Ethernet port.
    /// </summary>
    public enum ModuleType
    {
        RS232 = 1,
        TCP = 3
    }

    /// <summary>
    /// Family type ids (FFamilyTypeID). Primax is a guess in the same block: 040's general comms
    /// section counts its bus address entries in bytes for this family.
    /// </summary>
    public enum ProductFamilyType
    {
        SL7000 = 61,
        Primax = 62
    }

    public enum ProductSubType
    {
        ST7510 = 71
    }

    /// <summary>
    /// Section numbers of the tariff sections read and written on their own: the logical section
    /// numbers the controller's read and write take (042 LogicalSectionOrder, GCOMMS = 4).
    /// </summary>
    public enum TARCode
    {
        GeneralComms = 4
    }

    /// <summary>
    /// Struct type identifier of the configuration header.
    /// </summary>
    public enum ConfigDataIdentifier
    {
        ConfigHeader = 1
    }

    /// <summary>
    /// Family identifier of a meter with no known processor (family 53).
    /// </summary>
    public enum E_ProcessorType
    {
        UnknownType = 53
    }

    /// <summary>
    /// Billing apply type code of monthly billing dates (1 and 2 are every year and selected
    /// year, see Cfg_BillingData.BillingApplyType).
    /// </summary>
    public enum ApplyType
    {
        ApplyEveryMonth = 3
    }

    /// <summary>
    /// Value of Cfg_PowerQualityEN50160.PQReportEnable when the weekly report is on.
    /// </summary>
    public enum PowerQualityReportTypeCode
    {
        Weekly = 1
    }

    public enum EnergyFlow_Direction
    {
        Import = 0
    }

    public enum IL_ComputationMethod
    {
        FromBilling = 0
    }
}
