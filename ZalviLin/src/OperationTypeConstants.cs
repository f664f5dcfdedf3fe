/*
 * Every constant here is copied from a ConstantDeclaration.OperationType member by casting, so the
 * numbers live in the enum and this class stores none of its own. Casting an enum member to int is
 * a constant expression, which is why these can serve as case labels where a value converted at
 * run time could not. C# copies const values into each assembly that uses them at compile time, so
 * a change in the enum's numbering reaches other assemblies only after they are rebuilt.
 */
namespace ZalviLin
{
    /// <summary>
    /// Operation codes as compile-time constants, for the case labels of OperationTypeDescription.
    /// Callers pass (int)ConstantDeclaration.OperationType values or the same numbers as literals
    /// (17/18 for I/O, 21/22 for display, 60/61/62 for the profile reads, 73/75 for
    /// recustomization), so each code takes the value of its ConstantDeclaration.OperationType
    /// twin. Every value is distinct: two equal labels in one switch do not compile.
    /// </summary>
    public static class OperationTypeConstants
    {
        /// <summary>
        /// Each right-hand side must name an existing enum member exactly, so renaming or removing
        /// a member in ConstantDeclaration.OperationType stops this class from compiling rather
        /// than quietly moving a code.
        /// </summary>
        public const int RC_ACTION_EthernetConfiguration = (int)ConstantDeclaration.OperationType.RC_ACTION_EthernetConfiguration;
        public const int RC_ACTION_FTPDIAGNOSTICS_LOG = (int)ConstantDeclaration.OperationType.RC_ACTION_FTPDIAGNOSTICS_LOG;
        public const int RC_ACTION_FTPSSHPSW = (int)ConstantDeclaration.OperationType.RC_ACTION_FTPSSHPSW;
        /// <summary>
        /// This recustomization action and the validating step declared further down come from two
        /// separate enum members, so a switch can label each on its own.
        /// </summary>
        public const int RC_ACTION_FWRECUSTOMIZATION = (int)ConstantDeclaration.OperationType.RC_ACTION_FWRECUSTOMIZATION;
        public const int RC_ACTION_METER_UNLOCK = (int)ConstantDeclaration.OperationType.RC_ACTION_METER_UNLOCK;
        /// <summary>
        /// The time set action and the time adjustment GET and SET codes come from separate enum
        /// members, so each needs its own case label.
        /// </summary>
        public const int RC_ACTION_TIMESET = (int)ConstantDeclaration.OperationType.RC_ACTION_TIMESET;
        public const int RC_ACTION_TRANSACTION = (int)ConstantDeclaration.OperationType.RC_ACTION_TRANSACTION;
        public const int RC_GENERATE_CIDFILE = (int)ConstantDeclaration.OperationType.RC_GENERATE_CIDFILE;
        /// <summary>
        /// Reading all configuration is its own enum member, not a combination of the per-section
        /// GET codes that follow, and it has no SET counterpart in this class.
        /// </summary>
        public const int RC_GET_ALL_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_ALL_CONFIGURATION;
        /// <summary>
        /// From here the constants follow the alphabetical order of their names, not the enum's
        /// order, so neighbouring lines need not hold neighbouring numbers; check a value in the
        /// enum, not by its position here.
        /// </summary>
        public const int RC_GET_BILLING_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_BILLING_CONFIGURATION;
        public const int RC_GET_BUTTON_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_BUTTON_CONFIGURATION;
        public const int RC_GET_CONFIGNAME_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_CONFIGNAME_CONFIGURATION;
        public const int RC_GET_DATACOMMUNICATION_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_DATACOMMUNICATION_CONFIGURATION;
        /// <summary>
        /// The combined datacomm, energy and billing code is a separate enum member from the
        /// single-section data communication, energy and billing codes, so matching one of those
        /// does not match it.
        /// </summary>
        public const int RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION;
        public const int RC_GET_DISPLAY_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_DISPLAY_CONFIGURATION;
        public const int RC_GET_DST_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_DST_CONFIGURATION;
        public const int RC_GET_EN50160_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_EN50160_CONFIGURATION;
        public const int RC_GET_ENERGY_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_ENERGY_CONFIGURATION;
        public const int RC_GET_EVTENABLE_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_EVTENABLE_CONFIGURATION;
        public const int RC_GET_GCOMMS_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_GCOMMS_CONFIGURATION;
        public const int RC_GET_HOLIDAY_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_HOLIDAY_CONFIGURATION;
        /// <summary>
        /// The combined holiday, DST and STOD code is likewise a separate member from the three
        /// single-section codes around it, and a switch must label it apart from each of them.
        /// </summary>
        public const int RC_GET_HOLIDAY_DST_STOD_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_HOLIDAY_DST_STOD_CONFIGURATION;
        public const int RC_GET_IEC61850_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_IEC61850_CONFIGURATION;
        public const int RC_GET_IEEE519_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_IEEE519_CONFIGURATION;
        public const int RC_GET_IODEFINITION_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_IODEFINITION_CONFIGURATION;
        public const int RC_GET_LED_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_LED_CONFIGURATION;
        public const int RC_GET_LOADSURVEY_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_LOADSURVEY_CONFIGURATION;
        public const int RC_GET_LOAD_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_LOAD_CONFIGURATION;
        /// <summary>
        /// Meter information has only a GET code in this class, with no SET twin below.
        /// </summary>
        public const int RC_GET_METERINFORMATION = (int)ConstantDeclaration.OperationType.RC_GET_METERINFORMATION;
        public const int RC_GET_MIDNIGHTSNAP_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_MIDNIGHTSNAP_CONFIGURATION;
        public const int RC_GET_MODBUSFAVORITE_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_MODBUSFAVORITE_CONFIGURATION;
        public const int RC_GET_PTIME_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_PTIME_CONFIGURATION;
        /// <summary>
        /// PowerQualityEvent and PowerQuality are two distinct enum members, and the mixed-case
        /// spelling is kept exactly because the right-hand side must match the enum's member name.
        /// </summary>
        public const int RC_GET_PowerQualityEvent_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_PowerQualityEvent_CONFIGURATION;
        public const int RC_GET_PowerQuality_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_PowerQuality_CONFIGURATION;
        public const int RC_GET_SCALINGINFO_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_SCALINGINFO_CONFIGURATION;
        public const int RC_GET_STOD_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_STOD_CONFIGURATION;
        /// <summary>
        /// The shortened spelling of the time adjustment name is copied from the enum member as it
        /// stands.
        /// </summary>
        public const int RC_GET_TIMEADJSTMNT_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_TIMEADJSTMNT_CONFIGURATION;
        /// <summary>
        /// Each SET code mirrors a GET code above with the same section name, so adding a section
        /// to the enum needs both constants here before a switch can give each direction its own
        /// label.
        /// </summary>
        public const int RC_SET_BILLING_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_BILLING_CONFIGURATION;
        public const int RC_SET_BUTTON_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_BUTTON_CONFIGURATION;
        public const int RC_SET_CONFIGNAME_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_CONFIGNAME_CONFIGURATION;
        public const int RC_SET_DATACOMMUNICATION_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_DATACOMMUNICATION_CONFIGURATION;
        public const int RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION;
        public const int RC_SET_DISPLAY_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_DISPLAY_CONFIGURATION;
        public const int RC_SET_DST_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_DST_CONFIGURATION;
        public const int RC_SET_EN50160_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_EN50160_CONFIGURATION;
        public const int RC_SET_ENERGY_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_ENERGY_CONFIGURATION;
        public const int RC_SET_EVTENABLE_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_EVTENABLE_CONFIGURATION;
        public const int RC_SET_GCOMMS_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_GCOMMS_CONFIGURATION;
        public const int RC_SET_HOLIDAY_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_HOLIDAY_CONFIGURATION;
        public const int RC_SET_HOLIDAY_DST_STOD_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_HOLIDAY_DST_STOD_CONFIGURATION;
        public const int RC_SET_IEC61850_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_IEC61850_CONFIGURATION;
        public const int RC_SET_IEEE519_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_IEEE519_CONFIGURATION;
        public const int RC_SET_IODEFINITION_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_IODEFINITION_CONFIGURATION;
        public const int RC_SET_LED_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_LED_CONFIGURATION;
        public const int RC_SET_LOADSURVEY_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_LOADSURVEY_CONFIGURATION;
        public const int RC_SET_MIDNIGHTSNAP_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_MIDNIGHTSNAP_CONFIGURATION;
        public const int RC_SET_MODBUSFAVORITE_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_MODBUSFAVORITE_CONFIGURATION;
        public const int RC_SET_PTIME_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_PTIME_CONFIGURATION;
        public const int RC_SET_PowerQualityEvent_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_PowerQualityEvent_CONFIGURATION;
        public const int RC_SET_PowerQuality_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_PowerQuality_CONFIGURATION;
        public const int RC_SET_SCALINGINFO_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_SCALINGINFO_CONFIGURATION;
        public const int RC_SET_STOD_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_STOD_CONFIGURATION;
        public const int RC_SET_TIMEADJSTMNT_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_TIMEADJSTMNT_CONFIGURATION;
        /// <summary>
        /// The constants after this one have names that differ from their enum members, so a search
        /// by the enum name finds them only through the right-hand side. RC_LOAD_FILE is the one
        /// value not copied from a member: if RC_ACTION_FWRECUSTOMIZATION_VALIDATING is N, it
        /// becomes N + 1. It stays apart from the enum only while no member is given N + 1,
        /// including one added after that member and numbered implicitly.
        /// </summary>
        public const int RC_UPLOAD_FIRMWAREFILE = (int)ConstantDeclaration.OperationType.RC_UPLOAD_FIRMWAREFILE;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_ACTION_FWRECUSTOMIZATION_VALIDATING.</summary>
        public const int RC_ACTION_FWRECUSTOMIZATION_FILE_VALIDATION = (int)ConstantDeclaration.OperationType.RC_ACTION_FWRECUSTOMIZATION_VALIDATING;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_UPLOAD_FIRMWARE_UPGRADE_InProgress.</summary>
        public const int RC_Firmware_Upgrade = (int)ConstantDeclaration.OperationType.RC_UPLOAD_FIRMWARE_UPGRADE_InProgress;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_GET_SUMMATOR_CONFIGURATION.</summary>
        public const int RC_GET_Summator_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_GET_SUMMATOR_CONFIGURATION;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_BillingProfile.</summary>
        public const int RC_READ_BILLINGPROFILE = (int)ConstantDeclaration.OperationType.RC_BillingProfile;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_Read_EnergyProfile.</summary>
        public const int RC_READ_ENERGYPROFILE = (int)ConstantDeclaration.OperationType.RC_Read_EnergyProfile;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_Read_EventProfile.</summary>
        public const int RC_READ_EVENTPROFILE = (int)ConstantDeclaration.OperationType.RC_Read_EventProfile;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_Read_InstantaneousProfile.</summary>
        public const int RC_READ_INSTANTANEOUSPROFILE = (int)ConstantDeclaration.OperationType.RC_Read_InstantaneousProfile;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_LoadSurveyProfile.</summary>
        public const int RC_READ_LOADSURVEYPROFILE = (int)ConstantDeclaration.OperationType.RC_LoadSurveyProfile;

        /// <summary>Same operation as ConstantDeclaration.OperationType.RC_SET_SUMMATOR_CONFIGURATION.</summary>
        public const int RC_SET_Summator_CONFIGURATION = (int)ConstantDeclaration.OperationType.RC_SET_SUMMATOR_CONFIGURATION;

        /// <summary>
        /// Opening a file has no operation in ConstantDeclaration.OperationType; it takes the next
        /// free number after the enum's last member.
        /// </summary>
        public const int RC_LOAD_FILE = (int)ConstantDeclaration.OperationType.RC_ACTION_FWRECUSTOMIZATION_VALIDATING + 1;
    }
}
