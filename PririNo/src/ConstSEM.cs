namespace PririNo
{
    /// <summary>
    /// Codes the display expansion, pulse constant and scaling helpers of ConfigurationUtility compare with the
    /// configuration data. No database table of the repository lists them; where a value is not fixed by another
    /// part it is a guess, as each enum says.
    /// </summary>
    public static class ConstSEM
    {
        /// <summary>
        /// Display group numbers (Display.FGroupNo / GroupDisplay.FGroupNo). The five register-matrix groups are
        /// 4 to 8, the numbers GetInitDisplayName names (TOU register, MD register, MD time, MD date, CMD register);
        /// the energy register, (item, history) and graphical parameter groups take the numbers 049's
        /// ConvertDisplayData gives those layouts (3; 2 and 10; 12). Which of the five each name takes, which of
        /// CumulativeEnergy and IndividualDemand takes 2 and which 10, and ScalingFactor's number are guesses.
        /// </summary>
        public enum DisplayGroup
        {
            ScalingFactor = 0,
            InstantaneousEnergy = 3,
            CumulativeEnergy = 2,
            IndividualDemand = 10,
            Profiles = 4,
            Events = 5,
            BillingHistory = 6,
            LoadProfileParameters = 7,
            Summary = 8,
            GraphicalParameters = 12
        }

        /// <summary>
        /// Display item codes (Display.FItemCode) that change how a group expands. Values are guesses.
        /// </summary>
        public enum DisplayItemCode
        {
            StandardDemand = 0,
            UniversalObisMatrix = 1
        }

        /// <summary>
        /// Item codes of the cumulative energy group of the summation meter: a block of rising demands
        /// (kVAh to kWh_rec_pf2) and a block of previous DIP demands (k1_Rsd_InstantaneousK_Export to
        /// RCUF2_KWH_EXP_PF2), each holding two codes the expansion removes. Values are guesses.
        /// </summary>
        public enum EnergyType
        {
            kVAh = 1,
            kWh_del = 2,
            kVARh_lag_del = 3,
            kWh_rec_pf2 = 8,
            k1_Rsd_InstantaneousK_Export = 9,
            Q1_Rsd_InstantdKVARh = 10,
            Q4_Rsd_kVARh = 11,
            RCUF2_KWH_EXP_PF2 = 16
        }

        /// <summary>
        /// Pulse constant unit selected for the ProQ pulse output (IOTypeDefinition.FPulseUnit): 0 scales the
        /// constant by 1000, 1 by 10^6 and 2 by 10^9, as the IO screen (034) and the tar converter (049) read it.
        /// </summary>
        public enum PulseConstantUnit
        {
            KWh = 0,
            Wh = 1,
            MWh = 2
        }

        /// <summary>
        /// Scale a pulse constant holds: PulsePower is the unscaled value GetMaxPulseConstantProQ starts from; the
        /// others are the constant scaled by 1000, 10^6 and 10^9.
        /// </summary>
        public enum PulseDefault
        {
            PulsePower = 0,
            PulsePowerWh = 1,
            PulsePowerMWh = 2,
            PulsePowerGWh = 3
        }

        /// <summary>
        /// Meter model types (Cfg_MasterData.DLMSMeterType): 3 is the summation meter and 4 the power quality
        /// (ProQ) model, as 044 declares them; Basic and Instrument take 1 and 2 (which is which is a guess).
        /// </summary>
        public enum eMeterModelType
        {
            Basic = 1,
            Instrument = 2,
            ST = 3,
            ProQ = 4
        }
    }
}
