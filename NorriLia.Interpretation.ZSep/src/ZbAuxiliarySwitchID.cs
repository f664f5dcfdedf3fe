/*
 * Identifies auxiliary switches 1 to 3 with zero-based byte codes, so switch 1 is 0x00.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 10.3.11.2.1 Table 28 157*/
    public enum ZbAuxiliarySwitchID : byte
    {
        AuxiliarySwitch1 = 0x00,
        AuxiliarySwitch2 = 0x01,
        AuxiliarySwitch3 = 0x02
    }
}
