/*
 * Selects a recovery cap per day (0), week (1) or month (2).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbRecoveryCapPeriod : byte
    {
        PerDay = 0,
        PerWeek = 1,
        PerMonth = 2
    }
}
