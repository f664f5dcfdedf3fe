/*
 * Byte codes 0x01 to 0x03 for CO2 units; no member uses 0x00.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause D.3.2.2.10.11 Table 365 468 */
    public enum ZbCO2Unit : byte
    {
        KGperkWh = 0x01,
        GallonsofGasoline = 0x02,
        ThermsofNaturalGas = 0x03
    }
}
