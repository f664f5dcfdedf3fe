namespace ZalviLin
{
    /// <summary>
    /// Feature and mode codes for the Hawk product, used to check which functions a meter or
    /// licence allows. Several codes share one value: FEATURE_ENERGYCONFIG and
    /// FEATURE_TOD_CONFIGURATION are both 18, so checking either one tests the same permission.
    /// </summary>
    public static class HawkFeatures
    {
        /// <summary>
        /// Hawk Product Code
        /// </summary>
        public const int MCUBE_PRODUCT_CODE = 2;

        /// <summary>
        /// Factory Mode
        /// </summary>
        public const int MODE_FACTORY = 60;

        /// <summary>
        /// Constant for getting feature info for Energy Configuration
        /// </summary>
        public const int FEATURE_ENERGYCONFIG = 18;

        /// <summary>
        /// Constant for getting feature info for Adjust meter time
        /// </summary>
        public const int FEATIRE_ADJMETERTIME = 19;

        /// <summary>
        /// Constant for getting feature info for Load Survey
        /// </summary>
        public const int FEATURE_LOADSURVEY = 27;

        /// <summary>
        /// Constant for getting feature info for OR READ DATA
        /// </summary>
        public const int FEATURE_BILLINGDATES = 17;

        /// <summary>
        /// Constant for getting feature info for Scaling (CT/PT correction)
        /// </summary>
        public const int FEATURE_SCALING_CTPTCORRECTION = 64;

        /// <summary>
        /// Constant for getting feature info for Commissioning
        /// </summary>
        public const int FEATURE_COMMISSIONING = 65;

        /// <summary>
        /// Constant for getting feature info for Event
        /// </summary>
        public const int FEATURE_EVENT = 68;

        /// <summary>
        /// Constant for getting feature info for TOD Coonfiguration
        /// </summary>
        public const int FEATURE_TOD_CONFIGURATION = 18;

        /// <summary>
        /// Constant for getting feature info for LED Configuration
        /// </summary>
        public const int FEATURE_LEDCONFIGURATION = 21;

        /// <summary>
        /// Constant for getting feature info for Ptime Configuration
        /// </summary>
        public const int FEATURE_PTIMECONFIGURATION = 25;

        /// <summary>
        /// Constant for getting feature info for I/O Pulse Configuration
        /// </summary>
        public const int FEATURE_IOPULSECONFIGURATION = 28;

        /// <summary>
        /// Constant for getting feature info for MDReset Datacomm
        /// </summary>
        public const int FEATURE_MDRESET_DATACOMM = 42;

        /// <summary>
        /// Constant for getting feature info for Tamper Reset Datacomm
        /// </summary>
        public const int FEATURE_TAMPERRESET_DATACOMM = 44;

        /// <summary>
        /// Constant for getting feature info for Display Config
        /// </summary>
        public const int FEATURE_DISPLAYCONFIG = 71;

        /// <summary>
        /// Constant for getting feature info for Get Configuration
        /// </summary>
        public const int FEATURE_GET_CONFIGURATION = 10;

        /// <summary>
        /// Constant for getting feature info for Save Configuration
        /// </summary>
        public const int FEATURE_CHANGE_CONFIGURATION = 29;

        /// <summary>
        /// Constant for getting feature info for Information
        /// </summary>
        public const int FORINTERNALUSE = 78;

        /// <summary>
        /// Constant for getting feature info for Power Quality
        /// </summary>
        public const int FEATURE_POWERQUALITY = 79;

        /// <summary>
        /// Constant for getting feature info for free license
        /// </summary>
        public const int FEATURE_FREE_LICENSE = 84;

        /// <summary>
        /// Constant for getting feature info for password manager
        /// </summary>
        public const int FEATURE_PASSWORD_MANAGER = 11;

        /// <summary>
        /// Constant for getting feature info for ConfigView Node in MCard
        /// </summary>
        public const int FEATURE_CONFIGVIEW = 66;

        /// <summary>
        /// Constant for getting feature info for Communication Setting
        /// </summary>
        public const int FEATURE_COMMUNICATIONSETTING = 89;

        /// <summary>
        /// Constant for getting feature info for IEEE519
        /// </summary>
        public const int FEATURE_IEEE519 = 94;

        /// <summary>
        /// Constant for getting feature info for Meter Recostumize
        /// </summary>
        public const int FEATURE_METER_RECUSTOMIZE = 95;

        /// <summary>
        /// Constant for getting feature info for Meter Unlock
        /// </summary>
        public const int FEATURE_METER_Unlock = 2;

        /// <summary>
        /// The power quality codes are split by area. FEATURE_POWERQUALITY is 79, EN50160 is 90 and
        /// events are 91, so each is checked on its own.
        /// </summary>
        public const int FEATURE_POWERQUALITYEN50160 = 90;

        public const int FEATURE_POWERQUALITYEVENT = 91;

        /// <summary>
        /// This value continues the feature numbering after 95 and must stay unique within this
        /// class.
        /// </summary>
        public const int EGATE_SPECIFIC_CONFIGURATION = 96;
    }
}
