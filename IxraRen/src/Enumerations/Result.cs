using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Results of the energy screen: Success is the controller's and the validator's 0; the refusals are status
    /// codes shown through StatusMessageDescription.
    /// </summary>
    public enum Result
    {
        Success = (int)ConstantDeclaration.StatusMessages.SUCCESS,
        AccessLevelNotSupported = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        /// <summary>The refusal before a write when the sections are not all configured.</summary>
        DataConfigNotRead = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION
    }
}
