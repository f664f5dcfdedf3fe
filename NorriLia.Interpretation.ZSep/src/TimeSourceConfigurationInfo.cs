/*
 * Decodes a time source change as two bytes, the previous source followed by the new one, and
 * returns 2.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class TimeSourceConfigurationInfo
    {
        public ZbMeterTimeSource PreviousTimeSource {get;set;}
        public ZbMeterTimeSource NewTimeSource {get;set;}
        
        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            // Keep this order: swapping these reads would report the change backwards.
            PreviousTimeSource = (ZbMeterTimeSource)buffer[offset++];
            NewTimeSource = (ZbMeterTimeSource)buffer[offset++];

            return offset - iOffset;
        }
    }
}
