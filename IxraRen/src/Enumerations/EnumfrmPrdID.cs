using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Help context ids of the screens.
    /// </summary>
    public enum EnumfrmPrdID
    {
        METROLOGICAL = (int)ConstantDeclaration.HelpContextID.Configuring_Calibration_LEDs
    }
}
