/*
 * Decodes one unsigned pulse weightage value with BufferUtils.ReadUInt32 and returns how many
 * bytes that read consumed.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class PulseWeightageInfo
    {
        public uint Value { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            Value = BufferUtils.ReadUInt32(buffer, ref offset);

            return offset - iOffset;
        }
    }
}
