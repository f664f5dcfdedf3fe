/*
 * Holds three integer length limits as plain settable properties, with no serialization
 * attributes.
 */
namespace RalleRex.Common.Contracts.Transaction
{
    public class TransactionValidationParameters
    {
        public int MaxBankNameLength { get; set; }
        public int MaxChequeDDLength { get; set; }
        public int MaxReasonCodeLength { get; set; }
    }
}
