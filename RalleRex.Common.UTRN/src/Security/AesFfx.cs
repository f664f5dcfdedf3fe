using System;
using System.Security.Cryptography;

namespace RalleRex.Common.UTRN.Security
{
    /// <summary>
    /// Format-preserving AES (FFX-A2: radix 2, alternating Feistel, XOR, round function AES-CBC-MAC,
    /// no tweak) with a 16-byte key. Encrypt/Decrypt work on 62-bit values, so an encrypted token
    /// block still fits the 19 digits of a token (with 5000000000000000000 added to mark a block
    /// that is followed by another); Encrypt4Bytes/Decrypt4Bytes work on the 28-bit tail block (9
    /// digits). Bits above the width are ignored and come out zero.
    /// </summary>
    public static class AesFfx
    {
        private const int BlockBits = 62;
        private const int TailBits = 28;

        public static ulong Encrypt(ulong value, byte[] key)
        {
            return Crypt(value, BlockBits, key, true);
        }

        public static ulong Decrypt(ulong value, byte[] key)
        {
            return Crypt(value, BlockBits, key, false);
        }

        public static uint Encrypt4Bytes(uint value, byte[] key)
        {
            return (uint)Crypt(value, TailBits, key, true);
        }

        public static uint Decrypt4Bytes(uint value, byte[] key)
        {
            return (uint)Crypt(value, TailBits, key, false);
        }

        private static ulong Crypt(ulong x, int n, byte[] key, bool encrypt)
        {
            int split = n / 2;
            int rounds = n >= 32 ? 12 : n >= 20 ? 18 : n >= 14 ? 24 : n >= 10 ? 30 : 36;

            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = key;
                using (ICryptoTransform ecb = aes.CreateEncryptor())
                {
                    // A holds the first split bits, B the other n - split bits.
                    ulong a = (x & Mask(n)) >> (n - split);
                    ulong b = x & Mask(n - split);
                    if (encrypt)
                    {
                        for (int i = 0; i < rounds; i++)
                        {
                            int m = (i % 2 == 0) ? split : n - split;
                            ulong c = (a ^ Round(ecb, n, split, rounds, i, b, m));
                            a = b;
                            b = c;
                        }
                    }
                    else
                    {
                        for (int i = rounds - 1; i >= 0; i--)
                        {
                            int m = (i % 2 == 0) ? split : n - split;
                            ulong c = b;
                            b = a;
                            a = (c ^ Round(ecb, n, split, rounds, i, b, m));
                        }
                    }
                    return (a << (n - split)) | b;
                }
            }
        }

        /// <summary>
        /// F(i, B): the first m bits of CBC-MAC(P || Q), P = [1]2 [2]1 [0]1 [2]1 [n]1 [split]1
        /// [rounds]1 [0]8, Q = [0]7 [i]1 [B]8 (big-endian).
        /// </summary>
        private static ulong Round(ICryptoTransform ecb, int n, int split, int rounds, int i, ulong b, int m)
        {
            byte[] block = new byte[16];
            block[1] = 1;
            block[2] = 2;
            block[3] = 0;
            block[4] = 2;
            block[5] = (byte)n;
            block[6] = (byte)split;
            block[7] = (byte)rounds;
            byte[] y = new byte[16];
            ecb.TransformBlock(block, 0, 16, y, 0);

            block = new byte[16];
            block[7] = (byte)i;
            for (int k = 0; k < 8; k++)
            {
                block[8 + k] = (byte)(b >> (8 * (7 - k)));
            }
            for (int k = 0; k < 16; k++)
            {
                block[k] ^= y[k];
            }
            ecb.TransformBlock(block, 0, 16, y, 0);

            ulong z = 0;
            for (int k = 0; k < 8; k++)
            {
                z = (z << 8) | y[k];
            }
            return z >> (64 - m);
        }

        private static ulong Mask(int bits)
        {
            return (1UL << bits) - 1;
        }
    }
}
