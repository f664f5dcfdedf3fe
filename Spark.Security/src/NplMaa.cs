using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// The Message Authenticator Algorithm of NPL (Davies and Clayden, ISO 8731-2): a 32-bit
    /// authenticator of a message of 32-bit blocks under a 64-bit key (J, K). Bytes go into blocks
    /// most significant first, and a last partial block is padded with zero bytes (how the
    /// original packed bytes is not known: a guess). A message longer than 256 blocks is taken in
    /// segments of 256, each after the first preceded by the authenticator of the one before.
    /// </summary>
    public static class NplMaa
    {
        const uint A = 0x02040801;
        const uint B = 0x00804021;
        const uint C = 0xBFEF7FDF;
        const uint D = 0x7DFEFBFF;
        const int SegmentBlocks = 256;

        /// <summary>
        /// The authenticator as an unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetAuthenticator(MaaKey key, byte[] data)
        {
            return Authenticate(key, ToBlocks(data, 0, data.Length));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAuthenticator(MaaKey key, byte[] data, int offset, int count)
        {
            return (int)Authenticate(key, ToBlocks(data, offset, count));
        }

        /// <summary>
        /// The authenticator of the two-block message (block1, block2).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAuthenticator(MaaKey key, int block1, int block2)
        {
            return (int)Authenticate(key, new uint[] { (uint)block1, (uint)block2 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static uint[] ToBlocks(byte[] data, int offset, int count)
        {
            var blocks = new uint[(count + 3) / 4];
            for (int i = 0; i < count; i++)
                blocks[i / 4] |= (uint)data[offset + i] << (24 - 8 * (i % 4));
            return blocks;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static uint Authenticate(MaaKey key, uint[] message)
        {
            uint x0, y0, v0, w, s, t;
            Prelude((uint)key.KeyHigh, (uint)key.KeyLow, out x0, out y0, out v0, out w, out s, out t);

            uint z = 0;
            int position = 0;
            do
            {
                uint x = x0, y = y0, v = v0;
                if (position > 0)
                    Round(ref x, ref y, ref v, w, z);
                int end = System.Math.Min(message.Length, position + SegmentBlocks);
                for (; position < end; position++)
                    Round(ref x, ref y, ref v, w, message[position]);
                // Coda: S and T are processed as two more blocks.
                Round(ref x, ref y, ref v, w, s);
                Round(ref x, ref y, ref v, w, t);
                z = x ^ y;
            } while (position < message.Length);
            return z;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Round(ref uint x, ref uint y, ref uint v, uint w, uint m)
        {
            v = (v << 1) | (v >> 31);
            uint e = v ^ w;
            x ^= m;
            y ^= m;
            uint f = ((e + y) | A) & C;
            uint g = ((e + x) | B) & D;
            x = Mul1(x, f);
            y = Mul2A(y, g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Prelude(uint j, uint k, out uint x0, out uint y0, out uint v0, out uint w, out uint s, out uint t)
        {
            uint j1, k1;
            uint p = Byt(j, k, out j1, out k1);
            uint q = (1 + p) * (1 + p);

            uint j12 = Mul1(j1, j1), j14 = Mul1(j12, j12), j16 = Mul1(j12, j14), j18 = Mul1(j12, j16);
            uint j22 = Mul2(j1, j1), j24 = Mul2(j22, j22), j26 = Mul2(j22, j24), j28 = Mul2(j22, j26);
            uint k12 = Mul1(k1, k1), k14 = Mul1(k12, k12), k15 = Mul1(k1, k14), k17 = Mul1(k12, k15), k19 = Mul1(k12, k17);
            uint k22 = Mul2(k1, k1), k24 = Mul2(k22, k22), k25 = Mul2(k1, k24), k27 = Mul2(k22, k25), k29 = Mul2(k22, k27);

            uint h4 = j14 ^ j24, h6 = j16 ^ j26, h8 = j18 ^ j28;
            uint h0 = k15 ^ k25, h5 = Mul2(h0, q), h7 = k17 ^ k27, h9 = k19 ^ k29;

            Byt(h4, h5, out x0, out y0);
            Byt(h6, h7, out v0, out w);
            Byt(h8, h9, out s, out t);
        }

        /// <summary>
        /// BYT and PAT: each of the 8 bytes of (x, y), most significant first, that is 00 or FF
        /// sets the next bit of the pattern P and is XORed with P; returns P.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint Byt(uint x, uint y, out uint x1, out uint y1)
        {
            uint p = 0;
            x1 = 0;
            y1 = 0;
            for (int i = 0; i < 8; i++)
            {
                uint b = ((i < 4 ? x : y) >> (24 - 8 * (i % 4))) & 0xFF;
                p <<= 1;
                if (b == 0x00 || b == 0xFF)
                {
                    p |= 1;
                    b ^= p;
                }
                if (i < 4)
                    x1 = (x1 << 8) | b;
                else
                    y1 = (y1 << 8) | b;
            }
            return p;
        }

        /// <summary>
        /// Multiplication modulo 2^32 - 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint Mul1(uint x, uint y)
        {
            ulong p = (ulong)x * y;
            uint u = (uint)(p >> 32), l = (uint)p;
            uint s = u + l;
            return s + (s < u ? 1u : 0u);
        }

        /// <summary>
        /// Multiplication modulo 2^32 - 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint Mul2(uint x, uint y)
        {
            ulong p = (ulong)x * y;
            uint u = (uint)(p >> 32), l = (uint)p;
            uint d = u + u;
            uint e = d < u ? 1u : 0u;
            uint f = d + 2 * e;
            uint s = f + l;
            uint c = s < f ? 1u : 0u;
            return s + 2 * c;
        }

        /// <summary>
        /// Multiplication modulo 2^32 - 2 for the main loop, where one factor is below 2^31.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint Mul2A(uint x, uint y)
        {
            ulong p = (ulong)x * y;
            uint u = (uint)(p >> 32), l = (uint)p;
            uint d = u + u;
            uint s = d + l;
            uint c = s < d ? 1u : 0u;
            return s + 2 * c;
        }
    }
}
