/*
 * Names the supported elliptic curves and pairs a curve type with its public key.
 */
namespace Spark.Security
{
    public enum EccCurveType
    {
        P192 = 0,
        P224 = 1,
        P256 = 2,
        P384 = 3
    }

    public struct EccPublicKeyInfo
    {        
        public EccCurveType CurveType;
        public EccPublicKey PublicKey;
    }
}
