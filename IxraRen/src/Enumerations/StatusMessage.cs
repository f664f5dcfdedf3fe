using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Status codes the billing and scaling frames show through StatusMessageDescription: each is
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
        /// <summary>
        /// The scaling section's validation codes the scaling frame compares the pre-check result with before it
        /// shows them: no scaling page configured, too few ProQ CT/VT rows.
        /// </summary>
        ScallingPageNotDefined = (int)ConstantDeclaration.ResultCodes.RC_OFLSCALINGNOTCONFIGURED,
        CTVTPageNotDefined = (int)ConstantDeclaration.ResultCodes.RS_CTVTScaling_MINIMUM2ROWS_REQUIRED
    }
}
