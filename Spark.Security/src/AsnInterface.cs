/*
 * Defines the ASN.1 tag class values, which sit in the top two bits of an identifier byte, and a
 * primitive-or-constructed form selector.
 */
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    public enum AsnClass
    {
        Universal = 0b_00_000000,
        Application = 0b_01_000000,
        ContextSpecific = 0b_10_000000,
        Private = 0b_11_000000
    }

    public enum AsnType
    {
        Primitive = 0b_00_000000,
        Constructed = 1
    }
}
