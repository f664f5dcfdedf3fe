/*
 * Turns a Base64 string back into text: its bytes are read through a decrypting transform for the
 * chosen algorithm and decoded as characters.
 */
namespace Evnevio.CryptoSystem {
    using System;
    using System.IO;
    using System.Security.Cryptography;

    public sealed class Decrypter {

        public static string Decrypt(string cryptedString, CryptoSystems cryptoType) {

            if (String.IsNullOrEmpty(cryptedString))
                throw new ArgumentNullException("The string which needs to be decrypted can not be null.");

            ICryptoTransform transform = TransformCreator.GetTransform(cryptoType, CryptoMode.Decrypt);

            // Bad Base64 throws FormatException here, before any decryption.
            MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));

            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read);

            StreamReader streamReader = new StreamReader(cryptoStream);

            // Reading to the end pulls every byte through the transform.
            return streamReader.ReadToEnd();
        }
    }
}
