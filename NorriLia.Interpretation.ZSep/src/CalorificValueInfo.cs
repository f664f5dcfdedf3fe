/*
 * Decodes a calorific value reading, its unit code and a trailing digit from a buffer, and returns
 * the bytes read.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class CalorificValueInfo
    {
        public ulong CalorificValue { get; set; }
        public ZbCalorificValueUnit CalorificValueUnitType { get; set; }
        public byte CalorificValueTrailingDigit { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            CalorificValue = BufferUtils.ReadUInt32_LE(buffer, ref offset);
            // The unit and the trailing digit take one byte each, so the returned count is the
            // helper's width plus 2.
            CalorificValueUnitType = (ZbCalorificValueUnit)buffer[offset++];
            CalorificValueTrailingDigit = buffer[offset++];

            return offset - iOffset;
        }
    }
}
