/*
 * Unregistered is 0 and Registered 1; Unknown is int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum RegStatus
    {
        Unregistered = 0,
        Registered,
        Unknown = int.MaxValue
    }
}
