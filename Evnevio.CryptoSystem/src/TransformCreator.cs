/*
 * Builds an encryptor or decryptor whose key and IV are the leading ASCII bytes of two resource
 * strings, so equal arguments always give the same key and IV.
 */
namespace Evnevio.CryptoSystem {
    using System.Security.Cryptography;

    internal class TransformCreator {

        public static ICryptoTransform GetTransform(CryptoSystems cryptoType, CryptoMode cryptoMode) {
            SymmetricAlgorithm symmAlg = cryptoType == CryptoSystems.DESCrypto ? DES.Create() : Rijndael.Create();
            // DESCrypto uses 8-byte key and IV; any other value selects Rijndael with 16 bytes.
            int keyLength = cryptoType == CryptoSystems.DESCrypto ? 8 : 16;

            byte[] key = new byte[keyLength];
            byte[] iv = new byte[keyLength];

            // Each resource string must give at least keyLength bytes, or indexing throws
            // IndexOutOfRangeException.
            for(int i=0; i<keyLength; i++) {
                key[i] = _bytes[i];
                iv[i] = _ivBytes[i];
            }

            // Any mode other than Encrypt yields a decryptor.
            return cryptoMode == CryptoMode.Encrypt ? symmAlg.CreateEncryptor(key, iv) : symmAlg.CreateDecryptor(key, iv);
        }


        #region Private Class Members

        private static byte[] _bytes = System.Text.Encoding.ASCII.GetBytes(Properties.Resources.Company);
        private static byte[] _ivBytes = System.Text.Encoding.ASCII.GetBytes(Properties.Resources.Organisation);

        #endregion
    }
}
