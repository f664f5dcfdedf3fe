/*
 * Signature algorithms: Anonymous 0, Rsa 1, Dsa 2, Ecdsa 3.
 */
namespace Spark.Protocols.Tls
{
    public enum SignAlgo
    {
        Anonymous = 0,
        Rsa,
        Dsa,
        Ecdsa
    }
}
