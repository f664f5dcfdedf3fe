/*
 * Byte codes for why a register snapshot was taken, in three ranges: change and billing events at
 * 0x00 to 0x09, reset, time set, OTA and battery events at 0x10 to 0x14, and the midnight and
 * current snapshots at 0x20 and 0x21.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbRegisterSnapshotCause : byte
    {
        TariffChange = 0x00,
        PriceChange = 0x01,
        BillingDate = 0x02,
        MeterModeChange = 0x03,
        OnDemandBilling = 0x04,
        CVCFChange = 0x05,
        AbnormalRegisterChange = 0x06,
        ChangeOfTenancy = 0x07,
        ChangeOfSupplier = 0x08,
        MeasurementUnitConfigurationChanged = 0x09,
        BlockReset = 0x10,
        Timeset = 0x11,
        OTA = 0x12,
        BatteryFailure = 0x13,
        RegisterReset = 0x14,
        Midnight = 0x20,
        Current = 0x21
    }
}
