namespace ZalviLin
{
    /// <summary>
    /// Codes of the Ethernet and IEC 61850 screens.
    /// </summary>
    public static class Constants
    {
        public static class OperationType
        {
            public const int Configure_Ethernet = OperationTypeConstants.RC_ACTION_EthernetConfiguration;
        }

        /// <summary>
        /// Reasons the meter gives for a rejected write; the numbers are the ones the IEC 61850
        /// screen notes beside each case.
        /// </summary>
        public enum DLMSResponseReason
        {
            ConfigValueMismatch = 263,
            NotPresent = 264,
            WriteFailed = 265,
            LimitedbyTAR = 266
        }

        /// <summary>
        /// Result of the address checks, which return 0 for a valid address.
        /// </summary>
        public enum SEM_Status_Code
        {
            SEM_Success = 0
        }
    }
}
