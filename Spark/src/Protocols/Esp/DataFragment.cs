/*
 * Whether data travels as a single fragment (0) or multiple (1).
 */
namespace Spark.Protocols.Esp
{
    public enum DataFragment
    {
        Single = 0,
        Multiple
    }
}
