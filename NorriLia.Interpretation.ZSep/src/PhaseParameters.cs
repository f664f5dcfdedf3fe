/*
 * Holds one phase record of voltage, currents and power factor, as read by
 * ElectricalDataSectionType.
 */
using System;

namespace NorriLia.Interpretation.ZSep
{
    public class PhaseParameters
    {
        public UInt16 Voltage { get; set; }
        public Int32 ActiveCurrent { get; set; }
        public Int32 ReactiveCurrent { get; set; }
        public Int16 PowerFactor { get; set; }
    }
}
