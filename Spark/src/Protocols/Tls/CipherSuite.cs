/*
 * TLS cipher suites by their standard code points; TLS_NULL_WITH_NULL_NULL (0) means no suite
 * negotiated.
 */
namespace Spark.Protocols.Tls
{
    public enum CipherSuite
    {
        TLS_NULL_WITH_NULL_NULL = 0x0,
        TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA = 0xc009,
        TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256 = 0xc023,
        TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256 = 0xc02b
    }
}
