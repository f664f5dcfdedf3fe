/*
 * Tariff charging scheme codes: block, TOU or hybrid as 0 to 2, and 0xFF for none.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbChargingSchemeType:byte
    {
        Block = 0,
        TOU = 1,
        Hybrid = 2,
        None = 0xff,
    }
}
