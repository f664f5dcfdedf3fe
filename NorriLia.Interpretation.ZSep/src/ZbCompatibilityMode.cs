/*
 * Selects no compatibility mode (0) or the SSWG mode (1).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbCompatibilityMode : byte
    {
        None = 0,
        SSWG = 1,
    }
}
