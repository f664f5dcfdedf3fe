/*
 * Holds the inputs for a ChangeDebt request. ActionType decides whether ChangeDebt.PackRequest
 * writes AmountInfo, RecoveryInfo or both, so only those need setting.
 */
namespace NorriLia.Interpretation.ZSep
{
    using Spark.Extensions;

    public class ChangeDebtInfo
    {
        public ZbDebtAccountType AccountType { get; set; }

        public ZbDebtActionType ActionType { get; set; }

        public ZbCurrencyCode CurrencyCode { get; set; }

        public byte TrailingDigit { get; set; }

        public DebtAmountInfo AmountInfo { get; set; }

        public DebtRecoveryInfo RecoveryInfo { get; set; }
    }
}
