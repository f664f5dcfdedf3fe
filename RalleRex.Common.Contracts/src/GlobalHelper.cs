/*
 * Static helpers that classify a token string by its length and map a transaction type to a token
 * transaction type.
 */
namespace RalleRex.Common.Contracts
{
    public static class GlobalHelper
    {
        /// <summary>
        /// A null or empty string gives NoToken. Otherwise only the length decides: a 20-character
        /// token gives Vend and a 21-character token gives Tariff. The characters themselves are
        /// never inspected.
        /// </summary>
        public static TokenType getTokenType(string token)
        {
            if (string.IsNullOrEmpty(token))
                return TokenType.NoToken;
            else if (token.Length <= 20)
                return TokenType.Vend;
            else
                return TokenType.Tariff;
        }

        /// <summary>
        /// Only NewVend and FreeVend have their own cases. Every other transaction type falls
        /// through to NewVend.
        /// </summary>
        public static TokenTransactionType GetTokenTransactionType(TransactionType transactiontype)
        {
            switch (transactiontype)
            {
                case TransactionType.NewVend:
                    return TokenTransactionType.NewVend;

                case TransactionType.FreeVend:
                    return TokenTransactionType.FreeVend;
                default:
                    return TokenTransactionType.NewVend;
            }
        }
    }
}
