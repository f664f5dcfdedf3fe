/*
 * Says whether an amount is added to, subtracted from or set as debt.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 11.4.3.2.129 Table 66 325 */
    public enum ZbDebtMode : byte
    {
        AddToDebt = 0,
        SubstractFromDebt = 1,
        SetDebt = 2
    }
}
