/*
 * Chooses whether auxiliary switching follows nothing (0) or the TOU calendar (1).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbAuxSwitchingOption:byte
    {
        None = 0,
        TouCalendar = 1,
    }
}
