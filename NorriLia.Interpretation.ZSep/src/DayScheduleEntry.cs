/*
 * Describes one day-schedule switch point: a start time, two auxiliary switch flags and an active
 * import tier byte.
 */
namespace NorriLia.Interpretation.ZSep
{
    public class DayScheduleEntry
    {

        public TimeInfo StartTime { get; set; }
        public bool EnableAuxSwitch1 { get; set; }
        public bool EnableAuxSwitch2 { get; set; }
        public byte ActiveTierImport { get; set; }

    }
}
