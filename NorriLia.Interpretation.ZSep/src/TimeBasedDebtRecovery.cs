/*
 * Holds the time-based recovery settings that DebtRecoveryInfo packs as a frequency byte and a
 * 32-bit amount.
 */
namespace NorriLia.Interpretation.ZSep
{
    using Spark.Extensions;

    /// <summary>
    /// Debt recovery information
    /// </summary>
    public class TimeBasedDebtRecovery
    {
        public ZbDebtCollectionFrequency Frequency { get; set; }

        public uint RecoveryAmount { get; set; }
    }
}
