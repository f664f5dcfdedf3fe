/*
 * The only TLS compression choice is None, whose implicit value is 0.
 */
namespace Spark.Protocols.Tls
{
    public enum CompressionMethod
    {
        None
    }
}
