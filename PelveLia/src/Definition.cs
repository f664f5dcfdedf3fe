namespace PelveLia
{
    /// <summary>
    /// The IDs the factory sections compare with the factory data loaded from the configuration database.
    /// </summary>
    public static class Definition
    {
        /// <summary>
        /// Factory miscellaneous option IDs (FCTMiscMstRefNo of the factory misc table). The energy selections and the
        /// variant info are byte values, so their IDs fall in the two-digit group of SaveMiscellaneousOptions.GetValueDataFormat.
        /// </summary>
        public enum EnumMiscellaneous
        {
            tmcEnergySelection50Hz = 24,
            tmcEnergySelection60Hz = 25,
            useVariantInfo = 26,
            inhibitDstDetection = 27
        }

        /// <summary>
        /// Values of the two-state miscellaneous options (the Off/On display values of the factory misc table).
        /// </summary>
        public enum EnumMiscValues
        {
            Passive = 0,
            Active = 1
        }

        /// <summary>
        /// Factory tamper IDs (FctTamperLmtMstRefNo of the factory tamper limits table).
        /// </summary>
        public enum EnumTamperID
        {
            ReverseRunning = 3
        }

        /// <summary>
        /// Values of the two-state tamper limit options.
        /// </summary>
        public enum EnumTamperMisc
        {
            Active = 1
        }

        /// <summary>
        /// DLMS meter types (the database's meter type, Cfg_MasterData.DLMSMeterType) of the Apex150 primary and
        /// secondary meters.
        /// </summary>
        public enum DLMSMeterType
        {
            APEX150_PRIMARY = 71,
            APEX150_SECONDARY = 72
        }
    }
}
