/*
 * Reads one byte as the RCR configuration value and returns 1. An index past the buffer end throws
 * instead.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class RCRConfigurationInfo
    {
        public byte Value {get;set;}

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            Value = buffer[offset++];

            return offset - iOffset;
        }
    }
}
