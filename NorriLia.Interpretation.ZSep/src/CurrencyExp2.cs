/*
 * Lists three currency numeric codes as ushort values, the same numbers ZbCurrencyCode uses for
 * those currencies.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum CurrencyExp2 : ushort
    {
        Pound = 826,  // GBP
        Euro = 978,  // Euro
        AUD = 36,  // AUD
    }
}
