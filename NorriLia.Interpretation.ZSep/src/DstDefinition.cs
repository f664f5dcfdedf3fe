/*
 * Plain data holder for a daylight-saving period: start time, end time and a 16-bit shift value.
 */
using System;

namespace NorriLia.Interpretation.ZSep
{
    public class DstDefinition
    {
        public DateTime DstStartTime
        {
            get; set;
        }
        public Int16 DstShift
        {
            get; set;
        }
        public DateTime DstEndTime
        {
            get; set;
        }
    }
}
