namespace IxraRen.Enumerations
{
    /// <summary>
    /// Product codes, help ids and section ids the plug-in root compares with.
    /// </summary>
    public static class ESecureEnergy
    {
        /// <summary>
        /// Base product codes of the host (BaseListboxFrame.BaseProductCode).
        /// </summary>
        public enum APPLICATION_PRODUCT_CODE
        {
            /// <summary>The stand-alone configuration viewer: the code the host's no-argument start sets and ConfigFrame and GeneralSettingForm test as 12.</summary>
            CONFIGVIEW = 12
        }

        /// <summary>
        /// Help context ids given to the host (BaseListboxFrame.HelpContextID).
        /// </summary>
        public enum HELPFILE_ID
        {
            /// <summary>Guess: the meter configuration topic of ZalviLin's help ids.</summary>
            PARAMETERS_SETTING = (int)ZalviLin.ConstantDeclaration.HelpContextID.Prometer_100_Meter_Configuration
        }

        /// <summary>
        /// Section whose support enables the LV4 wiring checks before a save.
        /// </summary>
        public enum LV4ENABLEDSECTIONID
        {
            /// <summary>Guess: the scaling section, which holds the meter wire type the checks read.</summary>
            LV4CONFIGURATION = (int)ZalviLin.ConstantDeclaration.SectionNames.SCALINGINFO
        }
    }
}
