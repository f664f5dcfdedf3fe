using System;
using System.Security.Cryptography;
using System.Text;

namespace Spark.Protocols.Tls
{
    /// <summary>
    /// The TLS 1.2 pseudo-random function: P_SHA256(secret, label + seed) (RFC 5246 section 5).
    /// </summary>
    public static class TlsPrf
    {
        /// <summary>
        /// Derives length bytes from the secret; the seed is seedA followed by seedB.
        /// </summary>
        public static byte[] Compute(byte[] secret, string label, byte[] seedA, byte[] seedB, int length)
        {
            byte[] labelBytes = Encoding.ASCII.GetBytes(label);
            byte[] seed = new byte[labelBytes.Length + seedA.Length + seedB.Length];
            Buffer.BlockCopy(labelBytes, 0, seed, 0, labelBytes.Length);
            Buffer.BlockCopy(seedA, 0, seed, labelBytes.Length, seedA.Length);
            Buffer.BlockCopy(seedB, 0, seed, labelBytes.Length + seedA.Length, seedB.Length);

            byte[] output = new byte[length];
            using (var hmac = new HMACSHA256(secret))
            {
                byte[] a = seed;
                for (int pos = 0; pos < length; )
                {
                    a = hmac.ComputeHash(a);
                    hmac.TransformBlock(a, 0, a.Length, null, 0);
                    hmac.TransformFinalBlock(seed, 0, seed.Length);
                    int count = Math.Min(hmac.Hash.Length, length - pos);
                    Buffer.BlockCopy(hmac.Hash, 0, output, pos, count);
                    pos += count;
                }
            }
            return output;
        }

        /// <summary>
        /// The verify_data of a Finished message: PRF(master secret, label, handshake hash).
        /// </summary>
        public static byte[] ComputeVerifyData(byte[] masterSecret, string label, byte[] handshakeHash, int length)
        {
            return Compute(masterSecret, label, handshakeHash, new byte[0], length);
        }
    }
}
