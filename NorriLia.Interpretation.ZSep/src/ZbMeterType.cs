/*
 * Meter type codes in separate ranges: electricity from 0x01 to 0x05, gas from 0x21 to 0x23, and
 * heat at 0x40 and 0x41; no member uses 0x00.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbMeterType : byte
    {
        EMeter1Phase1Element = 0x01,
        EMeter1Phase2Element = 0x02,
        EMeter1Phase3Element = 0x03,
        EMeter3Phase3Wire = 0x04,
        EMeter3Phase4Wire = 0x05,
        GasMeterU6 = 0x21,
        GasMeterE6 = 0x22,
        GasMeterG4 = 0x23,
        UnknownHeatMeter = 0x40,
        HeatMeterEiu = 0x41
    }
}
