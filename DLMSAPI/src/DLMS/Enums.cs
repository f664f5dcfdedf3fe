namespace DLMS
{
    /// <summary>
    /// Results of the client calls, returned cast to byte. OK is 0. The others sit apart from the
    /// DLMS data-access results (1 to 18, 250) that GET/SET/ACTION pass on unchanged and from the
    /// call-result codes 101 to 116 of DLMSClassConstants; HDLC_TIMEOUT is RESPONSE_TIMEOUT.
    /// </summary>
    public enum Errors
    {
        OK = 0,
        HDLC_TIMEOUT = DLMSClassConstants.RESPONSE_TIMEOUT,
        DATA_ACCESS_ERR = 117,
        OBISCODE = 118,
        SNRM_FAIL = 119,
        TCP_FAIL = 120,
        TCP_REQUEST_TIMEDOUT = 121
    }

    /// <summary>
    /// Codes the callers compare with the byte results of SecureDLMSClient. Data-access results
    /// are the DLMS values the meter answers; a failed HLS challenge check is DATA_ACCESS_ERR,
    /// which DoHandShaking returns for it.
    /// </summary>
    public enum DlmsErrorCode
    {
        NoError = (int)Errors.OK,
        ReadWriteDenied = DLMSClassConstants.RC_READ_WRITE_DENIED,
        DataUnavailable = DLMSClassConstants.RC_OBJECT_UNAVAILABLE,
        AccessMode = DLMSClassConstants.RC_SCOPE_OF_ACCESS_VIOLATED,
        /// <summary>
        /// The meter refused the client's HLS reply (action result other-reason).
        /// </summary>
        FatalDlmsDycryptionErrorFromModule = DLMSClassConstants.RC_OTHER_REASON,
        ClientAndServerChallengeMismatch = (int)Errors.DATA_ACCESS_ERR
    }

    /// <summary>
    /// Results the connection controller returns to its callers as int. Success is 0.
    /// </summary>
    public enum ReadWriteError
    {
        Success = 0,
        GET_OBIS_FAIL = 1,
        SET_OBIS_FAIL = 2,
        READING_REQUIREMENT_EMPTY = 3,
        READ_CONFIGURATION_FAIL = 4,
        READWRITE_DENIED = 5,
        OBIS_NOT_FOUND_FAIL = 6,
        DOWNLOAD_CONFIGURATION_FAIL = 7,
        ACCESS_MODE = 8,
        DLMS_HANDSHAKING_FAIL = 9,
        DLMS_AUTHENTICATION_FAIL = 10,
        CORRUPTED_BILLING_DATA = 11
    }

    public enum DLMSReadWriteStatus
    {
        OBIS_NOT_FOUND_FAIL = (int)ReadWriteError.OBIS_NOT_FOUND_FAIL
    }

    /// <summary>
    /// Link framing. Serial, emulator and the TCP gateway carry HDLC frames; TCPCONNECTION carries
    /// the DLMS TCP wrapper. eOPTICAL is the callers' name for the first, eTCPIP and eTCP for the
    /// second.
    /// </summary>
    public enum ConnectionTypeDLMS
    {
        SERIALCONNECTION,
        TCPCONNECTION,
        EMULATORCONNECTION,
        eTCPIP_GATEWAY,
        eOPTICAL = SERIALCONNECTION,
        eTCPIP = TCPCONNECTION,
        eTCP = TCPCONNECTION
    }

    /// <summary>
    /// Reading sessions; the values are the SessionID column of the reading rows (load survey 3,
    /// billing 2, energy 1; the last two are guesses).
    /// </summary>
    public enum Session
    {
        Instantaneous = 1,
        BILLING = 2,
        LoadSurvey = 3,
        OBJECT_INFO_READING = 5,
        ALL_MD_TS_DATA_SWITCH_BILLING_SCALER = 6,
        LOAD_SURVEY = LoadSurvey
    }

    /// <summary>
    /// Authentication mechanism written to auth_mech: none, low (password), high (AES challenge).
    /// MaonPublicKey is a key-based password level that gets no default key.
    /// </summary>
    public enum DLMSPasswordLevel
    {
        ePasswordLevel0 = DLMSClassConstants.LOWEST_LEVEL_AUTH_MECH,
        ePasswordLevel1 = DLMSClassConstants.LOW_LEVEL_AUTH_MECH,
        ePasswordLevel2 = DLMSClassConstants.HIGH_LEVEL_AUTH_MECH,
        MaonPublicKey = 3
    }

    /// <summary>
    /// OperationMode of the OBIS code rows: get 1, set 2.
    /// </summary>
    public enum OBISCode_CommunicationType
    {
        DLMS_READ_COMMAND = 1,
        DLMS_WRITE_COMMAND = 2
    }

    public enum C_CLASS_ID
    {
        DlmsClockId = DLMSClassConstants.CLOCK_CLASS_ID,
        IPv4Setup = DLMSClassConstants.ETHERNET_SETTING_CLASS_ID
    }

    public enum ClassIDs
    {
        DATA = DLMSClassConstants.DATA_CLASS_ID,
        SCRIPT = DLMSClassConstants.SCRIPT_CLASS_ID
    }

    public enum Clock_Attributes
    {
        CLOCK_TIME = DLMSClassConstants.CLOCK_ATTR_ID
    }

    public enum C_Profile_Attributes
    {
        PROFILE_SORT_METHOD = DLMSClassConstants.PROFILE_ATTR_ID_SORT_METHOD
    }

    public enum IPv4Setup_Attributes
    {
        IPV4SETUP_IPAddress = DLMSClassConstants.ETHERNET_SETTING_ATTR_ID_IP_ADDRESS,
        IPV4SETUP_SubnetMask = DLMSClassConstants.ETHERNET_SETTING_ATTR_ID_SUBNET_MASK,
        IPV4SETUP_GatewayIPAddress = DLMSClassConstants.ETHERNET_SETTING_ATTR_ID_DEFAULT_GATEWAY
    }

    /// <summary>
    /// DLMS data type tags (VARVALUE.valType).
    /// </summary>
    public enum DataType
    {
        DT_OCTET_STRING = DLMSClassConstants.DT_OCTET_STRING,
        DT_STRING = DLMSClassConstants.DT_ASCII_STRING,
        dtUnsignedLngShrt = DLMSClassConstants.DT_LONG_UNSIGNED
    }

    /// <summary>
    /// Interface class ids.
    /// </summary>
    public enum HEXCONSTANTS
    {
        Data = DLMSClassConstants.DATA_CLASS_ID,
        Register = DLMSClassConstants.REG_CLASS_ID,
        ExtRegister = DLMSClassConstants.EXTENDED_REG_CLASS_ID,
        Profile = DLMSClassConstants.PROFILE_CLASS_ID,
        Clock = DLMSClassConstants.CLOCK_CLASS_ID
    }

    public enum DATA_ATTRIBUTE_ID
    {
        VALUE = DLMSClassConstants.DATA_ATTR_ID_VALUE
    }

    public enum REGISTER_ATTRIBUTE_ID
    {
        VALUE = DLMSClassConstants.REG_ATTR_ID_VALUE,
        SCALER_UNIT = DLMSClassConstants.REG_ATTR_ID_SCALER_UNIT
    }

    public enum EXTREGISTER_ATTRIBUTE_ID
    {
        VALUE = DLMSClassConstants.EXTENDED_REG_ATTR_ID_VALUE,
        SCALER_UNIT = DLMSClassConstants.EXTENDED_REG_ATTR_ID_SCALER_UNIT,
        CAPTURE_TIME = DLMSClassConstants.EXTENDED_REG_ATTR_ID_CAPTURE_TIME
    }

    public enum PROFILE_ATTRIBUTE_ID
    {
        BUFFER = DLMSClassConstants.PROFILE_ATTR_ID_BUFFER,
        CAPTURE_OBJECT = DLMSClassConstants.PROFILE_ATTR_ID_CAPTURE_OBJECTS
    }

    public enum CLOCK_ATTRIBUTE_ID
    {
        TIME = DLMSClassConstants.CLOCK_ATTR_ID
    }

    public static class Enums_DLMS
    {
        /// <summary>
        /// DLMS unit codes (the same numbers as DataStructure.UNIT_ENUM). VArh is the
        /// apparent-energy code, varh the reactive-energy one.
        /// </summary>
        public enum UnitCode
        {
            Months = (int)DataStructure.UNIT_ENUM.MONTH,
            Weeks = (int)DataStructure.UNIT_ENUM.WEEK,
            Days = (int)DataStructure.UNIT_ENUM.DAY,
            Hours = (int)DataStructure.UNIT_ENUM.HOUR,
            Minutes = (int)DataStructure.UNIT_ENUM.MINUTE,
            Seconds = (int)DataStructure.UNIT_ENUM.SECOND,
            DegreeC = (int)DataStructure.UNIT_ENUM.TEMPERATURE_DEG,
            W = (int)DataStructure.UNIT_ENUM.ACTIVE_POWER_W,
            VA = (int)DataStructure.UNIT_ENUM.APPARENT_POWER_VA,
            var = (int)DataStructure.UNIT_ENUM.REACTIVE_POWER_VAR,
            Wh = (int)DataStructure.UNIT_ENUM.ACTIVE_ENERGY_WH,
            VArh = (int)DataStructure.UNIT_ENUM.APPARENT_ENERGY_VAH,
            varh = (int)DataStructure.UNIT_ENUM.REACTIVE_ENERGY_VARH,
            A = (int)DataStructure.UNIT_ENUM.CURRENT_A,
            C = (int)DataStructure.UNIT_ENUM.ELECTRIC_CHARGE_C,
            V = (int)DataStructure.UNIT_ENUM.VOLTAGE_V,
            Vm = (int)DataStructure.UNIT_ENUM.ELECTRIC_FIELD_STRENGTH_VM,
            F = (int)DataStructure.UNIT_ENUM.CAPACITY_F,
            OHM = (int)DataStructure.UNIT_ENUM.RESISTANCE_O,
            OHM_M2_Per_M = (int)DataStructure.UNIT_ENUM.RESISTIVITY,
            H = (int)DataStructure.UNIT_ENUM.INDUCTIVITY_H,
            Hz = (int)DataStructure.UNIT_ENUM.FREQUENCY_H
        }
    }

    /// <summary>
    /// EN 50160 quality parameters, in the column order of the quality logger profiles.
    /// </summary>
    public enum EN50160_Parameter
    {
        PowerFrequency,
        SupplyVoltageVariation,
        Flicker,
        VoltageUnbalance,
        HarmonicVoltageTHD,
        VoltageSag,
        VoltageSwell,
        VoltageInterruption
    }

    /// <summary>
    /// Parameters of the PQ fixed logger, in its column order.
    /// </summary>
    public enum PQLoggerParameter
    {
        VoltageL1,
        VoltageL2,
        VoltageL3,
        CurrentL1,
        CurrentL2,
        CurrentL3,
        PowerFactor,
        Frequency
    }

    public enum MeterVoltageType
    {
        LowVoltage,
        MediumVoltage,
        HighVoltage
    }
}
