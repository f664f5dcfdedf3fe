/*
 * SIM states 0 to 2, NotPresent to Registered; Unknown is int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum SimStatus
    {
        NotPresent = 0,
        Unregistered,
        Registered,
        Unknown = int.MaxValue
    }
}
