/*
 * Chooses whether billing uses the current snapshot (0) or the midnight snapshot (1).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbBillingReference : byte
    {
        CurrentSnapshot = 0,
        MidnightSnapshot = 1,
    }
}
