/*
 * Engine Off is 0 and On is 1; Unknown is int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum GsmEngineStatus
    {
        Off = 0,
        On,
        Unknown = int.MaxValue
    }
}
