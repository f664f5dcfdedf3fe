/*
 * Holds auxiliary switch diversity settings: a period, a randomization method and whether
 * diversity also applies at switch-off.
 */
using System;

namespace NorriLia.Interpretation.ZSep
{
    public class AuxSwitchDiversity
    {
        public ushort DiversityPeriod { get; set; }
        public ZbRandomizationMethod RandomizationMethod { get; set; }
        public Boolean SwitchOffDiversityEnabled { get; set; }
    }
}
