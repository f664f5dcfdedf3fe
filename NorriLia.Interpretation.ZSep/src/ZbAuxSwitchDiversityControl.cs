/*
 * Byte flag: 0x00 applies no diversity at switch-off, while 0x01 applies the diversity period.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbAuxSwitchDiversityControl : byte
    {
        //Identifier 
        NoDiversityOnSwitchOFF = 0x0,
        DiversityPeriodApplicableOnSwitchOFF = 0x01,

    }
}
