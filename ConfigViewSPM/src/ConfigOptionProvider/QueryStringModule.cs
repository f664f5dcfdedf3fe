using System;

namespace ConfigViewSPM.ConfigOptionProvider
{
    /// <summary>
    /// Decrypts the product catalogue's data. The catalogue's key and cipher are not in the
    /// repository and none is made up here: Decrypt refuses, so the catalogue stays empty.
    /// </summary>
    static class QueryStringModule
    {
        internal static string Decrypt(string encryptedData)
        {
            throw new NotSupportedException("The product catalogue cannot be decrypted: its key is not available.");
        }
    }
}
