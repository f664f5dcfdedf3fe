using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Status codes of the metrological LED screen, shown through StatusMessageDescription.
    /// </summary>
    public enum enumSECStatusMessages
    {
        SECState_CommsBusy = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED,
        SECState_AccessViolation = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        /// <summary>The refusal before a write.</summary>
        SECState_ValueOutOfRange = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION
    }
}
