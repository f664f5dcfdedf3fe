using System;
using System.Text;

namespace PTransducer
{
    /// <summary>
    /// Conversions used to build and check the hex command frames of the transducer and the
    /// CheckString of saved configuration files.
    /// </summary>
    public static class CommonFunction
    {
        /// <summary>
        /// CRC-16 as in ITU-T V.41: polynomial x^16 + x^12 + x^5 + 1 (0x1021), start value 0,
        /// most significant bit first, no final XOR. The frames carry it as four hex digits
        /// after the data.
        /// </summary>
        public static ushort GetV41CRC(byte[] data)
        {
            return Spark.Security.V41Crc.Calculate(data, 0, data.Length);
        }

        /// <summary>
        /// Hex text to bytes, two digits per byte: "05A1" gives { 0x05, 0xA1 }.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Bytes to upper-case hex text without separators: { 0x05, 0xA1 } gives "05A1".
        /// </summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        /// <summary>
        /// The bytes of a text (UTF-8), as the CheckString of a configuration file is computed over.
        /// </summary>
        public static byte[] GetBytes(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// The float whose IEEE 754 bits are the given value: 0x40800000 gives 4.0.
        /// </summary>
        public static float GetHexToFloat(int value)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
        }

        /// <summary>
        /// The IEEE 754 bits of a float as eight hex digits: 4.0 gives "40800000".
        /// </summary>
        public static string GetFloatToHex(float value)
        {
            return BitConverter.ToInt32(BitConverter.GetBytes(value), 0).ToString("X8");
        }

        /// <summary>
        /// Reverses the order of the bytes of a hex text: "A1B2C3" gives "C3B2A1".
        /// </summary>
        public static string ReverseBytewise(string hex)
        {
            StringBuilder reversed = new StringBuilder(hex.Length);
            for (int i = hex.Length - 2; i >= 0; i -= 2)
                reversed.Append(hex, i, 2);
            return reversed.ToString();
        }
    }
}
