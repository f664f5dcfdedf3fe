/*
 * Maps an AES key length in bytes to its AesType: 16, 24 and 32 give Aes128, Aes192 and Aes256.
 * Any other length, including zero or a negative value, throws ArgumentException naming keyLength.
 */
using System;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    public static class KeyHelper
    {
        /// <summary>
        /// The AES variant for a key of 16, 24 or 32 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AesType GetAesType(int keyLength)
        {
            switch (keyLength)
            {
                case 16: return AesType.Aes128;
                case 24: return AesType.Aes192;
                case 32: return AesType.Aes256;
                default: throw new ArgumentException(string.Format("AES key length {0} is not supported.", keyLength), "keyLength");
            }
        }
    }
}
