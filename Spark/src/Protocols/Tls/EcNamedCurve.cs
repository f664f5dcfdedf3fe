/*
 * Lists the elliptic curves by their TLS NamedCurve code, numbered one after another from 1 to 25.
 * The sect curves take 1 to 14 and the secp curves take 15 to 25. Casting a member to an integer
 * gives the code that goes on the wire.
 */
namespace Spark.Protocols.Tls
{
    /// <summary>
    /// TLS NamedCurve registry values (RFC 4492), as they go on the wire.
    /// </summary>
    public enum EcNamedCurve
    {
        sect163k1 = 1,
        sect163r1 = 2,
        sect163r2 = 3,
        sect193r1 = 4,
        sect193r2 = 5,
        sect233k1 = 6,
        sect233r1 = 7,
        sect239k1 = 8,
        sect283k1 = 9,
        sect283r1 = 10,
        sect409k1 = 11,
        sect409r1 = 12,
        sect571k1 = 13,
        sect571r1 = 14,
        secp160k1 = 15,
        secp160r1 = 16,
        secp160r2 = 17,
        secp192k1 = 18,
        secp192r1 = 19,
        secp224k1 = 20,
        secp224r1 = 21,
        secp256k1 = 22,
        secp256r1 = 23,
        secp384r1 = 24,
        secp521r1 = 25
    }
}
