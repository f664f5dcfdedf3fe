/*
 * Chooses whether meter time runs from the crystal (0) or from mains frequency (1).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbMeterTimeSource:byte
    {
        CrystalFrequency = 0,
        MainsFrequency = 1,
    }
}
