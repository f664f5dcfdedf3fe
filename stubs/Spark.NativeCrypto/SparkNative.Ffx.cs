// Stand-in for the vendor native library Spark.x86.dll/Spark.x64.dll: its AES-FFX entry points, written by
// hand (no package has FFX). FFX-A2 (Bellare, Rogaway, Spies: radix 2, alternating Feistel, XOR, round
// function AES-CBC-MAC over P || Q, no tweak) with a 128-bit key. How the native library laid its values
// out is not known (a guess): an 8-byte block is one 64-bit number, most significant byte first; the "28"
// variants take a 28-bit number from the block's first 4 bytes (the top 4 bits are ignored and come out
// zero) and pass the other 4 bytes through. The CBC entry points chain 8-byte blocks from a zero IV.
using System;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace Spark.NativeCrypto
{
    public static partial class SparkNative
    {
        public static void AesFfxSetKey(IntPtr key, IntPtr ctx)
        {
            Mem.Target<AesContext>(ctx).Ffx = new Ffx(Mem.Read(key, 16));
        }

        public static void AesFfxEncrypt(IntPtr ctx, IntPtr inBuffer, IntPtr outBuffer)
        {
            var ffx = Mem.Target<AesContext>(ctx).Ffx;
            Mem.Write(outBuffer, Ffx.ToBytes(ffx.Encrypt(Ffx.ToNumber(Mem.Read(inBuffer, 8), 8), 64), 8));
        }

        public static void AesFfxDecrypt(IntPtr ctx, IntPtr inBuffer, IntPtr outBuffer)
        {
            var ffx = Mem.Target<AesContext>(ctx).Ffx;
            Mem.Write(outBuffer, Ffx.ToBytes(ffx.Decrypt(Ffx.ToNumber(Mem.Read(inBuffer, 8), 8), 64), 8));
        }

        public static void AesFfxEncrypt28(IntPtr ctx, IntPtr inBuffer, IntPtr outBuffer)
        {
            Block28(ctx, inBuffer, outBuffer, true);
        }

        public static void AesFfxDecrypt28(IntPtr ctx, IntPtr inBuffer, IntPtr outBuffer)
        {
            Block28(ctx, inBuffer, outBuffer, false);
        }

        private static void Block28(IntPtr ctx, IntPtr inBuffer, IntPtr outBuffer, bool encrypt)
        {
            var ffx = Mem.Target<AesContext>(ctx).Ffx;
            var b = Mem.Read(inBuffer, 8);
            ulong x = Ffx.ToNumber(b, 4) & 0x0FFFFFFF;
            Buffer.BlockCopy(Ffx.ToBytes(encrypt ? ffx.Encrypt(x, 28) : ffx.Decrypt(x, 28), 4), 0, b, 0, 4);
            Mem.Write(outBuffer, b);
        }

        public static void AesFfxCbcEncrypt(IntPtr ctx, IntPtr inBuffer, uint inSize, IntPtr outBuffer)
        {
            var ffx = Mem.Target<AesContext>(ctx).Ffx;
            var b = Mem.Read(inBuffer, inSize);
            ulong chain = 0;
            for (int o = 0; o + 8 <= b.Length; o += 8)
            {
                chain = ffx.Encrypt(chain ^ Ffx.ToNumber(b, o, 8), 64);
                Buffer.BlockCopy(Ffx.ToBytes(chain, 8), 0, b, o, 8);
            }
            Mem.Write(outBuffer, b);
        }

        public static void AesFfxCbcDecrypt(IntPtr ctx, IntPtr inBuffer, uint inSize, IntPtr outBuffer)
        {
            var ffx = Mem.Target<AesContext>(ctx).Ffx;
            var b = Mem.Read(inBuffer, inSize);
            ulong chain = 0;
            for (int o = 0; o + 8 <= b.Length; o += 8)
            {
                ulong c = Ffx.ToNumber(b, o, 8);
                Buffer.BlockCopy(Ffx.ToBytes(ffx.Decrypt(c, 64) ^ chain, 8), 0, b, o, 8);
                chain = c;
            }
            Mem.Write(outBuffer, b);
        }

        private sealed class Ffx
        {
            private readonly AesEngine aes = new AesEngine();

            public Ffx(byte[] key)
            {
                aes.Init(true, new KeyParameter(key));
            }

            /// <summary>
            /// FFX-A2 round counts by length.
            /// </summary>
            private static int Rounds(int n)
            {
                return n >= 32 ? 12 : n >= 20 ? 18 : n >= 14 ? 24 : n >= 10 ? 30 : 36;
            }

            private static ulong Mask(int bits)
            {
                return bits >= 64 ? ulong.MaxValue : (1UL << bits) - 1;
            }

            public ulong Encrypt(ulong x, int n)
            {
                int l = n / 2, r = Rounds(n);
                ulong a = x >> (n - l), b = x & Mask(n - l);
                for (int i = 0; i < r; i++)
                {
                    int m = i % 2 == 0 ? l : n - l;
                    ulong c = (a ^ Round(n, l, r, i, b, n - m)) & Mask(m);
                    a = b;
                    b = c;
                }
                return (a << (n - l)) | b;
            }

            public ulong Decrypt(ulong y, int n)
            {
                int l = n / 2, r = Rounds(n);
                ulong a = y >> (n - l), b = y & Mask(n - l);
                for (int i = r - 1; i >= 0; i--)
                {
                    int m = i % 2 == 0 ? l : n - l;
                    ulong c = b;
                    b = a;
                    a = (c ^ Round(n, l, r, i, b, n - m)) & Mask(m);
                }
                return (a << (n - l)) | b;
            }

            /// <summary>
            /// F(n, i, B) = the first 8 bytes of CBC-MAC(P || Q), P = [1]_2 [2]_1 [0]_1 [2]_1 [n]_1
            /// [split]_1 [rounds]_1 [0]_8 and Q = zero padding, [i]_1, B in ceil(bits/8) bytes.
            /// </summary>
            private ulong Round(int n, int split, int rounds, int i, ulong b, int bBits)
            {
                int bBytes = (bBits + 7) / 8;
                int qLength = (bBytes + 1 + 15) / 16 * 16;
                var input = new byte[16 + qLength];
                input[1] = 1;
                input[2] = 2;
                input[3] = 0;
                input[4] = 2;
                input[5] = (byte)n;
                input[6] = (byte)split;
                input[7] = (byte)rounds;
                input[input.Length - bBytes - 1] = (byte)i;
                Buffer.BlockCopy(ToBytes(b, bBytes), 0, input, input.Length - bBytes, bBytes);

                var y = new byte[16];
                for (int o = 0; o < input.Length; o += 16)
                {
                    for (int k = 0; k < 16; k++)
                        y[k] ^= input[o + k];
                    aes.ProcessBlock(y, 0, y, 0);
                }
                return ToNumber(y, 8);
            }

            public static ulong ToNumber(byte[] b, int count)
            {
                return ToNumber(b, 0, count);
            }

            public static ulong ToNumber(byte[] b, int offset, int count)
            {
                ulong v = 0;
                for (int i = 0; i < count; i++)
                    v = (v << 8) | b[offset + i];
                return v;
            }

            public static byte[] ToBytes(ulong v, int count)
            {
                var b = new byte[count];
                for (int i = count - 1; i >= 0; i--, v >>= 8)
                    b[i] = (byte)v;
                return b;
            }
        }
    }
}
