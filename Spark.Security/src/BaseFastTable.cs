/*
 * Builds the AES S-boxes and eight 32-bit round tables once in the static constructor and uses
 * them for single-block encryption and decryption. A caller expands a 16, 24 or 32-byte key with
 * nimpl_init, which fills only EncryptionKeys, or with nimpl_inv_init, which fills only
 * DecryptionKeys. The resulting EncConfig goes with a 16-byte block to the matching nimpl_enc or
 * nimpl_dec. The state is four big-endian column words: each inner round is sixteen table lookups
 * and a round-key XOR, and the last round reads the S-box through Last.
 */
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Software AES (FIPS-197) with the four 32-bit round tables for each direction. Decryption
    /// uses the equivalent inverse cipher, so it has its own key schedule (nimpl_inv_init).
    /// </summary>
    public static class BaseFastTable
    {
        /// <summary>
        /// A key schedule for one direction.
        /// </summary>
        public class EncConfig
        {
            internal readonly KeySchedule Schedule = new KeySchedule();
        }

        internal static readonly byte[] Sbox = new byte[256];
        internal static readonly byte[] InvSbox = new byte[256];
        /// <summary>
        /// Te0[i] is the MixColumns column (2s, s, s, 3s) of s = Sbox[i], high byte first; Te1 to
        /// Te3 are that word rotated right by 8, 16 and 24 bits, one table for each row of the
        /// input byte.
        /// </summary>
        static readonly uint[] Te0 = new uint[256], Te1 = new uint[256], Te2 = new uint[256], Te3 = new uint[256];
        /// <summary>
        /// Td0 to Td3 hold the InvMixColumns column (14s, 9s, 13s, 11s) of s = InvSbox[i] in the
        /// same four rotations.
        /// </summary>
        static readonly uint[] Td0 = new uint[256], Td1 = new uint[256], Td2 = new uint[256], Td3 = new uint[256];

        [MethodImpl(MethodImplOptions.NoInlining)]
        static BaseFastTable()
        {
            // The S-box from the multiplicative inverse (p runs through the powers of 3, q through
            // their inverses) and the affine map.
            byte p = 1, q = 1;
            do
            {
                // Multiplies p by 3 (p times 2, reduced by 0x1B on overflow, XOR p). Because 3
                // generates the nonzero bytes, p visits all 255 of them before returning to 1 and
                // ending the loop.
                p = (byte)(p ^ (p << 1) ^ ((p & 0x80) != 0 ? 0x1B : 0));
                // These three shifts and the 0x09 correction divide q by 3, so q stays the inverse
                // of p at each step.
                q ^= (byte)(q << 1);
                q ^= (byte)(q << 2);
                q ^= (byte)(q << 4);
                if ((q & 0x80) != 0)
                    q ^= 0x09;
                int x = q ^ Rotl8(q, 1) ^ Rotl8(q, 2) ^ Rotl8(q, 3) ^ Rotl8(q, 4);
                Sbox[p] = (byte)(x ^ 0x63);
            } while (p != 1);
            // p never reaches 0, which has no inverse, so its entry is set on its own.
            Sbox[0] = 0x63;

            for (int i = 0; i < 256; i++)
                InvSbox[Sbox[i]] = (byte)i;
            for (int i = 0; i < 256; i++)
            {
                uint s = Sbox[i];
                uint e = (Mul(2, s) << 24) | (s << 16) | (s << 8) | Mul(3, s);
                Te0[i] = e;
                Te1[i] = Ror(e, 8);
                Te2[i] = Ror(e, 16);
                Te3[i] = Ror(e, 24);
                uint si = InvSbox[i];
                uint d = (Mul(0x0E, si) << 24) | (Mul(0x09, si) << 16) | (Mul(0x0D, si) << 8) | Mul(0x0B, si);
                Td0[i] = d;
                Td1[i] = Ror(d, 8);
                Td2[i] = Ror(d, 16);
                Td3[i] = Ror(d, 24);
            }
        }

        static int Rotl8(int x, int shift)
        {
            return ((x << shift) | (x >> (8 - shift))) & 0xFF;
        }

        static uint Ror(uint x, int shift)
        {
            return (x >> shift) | (x << (32 - shift));
        }

        /// <summary>
        /// Multiplication in GF(2^8) modulo x^8 + x^4 + x^3 + x + 1.
        /// </summary>
        internal static uint Mul(uint a, uint b)
        {
            uint r = 0;
            while (b != 0)
            {
                if ((b & 1) != 0)
                    r ^= a;
                // Shifts a up and reduces by 0x11B whenever bit 7 was set, so a stays below 256.
                // Example: Mul(3, 0x80) gives 0x80 XOR 0x1B = 0x9B.
                a = (a << 1) ^ ((a & 0x80) != 0 ? 0x11Bu : 0u);
                b >>= 1;
            }
            return r;
        }

        /// <summary>
        /// The round keys of FIPS-197 for a 16, 24 or 32-byte key, as big-endian words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static KeySchedule ExpandKey(byte[] k, int ko, int kc)
        {
            KeyHelper.GetAesType(kc);
            int nk = kc / 4;
            // nk is 4, 6 or 8 words, so Rounds is 10, 12 or 14 and w holds 44, 52 or 60 words:
            // four for each round plus the initial key.
            var ks = new KeySchedule { Rounds = nk + 6 };
            var w = new uint[4 * (ks.Rounds + 1)];
            for (int i = 0; i < nk; i++)
                w[i] = ((uint)k[ko + 4 * i] << 24) | ((uint)k[ko + 4 * i + 1] << 16) | ((uint)k[ko + 4 * i + 2] << 8) | k[ko + 4 * i + 3];
            uint rcon = 1;
            for (int i = nk; i < w.Length; i++)
            {
                uint t = w[i - 1];
                if (i % nk == 0)
                {
                    // At the start of each nk-word group, the previous word is rotated left one
                    // byte, passed through the S-box and given rcon in its top byte; rcon doubles
                    // in GF(2^8) each time: 01, 02, 04, up to 80, then 1B, 36.
                    t = SubWord((t << 8) | (t >> 24)) ^ (rcon << 24);
                    rcon = Mul(rcon, 2);
                }
                else if (nk > 6 && i % nk == 4)
                    t = SubWord(t);
                // Each word is the word nk places back XOR t; for 32-byte keys, t has also passed
                // through SubWord at the midpoint of each group.
                w[i] = w[i - nk] ^ t;
            }
            ks.EncryptionKeys = w;
            return ks;
        }

        static uint SubWord(uint w)
        {
            return ((uint)Sbox[w >> 24] << 24) | ((uint)Sbox[(w >> 16) & 0xFF] << 16) | ((uint)Sbox[(w >> 8) & 0xFF] << 8) | Sbox[w & 0xFF];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EncConfig nimpl_init(byte[] k, int ko, int kc)
        {
            var cfg = new EncConfig();
            var ks = ExpandKey(k, ko, kc);
            cfg.Schedule.EncryptionKeys = ks.EncryptionKeys;
            cfg.Schedule.Rounds = ks.Rounds;
            return cfg;
        }

        /// <summary>
        /// The decryption schedule: the round keys in reverse order, the inner ones through
        /// InvMixColumns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EncConfig nimpl_inv_init(byte[] k, int ko, int kc)
        {
            var cfg = new EncConfig();
            var ks = ExpandKey(k, ko, kc);
            int nr = ks.Rounds;
            var dk = new uint[ks.EncryptionKeys.Length];
            for (int r = 0; r <= nr; r++)
                for (int c = 0; c < 4; c++)
                {
                    uint w = ks.EncryptionKeys[4 * (nr - r) + c];
                    // Round r of decryption uses encryption round nr - r. Td0[Sbox[b]] is the
                    // InvMixColumns column of b, since the InvSbox built into Td undoes Sbox. Keys
                    // 0 and nr stay raw because the first and last decryption steps have no
                    // InvMixColumns.
                    if (r > 0 && r < nr)
                        w = Td0[Sbox[w >> 24]] ^ Td1[Sbox[(w >> 16) & 0xFF]] ^ Td2[Sbox[(w >> 8) & 0xFF]] ^ Td3[Sbox[w & 0xFF]];
                    dk[4 * r + c] = w;
                }
            cfg.Schedule.DecryptionKeys = dk;
            cfg.Schedule.Rounds = nr;
            return cfg;
        }

        static uint Load(byte[] b, int o)
        {
            return ((uint)b[o] << 24) | ((uint)b[o + 1] << 16) | ((uint)b[o + 2] << 8) | b[o + 3];
        }

        static void Store(byte[] b, int o, uint v)
        {
            b[o] = (byte)(v >> 24);
            b[o + 1] = (byte)(v >> 16);
            b[o + 2] = (byte)(v >> 8);
            b[o + 3] = (byte)v;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void nimpl_enc(EncConfig cfg, byte[] ib, int ibo, byte[] ob, int obo)
        {
            var rk = cfg.Schedule.EncryptionKeys;
            int nr = cfg.Schedule.Rounds;
            // Initial AddRoundKey; Load is big-endian, so the first input byte is the top byte of
            // s0.
            uint s0 = Load(ib, ibo) ^ rk[0], s1 = Load(ib, ibo + 4) ^ rk[1], s2 = Load(ib, ibo + 8) ^ rk[2], s3 = Load(ib, ibo + 12) ^ rk[3];
            for (int r = 1; r < nr; r++)
            {
                // Column 0 takes row 0 from s0, row 1 from s1, row 2 from s2 and row 3 from s3,
                // which is ShiftRows; the tables apply SubBytes and MixColumns.
                uint t0 = Te0[s0 >> 24] ^ Te1[(s1 >> 16) & 0xFF] ^ Te2[(s2 >> 8) & 0xFF] ^ Te3[s3 & 0xFF] ^ rk[4 * r];
                uint t1 = Te0[s1 >> 24] ^ Te1[(s2 >> 16) & 0xFF] ^ Te2[(s3 >> 8) & 0xFF] ^ Te3[s0 & 0xFF] ^ rk[4 * r + 1];
                uint t2 = Te0[s2 >> 24] ^ Te1[(s3 >> 16) & 0xFF] ^ Te2[(s0 >> 8) & 0xFF] ^ Te3[s1 & 0xFF] ^ rk[4 * r + 2];
                uint t3 = Te0[s3 >> 24] ^ Te1[(s0 >> 16) & 0xFF] ^ Te2[(s1 >> 8) & 0xFF] ^ Te3[s2 & 0xFF] ^ rk[4 * r + 3];
                // All four words are computed before any is assigned, because each one reads the
                // old value of every column.
                s0 = t0; s1 = t1; s2 = t2; s3 = t3;
            }
            // The last round has no MixColumns, so Last only substitutes the shifted bytes through
            // Sbox before the final key. Every store follows all the loads, so ob may be the same
            // range as ib.
            Store(ob, obo, Last(Sbox, s0, s1, s2, s3) ^ rk[4 * nr]);
            Store(ob, obo + 4, Last(Sbox, s1, s2, s3, s0) ^ rk[4 * nr + 1]);
            Store(ob, obo + 8, Last(Sbox, s2, s3, s0, s1) ^ rk[4 * nr + 2]);
            Store(ob, obo + 12, Last(Sbox, s3, s0, s1, s2) ^ rk[4 * nr + 3]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void nimpl_dec(EncConfig cfg, byte[] ib, int ibo, byte[] ob, int obo)
        {
            var dk = cfg.Schedule.DecryptionKeys;
            int nr = cfg.Schedule.Rounds;
            uint s0 = Load(ib, ibo) ^ dk[0], s1 = Load(ib, ibo + 4) ^ dk[1], s2 = Load(ib, ibo + 8) ^ dk[2], s3 = Load(ib, ibo + 12) ^ dk[3];
            for (int r = 1; r < nr; r++)
            {
                // Inverse ShiftRows takes rows 1 to 3 from the columns to the left (s3, s2, s1 for
                // column 0), mirroring the encryption rounds.
                uint t0 = Td0[s0 >> 24] ^ Td1[(s3 >> 16) & 0xFF] ^ Td2[(s2 >> 8) & 0xFF] ^ Td3[s1 & 0xFF] ^ dk[4 * r];
                uint t1 = Td0[s1 >> 24] ^ Td1[(s0 >> 16) & 0xFF] ^ Td2[(s3 >> 8) & 0xFF] ^ Td3[s2 & 0xFF] ^ dk[4 * r + 1];
                uint t2 = Td0[s2 >> 24] ^ Td1[(s1 >> 16) & 0xFF] ^ Td2[(s0 >> 8) & 0xFF] ^ Td3[s3 & 0xFF] ^ dk[4 * r + 2];
                uint t3 = Td0[s3 >> 24] ^ Td1[(s2 >> 16) & 0xFF] ^ Td2[(s1 >> 8) & 0xFF] ^ Td3[s0 & 0xFF] ^ dk[4 * r + 3];
                s0 = t0; s1 = t1; s2 = t2; s3 = t3;
            }
            Store(ob, obo, Last(InvSbox, s0, s3, s2, s1) ^ dk[4 * nr]);
            Store(ob, obo + 4, Last(InvSbox, s1, s0, s3, s2) ^ dk[4 * nr + 1]);
            Store(ob, obo + 8, Last(InvSbox, s2, s1, s0, s3) ^ dk[4 * nr + 2]);
            Store(ob, obo + 12, Last(InvSbox, s3, s2, s1, s0) ^ dk[4 * nr + 3]);
        }

        static uint Last(byte[] box, uint a, uint b, uint c, uint d)
        {
            // Takes the top byte of a, the second byte of b, the third byte of c and the low byte
            // of d, so the argument order carries the row shift.
            return ((uint)box[a >> 24] << 24) | ((uint)box[(b >> 16) & 0xFF] << 16) | ((uint)box[(c >> 8) & 0xFF] << 8) | box[d & 0xFF];
        }
    }
}
