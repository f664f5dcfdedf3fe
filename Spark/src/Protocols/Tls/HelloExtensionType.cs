namespace Spark.Protocols.Tls
{
    /// <summary>
    /// TLS hello extension types (RFC 6066, RFC 4492, RFC 5246), as they go on the wire.
    /// </summary>
    public enum HelloExtensionType
    {
        MaxFragmentLength = 1,
        EcSupportedCurves = 10,
        EcPointFormats = 11,
        SignatureAlgorithms = 13
    }
}
