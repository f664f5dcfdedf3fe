/*
 * Selects time-based (0) or payment-based (1) debt recovery.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbDebtRecoveryMethod : byte
    {
        TimeBased = 0,
        PaymentBased = 1
    }
}
