/*
 * Static helpers that copy values between .NET types and an array of 16-bit registers at a given
 * index. They keep no state and check no bounds, so the caller must leave room for the value's
 * register count or the array access throws. Each Get reverses its Put: numbers round-trip
 * exactly, while strings are trimmed and cut at the first zero byte and times keep whole seconds
 * only.
 */
using System;
using System.Text;

namespace ESL.ModbusDriver
{
    /// <summary>
    /// How values sit in the meter's 16-bit registers (a guess, like the whole register map): 32-bit
    /// numbers and IEEE 754 floats take two registers, doubles four, high word first; text is ASCII,
    /// two characters per register, high byte first, padded with zeros; a date and time takes four
    /// registers: year, month * 256 + day, hour * 256 + minute, second (year 0: no date).
    /// </summary>
    public static class MBS_c_Registers
    {
        public const int DateTimeLength = 4;

        public static uint GetUInt32(ushort[] registers, int index)
        {
            // Example: registers 0x1234 and 0x5678 give 0x12345678; the cast to uint keeps the
            // whole expression unsigned.
            return ((uint)registers[index] << 16) | registers[index + 1];
        }

        public static void PutUInt32(ushort[] registers, int index, uint value)
        {
            registers[index] = (ushort)(value >> 16);
            registers[index + 1] = (ushort)value;
        }

        public static float GetFloat(ushort[] registers, int index)
        {
            // Reinterprets the 32 bits rather than converting the number; GetBytes and ToSingle
            // use the same machine byte order, so the bit pattern passes through unchanged.
            return BitConverter.ToSingle(BitConverter.GetBytes(GetUInt32(registers, index)), 0);
        }

        public static void PutFloat(ushort[] registers, int index, float value)
        {
            PutUInt32(registers, index, BitConverter.ToUInt32(BitConverter.GetBytes(value), 0));
        }

        public static double GetDouble(ushort[] registers, int index)
        {
            // The first register pair holds the high 32 bits, so the double spans index to index +
            // 3.
            ulong bits = ((ulong)GetUInt32(registers, index) << 32) | GetUInt32(registers, index + 2);
            return BitConverter.Int64BitsToDouble((long)bits);
        }

        public static void PutDouble(ushort[] registers, int index, double value)
        {
            ulong bits = (ulong)BitConverter.DoubleToInt64Bits(value);
            PutUInt32(registers, index, (uint)(bits >> 32));
            PutUInt32(registers, index + 2, (uint)bits);
        }

        public static string GetString(ushort[] registers, int index, int count)
        {
            StringBuilder text = new StringBuilder();
            // count is in registers, so at most 2 * count characters are read; even i takes the
            // high byte, so register 0x4142 gives 'A' then 'B'.
            for (int i = 0; i < 2 * count; i++)
            {
                ushort register = registers[index + i / 2];
                char c = (char)(i % 2 == 0 ? register >> 8 : register & 0xFF);
                if (c == '\0')
                {
                    // The first zero byte ends the text, so padding written by PutString is
                    // dropped.
                    break;
                }
                text.Append(c);
            }
            return text.ToString().Trim();
        }

        public static void PutString(ushort[] registers, int index, int count, string value)
        {
            // Null is written as all-zero registers, and Encoding.ASCII turns characters outside
            // ASCII into '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(value ?? string.Empty);
            for (int i = 0; i < count; i++)
            {
                // Bytes past 2 * count are dropped, and missing bytes become zero padding.
                byte high = 2 * i < bytes.Length ? bytes[2 * i] : (byte)0;
                byte low = 2 * i + 1 < bytes.Length ? bytes[2 * i + 1] : (byte)0;
                registers[index + i] = (ushort)((high << 8) | low);
            }
        }

        public static DateTime GetDateTime(ushort[] registers, int index)
        {
            if (registers[index] == 0)
            {
                return DateTime.MinValue;
            }
            // Register 0x0A1E gives hour 10 and minute 30; a field out of range, such as month 0,
            // makes the constructor throw ArgumentOutOfRangeException.
            return new DateTime(registers[index], registers[index + 1] >> 8, registers[index + 1] & 0xFF,
                                registers[index + 2] >> 8, registers[index + 2] & 0xFF, registers[index + 3]);
        }

        public static void PutDateTime(ushort[] registers, int index, DateTime value)
        {
            if (value == DateTime.MinValue)
            {
                Array.Clear(registers, index, DateTimeLength);
                return;
            }
            // Milliseconds and DateTime.Kind are not stored.
            registers[index] = (ushort)value.Year;
            registers[index + 1] = (ushort)((value.Month << 8) | value.Day);
            registers[index + 2] = (ushort)((value.Hour << 8) | value.Minute);
            registers[index + 3] = (ushort)value.Second;
        }

        /// <summary>An IPv4 address or mask in two registers, first octet in the high byte.</summary>
        public static string GetIPAddress(ushort[] registers, int index)
        {
            return string.Format("{0}.{1}.{2}.{3}", registers[index] >> 8, registers[index] & 0xFF,
                                 registers[index + 1] >> 8, registers[index + 1] & 0xFF);
        }

        public static void PutIPAddress(ushort[] registers, int index, string value)
        {
            // IPAddress.Parse throws FormatException on text that is not an address; only the
            // first four bytes are written.
            byte[] octets = System.Net.IPAddress.Parse(value.Trim()).GetAddressBytes();
            registers[index] = (ushort)((octets[0] << 8) | octets[1]);
            registers[index + 1] = (ushort)((octets[2] << 8) | octets[3]);
        }
    }
}
