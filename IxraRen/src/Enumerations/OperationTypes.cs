using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Operations of the DST dates screen, given to OperationTypeDescription for the status dialog texts.
    /// </summary>
    public enum OperationTypes
    {
        OPERN_READ = OperationTypeConstants.RC_GET_DST_CONFIGURATION,
        OPERN_WRITE = OperationTypeConstants.RC_SET_DST_CONFIGURATION
    }
}
