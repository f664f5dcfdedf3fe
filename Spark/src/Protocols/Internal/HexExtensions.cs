/*
 * Formats Int32 values as uppercase hexadecimal text with optional left zero padding, parses
 * hexadecimal text into a nullable Int32, and counts string length with null as zero; the SMS
 * packer builds its length-prefixed fields from these helpers.
 */
namespace Spark.Protocols.Internal {
    using System;
    using System.Runtime.CompilerServices;

    internal static class HexExtensions {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHex8(this Int32 value, bool pad) {
            String hex = Convert.ToString(value, 16).ToUpperInvariant();
            // PadLeft only widens, so a longer value is kept whole, and a negative value always
            // gives eight digits in two's complement, e.g. -1 gives FFFFFFFF.
            return pad ? hex.PadLeft(8, '0') : hex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHex4(this Int32 value, bool pad) {
            String hex = Convert.ToString(value, 16).ToUpperInvariant();
            return pad ? hex.PadLeft(4, '0') : hex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHex2(this Int32 value, bool pad) {
            String hex = Convert.ToString(value, 16).ToUpperInvariant();
            return pad ? hex.PadLeft(2, '0') : hex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32? FromHex(this String value) {
            if(String.IsNullOrEmpty(value)) {
                return null;
            }

            try {
                // Eight-digit input with the top bit set parses as negative, e.g. FFFFFFFF gives
                // -1; bad digits or overflow land in the catch and yield null.
                return Convert.ToInt32(value, 16);
            } catch (Exception) {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 SafeLength(this String value) {
            return value!=null?value.Length:0;
        }
    }
}
