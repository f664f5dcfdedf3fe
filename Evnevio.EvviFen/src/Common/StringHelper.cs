/*
 * Converts between .NET strings and the byte, signed-byte and 16-bit register arrays used in
 * messages, using ASCII encoding throughout, so non-ASCII characters come out as '?'. Strings
 * packed into UInt16 values carry two characters per value with the first character in the high
 * byte, and ToString(UInt16[]) undoes that packing.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Evnevio.EvviFen.Common
{
    class StringHelper
    {
        internal static Byte[] ToByteArray(String convertString)
        {
            return new ASCIIEncoding().GetBytes(convertString);
        }
        /// <summary>
        /// Converts byte by byte and then appends a zero, so the result is always one element
        /// longer than the string.
        /// </summary>
        internal static SByte[] ToSbyteArray(String convertString)
        {
            Byte[] inputArray = ToByteArray(convertString);
            List<SByte> tempArrayList = new List<SByte>();
            foreach (Byte value in inputArray)
            {
                tempArrayList.Add((SByte)value);
            }
            // The master reads the password through a pointer up to a zero byte.
            tempArrayList.Add(0);
            return tempArrayList.ToArray();
        }
        internal static String ToString(Byte[] bytes)
        {
            return new ASCIIEncoding().GetString(bytes);
        }
        internal static UInt16[] ToUInt16Array(String convertString)
        {
            return ToUInt16Array(convertString, convertString.Length);
        }
        /// <summary>
        /// The output always holds ceil(length/2) values and is padded with zero bytes when length
        /// is odd or exceeds the string. Example on a little-endian machine: "ABC" with length 3
        /// gives bytes 41 42 43 00, which are swapped in pairs and read as 0x4142 and 0x4300.
        /// </summary>
        internal static UInt16[] ToUInt16Array(String convertString, int length)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            double tempCount = (Double)length / 2;
            Byte[] resultArray = new Byte[(int)(2 * Math.Ceiling(tempCount))];
            List<UInt16> tempArrayList = new List<UInt16>();
            // Clamps to the string length so Substring does not throw when length is larger than
            // the text; the slots past the copied text stay zero.
            int checkLength = length <= convertString.Length ? length : convertString.Length;
            ascii.GetBytes(convertString.Substring(0, checkLength)).CopyTo(resultArray, 0);
            for (int i = 0; i < resultArray.Length; i += 2)
            {
                //Flipping of array for correct bit-order
                Array.Reverse(resultArray, i, 2);
                tempArrayList.Add(BitConverter.ToUInt16(resultArray, i));
            }
            return tempArrayList.ToArray();
        }
        internal static String ToString(UInt16[] array)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                // On a little-endian machine GetBytes yields the low byte first, and reversing
                // puts the high byte first, so characters come back in the order ToUInt16Array
                // packed them. Padding zeros come back as '\0' characters and are not trimmed.
                Byte[] stringData = BitConverter.GetBytes(array[i]);
                Array.Reverse(stringData);
                result.Append(ascii.GetString(stringData));
            }
            return result.ToString();
        }
        internal static String ToString(List<UInt16> data)
        {
            return ToString(data.ToArray());
        }
    }
}
