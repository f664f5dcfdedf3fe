/*
 * Byte codes for fault kinds: watchdog, measurement, unexpected hardware reset or unexpected
 * program execution.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbFaultType : byte
    {
        Watchdog = 0x00,
        Measurement = 0x01,
        UnexpectedHWReset = 0x02,
        UnexpectedProgramExecution = 0x03
    }
}
