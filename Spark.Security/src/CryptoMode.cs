/*
 * Selects whether a cipher operation encrypts or decrypts data.
 */
namespace Spark.Security
{
    public enum CryptoMode
    {
        Encrypt,
        Decrypt
    }
}
