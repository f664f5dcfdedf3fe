/*
 * Byte codes for energy kinds: active and reactive import and export at 0x00 to 0x03, then their
 * net counterparts in the same order at 0x04 to 0x07.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause DD.3.2.2.3.16 Table 332 416 */
    public enum ZbEnergyIdentifier : byte
    {

        ActiveImport = 0x00,
        ActiveExport = 0x01,
        ReactiveImport = 0x02,
        ReactiveExport = 0x03,
        NetActiveImport = 0x04,
        NetActiveExport = 0x05,
        NetReactiveImport = 0x06,
        NetReactiveExport = 0x07
    }
}
