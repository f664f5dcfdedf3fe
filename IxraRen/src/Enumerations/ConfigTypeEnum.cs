using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Operations of the IEC 61850 screen, passed to OperationTypeDescription for the status dialog's texts (the
    /// firmware upload passes its own number, 50, as a literal).
    /// </summary>
    public enum ConfigTypeEnum
    {
        IEC61850ConfigurationRead = OperationTypeConstants.RC_GET_IEC61850_CONFIGURATION,
        IEC61850Configuration = OperationTypeConstants.RC_SET_IEC61850_CONFIGURATION,
        CIDFile = (int)ConstantDeclaration.OperationType.RC_OPEN_CIDFILE
    }
}
