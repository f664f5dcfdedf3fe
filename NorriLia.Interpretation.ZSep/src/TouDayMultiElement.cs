/*
 * Pairs a day id byte with that day's array of multi-element TOU switch points.
 */
using NorriLia.Interpretation;

namespace NorriLia.Interpretation.ZSep
{
    public class TouDayMultiElement
    {
        public byte DayId { get; set; }
        public TouSwitchMultiElement[] TouSwitchesMultiElement { get; set; }
    }
}
