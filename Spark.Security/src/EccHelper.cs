using System;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Converts between big-endian bytes and the key structs' numbers: Constants.ECC_NUMWORDS
    /// 32-bit words, least significant word first.
    /// </summary>
    internal static class EccHelper
    {
        /// <summary>
        /// Fills all ECC_NUMWORDS words from ibc big-endian bytes; leading bytes beyond the words'
        /// room must be zero (a DER integer's sign byte).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void BytesToWords(byte[] ib, int ibo, int ibc, uint* words)
        {
            for (int i = 0; i < Constants.ECC_NUMWORDS; i++)
                words[i] = 0;
            for (int i = 0; i < ibc; i++)
            {
                byte b = ib[ibo + ibc - 1 - i];
                if (i >= Constants.ECC_NUMWORDS * 4)
                {
                    if (b != 0)
                        throw new InvalidOperationException("ECC number is too large.");
                    continue;
                }
                words[i / 4] |= (uint)b << (8 * (i % 4));
            }
        }

        /// <summary>
        /// Writes numWords words as numWords * 4 big-endian bytes and returns that count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe int WordsToBytes(uint* words, int numWords, byte[] buffer, int offset)
        {
            int n = numWords * 4;
            for (int i = 0; i < n; i++)
                buffer[offset + n - 1 - i] = (byte)(words[i / 4] >> (8 * (i % 4)));
            return n;
        }

        /// <summary>
        /// Writes SEQUENCE { INTEGER r, INTEGER s } and returns its length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe int ExportSignatureDer(EccCurve curve, uint* r, uint* s, byte[] buffer, int offset)
        {
            var node = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            node.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer).SetData(ToDerInteger(curve, r));
            node.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer).SetData(ToDerInteger(curve, s));
            return node.Write(buffer, offset);
        }

        /// <summary>
        /// Reads SEQUENCE { INTEGER r, INTEGER s } and returns the bytes it takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe int ImportSignatureDer(EccCurve curve, uint* r, uint* s, byte[] buffer, int offset)
        {
            var node = new Asn1();
            int length = node.Read(buffer, offset);
            if (!node.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) || node.Count != 2 ||
                !node[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) ||
                !node[1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer))
                throw new InvalidOperationException("Invalid signature structure.");
            BytesToWords(node[0].Buffer, node[0].Offset, node[0].Length, r);
            BytesToWords(node[1].Buffer, node[1].Offset, node[1].Length, s);
            return length;
        }

        /// <summary>
        /// The fewest big-endian bytes of a non-negative number, with a zero byte in front when its
        /// top bit is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static unsafe byte[] ToDerInteger(EccCurve curve, uint* words)
        {
            var b = new byte[curve.NumWords * 4 + 1];
            WordsToBytes(words, curve.NumWords, b, 1);
            int start = 0;
            while (start < b.Length - 1 && b[start] == 0 && b[start + 1] < 0x80)
                start++;
            var r = new byte[b.Length - start];
            Buffer.BlockCopy(b, start, r, 0, r.Length);
            return r;
        }
    }
}
