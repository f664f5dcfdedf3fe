/*
 * Byte codes for actions a command can ask of a meter: mode switches, local port and HAN joining
 * control, clearing logs, snapshots and profile data, resetting the energy register and enabling a
 * pulse test.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbActionFlag : byte
    {
        /* Clause 10.3.10.5 Table 26 149 */
        SwitchToDefaultMode       = 0x00,
        ForceConnectIfArmed       = 0x01,
        EnableLocalPort           = 0x02,
        DisableLocalPort          = 0x03,
        EnableHanJoining          = 0x04,
        DisableHanJoining         = 0x05,
        LeaveHan                  = 0x06,
        ClearSiteIdAndPaymentCard = 0x07,
        ClearSnapshots            = 0x08,
        ClearProfileData          = 0x09,
        ClearHardwareLog          = 0x0A,
        ClearSupplyQualityLog     = 0x0B,
        ClearOperatingConditionLog= 0x0C,
        ClearConfigurationLog     = 0x0D,
        ClearTamperLog            = 0x0E,
        ClearSupplyLog            = 0x0F,
        ClearUtrnLog              = 0x10,
        ClearPrepaymentLog        = 0x11,
        ClearAccountLog           = 0x12,
        ClearCommunicationLog     = 0x13,
        ResetEnergyRegister       = 0x14,
        SwitchToCreditMode        = 0x15,
        /// <summary>
        /// No member has 0x16; the codes jump from 0x15 to 0x17 here, so casting 0x16 to this enum
        /// gives an unnamed value.
        /// </summary>
        EnablePulseTest           = 0x17

    }
}
