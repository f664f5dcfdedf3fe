using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Result codes the scaling frame shows with ResultCodeDesc.GetResultCodeMessage.
    /// </summary>
    public enum SpecialResultCodes
    {
        InvalidBucketValue = (int)ConstantDeclaration.ResultCodes.RC_SCALING_ENERGYREGISTER_BUCKETLIMIT,
        InvalidEnergyRollOver = (int)ConstantDeclaration.ResultCodes.RC_SCALING_ENERGYREGISTER_ROLlOVER,
        /// <summary>The secondary voltage is not a number.</summary>
        InvalidSecondaryVoltage = (int)ConstantDeclaration.ResultCodes.RC_SCALING_ONLY_NUMBERS_ALLOWED,
        SecVoltageBlank = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_LEFT_BLANK
    }
}
