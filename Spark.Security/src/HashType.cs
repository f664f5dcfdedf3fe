/*
 * Lists the selectable hash algorithms: SHA-1, SHA-256 and Murmur3.
 */
namespace Spark.Security
{
    public enum HashType
    {
        Sha1,
        Sha256,
        Murmur3
    }
}
