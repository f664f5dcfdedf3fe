/*
 * Holds the payment-based recovery settings that DebtRecoveryInfo writes as a percentage byte,
 * 32-bit cap and period byte.
 */
namespace NorriLia.Interpretation.ZSep
{
    using Spark.Extensions;

    /// <summary>
    /// Debt recovery information
    /// </summary>
    public class PaymentBasedDebtRecovery
    {
        public byte CreditPercentage { get; set; }

        public uint CapAmount { get; set; }

        public ZbRecoveryCapPeriod CapPeriod { get; set; }
    }
}
