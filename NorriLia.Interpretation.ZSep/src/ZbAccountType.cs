/*
 * Byte codes for the credit account (0x00), three debt accounts (0x01 to 0x03) and accumulated
 * debt (0x04).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbAccountType : byte
    {
        /* Clause 11.4.3.2.88 Table 48 304 */
        CreditAccount = 0x00,
        DebtAccount1 = 0x01,
        DebtAccount2 = 0x02,
        DebtAccount3 = 0x03,
        AccumulatedDebt = 0x04
    }
}
