using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Codes the STOD (tariff) screen compares with and passes to the controller.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Access level asked before the tariff write.
        /// </summary>
        public enum AccessLevel
        {
            /// <summary>Guess: the write level (3) the holiday dates screen of the same tariff section asks for.</summary>
            LEVEL6 = (int)ConstantDeclaration.AccessLevels.Write
        }

        /// <summary>
        /// Sections the tariff screen reads and writes: logical section numbers, as the controller takes them.
        /// </summary>
        public enum ConfigSectionNumber
        {
            /// <summary>The tariff rates and MD section (struct sections 3 STOD and 4 holidays).</summary>
            SN_STODSECTION = (int)ConstantDeclaration.LogicalSectionOrder.TARIFFRATEMD
        }

        /// <summary>
        /// Fixed demand sampling periods, in minutes, as their names give them.
        /// </summary>
        public enum DSP_PRD
        {
            DSP_PRD_1 = 1,
            DSP_PRD_5 = 5
        }

        /// <summary>
        /// DLMS meter types (Cfg_MasterData.DLMSMeterType) the tariff screen treats apart. NONE is VelriNex's
        /// DLMSMeterType.NONE; the four models are of no meter this database knows: guesses, a block of their own.
        /// </summary>
        public enum MeterType
        {
            NONE = VelriNex.ConfigurationData.DLMSMeterType.NONE,
            DTZ = 601,
            DTS = 602,
            DTI = 603,
            WCM = 604
        }

        /// <summary>
        /// Sub product types (Cfg_HeaderData.FSubProductTypeID) the tariff screen treats apart.
        /// </summary>
        public enum SubProductType
        {
            /// <summary>Guess: a model this database knows none of; a number of its own.</summary>
            SECURE250PX = 611
        }
    }
}
