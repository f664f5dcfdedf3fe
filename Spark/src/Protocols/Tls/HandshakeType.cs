namespace Spark.Protocols.Tls
{
    /// <summary>
    /// TLS 1.2 handshake message types (RFC 5246), as they go on the wire.
    /// </summary>
    public enum HandshakeType
    {
        ClientHello = 1,
        ServerHello = 2,
        Certificate = 11,
        ServerKeyExchange = 12,
        CertificateRequest = 13,
        ServerHelloDone = 14,
        CertificateVerify = 15,
        ClientKeyExchange = 16,
        Finished = 20
    }
}
