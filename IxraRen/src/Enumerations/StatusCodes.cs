using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Status codes of the energy snapshot screen, shown through StatusMessageDescription: each is the status
    /// message of the same case.
    /// </summary>
    public enum StatusCodes
    {
        ComPortCurrentlyCommunicating = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED,
        SecurityReadOnlyMode = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        /// <summary>The section pre-check before applying failed.</summary>
        ConfigurationDisplayOnlyMode = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION
    }
}
