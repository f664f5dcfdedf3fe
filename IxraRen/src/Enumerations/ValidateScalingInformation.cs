using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Option ids the scaling fields pass to the scaling validator (ValidateScalingParameter.FOptionId) and the
    /// results the frame reads back from it. The option ids: 1 primary voltage, 2 primary current, 3 secondary
    /// current.
    /// </summary>
    public enum ValidateScalingInformation
    {
        NoError = (int)ConstantDeclaration.ResultCodes.RC_SUCCESS,
        ValidatePrimaryVoltage = 1,
        ValidatePrimaryCurrent = 2,
        ValidateSecondaryCurrent = 3,
        /// <summary>The secondary voltage lies above the highest listed value (the range is shown with the message).</summary>
        ErrorSecondaryVoltage = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_GREATER_THAN_DEFINED_VALUE,
        /// <summary>The secondary voltage lies below the lowest listed value (the range is shown with the message).</summary>
        WarningSecondaryVoltageSame = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_LESS_THAN_DEFINED_VALUE,
        /// <summary>Guess: no validator returns this code; a new number, tolerated without a message.</summary>
        ReadingOnly = 1201
    }
}
