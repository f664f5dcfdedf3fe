using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Operations of the general settings dialog, given to OperationTypeDescription for the status dialog texts.
    /// </summary>
    public enum E_OperationResultStatus
    {
        /// <summary>Reads the meter's information (header) only.</summary>
        rsConfigurationRead = OperationTypeConstants.RC_GET_METERINFORMATION,
        /// <summary>Reads the meter's information and then its whole configuration (program).</summary>
        rsConfigurationProgram = OperationTypeConstants.RC_GET_ALL_CONFIGURATION,
        rsConfigurationLoad = OperationTypeConstants.RC_GET_LOAD_CONFIGURATION
    }
}
