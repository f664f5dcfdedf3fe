/*
 * Encrypts and decrypts single 16-byte AES blocks in software. nimpl_init expands a key once into
 * an EncConfig, and nimpl_enc and nimpl_dec copy a block into a private state, run the rounds over
 * it with the step methods, and copy the result out. The state holds row r, column c at index r +
 * 4c, so block bytes enter in their own order. Both directions use the same EncryptionKeys array:
 * forwards to encrypt, backwards to decrypt.
 */
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Compact software AES (FIPS-197): byte-wise rounds with the S-box and GF(2^8) arithmetic,
    /// no round tables; one key schedule serves both directions.
    /// </summary>
    public static class CompactAes
    {
        /// <summary>
        /// Holds the expanded key; the block methods only read it, so one instance can serve any
        /// number of blocks.
        /// </summary>
        public class EncConfig
        {
            internal KeySchedule Schedule;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EncConfig nimpl_init(byte[] k, int ko, int kc)
        {
            return new EncConfig { Schedule = BaseFastTable.ExpandKey(k, ko, kc) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void nimpl_enc(EncConfig cfg, byte[] ib, int ibo, byte[] ob, int obo)
        {
            // The work is done on a copy, and the output is written only after all input is read,
            // so ib and ob may be the same array at the same offset.
            var s = new byte[16];
            System.Buffer.BlockCopy(ib, ibo, s, 0, 16);
            int nr = cfg.Schedule.Rounds;
            AddRoundKey(s, cfg.Schedule.EncryptionKeys, 0);
            // Rounds 1..nr each add round key r after key 0, so EncryptionKeys must hold 4 * (nr +
            // 1) words.
            for (int r = 1; r <= nr; r++)
            {
                for (int i = 0; i < 16; i++)
                    s[i] = BaseFastTable.Sbox[s[i]];
                ShiftRows(s, 1);
                // The final round (r == nr) leaves out MixColumns.
                if (r < nr)
                    MixColumns(s, 2, 3, 1, 1);
                AddRoundKey(s, cfg.Schedule.EncryptionKeys, r);
            }
            System.Buffer.BlockCopy(s, 0, ob, obo, 16);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void nimpl_dec(EncConfig cfg, byte[] ib, int ibo, byte[] ob, int obo)
        {
            var s = new byte[16];
            System.Buffer.BlockCopy(ib, ibo, s, 0, 16);
            int nr = cfg.Schedule.Rounds;
            AddRoundKey(s, cfg.Schedule.EncryptionKeys, nr);
            // Runs the rounds backwards from key nr: inverse shift, inverse S-box, key r, then the
            // inverse mix for every round except r == 0, which mirrors encryption's first and last
            // steps.
            for (int r = nr - 1; r >= 0; r--)
            {
                ShiftRows(s, 3);
                for (int i = 0; i < 16; i++)
                    s[i] = BaseFastTable.InvSbox[s[i]];
                AddRoundKey(s, cfg.Schedule.EncryptionKeys, r);
                if (r > 0)
                    MixColumns(s, 0x0E, 0x0B, 0x0D, 0x09);
            }
            System.Buffer.BlockCopy(s, 0, ob, obo, 16);
        }

        /// <summary>
        /// The state is column by column; round key word c goes over column c, high byte first.
        /// </summary>
        static void AddRoundKey(byte[] s, uint[] w, int round)
        {
            for (int c = 0; c < 4; c++)
            {
                uint k = w[4 * round + c];
                s[4 * c] ^= (byte)(k >> 24);
                s[4 * c + 1] ^= (byte)(k >> 16);
                s[4 * c + 2] ^= (byte)(k >> 8);
                s[4 * c + 3] ^= (byte)k;
            }
        }

        /// <summary>
        /// Row r moves left by r columns (by shift * r, modulo 4: 3 undoes 1).
        /// </summary>
        static void ShiftRows(byte[] s, int shift)
        {
            // Reads come from a snapshot because the rows are rotated in place; row 0 never moves.
            // With shift 1, row 1 column 0 takes old column 1; with shift 3 it takes old column (0
            // + 3) % 4 = 3.
            var t = (byte[])s.Clone();
            for (int r = 1; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    s[r + 4 * c] = t[r + 4 * ((c + shift * r) % 4)];
        }

        /// <summary>
        /// Each column times the circulant matrix (a, b, c, d): (2, 3, 1, 1) mixes, (14, 11, 13, 9)
        /// unmixes.
        /// </summary>
        static void MixColumns(byte[] s, uint a, uint b, uint c, uint d)
        {
            for (int col = 0; col < 4; col++)
            {
                // All four bytes are read before any is written, because each output byte depends
                // on the whole column.
                uint s0 = s[4 * col], s1 = s[4 * col + 1], s2 = s[4 * col + 2], s3 = s[4 * col + 3];
                s[4 * col] = (byte)(BaseFastTable.Mul(a, s0) ^ BaseFastTable.Mul(b, s1) ^ BaseFastTable.Mul(c, s2) ^ BaseFastTable.Mul(d, s3));
                s[4 * col + 1] = (byte)(BaseFastTable.Mul(d, s0) ^ BaseFastTable.Mul(a, s1) ^ BaseFastTable.Mul(b, s2) ^ BaseFastTable.Mul(c, s3));
                s[4 * col + 2] = (byte)(BaseFastTable.Mul(c, s0) ^ BaseFastTable.Mul(d, s1) ^ BaseFastTable.Mul(a, s2) ^ BaseFastTable.Mul(b, s3));
                s[4 * col + 3] = (byte)(BaseFastTable.Mul(b, s0) ^ BaseFastTable.Mul(c, s1) ^ BaseFastTable.Mul(d, s2) ^ BaseFastTable.Mul(a, s3));
            }
        }
    }
}
