/*
 * Thrift encoding choice: Binary is 0, Compact is 1.
 */
namespace Spark.Protocols.Thrift
{
    public enum EncodingProtocol
    {
        Binary = 0,
        Compact
    }
}
