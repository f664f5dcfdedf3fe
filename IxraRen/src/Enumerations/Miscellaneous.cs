using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Factory miscellaneous option ids (Cfg_FactoryMiscellaneous.FMiscOptionID).
    /// </summary>
    public enum Miscellaneous
    {
        MEASUREMENTRANGE = FactoryModeConstants._METERRANGEMISCID,
        DEFRAUDEDMETERINGONMAGNET = FactoryModeConstants._MAGNETDEFRAUDED
    }
}
