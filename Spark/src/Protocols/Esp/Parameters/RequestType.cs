/*
 * Request kinds numbered 0 (ReadMeterConfiguration) to 7 (SetMeterTime).
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum RequestType
    {
        ReadMeterConfiguration = 0,
        ReadMeterEvents,
        ReadMeterTransaction,
        ReadBillingHistory,
        ReadHealthCheckData,
        TransferTokenToMeter,
        PerformTransaction,
        SetMeterTime,
        /// <summary>
        /// Alerts restart at 0x80: MeterAlert is 128, HubAlert 129.
        /// </summary>
        MeterAlert = 0x80,
        HubAlert,
        Unknown = int.MaxValue
    }
}
