/*
 * Reads an attempt count through BufferUtils.ReadUInt8 and returns how far that helper moved the
 * offset from the start.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class UnauthorisedAttemptInfo
    {
        public byte AttemptCount { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            AttemptCount = BufferUtils.ReadUInt8(buffer, ref offset);

            return offset - iOffset;
        }
    }
}
