namespace ZalviLin
{
    /// <summary>
    /// Operation codes the configuration screens pass to OperationTypeDescription, under the
    /// screens' own names. Each is the operation of the section the screen reads or writes, and
    /// the display screen passes the same numbers (21 and 22) as literals. Plain int constants:
    /// the screens cast them, convert them and pass them boxed.
    /// </summary>
    public static class OperationType
    {
        public const int WriteEnergySnapshot = OperationTypeConstants.RC_SET_MIDNIGHTSNAP_CONFIGURATION;
        public const int ReadEnergySnapshot = OperationTypeConstants.RC_GET_MIDNIGHTSNAP_CONFIGURATION;
        public const int WriteConfig = OperationTypeConstants.RC_SET_LOADSURVEY_CONFIGURATION;
        public const int ReadConfig = OperationTypeConstants.RC_GET_LOADSURVEY_CONFIGURATION;
        public const int ApplySingleSectionConfigFlag = OperationTypeConstants.RC_SET_TIMEADJSTMNT_CONFIGURATION;
        public const int ReadSingleSectionFlag = OperationTypeConstants.RC_GET_TIMEADJSTMNT_CONFIGURATION;
        public const int ScalingApplicationOperation = OperationTypeConstants.RC_SET_SCALINGINFO_CONFIGURATION;
        public const int ScalingReadOperation = OperationTypeConstants.RC_GET_SCALINGINFO_CONFIGURATION;
        public const int ApplyPara = OperationTypeConstants.RC_SET_DISPLAY_CONFIGURATION;
        public const int ReadPara = OperationTypeConstants.RC_GET_DISPLAY_CONFIGURATION;
        public const int ReadConfigurationName = OperationTypeConstants.RC_GET_CONFIGNAME_CONFIGURATION;
        public const int ConfigurationName = OperationTypeConstants.RC_SET_CONFIGNAME_CONFIGURATION;
        public const int GET_BILLINGDATES = OperationTypeConstants.RC_GET_BILLING_CONFIGURATION;
        public const int SET_BILLINGDATES = OperationTypeConstants.RC_SET_BILLING_CONFIGURATION;
        public const int GetConfigurationData = OperationTypeConstants.RC_GET_IEC61850_CONFIGURATION;
        public const int SetConfigurationData = OperationTypeConstants.RC_SET_IEC61850_CONFIGURATION;
        public const int TIMESET = OperationTypeConstants.RC_ACTION_TIMESET;
    }
}
