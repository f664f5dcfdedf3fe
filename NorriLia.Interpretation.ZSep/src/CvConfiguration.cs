/*
 * Packs a calorific value as a fixed six-byte record: the 32-bit value, one unit byte and one
 * trailing-digit byte, read back in the same order without using the length argument.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep {
    public class CvConfiguration : AConfigSubSection {
        public uint CalorificValue {
            get;
            set;
        }

        public ZbCalorificValueUnit CalorificValueUnit {
            get;
            set;
        }

        public byte TrailingDigit {
            get;
            set;
        }

        protected override void PackData(byte[] buffer, ref int offset) {
            buffer.WriteUInt32(ref offset, CalorificValue);
            buffer[offset++] = (byte)CalorificValueUnit;
            buffer[offset++] = TrailingDigit;
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            CalorificValue = buffer.ReadUInt32(ref offset);
            // Any byte is accepted as the unit, because the enum cast does not check its value.
            CalorificValueUnit = (ZbCalorificValueUnit)buffer[offset++];
            TrailingDigit = buffer[offset++];
        }
    }
}
