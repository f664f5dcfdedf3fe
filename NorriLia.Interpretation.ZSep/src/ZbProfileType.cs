/*
 * Selects a standard (0) or diagnostic (1) profile.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbProfileType:byte
    {
        Standard = 0,
        Diagnostic = 1
    }
}
