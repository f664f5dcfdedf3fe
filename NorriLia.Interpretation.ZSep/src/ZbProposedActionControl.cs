/*
 * Byte codes 0x00 to 0x13 for proposed actions: billing snapshots before or after a tenancy or
 * supplier change, resetting accounts, clearing snapshots, profile, logs and payment card id, and
 * setting the mode or supply state.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbProposedActionControl : byte
    {
        /* Clause 10.3.10.23.1 Table 36 153 */
        BillingSnapshotbeforeCOTCOS = 0x00,
        BillingSnapshotafterCOTCOS = 0x01,
        ResetCreditAccount = 0x02,
        ResetDebtAccounts = 0x03,
        ClearRegisterSnapshots = 0x04,
        ClearLoadProfile = 0x05,
        /// <summary>
        /// Log clear codes 0x06 to 0x0F follow ZbEventLogId order at each log id plus 6; no code
        /// clears the security log.
        /// </summary>
        ClearHardwareLog = 0x06,
        ClearSupplyQualityLog = 0x07,
        ClearOperatingConditionLog = 0x08,
        ClearConfigurationLog = 0x09,
        ClearTamperLog = 0x0A,
        ClearSupplyLog = 0x0B,
        ClearUTRNlog = 0x0C,
        ClearPrepaymentLog = 0x0D,
        ClearAccountLog = 0x0E,
        ClearCommunicationLog = 0x0F,
        ClearPaymentCardID = 0x10,
        SwitchtoDefaultCreditMode = 0x11,
        MeterSupplyOff = 0x12,
        MeterSupplyArmedOn = 0x13
    }
}
