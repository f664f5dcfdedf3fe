namespace ZalviLin
{
    /// <summary>
    /// Feature and mode codes for the ConfigView product. They are plain integers, so a value here
    /// can equal one in HawkFeatures while meaning something else; keep each code with the product
    /// it belongs to.
    /// </summary>
    public static class ConfigViewHawkFeatures
    {
        /// <summary>
        /// ConfigView Product Code
        /// </summary>
        public const int CONFIGVIEW_PRODUCT_CODE = 12;

        /// <summary>
        /// Mode Factory
        /// </summary>
        public const int MODEFACTORY = 0;

        /// <summary>
        /// Constant for getting feature info for configuration
        /// </summary>
        public const int FEATURE_CONFIGURATION = 1;

        /// <summary>
        /// Constant for getting feature info for configuration download
        /// </summary>
        public const int FEATURE_CONFIGURATIONDOWNLOAD = 3;

        /// <summary>
        /// Constant for getting feature info for commissioning 
        /// </summary>
        public const int FEATURE_COMMISSIONING = 4;

        /// <summary>
        /// Constant for getting feature info for Time Set
        /// </summary>
        public const int FEATURE_TIMESET = 5;

        /// <summary>
        /// Constant for getting feature info for reset /clear data
        /// </summary>
        public const int FEATURE_MDRESET = 6;
    }
}
