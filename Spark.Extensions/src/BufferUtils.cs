/*
 * Every integer accessor goes through one of four private loops that build or split a value one
 * byte at a time in a ulong. Any width from 1 to 8 bytes therefore shares the same code, and the
 * public methods only choose the width, the byte order and the cast of the result. The ref-offset
 * forms call the same loop at the current offset and then add the width, so a parser can chain
 * them: starting at 0, ReadUInt8 then ReadUInt16 leaves the offset at 3. Sub-array copies go
 * through Buffer.BlockCopy, and no method checks bounds itself, so a bad offset or length surfaces
 * as the exception from the array access or BlockCopy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Spark.Extensions
{
    /// <summary>
    /// Reads and writes integers in byte arrays, copies sub-arrays and converts bytes to and from
    /// hex. Names ending in _BE are big-endian and names ending in _LE little-endian; names
    /// without a suffix are little-endian, the order of the ZigBee frames and meter buffers their
    /// callers parse. A "ref int offset" form moves the offset past the bytes it read or wrote.
    /// The byte[] methods are extension methods, so both BufferUtils.ReadUInt16(buf, off) and
    /// buf.ReadUInt16(off) compile.
    /// </summary>
    public static class BufferUtils
    {
        #region Private Methods

        /// <summary>
        /// Walks from the highest byte down, shifting the partial value up by 8 before or-ing in
        /// the next byte, so the byte at offset ends lowest: 34 12 at width 2 gives 0x12 and then
        /// 0x1234. Every caller passes a width from 1 to 8; a larger width would shift the first
        /// bytes out of the ulong.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ulong ReadLE(byte[] buffer, int offset, int width)
        {
            ulong value = 0;
            for (int i = width - 1; i >= 0; i--)
            {
                value = (value << 8) | buffer[offset + i];
            }
            return value;
        }
        /// <summary>
        /// Same shift-and-or walk but from the lowest index up, so the byte at offset ends highest:
        /// 34 12 at width 2 gives 0x34 and then 0x3412.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ulong ReadBE(byte[] buffer, int offset, int width)
        {
            ulong value = 0;
            for (int i = 0; i < width; i++)
            {
                value = (value << 8) | buffer[offset + i];
            }
            return value;
        }
        /// <summary>
        /// Stores the low byte first and shifts the value down by 8 each step, so only the low
        /// width bytes are written and higher bits are dropped: 0x01234567 at width 3 writes 67 45
        /// 23.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteLE(byte[] buffer, int offset, ulong value, int width)
        {
            for (int i = 0; i < width; i++)
            {
                buffer[offset + i] = (byte)value;
                value >>= 8;
            }
        }
        /// <summary>
        /// Fills from the last index back with the low byte, so the high byte of the width lands at
        /// offset: 0x1234 at width 2 writes 12 34. Like WriteLE, it may already have written some
        /// bytes when an index past the end throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBE(byte[] buffer, int offset, ulong value, int width)
        {
            for (int i = width - 1; i >= 0; i--)
            {
                buffer[offset + i] = (byte)value;
                value >>= 8;
            }
        }

        #endregion Private Methods

        #region Read Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte ReadUInt8(this byte[] buffer, int offset) { return buffer[offset]; }
        /// <summary>
        /// The index expression offset++ is evaluated before the element is read, so the caller's
        /// offset has moved by one even when the read throws; the wider ref forms add to the offset
        /// only after their read returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte ReadUInt8(this byte[] buffer, ref int offset) { return buffer[offset++]; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static sbyte ReadInt8(this byte[] buffer, ref int offset) { return (sbyte)buffer[offset++]; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort ReadUInt16(this byte[] buffer, int offset) { return (ushort)ReadLE(buffer, offset, 2); }
        /// <summary>
        /// The offset grows by 2 only after ReadLE returns, so a read that runs past the end throws
        /// with the offset still where it was; every wider ref form follows this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort ReadUInt16(this byte[] buffer, ref int offset) { var value = (ushort)ReadLE(buffer, offset, 2); offset += 2; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort ReadUInt16_BE(this byte[] buffer, int offset) { return (ushort)ReadBE(buffer, offset, 2); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort ReadUInt16_BE(this byte[] buffer, ref int offset) { var value = (ushort)ReadBE(buffer, offset, 2); offset += 2; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort ReadUInt16_LE(this byte[] buffer, int offset) { return (ushort)ReadLE(buffer, offset, 2); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort ReadUInt16_LE(this byte[] buffer, ref int offset) { var value = (ushort)ReadLE(buffer, offset, 2); offset += 2; return value; }

        /// <summary>
        /// The cast to short keeps the low 16 bits, which in the default unchecked context turns FF
        /// FF into -1 and 00 80 into -32768; the other signed 16 and 32-bit reads rely on the same
        /// truncation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short ReadInt16(this byte[] buffer, ref int offset) { var value = (short)ReadLE(buffer, offset, 2); offset += 2; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short ReadInt16_BE(this byte[] buffer, ref int offset) { var value = (short)ReadBE(buffer, offset, 2); offset += 2; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short ReadInt16_LE(this byte[] buffer, int offset) { return (short)ReadLE(buffer, offset, 2); }

        /// <summary>
        /// Three bytes reach at most 0xFFFFFF, so the cast to uint never truncates and the result
        /// carries no sign extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt24(this byte[] buffer, ref int offset) { var value = (uint)ReadLE(buffer, offset, 3); offset += 3; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt24_BE(this byte[] buffer, int offset) { return (uint)ReadBE(buffer, offset, 3); }
        /// <summary>
        /// The top bit of the 24 is the sign: FF FF FF gives -1 and 00 00 80 gives -8388608.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadInt24(this byte[] buffer, int offset) { return ((int)ReadLE(buffer, offset, 3) << 8) >> 8; }
        /// <summary>
        /// Reuses the offset form for sign extension: shifting left by 8 puts bit 23 in bit 31, and
        /// the arithmetic right shift of an int copies it back down through the top byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadInt24(this byte[] buffer, ref int offset) { var value = ReadInt24(buffer, offset); offset += 3; return value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt32(this byte[] buffer, int offset) { return (uint)ReadLE(buffer, offset, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt32(this byte[] buffer, ref int offset) { var value = (uint)ReadLE(buffer, offset, 4); offset += 4; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt32_BE(this byte[] buffer, int offset) { return (uint)ReadBE(buffer, offset, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt32_BE(this byte[] buffer, ref int offset) { var value = (uint)ReadBE(buffer, offset, 4); offset += 4; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt32_LE(this byte[] buffer, int offset) { return (uint)ReadLE(buffer, offset, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt32_LE(this byte[] buffer, ref int offset) { var value = (uint)ReadLE(buffer, offset, 4); offset += 4; return value; }

        /// <summary>
        /// The cast keeps the low 32 bits as two's complement, so FE FF FF FF reads as -2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadInt32(this byte[] buffer, ref int offset) { var value = (int)ReadLE(buffer, offset, 4); offset += 4; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadInt32_BE(this byte[] buffer, int offset) { return (int)ReadBE(buffer, offset, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadInt32_BE(this byte[] buffer, ref int offset) { var value = (int)ReadBE(buffer, offset, 4); offset += 4; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadInt32_LE(this byte[] buffer, int offset) { return (int)ReadLE(buffer, offset, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadInt32_LE(this byte[] buffer, ref int offset) { var value = (int)ReadLE(buffer, offset, 4); offset += 4; return value; }

        /// <summary>
        /// Six bytes fill at most the low 48 bits, so the top two bytes of the returned ulong are
        /// always zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ulong ReadUInt48_LE(this byte[] buffer, ref int offset) { var value = ReadLE(buffer, offset, 6); offset += 6; return value; }

        /// <summary>
        /// Eight bytes fill the whole ulong, the byte at offset + 7 ending in the top 8 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ulong ReadUInt64(this byte[] buffer, ref int offset) { var value = ReadLE(buffer, offset, 8); offset += 8; return value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ulong ReadUInt64_LE(this byte[] buffer, int offset) { return ReadLE(buffer, offset, 8); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ulong ReadUInt64_LE(this byte[] buffer, ref int offset) { var value = ReadLE(buffer, offset, 8); offset += 8; return value; }
        /// <summary>
        /// The cast reinterprets the top bit as the sign, so 80 followed by seven 00 bytes gives
        /// long.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long ReadInt64_BE(this byte[] buffer, int offset) { return (long)ReadBE(buffer, offset, 8); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long ReadInt64_BE(this byte[] buffer, ref int offset) { var value = (long)ReadBE(buffer, offset, 8); offset += 8; return value; }

        /// <summary>
        /// Returns a copy of length bytes starting at offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ReadArray(this byte[] buffer, int offset, int length)
        {
            // Allocating first means a negative length fails at the array creation, before any
            // copy.
            byte[] result = new byte[length];
            // BlockCopy throws ArgumentException when offset plus length runs past the end of
            // buffer, so a short frame fails here rather than coming back padded with zeros.
            Buffer.BlockCopy(buffer, offset, result, 0, length);
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ReadArray(this byte[] buffer, ref int offset, int length)
        {
            // The offset moves only after the copy returns, so a failed copy leaves it unchanged.
            byte[] result = ReadArray(buffer, offset, length);
            offset += length;
            return result;
        }

        #endregion Read Methods

        #region Write Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt8(this byte[] buffer, int offset, byte value) { buffer[offset] = value; }
        /// <summary>
        /// As in the ref ReadUInt8, offset++ runs before the store, so the offset has moved even
        /// when the index is out of range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt8(this byte[] buffer, ref int offset, byte value) { buffer[offset++] = value; }
        /// <summary>
        /// The cast keeps the two's complement bits, so -1 is stored as 0xFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt8(this byte[] buffer, ref int offset, sbyte value) { buffer[offset++] = (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt16(this byte[] buffer, ref int offset, ushort value) { WriteLE(buffer, offset, value, 2); offset += 2; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt16_BE(this byte[] buffer, int offset, ushort value) { WriteBE(buffer, offset, value, 2); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt16_BE(this byte[] buffer, ref int offset, ushort value) { WriteBE(buffer, offset, value, 2); offset += 2; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt16_LE(this byte[] buffer, int offset, ushort value) { WriteLE(buffer, offset, value, 2); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt16_LE(this byte[] buffer, ref int offset, ushort value) { WriteLE(buffer, offset, value, 2); offset += 2; }

        /// <summary>
        /// Widening a negative short to ulong sign-extends it, so -2 becomes 0xFFFFFFFFFFFFFFFE and
        /// WriteLE stores FE FF; the other signed writers depend on the same widening.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt16(this byte[] buffer, int offset, short value) { WriteLE(buffer, offset, (ulong)value, 2); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt16(this byte[] buffer, ref int offset, short value) { WriteLE(buffer, offset, (ulong)value, 2); offset += 2; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt16_BE(this byte[] buffer, ref int offset, short value) { WriteBE(buffer, offset, (ulong)value, 2); offset += 2; }

        /// <summary>
        /// Only the low 24 bits of value are written; a value above 0xFFFFFF loses its top byte
        /// without an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt24(this byte[] buffer, ref int offset, uint value) { WriteLE(buffer, offset, value, 3); offset += 3; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt24_BE(this byte[] buffer, int offset, uint value) { WriteBE(buffer, offset, value, 3); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt32(this byte[] buffer, int offset, uint value) { WriteLE(buffer, offset, value, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt32(this byte[] buffer, ref int offset, uint value) { WriteLE(buffer, offset, value, 4); offset += 4; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt32_BE(this byte[] buffer, int offset, uint value) { WriteBE(buffer, offset, value, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt32_BE(this byte[] buffer, ref int offset, uint value) { WriteBE(buffer, offset, value, 4); offset += 4; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt32_LE(this byte[] buffer, int offset, uint value) { WriteLE(buffer, offset, value, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt32_LE(this byte[] buffer, ref int offset, uint value) { WriteLE(buffer, offset, value, 4); offset += 4; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt32(this byte[] buffer, ref int offset, int value) { WriteLE(buffer, offset, (ulong)value, 4); offset += 4; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt32_BE(this byte[] buffer, int offset, int value) { WriteBE(buffer, offset, (ulong)value, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt32_BE(this byte[] buffer, ref int offset, int value) { WriteBE(buffer, offset, (ulong)value, 4); offset += 4; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt32_LE(this byte[] buffer, int offset, int value) { WriteLE(buffer, offset, (ulong)value, 4); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt32_LE(this byte[] buffer, ref int offset, int value) { WriteLE(buffer, offset, (ulong)value, 4); offset += 4; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt64(this byte[] buffer, ref int offset, ulong value) { WriteLE(buffer, offset, value, 8); offset += 8; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt64_BE(this byte[] buffer, int offset, ulong value) { WriteBE(buffer, offset, value, 8); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt64_LE(this byte[] buffer, int offset, ulong value) { WriteLE(buffer, offset, value, 8); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteUInt64_LE(this byte[] buffer, ref int offset, ulong value) { WriteLE(buffer, offset, value, 8); offset += 8; }
        /// <summary>
        /// Through the same sign-extending widening, -1 writes eight FF bytes, and ReadInt64_BE
        /// reads them back as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt64_BE(this byte[] buffer, int offset, long value) { WriteBE(buffer, offset, (ulong)value, 8); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInt64_BE(this byte[] buffer, ref int offset, long value) { WriteBE(buffer, offset, (ulong)value, 8); offset += 8; }

        /// <summary>
        /// Copies all of source into buffer at offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteArray(this byte[] buffer, int offset, byte[] source)
        {
            // Copies all of source, so it throws ArgumentException when source does not fit
            // between offset and the end of buffer; a null source throws at source.Length, before
            // the call.
            Buffer.BlockCopy(source, 0, buffer, offset, source.Length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteArray(this byte[] buffer, ref int offset, byte[] source)
        {
            WriteArray(buffer, offset, source);
            offset += source.Length;
        }
        /// <summary>
        /// The offset counts from the start of the segment, not of its array. Not an extension
        /// method, so it cannot clash with the ArraySegment writers 052 declares.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteArray(ArraySegment<byte> segment, ref int offset, byte[] source)
        {
            // The absolute position is segment.Offset + offset. BlockCopy checks it only against
            // segment.Array, so the array's length limits the write and segment.Count is not
            // consulted.
            Buffer.BlockCopy(source, 0, segment.Array, segment.Offset + offset, source.Length);
            offset += source.Length;
        }

        #endregion Write Methods

        #region Array Methods

        /// <summary>
        /// Returns a new array holding first followed by second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Append(this byte[] first, byte[] second)
        {
            // Always builds a fresh array, so the result shares no storage with either input and
            // neither input is modified.
            byte[] result = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, result, 0, first.Length);
            // second starts at index first.Length, right after the last byte of first.
            Buffer.BlockCopy(second, 0, result, first.Length, second.Length);
            return result;
        }
        /// <summary>
        /// True when the length bytes at offsetA in a equal those at offsetB in b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Memcmp(byte[] a, int offsetA, byte[] b, int offsetB, int length)
        {
            // Returns at the first differing byte; a length of 0 or less compares nothing and
            // returns true.
            for (int i = 0; i < length; i++)
            {
                if (a[offsetA + i] != b[offsetB + i])
                {
                    return false;
                }
            }
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Memset(byte[] buffer, int offset, int length, byte value)
        {
            // A length of 0 or less leaves the buffer untouched.
            for (int i = 0; i < length; i++)
            {
                buffer[offset + i] = value;
            }
        }
        /// <summary>
        /// XORs the 8 bytes at sourceOffset in source into destination at destinationOffset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void XorBlock64(byte[] destination, int destinationOffset, byte[] source, int sourceOffset)
        {
            // The XOR happens in place on destination; when destination and source are the same
            // array at the same offset, the 8 bytes become zero.
            for (int i = 0; i < 8; i++)
            {
                destination[destinationOffset + i] ^= source[sourceOffset + i];
            }
        }
        /// <summary>
        /// XORs the 16 bytes at sourceOffset in source into destination at destinationOffset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void XorBlock128(byte[] destination, int destinationOffset, byte[] source, int sourceOffset)
        {
            // The second call covers bytes 8 to 15 of both blocks, so together the two calls touch
            // exactly 16 bytes.
            XorBlock64(destination, destinationOffset, source, sourceOffset);
            XorBlock64(destination, destinationOffset + 8, source, sourceOffset + 8);
        }

        #endregion Array Methods

        #region Hex Methods

        /// <summary>
        /// Upper-case hex with no separator: 0x00 0x12 0xAB gives "0012AB".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHex(this byte[] buffer)
        {
            return ToHex(buffer, 0, buffer.Length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHex(this byte[] buffer, int offset, int length)
        {
            // X2 pads every byte to two digits (0x0A gives 0A), so length * 2 is the exact final
            // size.
            StringBuilder text = new StringBuilder(length * 2);
            for (int i = 0; i < length; i++)
            {
                text.Append(buffer[offset + i].ToString("X2"));
            }
            return text.ToString();
        }
        /// <summary>
        /// Puts the separator between bytes, not after the last: "00 12 AB".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHex(this byte[] buffer, int offset, int length, char separator)
        {
            // length * 3 leaves room for one separator per byte, one more than the length - 1
            // separators actually written.
            StringBuilder text = new StringBuilder(length * 3);
            for (int i = 0; i < length; i++)
            {
                // Skipping the separator at i == 0 keeps it between bytes, so a single byte gives
                // just its two digits.
                if (i > 0)
                {
                    text.Append(separator);
                }
                text.Append(buffer[offset + i].ToString("X2"));
            }
            return text.ToString();
        }
        /// <summary>
        /// Reads two hex digits per byte, in either case: "0012ab" gives 0x00 0x12 0xAB.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] HexToByteArray(this string hex)
        {
            // Integer division drops a trailing odd character: "ABC" yields the single byte 0xAB.
            byte[] result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                // Convert.ToByte with base 16 parses each two-character slice and throws
                // FormatException on a slice that is not a hex number.
                result[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return result;
        }

        #endregion Hex Methods
    }
}
