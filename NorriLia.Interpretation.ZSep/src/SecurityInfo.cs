/*
 * Reads a single key index byte from the buffer and returns 1, the number of bytes consumed.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class SecurityInfo
    {
        public byte KeyIndex {get;set;}

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            KeyIndex = buffer[offset++];

            return offset - iOffset;
        }
    }
}
