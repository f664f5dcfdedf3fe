/*
 * Encryption choice: None is 0, TripleDES is 1.
 */
namespace Spark.Protocols.Esp
{
    public enum EncryptionType
    {
        None = 0,
        TripleDES
    }
}
