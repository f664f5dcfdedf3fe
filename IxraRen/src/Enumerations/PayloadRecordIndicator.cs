using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Results of the secondary voltage check (scaling validator) the frame acts on.
    /// </summary>
    public enum PayloadRecordIndicator
    {
        MaximumValueExceeded = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_GREATER_THAN_DEFINED_VALUE,
        MinimumValueBelow = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_LESS_THAN_DEFINED_VALUE,
        /// <summary>
        /// Guess: the value lies within the listed range but above the primary voltage, the one positive code after
        /// which the frame raises the primary voltage to the secondary.
        /// </summary>
        SupportedRange = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGELSTHANSECONDARY
    }
}
