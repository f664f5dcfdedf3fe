/*
 * Numbers debt accounts 1 to 3 from zero, so debtAccount1 is 0x00, unlike ZbAccountType, where
 * DebtAccount1 is 0x01.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 11.4.3.2.126 Table 63 323 */
    public enum ZbDebtAccountType : byte
    {
        debtAccount1 = 0x00,
        debtAccount2 = 0x01,
        debtAccount3 = 0x02
    }
}
