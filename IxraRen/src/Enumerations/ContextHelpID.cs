using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Help topic of the IEC 61850 screen.
    /// </summary>
    public enum ContextHelpID
    {
        IEC61850_Configuration = ConstantDeclaration.HelpContextID.Configuring_IEC_61850_parameters
    }
}
