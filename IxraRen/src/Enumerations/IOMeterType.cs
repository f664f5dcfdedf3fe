using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// IO variant codes a meter gets when its header gives none: as the configuration controller sets them.
    /// </summary>
    public enum IOMeterType
    {
        IO100A = (int)MeterIOVariantCode.DigITAL_SMARTMII,
        WithIO = (int)MeterIOVariantCode.DigitalAnalog
    }
}
