/*
 * Runs a buffer through the platform's Triple DES in ECB mode without padding, packing three
 * 8-byte keys into the single 24-byte key the provider takes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Spark.Security
{
    public static class Des
    {
        /// <summary>
        /// Triple DES (EDE, keys[0] first) in ECB over the whole 8-byte blocks of data, in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TrippleDES(CryptoMode cryptoMode, byte[][] keys, byte[] data)
        {
            // Only the first 8 bytes of each key are used, and each key must have at least 8.
            var key = new byte[24];
            for (int i = 0; i < 3; i++)
                Buffer.BlockCopy(keys[i], 0, key, 8 * i, 8);
            // Only whole blocks are processed: a 20-byte buffer gives a count of 16, and its last
            // 4 bytes are left unchanged.
            int count = data.Length / 8 * 8;
            using (var tdes = TripleDES.Create())
            {
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = System.Security.Cryptography.PaddingMode.None;
                tdes.Key = key;
                using (var transform = cryptoMode == CryptoMode.Encrypt ? tdes.CreateEncryptor() : tdes.CreateDecryptor())
                {
                    var result = transform.TransformFinalBlock(data, 0, count);
                    Buffer.BlockCopy(result, 0, data, 0, count);
                }
            }
        }
    }
}
