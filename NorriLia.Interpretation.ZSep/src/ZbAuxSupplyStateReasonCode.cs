/*
 * Byte codes 0x00 to 0x07 for what caused an auxiliary supply state change, from a schedule or
 * remote command to ripple control.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbAuxSupplyStateReasonCode : byte
    {
        //Identifier 
        Scheduled = 0x0,
        RemoteCommand = 0x01,
        Boost = 0x02,
        MainSupplySwitch = 0x03,
        Manual = 0x04,
        MeterModeChanged = 0x05,
        ClockInvalid = 0x06,
        RippleControl = 0x07
    }
}
