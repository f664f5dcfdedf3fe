using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Results of the DST dates and configuration name screens: SUCCESS is the controller's and validator's 0; the
    /// others are shown through StatusMessageDescription, each the status message of the same case.
    /// </summary>
    public enum ResultCodes
    {
        SUCCESS = (int)ConstantDeclaration.StatusMessages.SUCCESS,
        COMPortBusyState = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED,
        FAIL_INSUFFICIENT_ACCESS = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        AccessLevelNotAvailableMessage = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        /// <summary>The section pre-check before applying failed.</summary>
        FAIL_CONFIGURATION_NOT_DOWNLOADED = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION,
        AtleastConfigureOneValue = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION
    }
}
