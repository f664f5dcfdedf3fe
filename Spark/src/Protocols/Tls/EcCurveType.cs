/*
 * Curve parameter encodings 1 to 3; NamedCurve, 3, names a curve by id.
 */
namespace Spark.Protocols.Tls
{
    public enum EcCurveType
    {
        ExplicitPrime = 1,
        ExplictChar2,
        NamedCurve
    }
}
