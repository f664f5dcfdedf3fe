/*
 * SMS message kinds numbered implicitly from 0 (WakeupRequest) to 8 (TransferTokenToMeter);
 * inserting a member renumbers every one after it.
 */
namespace Spark.Protocols.Sms
{
    public enum GcsSmsType
    {
        WakeupRequest,
        GprsConfiguration,
        BroadcastMessageForEMeter,
        ReadMeterConfiguration,
        ReadMeterEvents,
        ReadMeterTransactions,
        ReadBillingHistory,
        ReadHealthCheckData,
        TransferTokenToMeter
    }
}
