/*
 * Extension methods that write integers into a byte array segment in little-endian order, least
 * significant byte first, at a cursor the caller owns and passes by reference. Each write indexes
 * the backing array at the segment's Offset plus the cursor, then advances the cursor by the
 * value's width, so consecutive calls pack fields back to back. IsEmpty treats a segment with no
 * backing array, or with zero Count, as empty.
 */
using System;
using System.Runtime.CompilerServices;

namespace Spark.Protocols.Esp
{
    /// <summary>
    /// Helper class containing custom implementation of a few otherwise-useful methods.
    /// </summary>
    static class ArraySegmentExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEmpty(this ArraySegment<byte> segment)
        {
            // The null test runs first, so a default segment (no array) counts as empty without
            // Count deciding it.
            return segment.Array == null || segment.Count == 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutByte(this ArraySegment<byte> arraySegment, ref int cursor, byte b)
        {
            // The cursor counts from the segment's Offset, and the post-increment leaves it on the
            // next free slot; for example, Offset 5 and cursor 0 writes index 5 and leaves cursor
            // at 1.
            arraySegment.Array[arraySegment.Offset + cursor++] = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutInt16(this ArraySegment<byte> arraySegment, ref int cursor, short i) //int16
        {
            // Writes the low byte first, so 0x1234 becomes 0x34 then 0x12, and -2 becomes 0xFE
            // then 0xFF, because masking keeps only the low eight bits after the arithmetic shift.
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)(i & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 8) & 0xFF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutUInt16(this ArraySegment<byte> arraySegment, ref int cursor, ushort i) //uint16
        {
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)(i & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 8) & 0xFF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutInt32(this ArraySegment<byte> arraySegment, ref int cursor, int i) //int32
        {
            // Four bytes, lowest first: 0x01020304 is written as 04 03 02 01 and the cursor
            // advances by 4.
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)(i & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 8) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 16) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 24) & 0xFF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutUInt32(this ArraySegment<byte> arraySegment, ref int cursor, uint i) 	 //uint32
        {
            // Gives the same bytes as PutInt32 for the same bit pattern, since each shift is
            // masked to eight bits.
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)(i & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 8) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 16) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 24) & 0xFF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutInt64(this ArraySegment<byte> arraySegment, ref int cursor, long i) //int64
        {
            // Eight bytes, lowest first, with the cursor advancing by 8.
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)(i & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 8) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 16) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 24) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 32) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 40) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 48) & 0xFF);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 56) & 0xFF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutUInt64(this ArraySegment<byte> arraySegment, ref int cursor, ulong i) 	 //uint64
        {
            // Gives the same byte layout as PutInt64 for the same 64-bit pattern.
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)(i & 0xFFul);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 8) & 0xFFul);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 16) & 0xFFul);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 24) & 0xFFul);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 32) & 0xFFul);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 40) & 0xFFul);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 48) & 0xFFul);
            arraySegment.Array[arraySegment.Offset + cursor++] = (byte)((i >> 56) & 0xFFul);
        }
    }
}
