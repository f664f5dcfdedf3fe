/*
 * Runs a 12-round Feistel permutation on 8-byte blocks, each round XORing in the first 4 bytes of
 * the cipher's output, and chains blocks. EncryptBlockChain XORs each block with the previous
 * result, from zeros, before permuting; DecryptBlockChain undoes this backward via Reverse.
 */
using System;
using System.Runtime.CompilerServices;

using Spark.Extensions;
using Spark.Security;

namespace WideBlockModes
{
    internal static class WideBlockTransforms
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ForwardRounds(IBlockEncAlgorithm d, byte[] C, int offset, byte[] R, int at)
        {
            byte[] T = new byte[16];

            // A takes bits 0–30 and B starts at bit 31: a first word with bit 31 set and a second
            // word of 1 give B = 3.
            var A = BufferUtils.ReadUInt32_LE(C, offset) & 0x7fffffff;
            var B = (uint)((BufferUtils.ReadUInt32_LE(C, offset + 4) << 1) | (C[offset + 3] >> 7));

            for (int i = 0; i < 12; i++)
            {
                // EncryptBlock overwrites T in place, so it is cleared each round to keep only B
                // in its first 4 bytes.
                BufferUtils.Memset(T, 0, T.Length, 0);
                BufferUtils.WriteUInt32_LE(T, 0, B);
                d.EncryptBlock(T, 0, T, 0);

                var t = (A ^ BufferUtils.ReadUInt32_LE(T, 0)) & 0x7fffffff;
                A = B;
                B = t;
            }

            // Both halves are read before R is written, so R may equal C at the same position.
            BufferUtils.WriteUInt32_LE(R, at, A | ((B & 1) << 31));
            BufferUtils.WriteUInt32_LE(R, at + 4, B >> 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Reverse(IBlockEncAlgorithm d, byte[] C, int offset, byte[] R, int at)
        {
            byte[] T = new byte[16];

            var A = BufferUtils.ReadUInt32_LE(C, offset) & 0x7fffffff;
            var B = (uint)((BufferUtils.ReadUInt32_LE(C, offset + 4) << 1) | (C[offset + 3] >> 7));

            for (int i = 0; i < 12; i++)
            {
                // Inverts a forward round: old B is current A; old A is t XOR the same cipher
                // output.
                var t = B;
                B = A & 0x7fffffff;

                BufferUtils.Memset(T, 0, T.Length, 0);
                BufferUtils.WriteUInt32_LE(T, 0, B);
                d.EncryptBlock(T, 0, T, 0);

                A = (t ^ BufferUtils.ReadUInt32_LE(T, 0)) & 0x7fffffff;
            }

            BufferUtils.WriteUInt32_LE(R, at, A | ((B & 1) << 31));
            BufferUtils.WriteUInt32_LE(R, at + 4, B >> 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EncryptBlockChain(IBlockEncAlgorithm d, byte[] M, int offset, int length, byte[] R, int at)
        {
            byte[] T = new byte[8];
            // A trailing remainder under 8 bytes is ignored: length 20 gives two blocks.
            int count = length / 8;

            while (count-- > 0)
            {
                BufferUtils.XorBlock64(T, 0, M, offset);
                ForwardRounds(d, T, 0, T, 0);

                Buffer.BlockCopy(T, 0, R, at, 8);

                offset += 8;
                at += 8;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecryptBlockChain(IBlockEncAlgorithm d, byte[] E, int offset, int length, byte[] R, int at)
        {
            int count = length / 8;
            // Going backward keeps the prior ciphertext block unread when R and E share storage.
            offset += (count - 1) * 8;
            at += (count - 1) * 8;

            while (count-- > 0)
            {
                Reverse(d, E, offset, R, at);
                if (count > 0)
                {
                    offset -= 8;
                    BufferUtils.XorBlock64(R, at, E, offset);
                    at -= 8;
                }
            }
        }
    }
}
