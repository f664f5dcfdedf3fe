/*
 * One TOU switch point for multi-element meters: a start time, tier indexes (import and export for
 * element 1, import only for elements 2 and 3) and two auxiliary switch flags.
 */
namespace NorriLia.Interpretation.ZSep
{
    public class TouSwitchMultiElement
    {
        public TimeInfo StartTime { get; set; }
        public byte ImportTierIndexElement1 { get; set; }
        public byte ExportTierIndexElement1 { get; set; }
        public byte ImportTierIndexElement2 { get; set; }
        public byte ImportTierIndexElement3 { get; set; }
        public bool EnableAuxSwitch1 { get; set; }
        public bool EnableAuxSwitch2 { get; set; }
    }
}
