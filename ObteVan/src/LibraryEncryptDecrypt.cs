using System;

namespace ObteVan
{
    /// <summary>
    /// Library Encrypt Decrypt: decrypts the FileData of the encrypted path files read by LibraryXML.
    /// The algorithm and key are not in the repository, so no file is decoded.
    /// </summary>
    public static class LibraryEncryptDecrypt
    {
        public static string Decrypt(string AEncryptedText)
        {
            throw new NotSupportedException("The decryption key of this file is not available.");
        }
    }
}
