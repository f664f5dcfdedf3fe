/*
 * Shared helpers for ZSEP encoding: argument checks for a buffer and offset, length-prefixed UTF-8
 * short strings, four-byte dates, and UTC times stored as unsigned 32-bit second counts from a
 * fixed epoch. The static constructor sets both time fields to the same epoch. Reads and writes of
 * times go through the private field, while UtcTime serves as the lower bound in IsValidUtcTime
 * and as the default activation time for configuration sections.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public static class ZsepUtils
    {
        public const int CMAC_LENGTH = 8;

        private static DateTime mUtcTime;

        public static DateTime UtcTime{ get; private set; }


        static ZsepUtils()
        {
            mUtcTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            UtcTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }

        public static bool IsValidUtcTime(DateTime value)
        {
            if (value < UtcTime)
                return false;

            return true;
        }

        /// <summary>
        /// An offset equal to the array length passes, and the number of bytes that follow offset
        /// is not checked.
        /// </summary>
        public static bool IsValidArray(byte[] buffer, int offset)
        {
            if (buffer == null)
                return false;

            if (offset < 0)
                return false;

            if (buffer.Length < offset)
                return false;

            return true;
        }

        public static bool IsValidArray(byte[] buffer, int offset, int length)
        {
            if (buffer == null)
                return false;

            if (offset < 0)
                return false;

            // The length only has to be positive; it is not compared with the space left in the
            // array.
            if (length <= 0)
                return false;

            if (buffer.Length < offset)
                return false;

            return true;
        }

        public static void WriteShortString(this byte[] array, ref int offset, string value)
        {
            // Null is not counted; over 255 bytes would not fit the length
            // byte.
            if (value != null && System.Text.Encoding.UTF8.GetByteCount(value) > 255)
                throw new ArgumentOutOfRangeException("value", "Zigbee supports short string upto 255 bytes.");

            // Null and empty strings both encode as a single zero byte, and ReadShortString turns
            // that byte back into an empty string.
            if (!string.IsNullOrEmpty(value))
            {
                array[offset++] = (byte) System.Text.Encoding.UTF8.GetByteCount(value);
                array.WriteArray(ref offset, System.Text.Encoding.UTF8.GetBytes(value));
            }
            else
            {
                array[offset++] = 0;                
            }

        }

        public static string ReadShortString(this byte[] array, ref int offset)
        {
            int length = array[offset++];
            return System.Text.Encoding.UTF8.GetString(array.ReadArray(ref offset, length));

        }

        public static string ReadShortHexString(this byte[] array, ref int offset)
        {
            int length = array[offset++];
            return array.ReadArray(ref offset, length).ToHex();
        }

        /// <summary>
        /// The year is stored in one byte as an offset from 1900, so 2024 becomes 124, and a year
        /// of 0 or 65535 is written as 255. The fourth byte, the weekday, is always written as 255.
        /// </summary>
        public static void WriteZigbeeDate(this byte[] array, ref int offset, DateInfo value)
        {
            if (value.Year != 0 && value.Year != 65535)
                array[offset++] = (byte) (value.Year - 1900);
            else
                array[offset++] = 255;

            array[offset++] = value.Month;
            array[offset++] = value.Day;
            array[offset++] = 255;
        }

        public static DateInfo ReadZigbeeDate(this byte[] array, ref int offset)
        {
            var value = new DateInfo();

            // A year byte of 255 gives 2155, which is mapped back to 65535. The weekday byte is
            // not read into the result.
            value.Year = (ushort) (1900 + array[offset++]);
            if (value.Year == 2155)
                value.Year = 65535;

            value.Month = array[offset++];
            value.Day = array[offset++];

            offset++; //To skip weekday

            return value;
        }

        /// <summary>
        /// Reads four bytes as a count of seconds after the epoch, so 86400 gives one day past it.
        /// </summary>
        public static DateTime ReadUtcTime(this byte[] array, ref int offset)
        {
            return mUtcTime.AddSeconds(array.ReadUInt32(ref offset));
        }

        public static void WriteUtcTime(this byte[] array, ref int offset, DateTime aValue)
        {
            // The cast truncates fractional seconds. Times before the epoch would give a negative
            // count, which the section constructors and SetActivationTime refuse through
            // IsValidUtcTime.
            array.WriteUInt32(ref offset, (uint)aValue.Subtract(mUtcTime).TotalSeconds);
        }
    }
}
