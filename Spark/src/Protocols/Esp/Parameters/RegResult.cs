/*
 * Registration results 0 to 2; Unknown is int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum RegResult
    {
        Success = 0,
        ModemNotPresent,
        DeviceNotPresent,
        Unknown = int.MaxValue
    }
}
