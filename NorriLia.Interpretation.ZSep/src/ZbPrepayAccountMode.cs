/*
 * Says whether an amount is added to, subtracted from or set on an account, in the same 0 to 2
 * order as ZbDebtMode.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 11.4.3.2.127 Table 64 324 */
    public enum ZbPrepayAccountMode : byte
    {
        Add = 0x00,
        Subtract = 0x01,
        Set = 0x02
    }
}
