/*
 * Helpers that append numbers to a List<byte> as fixed-width fields, read such fields back from a
 * byte array, and set or test single bits. Most writers and all readers put the most significant
 * byte first. Section and subsection sizes are inserted at the front of the list, so they are
 * added after the body has been written.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ObteVan
{
    public static class LibraryListOperations
    {
        #region X00: Supporting functions, to convert data types
        public static void AddOneByteData(this List<byte> ATemp, byte A8bitValue)
        {
            ATemp.Add(A8bitValue);
        }

        public static void AddTwoByteData(List<byte> ATemp, UInt16 A16BitValue)
        {
            AddOneByteData(ATemp, (byte)((A16BitValue & 0xFF00) >> 8));
            AddOneByteData(ATemp, (byte)(A16BitValue & 0x00FF));
        }

        /// <summary>
        /// Packs the low nibble of a above the low nibble of b; for example, a = 0x1A and b = 0x2B
        /// gives 0xAB.
        /// </summary>
        public static byte AddNibbles(byte a, byte b)
        {
            return Convert.ToByte(((a & 0x0f) << 4) | (b & 0x0f));
        }

        /// <summary>
        /// pos counts from 0 at the least significant bit, unlike GetBitsPositionOfOne, which
        /// counts from 1.
        /// </summary>
        public static void SetBit(ref byte aByte, int pos, bool value)
        {
            if (value)
                aByte |= (byte)(1 << pos);
            else
                aByte &= (byte)~(1 << pos);
        }

        /// <summary>
        /// The fraction is truncated toward zero, and only the low 16 bits are written, most
        /// significant byte first.
        /// </summary>
        public static void AddTwoByteData(List<byte> ATemp, double AValue)
        {
            int temp;
            if (AValue < 0)
            {
                // A negative value becomes its 16-bit two's complement, so -1.5 becomes -1, then
                // 0xFFFF, and is written as FF FF.
                temp = (int)(AValue) & 0xFFFF;
            }
            else
            {
                temp = (int)(AValue);
            }

            AddOneByteData(ATemp, (byte)((temp & 0xFF00) >> 8));
            AddOneByteData(ATemp, (byte)(temp & 0x00FF));
        }

        public static void AddThreeByteData(List<byte> ATemp, UInt32 A32BitValue)
        {
            AddOneByteData(ATemp, (byte)((A32BitValue & 0xFF0000) >> 16));
            AddOneByteData(ATemp, (byte)((A32BitValue & 0x00FF00) >> 8));
            AddOneByteData(ATemp, (byte)(A32BitValue & 0x0000FF));
        }

        public static void AddFourByteData(this List<byte> ATemp, UInt32 A32BitValue)
        {
            AddTwoByteData(ATemp, (ushort)((A32BitValue & 0xFFFF0000) >> 16));
            AddTwoByteData(ATemp, (ushort)(A32BitValue & 0x0000FFFF));
        }

        /// <summary>
        /// Writes the low 40 bits in five bytes, most significant first: bits 39 to 24, then bits
        /// 23 to 8, then bits 7 to 0.
        /// </summary>
        public static void AddFiveByteData(List<byte> ATemp, UInt64 A64BitValue)
        {
            AddTwoByteData(ATemp, (ushort)((A64BitValue >> 24) & 0xFFFF));
            AddTwoByteData(ATemp, (ushort)((A64BitValue >> 8) & 0xFFFF));
            AddOneByteData(ATemp, (byte)(A64BitValue & 0xFF));
        }

        /// <summary>
        /// Byte order follows BitConverter, which is the machine's order, not the high-byte-first
        /// order used by the integer writers.
        /// </summary>
        public static void AddFourByteData(this List<byte> ATemp, float A32BitValue)
        {
            byte[] temp;
            temp = BitConverter.GetBytes(A32BitValue);
            AddOneByteData(ATemp, temp[0]);
            AddOneByteData(ATemp, temp[1]);
            AddOneByteData(ATemp, temp[2]);
            AddOneByteData(ATemp, temp[3]);
        }

        /// <summary>
        /// Writes the low 32 bits as two 16-bit halves through the double overload; for example,
        /// 0x12345678 is written as 12 34 56 78.
        /// </summary>
        public static void AddFourByteData(List<byte> ATemp, UInt64 A64BitValue)
        {
            AddTwoByteData(ATemp, (double)(UInt32)((A64BitValue & 0xFFFF0000) >> 16));
            AddTwoByteData(ATemp, (double)(UInt32)(A64BitValue & 0x0000FFFF));
        }

        public static void AddEightByteData(List<byte> ATemp, double A32BitValue)
        {
            byte[] temp;
            temp = BitConverter.GetBytes(A32BitValue);
            AddOneByteData(ATemp, temp[0]);
            AddOneByteData(ATemp, temp[1]);
            AddOneByteData(ATemp, temp[2]);
            AddOneByteData(ATemp, temp[3]);
            AddOneByteData(ATemp, temp[4]);
            AddOneByteData(ATemp, temp[5]);
            AddOneByteData(ATemp, temp[6]);
            AddOneByteData(ATemp, temp[7]);
        }

        /// <summary>
        /// Writes the low 48 bits as a four-byte high part followed by a two-byte low part.
        /// </summary>
        public static void AddSixByteData(List<byte> ATemp, Int64 ASixByteValue)
        {
            Int64 Temp;
            Temp = (ASixByteValue & 0x0000FFFFFFFF0000) >> 16;
            AddFourByteData(ATemp, (UInt32)Temp);
            Temp = (ASixByteValue & 0x00000000FFFF);
            AddTwoByteData(ATemp, (ushort)Temp);
        }

        /// <summary>
        /// Inserting at index 0 and then at index 1 leaves the size at the front, with its high
        /// byte first, ahead of the existing contents.
        /// </summary>
        public static void AddSectionSize(this List<byte> ATemp, UInt16 A16BitValue)
        {
            ATemp.Insert(0, (byte)((A16BitValue & 0xFF00) >> 8));
            ATemp.Insert(1, (byte)(A16BitValue & 0x00FF));
        }

        public static void AddSubSectionSize(this List<byte> ATemp, byte Abyte)
        {
            ATemp.Insert(0, Abyte);
        }

        /// <summary>
        /// Reads four bytes starting at Pos as a big-endian unsigned value, so the result is
        /// between 0 and 4294967295; Pos + 3 must be within the array.
        /// </summary>
        public static long ReadLongDataType(byte[] temp, int Pos)
        {
            return ((long)temp[Pos] << 24) + ((long)temp[Pos + 1] << 16) + (temp[Pos + 2] << 8) + temp[Pos + 3];
        }

        /// <summary>
        /// Reads a big-endian 16-bit value, in the range 0 to 65535.
        /// </summary>
        public static int ReadWordDataType(this byte[] temp, int Pos)
        {
            return (temp[Pos] << 8) + temp[Pos + 1];
        }

        /// <summary>
        /// Reads six bytes big-endian, the counterpart of AddSixByteData.
        /// </summary>
        public static UInt64 ReadSixByteData(byte[] temp, int pos)
        {
            return ((UInt64)temp[pos] << 40) + ((UInt64)temp[pos + 1] << 32) + ((UInt64)temp[pos + 2] << 24) + ((UInt64)temp[pos + 3] << 16)
                     + ((UInt64)temp[pos + 4] << 8) + temp[pos + 5];
        }

        public static bool GetBit(byte b, int pos)
        {
            return ((b & (1 << pos)) != 0);
        }

        #endregion

    }
}
