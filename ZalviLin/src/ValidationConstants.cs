namespace ZalviLin
{
    // Constants of the section validators. Values come from this assembly where the meaning
    // matches (section numbers from ConstantDeclaration.SectionNames, result texts from
    // ConstantDeclaration.ResultCodes, I/O functions from ConstantDeclaration.IOFunctionCode);
    // the rest are guesses, distinct within each type.

    /// <summary>
    /// Struct section numbers the validators are chosen by (the screens pass a section's struct
    /// number, and 46 and 101 as literals). eSecEnergy is compared with a logical section number.
    /// </summary>
    public enum ESectionNumber
    {
        eSecNoConfiguraionName = (int)ConstantDeclaration.SectionNames.CONFIGURATIONNAME,
        eEnergyDefinition = (int)ConstantDeclaration.SectionNames.ENERGYCHANNEL,
        eSecStod = (int)ConstantDeclaration.SectionNames.STOD,
        eSecHoliday = (int)ConstantDeclaration.SectionNames.HOLIDAYDATES,
        eSecBilling = (int)ConstantDeclaration.SectionNames.BILLDATES,
        eSecDstDates = (int)ConstantDeclaration.SectionNames.DSTDATES,
        eSecIODefinition = (int)ConstantDeclaration.SectionNames.IODEFINITION,
        eSecDisplayConfiguration = (int)ConstantDeclaration.SectionNames.DISPLAY,
        eSecLoadSurvey = (int)ConstantDeclaration.SectionNames.LOADSURVEY,
        eScalingInfo = (int)ConstantDeclaration.SectionNames.SCALINGINFO,
        eSecDataCommunication = (int)ConstantDeclaration.SectionNames.DATACOMMUNICATION,
        eSecGCommunication = (int)ConstantDeclaration.SectionNames.GCOMMS,
        eSecMetalLogical = (int)ConstantDeclaration.SectionNames.METROLOGICALLED,
        eSecTimeCorrection = (int)ConstantDeclaration.SectionNames.TIMEADJUSTMENT,
        eSecPTimeEventConfig = (int)ConstantDeclaration.SectionNames.PERSISTENTTIME,
        eSecMidnightEnergySnap = (int)ConstantDeclaration.SectionNames.MIDNIGHTSNAP,
        eSecEventEnable = (int)ConstantDeclaration.SectionNames.EVENTENABLE,
        eSecDisplayConfigurationQ2 = (int)ConstantDeclaration.SectionNames.DISPLAY4Byte,
        eIEC61850 = (int)ConstantDeclaration.SectionNames.IEC61850,
        ePQ_Event = (int)ConstantDeclaration.SectionNames.PowerQualityEvent,
        eSecPonQuality = (int)ConstantDeclaration.SectionNames.PowerQualityEN50160,
        eSecIEEE519 = (int)ConstantDeclaration.SectionNames.IEEE519,
        eSecSummatorConfig = (int)ConstantDeclaration.SectionNames.SUMMATOR,
        eSecFactoryTamperMain = (int)ConstantDeclaration.SectionNames.FACTORYLIMITS,
        eSecEnergy = (int)ConstantDeclaration.LogicalSectionOrder.ENERGYCHANNEL
    }

    /// <summary>
    /// Messages of the factory and field checks, shown with ResultCodeDesc; DEFAULT is the "no
    /// message" start value (0).
    /// </summary>
    public static class ValidationErrMsg
    {
        public const int DEFAULT = (int)ConstantDeclaration.ResultCodes.RC_SUCCESS;
        public const int FACTORYLIMIT = (int)ConstantDeclaration.ResultCodes.RC_FACTLIMITINVALID;
        public const int FACTORYMISC_MAX_LIMIT = (int)ConstantDeclaration.ResultCodes.RC_FACTLIMITMAX;
        public const int FACTORYMISC_MIN_LIMIT = (int)ConstantDeclaration.ResultCodes.RC_FACTLIMITMIN;
        public const int IEEE519_ISC_LIMIT_RANGE = (int)ConstantDeclaration.ResultCodes.RC_IEEE519_ISC_OUTOFLIMIT;
        public const int IEEE519_IL_LIMIT_RANGE = (int)ConstantDeclaration.ResultCodes.RC_IEEE519_IL_OUTOFLIMIT;
        public const int IEEE519_WEEKDAY = (int)ConstantDeclaration.ResultCodes.RC_IEEE519_SelectWeekDay;
        public const int FEEDERCOUNT = (int)ConstantDeclaration.ResultCodes.RC_SUMMATOR_MAXFEEDERLIMIT;
        public const int CURRENT_PRIMARY_COMMISSIONIONG_CHECK = 2001;
        public const int CURRENT_PRIMARY_COMM_CHECK = 2002;
        public const int FACERROR = 2003;
        public const int FACTORYMISC_LSPA_SHOULD_BE_GT_MSGDUR = 2004;
        public const int FACTORYMISC_TEST_RESOLUTION = 2005;
        public const int FCT_CLEM_JFILE_EXIST = 2006;
        public const int FCT_CLEM_JFILE_SUCCESS = 2007;
        public const int FCT_CLEM_JFILE_UNSUPORTED_UPDTD_CLEM = 2008;
        public const int FCT_CLEM_VFILE_INCOMPATABLE = 2009;
        public const int INVALID_CHARACTER_ENTERED = 2010;
        public const int INVALID_CURRENT_PRIMARY_COMM = 2011;
        public const int INVALID_EMPTY_ENTRY = 2012;
        public const int INVALID_PRIMARY_COMM_VOLTAGE = 2013;
        public const int INVALID_SEC_CT = 2014;
        public const int MINLENGTH = 2015;
        public const int NEU_CT_RANGE_CHECK = 2016;
        public const int NEU_CURRENT_PRIMARY_COMMISSIONIONG_CHECK = 2017;
        public const int PRIMARY_COMM_CHECK = 2018;
        public const int SEC_CT_RANGE_EXCEED = 2019;
        public const int VOLTAGE_PRIMARY_COMMISSIONIONG_CHECK = 2020;
    }

    public static class ErrorList
    {
        /// <summary>
        /// NoError is compared with the address checks' results, which are 0 for a valid value.
        /// </summary>
        public enum Error
        {
            NoError = 0
        }
    }

    /// <summary>
    /// Keys of the load survey's logger dictionary: logger 1 and logger 2.
    /// </summary>
    public enum LoggerNo
    {
        LoggerNo1 = 1,
        LoggerNo2 = 2
    }

    /// <summary>
    /// Alarm code bits of the two LEDs' only-alarm events.
    /// </summary>
    public enum EnumLEDPins
    {
        StatusLedOnlyAlarm = 1,
        CommLedOnlyAlarm = 2
    }

    /// <summary>
    /// Option ids of the IEC 61850 section checks.
    /// </summary>
    public enum IEC61850
    {
        TimeSynchronisation = 1,
        UTCOffSet = 2,
        FirmwareUpgradeActivationTime = 3,
        IEDIPAddress1 = 4,
        IEDIPAddress2 = 5,
        IEDIPAddress3 = 6,
        IEDIPAddress4 = 7,
        FirmwareUpgradeUrl = 8
    }

    /// <summary>
    /// Meter type ids (see MeterTypes.cs); compared as short, and as byte for
    /// MasterConfigurationType, which keeps that one below 256.
    /// </summary>
    public enum VendorType
    {
        General = 801,
        Apar = 802,
        Genus = 803,
        L_T = 804
    }

    /// <summary>
    /// The meter type whose scaling fields take the ProQ checks: the ProQ's DLMS meter type (4, as 034's screens test it).
    /// </summary>
    public enum MasterConfigurationType
    {
        E650_RMY = 4
    }

    public enum EnumDLMSMeterType
    {
        Polyphase = 901,
        ROD2EG4HPLC = 902,
        ROD2WGHPLC = 903,
        ROD3EHPLC = 904,
        ROD3WHPLC = 905
    }

    public enum METERTYPE
    {
        MT850 = 911,
        SLPV3 = 912
    }

    /// <summary>
    /// Option ids of the summator section checks.
    /// </summary>
    public enum SummatorOptions
    {
        ADD = 1,
        COMMISSIONING_CT_PRIMARYS = 2,
        COMMISSIONING_CT_PRIMARYC = 3,
        COMMISSIONING_CT_SECONDARYS = 4,
        COMMISSIONING_CT_SECONDARYC = 5
    }

    public static class CommonData
    {
        /// <summary>
        /// How a display entry is being changed.
        /// </summary>
        public enum ConfigValidationOption
        {
            OnSelectedDraggingMode = 1,
            OnSeletedGroupDragAndDrop = 2,
            OnAddingDirectPageSeparatorLabel = 3
        }

        /// <summary>
        /// Length of a date label such as "dd/MM/yy" (a guess).
        /// </summary>
        public enum DateTimeRequiredLength
        {
            SelectedSingle = 8
        }
    }

    /// <summary>
    /// Family ids (see DeviceFamilyType), compared as byte and int.
    /// </summary>
    public enum FamilyType
    {
        GasMeter = 3
    }

    public enum MeterFamilyType
    {
        Single_Phase = 4
    }

    /// <summary>
    /// Option codes of the factory miscellaneous options.
    /// </summary>
    public enum FactoryMiscCodes
    {
        MISCELLANEOUS_OPTION_CLEM = 1,
        MISCELLANEOUS_OPTION_LIMIT = 2
    }

    /// <summary>
    /// I/O pin types; Output is ConstantDeclaration.IODefinitionType.OUTPUT.
    /// </summary>
    public enum EnumIOPinType
    {
        Output = (int)ConstantDeclaration.IODefinitionType.OUTPUT,
        Bilateral = 7
    }

    /// <summary>
    /// I/O function codes (ConstantDeclaration.IOFunctionCode): digital alarms are the alarm
    /// output function, the status LED with digital alarms the alarm LED function.
    /// </summary>
    public enum EnumIOFunction
    {
        DigitalAlarms = (int)ConstantDeclaration.IOFunctionCode.AlarmOutPut
    }

    public enum EnumLed
    {
        StatusWithdigitalalarms = (int)ConstantDeclaration.IOFunctionCode.AlarmLED
    }

    public static class DCUSettings
    {
        /// <summary>
        /// The two block-read collections of the load survey.
        /// </summary>
        public enum BlockRead
        {
            Collection1 = 1,
            Collection2 = 2
        }
    }

    public enum SubSectionNo
    {
        BillingSnap = 1
    }

    /// <summary>
    /// Scaling validator option beside IxmeLio's commissioning ids (1-4 and 6, which 034's scaling frame writes):
    /// the compensation factor takes the free id 5.
    /// </summary>
    public enum ScallingParameter
    {
        CompensationFactor = 5
    }

    public enum CommModuleType
    {
        TCPGSM = 1
    }
}
