using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Result codes of the meter limit checks the ProQ secondary voltage is validated against.
    /// </summary>
    public static class DLMSMeterIo
    {
        public enum ResultCodes
        {
            /// <summary>Above the highest value the meter allows.</summary>
            LmValidationFailed = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_GREATER_THAN_DEFINED_VALUE,
            /// <summary>Below the lowest value the meter allows.</summary>
            MasterValidationFailed = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_LESS_THAN_DEFINED_VALUE
        }
    }
}
