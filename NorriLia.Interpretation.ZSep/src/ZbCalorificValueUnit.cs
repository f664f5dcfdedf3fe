/*
 * Byte codes 0x01 to 0x03 for calorific value units: megajoules per cubic metre, per kilogram or
 * per cubic foot.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 05.3.2.2.10.9 Table 363 466 */
    public enum ZbCalorificValueUnit : byte
    {
        MJPerM3 = 0x01,
        MJPerKG = 0x02,
        MJPerFt3 = 0x03
    }
}
