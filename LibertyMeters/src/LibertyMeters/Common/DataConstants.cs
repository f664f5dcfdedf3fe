/*
 * Integer feature and mode codes in two static classes, one for product code 2 and one for product
 * code 12.
 */
using ObteVan;

namespace LibertyMeters.Common
{
    //Hawk Features to be specified here
    public static class HawkFeatures
    {
        public const int MCUBE_PRODUCT_CODE = 2;
        public const int MODE_FACTORY = 60;
        public const int FEATURE_ENERGYCONFIG = 18;
        public const int FEATIRE_ADJMETERTIME = 19;
        public const int FEATURE_LOADSURVEY = 27;
        public const int FEATURE_BILLINGDATES = 17;//RelNo3
        public const int FEATURE_SCALING_CTPTCORRECTION = 64;
        public const int FEATURE_COMMISSIONING = 65;
        public const int FEATURE_EVENT = 68;
        /// <summary>
        /// Has the same value, 18, as FEATURE_ENERGYCONFIG, so a switch cannot have both as
        /// separate case labels.
        /// </summary>
        public const int FEATURE_TOD_CONFIGURATION = 18;
        public const int FEATURE_LEDCONFIGURATION = 21;
        public const int FEATURE_PTIMECONFIGURATION = 25;
        public const int FEATURE_IOPULSECONFIGURATION = 28;
        public const int FEATURE_MDRESET_DATACOMM = 42;
        public const int FEATURE_TAMPERRESET_DATACOMM = 44;
        public const int FEATURE_DISPLAYCONFIG = 71;
        public const int FEATURE_GET_CONFIGURATION = 10;
        public const int FEATURE_CHANGE_CONFIGURATION = 29;
        //InternalUse - for CLEM changes and CRC generation
        public const int FORINTERNALUSE = 78;
        public const int FEATURE_POWERQUALITY = 79; //1084-EVENT Name Changes
    }

    /// <summary>
    /// Uses different numbers from HawkFeatures for similar names, e.g. factory mode 0 here against
    /// 60 there, and commissioning 4 against 65.
    /// </summary>
    public static class ConfigViewHawkFeatures
    {
        public const int CONFIGVIEW_PRODUCT_CODE = 12;
        public const int MODEFACTORY = 0;
        public const int FEATURE_CONFIGURATION = 1;
        public const int FEATURE_CONFIGURATIONDOWNLOAD = 3;
        public const int FEATURE_COMMISSIONING = 4;
        public const int FEATURE_TIMESET = 5;
        public const int FEATURE_MDRESET = 6;
    }
}
