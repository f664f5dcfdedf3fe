/*
 * Says whether a debt command changes the amount, the recovery method, or both (0x00).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbDebtActionType : byte
    {
        /* Clause 10.3.10.6 Table 25 149 */
        ChangeDebtAmountAndRecoveryMethod = 0x00,
        ChangeDebtAmount = 0x01,
        ChangeRecoveryMethod = 0x02
    }
}
