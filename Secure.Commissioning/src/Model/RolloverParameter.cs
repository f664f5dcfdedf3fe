/*
 * A plain data holder pairing a FAC value with display format strings and an RPosition; it carries
 * no logic.
 */
using System;

namespace Secure.Commissioning.Model
{
    public class RolloverParameter
    {
        public int FAC { get; set; }   
        public String DisplayUnit { get; set; }
        public String EnergyDisplayFormat { get; set; }
        public String MaxDemandDisplay { get; set; }
        public String RisingDemandDisplay { get; set; }
        public String CMDDisplayFormat { get; set; }
        public SByte RPosition { get; set; }
    }
}
