/*
 * Checks the byte buffer helpers. This covers fixed-width reads and writes in both byte orders at
 * an index, the ref forms that step an offset past each value, hex conversion, and the compare,
 * fill, XOR and segment-write helpers. Every write is read back or printed as hex, so value and
 * byte order are pinned together.
 */
using System;
using Spark.Extensions;
using Xunit;

namespace Spark.Extensions.Tests
{
    public class BufferUtilsTests
    {
        [Fact]
        public void EachWidthRoundTripsInItsByteOrder()
        {
            var buf = new byte[8];

            buf.WriteUInt16_BE(0, 0x0102);
            Assert.Equal("0102", buf.ToHex(0, 2));
            Assert.Equal(0x0102, buf.ReadUInt16_BE(0));
            BufferUtils.WriteUInt16_LE(buf, 0, 0x0102);
            Assert.Equal("0201", buf.ToHex(0, 2));
            Assert.Equal(0x0102, BufferUtils.ReadUInt16_LE(buf, 0));
            // The unsuffixed ReadUInt16 reads the little-endian bytes just written, the same as
            // ReadUInt16_LE.
            Assert.Equal(0x0102, BufferUtils.ReadUInt16(buf, 0));

            BufferUtils.WriteUInt24_BE(buf, 0, 0x010203);
            Assert.Equal("010203", buf.ToHex(0, 3));
            Assert.Equal(0x010203u, BufferUtils.ReadUInt24_BE(buf, 0));

            // The unsuffixed WriteUInt32 stores the lowest byte first.
            buf.WriteUInt32(0, 0x01020304);
            Assert.Equal("04030201", buf.ToHex(0, 4));
            Assert.Equal(0x01020304u, buf.ReadUInt32_LE(0));
            BufferUtils.WriteUInt32_BE(buf, 0, 0x01020304);
            Assert.Equal("01020304", buf.ToHex(0, 4));
            Assert.Equal(0x01020304u, BufferUtils.ReadUInt32_BE(buf, 0));
            BufferUtils.WriteInt32_BE(buf, 0, -2);
            Assert.Equal("FFFFFFFE", buf.ToHex(0, 4));
            Assert.Equal(-2, BufferUtils.ReadInt32_BE(buf, 0));
            BufferUtils.WriteInt32_LE(buf, 0, -2);
            Assert.Equal(-2, buf.ReadInt32_LE(0));

            BufferUtils.WriteUInt64_BE(buf, 0, 0x0102030405060708);
            // ToHex with no range prints the whole 8-byte buffer.
            Assert.Equal("0102030405060708", buf.ToHex());
            BufferUtils.WriteInt64_BE(buf, 0, -3);
            Assert.Equal(-3L, BufferUtils.ReadInt64_BE(buf, 0));
            buf.WriteUInt64_LE(0, 0x0102030405060708);
            Assert.Equal("0807060504030201", buf.ToHex());
            Assert.Equal(0x0102030405060708UL, BufferUtils.ReadUInt64_LE(buf, 0));

            // 16- and 24-bit signed reads extend the sign; 023 rereads the low three bytes of an int.
            BufferUtils.WriteInt16(buf, 0, -5);
            Assert.Equal((short)-5, BufferUtils.ReadInt16_LE(buf, 0));
            // On a little-endian host these are FF FF FF 00, so the low three bytes read as 24-bit
            // -1. With 7F FF FF the top bit is clear, so the value stays positive.
            Assert.Equal(-1, BitConverter.GetBytes(0x00FFFFFF).ReadInt24(0));
            Assert.Equal(0x7FFFFF, BitConverter.GetBytes(0x7FFFFF).ReadInt24(0));
        }

