/*
 * Integer constants: a product code of 12, a factory mode of 0 and five feature numbers. The
 * feature numbers are 1 and 3 to 6.
 */
namespace NorriLiaMeters.Common.SharedFunctions
{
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
