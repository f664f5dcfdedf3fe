/*
 * Codes 1 to 4 double from 512 bytes to 4KB; Length16KB jumps to 6.
 */
namespace Spark.Protocols.Tls
{
    public enum FragmentLength
    {
        Length512B = 1,
        Length1KB,
        Length2KB,
        Length4KB,
        Length16KB = 6
    }
}
