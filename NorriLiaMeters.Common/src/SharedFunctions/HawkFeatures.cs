/*
 * Integer constants for a product code of 2, a factory mode of 60 and a set of feature numbers.
 * The values are not listed in numeric order, so check the whole list before adding a number, or
 * it may repeat an existing one.
 */
namespace NorriLiaMeters.Common.SharedFunctions
{
    public static class HawkFeatures
    {
        public const int MCUBE_PRODUCT_CODE = 2;
        public const int MODE_FACTORY = 60;

        public const int FEATURE_ENERGYCONFIG = 18;
        public const int FEATIRE_ADJMETERTIME = 19;
        public const int FEATURE_LOADSURVEY = 27;
        public const int FEATURE_BILLINGDATES = 17;
        public const int FEATURE_SCALING_CTPTCORRECTION = 64;
        public const int FEATURE_COMMISSIONING = 65;
        public const int FEATURE_EVENT = 68;
        /// <summary>
        /// This has the same value as FEATURE_ENERGYCONFIG, 18, so a comparison against either
        /// constant matches the same number.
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
        public const int FORINTERNALUSE = 78;
        public const int FEATURE_POWERQUALITY = 79;  //Added for PowerQuality
    }
}
