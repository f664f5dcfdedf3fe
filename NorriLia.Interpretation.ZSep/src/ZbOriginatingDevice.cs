/*
 * Byte codes for where a request came from: ESI, keypad, IHD or local port.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause D.3.2.2.8.6 Table 344 413*/
    public enum ZbOriginatingDevice : byte
    {
        Esi = 0x00,
        Keypad = 0x01,
        IHD = 0x02,
        LocalPort = 0x03
    }
}
