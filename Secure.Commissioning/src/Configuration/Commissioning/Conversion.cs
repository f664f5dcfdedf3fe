using System;

namespace Secure.Configuration.Commissioning
{
    /// <summary>
    /// Packs values into the hex text written to the meter and configuration files, and reads them
    /// back. Floats are the four IEEE 754 bytes in machine order (little-endian), the way the other
    /// parts read them with BitConverter: 1.0 is "0000803F". The fixed format is 8.8 fixed point
    /// (integer part in the high byte, 1/256 steps in the low byte): 63.5 is "3F80". Primary
    /// values are a 24-bit whole number split into a 16-bit part and a low byte (see
    /// Formulation.calculatePrimaryValue). The layouts are not in the repository: these are
    /// worked out from the callers (guess).
    /// </summary>
    public static class Conversion
    {
        public static string ConvertSingleToHex(float value)
        {
            return BitConverter.ToString(BitConverter.GetBytes(value)).Replace("-", "");
        }

        public static float ConvertHexToSingle(byte[] data, int index)
        {
            return BitConverter.ToSingle(data, index);
        }

        /// <summary>
        /// Two's complement for negative values, no padding: -1 gives "FFFFFFFF", 10 gives "A".
        /// </summary>
        public static string ConvertIntToHex(int value)
        {
            return value.ToString("X");
        }

        /// <summary>
        /// No padding: 0x01A3 gives "1A3"; callers pad to the field width.
        /// </summary>
        public static string ConvertushortToHex(ushort value)
        {
            return value.ToString("X");
        }

        /// <summary>
        /// Two hex digits per byte, spaces ignored: "1A FF" gives { 0x1A, 0xFF }.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            hex = hex.Replace(" ", "");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// 8.8 fixed point, rounded to the nearest 1/256: 110 gives "6E00".
        /// </summary>
        public static string singleToFixFormat(float value)
        {
            return Convert.ToInt32(Math.Round(value * 256.0)).ToString("X4");
        }

        public static float FixFormatToSingle(string hex)
        {
            return Convert.ToInt32(hex, 16) / 256F;
        }

        /// <summary>
        /// A primary value from its 16-bit part and its low byte: "002A", "F8" gives 11000.
        /// </summary>
        public static float FixFormatToVolatgeSingle(string hex, string lowHex)
        {
            return (Convert.ToInt32(hex, 16) << 8) | Convert.ToInt32(lowHex, 16);
        }
    }
}
