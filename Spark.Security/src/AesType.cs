/*
 * Lists three AES variants, distinguished by key size in bits.
 */
namespace Spark.Security
{
    public enum AesType
    {
        Aes128,
        Aes192,
        Aes256
    }
}
