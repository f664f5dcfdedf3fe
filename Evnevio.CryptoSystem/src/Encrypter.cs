/*
 * Encrypts text with the chosen algorithm and returns the ciphertext as Base64, the form
 * Decrypter.Decrypt reads back.
 */
namespace Evnevio.CryptoSystem {
    using System;
    using System.IO;
    using System.Security.Cryptography;

    public sealed class Encrypter {
        public static string Encrypt(string originalString, CryptoSystems cryptoType) {

            if (String.IsNullOrEmpty(originalString))
                throw new ArgumentNullException("The string which needs to be encrypted can not be null.");

            ICryptoTransform transform = TransformCreator.GetTransform(cryptoType, CryptoMode.Encrypt);

            MemoryStream memoryStream = new MemoryStream();

            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);

            StreamWriter streamWriter = new StreamWriter(cryptoStream);

            streamWriter.Write(originalString);

            // Flushing the writer pushes its buffered characters into the crypto stream.
            streamWriter.Flush();

            // This pads and writes the last block; without it the tail would be missing.
            cryptoStream.FlushFinalBlock();

            // GetBuffer can be longer than the data, so only Length bytes are encoded.
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
        }
    }
}
