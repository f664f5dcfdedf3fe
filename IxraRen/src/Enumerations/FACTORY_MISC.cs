using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Factory miscellaneous option ids (Cfg_FactoryMiscellaneous.FMiscOptionID) the display screen reads.
    /// </summary>
    public enum FACTORY_MISC
    {
        IS_MULTILINGUAL = FactoryModeConstants._MULTILINGUALSUPPORTID,
        DISPLAY_ENERGY_WITH_IMPEXP_TEXT = FactoryModeConstants._DISPLAYENEGYWITHIMPEXPTEXTID
    }
}
