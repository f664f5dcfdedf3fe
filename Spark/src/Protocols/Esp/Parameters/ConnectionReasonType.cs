/*
 * Reasons a connection was made, numbered 0 (ModemAuthentication) to 10 (TestAuthentication);
 * Unknown is int.MaxValue, so it never collides with them.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum ConnectionReasonType
    {
        ModemAuthentication = 0,
        HeartBeatSchedule,
        GsmInboundCall,
        GsmEventCall,
        GsmRing,
        DeviceRegistration,
        OnDemandConnectionThroughSMS,
        OnDemandConnectionThroughCLI,
        MeterRequestedDataReady,
        MeterEventDataReady,
        TestAuthentication,
        Unknown = int.MaxValue
    }
}
