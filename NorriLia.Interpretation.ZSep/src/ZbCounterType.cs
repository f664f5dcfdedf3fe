/*
 * Byte codes 0x00 to 0x18 for counters a meter keeps: crashes, battery time, UTRN results,
 * security failures, cover openings, voltage limits, auxiliary switch changes, boosts and
 * cumulative power-on and power-off time.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 11.4.3.2.91 Table 49 305 */
    public enum ZbCounterType : byte
    {
        ProgramCrashCount = 0x00,
        BatteryOnTime = 0x01,
        UtrnAcceptedCount = 0x02,
        UtrnRejectedCount = 0x03,
        SupplyStateChangeCount = 0x04,
        MeterConfigurationCount = 0x05,
        TimeSetCount = 0x06,
        AuthorisationFailCount = 0x07,
        AuthenticationFailCount = 0x08,
        PowerOnCount = 0x09,
        TerminalCoverOpenCount = 0x0A,
        MainCoverOpenCount = 0x0B,
        CommunicationModuleRemovalCount = 0x0C,
        BillingCount = 0x0D,
        AverageOverVoltageExceedCount = 0x0E,
        AverageUnderVoltageExceedCount = 0x0F,
        LoadLimitExceedCount = 0x10,
        AuxiliarySwitch1StateChangeCount = 0x11,
        AuxiliarySwitch2StateChangeCount = 0x12,
        BoostCountAuxiliarySupply1 = 0x13,
        BoostCountAuxiliarySupply2 = 0x14,
        MeasurementUnitCommunicationFailCount = 0x15,
        CumulativePowerONTime = 0x16,
        CumulativePowerOFFTime = 0x17,
        /// <summary>
        /// Switch 3's state change counter takes the last code, 0x18, rather than sitting next to
        /// the switch 1 and 2 counters at 0x11 and 0x12.
        /// </summary>
        AuxiliarySwitch3StateChangeCount = 0x18
    }
}
