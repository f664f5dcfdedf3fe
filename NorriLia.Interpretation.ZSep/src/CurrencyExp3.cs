/*
 * Holds one currency numeric code, matching ZbCurrencyCode's OMR value of 512.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum CurrencyExp3 : ushort
    {
        OMR = 512,  // OMR
    }
}
