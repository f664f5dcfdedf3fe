/*
 * TLS client certificate type codes: classic RSA and DSS values 1 to 6 and 20, elliptic-curve
 * values 64 to 66.
 */
namespace Spark.Protocols.Tls
{
    public enum ClientCertType
    {
        RsaSign = 1,
        DssSign = 2,
        RsaFixedDh = 3,
        DssFixedDh = 4,
        RsaEphemeralDh_RESERVED = 5,
        DssEphemeralDh_RESERVED = 6,
        FortezzaDms_RESERVED = 20,
        EcdsaSign = 64,
        RsaFixedEcdh = 65,
        EcdsaFixedEcdh = 66
    }
}
