namespace Spark.Protocols.Tls
{
    /// <summary>
    /// TLS 1.2 HashAlgorithm registry values (RFC 5246), as they go on the wire.
    /// </summary>
    public enum HashAlgo
    {
        Sha1 = 2,
        Sha224 = 3,
        Sha256 = 4
    }
}
