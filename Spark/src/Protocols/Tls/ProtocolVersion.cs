/*
 * Versions encoded as major << 8 | minor, e.g. Tls12 is 0x303, version 3.3.
 */
namespace Spark.Protocols.Tls
{
    public enum ProtocolVersion
    {
        Ssl10 = 0x100,
        Ssl20 = 0x200,
        Ssl30 = 0x300,
        Tls10 = 0x301,
        Tls11 = 0x302,
        Tls12 = 0x303
    }
}
