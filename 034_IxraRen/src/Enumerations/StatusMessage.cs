using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Status codes the billing (item 2) and scaling (item 5) frames show through StatusMessageDescription: each is
    /// the status message of the same case. Shared by both frames, declared once here.
    /// </summary>
    public enum StatusMessage
    {
        AccessLevelNotSufficient = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        ApplyFailedForAccessLevel = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        /// <summary>The section pre-check before applying failed.</summary>
        TariffNotConfigured = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION,
        TARApplicationFailure = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION,
        OperationFailed = (int)ConstantDeclaration.StatusMessages.FAIL_ACTION,
        /// <summary>Guesses: validation codes of the scaling section no data gives; new numbers.</summary>
        ScallingPageNotDefined = 1101,
        CTVTPageNotDefined = 1102
    }
}
