/*
 * Byte codes for the measurement unit link: pulse input (0x00) or wired M-Bus (0x01).
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 10.3.13.2.1 Table 31 158 */
    public enum ZbMeasurementUnitType : byte
    {
        PulseInput = 0x00,
        WiredMBus = 0x01
    }
}
