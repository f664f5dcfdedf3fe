/*
 * Holds the power quality settings as plain mutable properties: a section header, a group of
 * per-event support flags, and a pair of occurrence and restoration thresholds for each event.
 * Only the two THD events also carry a persistence time. Nothing here computes or checks a value,
 * so every threshold is whatever the caller assigns, including a restoration value on the wrong
 * side of its occurrence value.
 */
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Power quality section: occurrence and restoration thresholds of the THD, sag, swell,
    /// interruption and unbalance events, and the THD persistence times.
    /// </summary>
    public class Cfg_PowerQuality
    {
        public StructSectionMaster FObjSectionInfo { get; set; }

        /// <summary>
        /// Each Sup flag below matches one threshold group in this class: voltage THD, current THD,
        /// sag, swell, interruption and unbalance.
        /// </summary>
        public PowerQualityOptions FObjOptions { get; set; }

        public double FVoltThresholdOccurrence { get; set; }
        public double FVoltThresholdRestoration { get; set; }
        public double FTHDvoltPtime { get; set; }

        public double FCrntThresholdOccurrence { get; set; }
        public double FCrntThresholdRestoration { get; set; }
        public double FTHDcrntPtime { get; set; }

        public double FVoltSwellThresholdOccurrence { get; set; }
        public double FVoltSwellThresholdRestoration { get; set; }

        public double FVoltSagThresholdOccurrence { get; set; }
        public double FVoltSagThresholdRestoration { get; set; }

        public double FVoltUnbalanceThresholdOccurrence { get; set; }
        public double FVoltUnbalanceThresholdRestoration { get; set; }

        public double FVoltInterruptThresholdOccurrence { get; set; }
        public double FVoltInterruptThresholdRestoration { get; set; }
    }

    public class PowerQualityOptions
    {
        /// <summary>
        /// The element meaning is not fixed by this class, and like every reference property here
        /// it stays null until something assigns it.
        /// </summary>
        public List<int> FlistSubSecSupp { get; set; }

        public bool FVoltageSup { get; set; }
        public bool FCurrentSup { get; set; }
        public bool FVoltageSagSup { get; set; }
        public bool FVoltageSwellSup { get; set; }
        public bool FVoltageInterSup { get; set; }
        public bool FVoltageUnbalanceSup { get; set; }
    }
}