        [Fact]
        public void RefFormsAdvanceTheOffsetByTheirWidth()
        {
            var buf = new byte[64];
            int offset = 0;
            buf.WriteUInt8(ref offset, 0xAB);
            BufferUtils.WriteInt8(buf, ref offset, -1);
            buf.WriteUInt16(ref offset, 0x1234);
            buf.WriteUInt16_BE(ref offset, 0x1234);
            BufferUtils.WriteInt16_BE(buf, ref offset, -2);
            BufferUtils.WriteUInt24(buf, ref offset, 0xFFFFFE);
            buf.WriteUInt32(ref offset, 0xDEADBEEF);
            BufferUtils.WriteInt32(buf, ref offset, -7);
            BufferUtils.WriteUInt64(buf, ref offset, 0x0102030405060708);
            buf.WriteArray(ref offset, new byte[] { 9, 8, 7 });
            // The widths sum to 30, so each ref form moved the offset by exactly its size.
            Assert.Equal(1 + 1 + 2 + 2 + 2 + 3 + 4 + 4 + 8 + 3, offset);

            offset = 0;
            Assert.Equal(0xAB, BufferUtils.ReadUInt8(buf, ref offset));
            Assert.Equal((sbyte)-1, buf.ReadInt8(ref offset));
            Assert.Equal(0x1234, buf.ReadUInt16(ref offset));
            Assert.Equal(0x1234, buf.ReadUInt16_BE(ref offset));
            Assert.Equal((short)-2, BufferUtils.ReadInt16_BE(buf, ref offset));
            // The 0xFFFFFE written unsigned reads back as -2 through the signed 24-bit form.
            Assert.Equal(-2, BufferUtils.ReadInt24(buf, ref offset));
            Assert.Equal(0xDEADBEEF, buf.ReadUInt32(ref offset));
            Assert.Equal(-7, buf.ReadInt32(ref offset));
            Assert.Equal(0x0102030405060708UL, BufferUtils.ReadUInt64(buf, ref offset));
            // A length byte read in the argument list is consumed before the array is read.
            offset--;
            buf[offset] = 2;
            Assert.Equal(new byte[] { 9, 8 }, buf.ReadArray(ref offset, buf[offset++]));
            Assert.Equal(29, offset);

            buf = new byte[20];
            offset = 0;
            buf.WriteUInt16_LE(ref offset, 1);
            BufferUtils.WriteUInt32_LE(buf, ref offset, 2);
            BufferUtils.WriteUInt64_LE(buf, ref offset, 3);
            Assert.Equal(14, offset);
            // Bytes 14 to 16 get 01 02 03, and 17 to 19 stay zero from the fresh array. The 48-bit
            // read from 14 therefore sees 0x030201 and ends at 20.
            BufferUtils.WriteUInt24(buf, ref offset, 0x030201);
            offset = 0;
            Assert.Equal(1, buf.ReadUInt16_LE(ref offset));
            Assert.Equal(2u, buf.ReadUInt32_LE(ref offset));
            Assert.Equal(3UL, buf.ReadUInt64_LE(ref offset));
            Assert.Equal(0x030201u, buf.ReadUInt24(ref offset));
            offset = 14;
            Assert.Equal(0x030201UL, buf.ReadUInt48_LE(ref offset));
            Assert.Equal(20, offset);
        }

        [Fact]
        public void HexConvertsBothWays()
        {
            // Both cases of hex digit are accepted, and the output is uppercase.
            byte[] bytes = "00a1FF3c".HexToByteArray();
            Assert.Equal(new byte[] { 0x00, 0xA1, 0xFF, 0x3C }, bytes);
            Assert.Equal("00A1FF3C", BufferUtils.ToHex(bytes));
            Assert.Equal("A1FF", bytes.ToHex(1, 2));
            // The separator goes between bytes only, not after the last one.
            Assert.Equal("A1 FF 3C", bytes.ToHex(1, 3, ' '));
            Assert.Equal("", BufferUtils.ToHex(new byte[0]));
            Assert.Equal(new byte[] { 1, 2, 0, 0, 0, 0, 0, 0 }, new byte[] { 1, 2 }.Append(new byte[6]));
            // The first two bytes, padded to eight, read as the little-endian UInt64 0x0201.
            Assert.Equal(0x0201UL, new byte[] { 1, 2, 3 }.ReadArray(0, 2).Append(new byte[6]).ReadUInt64_LE(0));
            Assert.Throws<FormatException>(() => "0G".HexToByteArray());
        }

        [Fact]
        public void BlockHelpersTouchOnlyTheirRange()
        {
            var a = new byte[] { 1, 2, 3, 4, 5 };
            var b = new byte[] { 9, 2, 3, 4, 9 };
            Assert.True(BufferUtils.Memcmp(a, 1, b, 1, 3));
            Assert.False(BufferUtils.Memcmp(a, 0, b, 0, 2));
            // A zero-length compare is true even at offsets whose bytes differ.
            Assert.True(BufferUtils.Memcmp(a, 0, b, 4, 0));

            BufferUtils.Memset(a, 1, 3, 0xEE);
            Assert.Equal(new byte[] { 1, 0xEE, 0xEE, 0xEE, 5 }, a);

            var dst = new byte[18];
            var src = new byte[18];
            for (int i = 0; i < src.Length; i++) src[i] = (byte)(i + 1);
            // XOR into a zeroed destination copies src[0..7] into dst[1..8], leaving dst[0] and
            // dst[9] untouched.
            BufferUtils.XorBlock64(dst, 1, src, 0);
            Assert.Equal(0, dst[0]);
            Assert.Equal(src.ToHex(0, 8), dst.ToHex(1, 8));
            Assert.Equal(0, dst[9]);
            // XOR of a range with itself clears dst[1..16]. dst[0] and dst[17] were already zero,
            // so the whole array is.
            BufferUtils.XorBlock128(dst, 1, dst, 1);
            Assert.All(dst, x => Assert.Equal(0, x));
            BufferUtils.XorBlock128(dst, 0, src, 2);
            Assert.Equal(src.ToHex(2, 16), dst.ToHex(0, 16));
            Assert.Equal(0, dst[16]);

            var whole = new byte[8];
            int offset = 1;
            // The offset counts from the segment's start at index 3, so offset 1 writes whole[4]
            // and whole[5] and ends at 3.
            BufferUtils.WriteArray(new ArraySegment<byte>(whole, 3, 5), ref offset, new byte[] { 7, 7 });
            Assert.Equal("0000000007070000", whole.ToHex());
            Assert.Equal(3, offset);
        }
    }
}
