/*
 * Byte codes for an auxiliary supply's target state: off (0x00), on (0x01) or automatic (0x02).
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 10.3.12.2.1 Table 30 160 */
    public enum ZbAuxiliarySwitchIntendedState : byte
    {
        AuxiliarySupplyOFF = 0x00,
        AuxiliarySupplyON = 0x01,
        Auto = 0x02
    }
}
