/*
 * Success is 0 and Failure 1; Unknown sits at int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum CommsStatus
    {
        Success = 0,
        Failure,
        Unknown  = int.MaxValue
    }
}
