/*
 * Byte codes 0x00 to 0x03 for memory kinds: RAM, program, EPROM and flash.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 11.4.3.2.135 Table 69 329 */
    public enum ZbMemoryType : byte
    {
        Ram = 0x00,
        Program = 0x01,
        Eprom = 0x02,
        Flash = 0x03
    }
}
