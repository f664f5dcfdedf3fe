/*
 * These helpers treat a List of ArraySegment as one contiguous buffer, addressed by an absolute
 * offset counted from the first element of the first segment. TotalLength sums the segment counts.
 * ReadArray copies the whole buffer or a window of it into a fresh array. ReadInt32, ReadInt16 and
 * ReadByte build little-endian values from bytes that may span segment boundaries. They advance
 * the ref offset, so successive calls read consecutive fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
namespace Spark.Extensions
{
    public static class ListOfArraySegmentExtensions
    {
        #region Extension Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int TotalLength<T>(this List<System.ArraySegment<T>> arrayList)
        {
            // A null list gives 0; otherwise each segment contributes its Count.
            return (arrayList == null) ? 0 : arrayList.Select(a => a.Count).Sum();
        }
        #endregion Extension Methods

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ReadArray(this System.ArraySegment<byte> arraySegment)
        {
            byte[] toArray = new byte[arraySegment.Count];
            // BlockCopy counts in bytes, which here equals the element count because the element
            // type is byte.
            System.Buffer.BlockCopy(arraySegment.Array, arraySegment.Offset, toArray, 0, toArray.Length);
            return toArray;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] ReadArray<T>(this List<System.ArraySegment<T>> arraySegmentList)
        {
            // Segments are concatenated in list order, and each segment's Offset is applied to its
            // own Array.
            T[] toArray = new T[arraySegmentList.TotalLength()];
            if (toArray.Length > 0)
            {
                int withOutOffsetIdx = 0;
                foreach(System.ArraySegment<T> arraySegment in arraySegmentList)
                {
                    System.Array.Copy(arraySegment.Array, arraySegment.Offset, toArray, withOutOffsetIdx, arraySegment.Count);
                    withOutOffsetIdx += arraySegment.Count;
                }
            }
            return toArray;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] ReadArray<T>(this List<System.ArraySegment<T>> arraySegmentList, ref int absoluteOffset, int absoluteCount)
        {
            // Copies absoluteCount elements starting at absoluteOffset. Example with segment
            // lengths 3 and 5, offset 2, count 4: segment 0 gives offset 2 and copies min(4, 1) =
            // 1 element. Segment 1 gives offset max(2-3, 0) = 0 and copies min(3, 5) = 3 elements.
            // The total reaches 4, so the loop breaks.
            T[] toArray = new T[absoluteCount];
            int arrayIdx = 0;
            int totalCount = 0;
            for (int segmentIdx = 0; segmentIdx < arraySegmentList.Count; segmentIdx++)
            {
                // Segments that end before absoluteOffset are skipped. A segment ending exactly at
                // the offset gets offset equal to its Count and copies zero elements.
                if (arrayIdx + arraySegmentList[segmentIdx].Count >= absoluteOffset)
                {
                    int offset = (absoluteOffset - arrayIdx) < 0 ? 0 :  (absoluteOffset - arrayIdx);
                    int count = (absoluteCount - totalCount) < 0 ? 0 : (absoluteCount - totalCount);

                    // The copy is capped by what remains in this segment after the start offset.
                    count = (arraySegmentList[segmentIdx].Count - offset) < count ? (arraySegmentList[segmentIdx].Count - offset) : count;
                    System.Array.Copy(arraySegmentList[segmentIdx].Array, arraySegmentList[segmentIdx].Offset + offset, toArray, totalCount, count);
                    totalCount += count;
                    if (totalCount == absoluteCount)
                    {
                        break;
                    }
                }
                arrayIdx += arraySegmentList[segmentIdx].Count;
            }
            // The offset advances by the requested count even if fewer elements were available. In
            // that case the tail of the result keeps default(T) values.
            absoluteOffset +=absoluteCount;
            return toArray;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadInt32(this List<System.ArraySegment<byte>> byteSegmentList, ref int absoluteOffset)
        {
            // Bytes are assembled little-endian: the k-th byte is shifted left by 8*k. For
            // example, 01 02 03 04 gives 0x04030201.
            int integer = 0;
            int arrayIdx = 0;
            int btesIdx = 0;
            for (int segmentIdx = 0; segmentIdx < byteSegmentList.Count; segmentIdx++)
            {
                // arrayIdx is the absolute position of byte i. Segments lying wholly before the
                // offset are skipped by adding their whole length.
                if (arrayIdx + byteSegmentList[segmentIdx].Count >= absoluteOffset)
                {
                    for (int i = 0; i < byteSegmentList[segmentIdx].Count; i++)
                    {
                        // Only the four bytes at absoluteOffset through absoluteOffset+3 are
                        // taken, even when they straddle two segments.
                        if (arrayIdx >= absoluteOffset && arrayIdx < absoluteOffset + 4)
                        {
                            integer |= byteSegmentList[segmentIdx].Array[i + byteSegmentList[segmentIdx].Offset] << (8 * btesIdx);
                            btesIdx++;
                            if (btesIdx == 4)
                            {
                                absoluteOffset +=4;
                                return integer;
                            }
                        }
                        arrayIdx++;
                    }
                }
                else
                {
                    arrayIdx += byteSegmentList[segmentIdx].Count;
                }
            }
            // When fewer than four bytes exist from the offset, the partial value is returned and
            // the offset is not advanced.
            return integer;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadUInt32(this List<System.ArraySegment<byte>> byteSegmentList, ref int absoluteOffset)
        {
            // Reinterprets the same 32 bits as unsigned, so -1 becomes 4294967295.
            return (uint)ReadInt32(byteSegmentList, ref absoluteOffset);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short ReadInt16(this List<System.ArraySegment<byte>> byteSegmentList, ref int absoluteOffset)
        {
            int integer = 0;
            int arrayIdx = 0;
            int bytesIdx = 0;
            for (int segmentIdx = 0; segmentIdx < byteSegmentList.Count; segmentIdx++)
            {
                if (arrayIdx + byteSegmentList[segmentIdx].Count >= absoluteOffset)
                {
                    for (int i = 0; i < byteSegmentList[segmentIdx].Count; i++)
                    {
                        if (arrayIdx >= absoluteOffset && arrayIdx < absoluteOffset + 2)
                        {
                            // Same little-endian scheme as ReadInt32, limited to two bytes.
                            integer |= byteSegmentList[segmentIdx].Array[i + byteSegmentList[segmentIdx].Offset] << (8 * bytesIdx);
                            bytesIdx++;
                            if (bytesIdx == 2)
                            {
                                absoluteOffset +=2;
                                // The cast keeps the low 16 bits, so bytes FF FF give -1.
                                return (short)integer;
                            }
                        }
                        arrayIdx++;
                    }
                }
                else
                {
                    arrayIdx += byteSegmentList[segmentIdx].Count;
                }
            }
            return (short)integer;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort ReadUInt16(this List<System.ArraySegment<byte>> byteSegmentList, ref int absoluteOffset)
        {
            // Reinterprets the 16 bits as unsigned, so -1 becomes 65535.
            return (ushort)ReadInt16(byteSegmentList, ref absoluteOffset);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte ReadByte(this List<System.ArraySegment<byte>> byteSegmentList, ref int absoluteOffset)
        {
            byte byteVal = 0;
            int arrayIdx = 0;
            for (int segmentIdx = 0; segmentIdx < byteSegmentList.Count; segmentIdx++)
            {
                // The strict comparison selects the segment that actually contains the offset.
                // Example: for lengths 3 and 5, offset 4 reads segment 1 at its Offset + 1.
                if (arrayIdx + byteSegmentList[segmentIdx].Count > absoluteOffset)
                {
                    byteVal = byteSegmentList[segmentIdx].Array[byteSegmentList[segmentIdx].Offset + absoluteOffset - arrayIdx];
                    absoluteOffset++;
                    break;
                }
                arrayIdx += byteSegmentList[segmentIdx].Count;
            }
            // An offset past the end returns 0 and leaves the offset unchanged.
            return byteVal;
        }
        #endregion Public Methods
    }
}
