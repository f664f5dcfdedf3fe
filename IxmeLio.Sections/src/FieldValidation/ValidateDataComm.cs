using IxmeLio.Interface;
using VelriNex;

namespace IxmeLio.Sections.FieldValidation
{
    /// <summary>
    /// The data communication section has no rules, so both checks always return NoError.
    /// </summary>
    public class ValidateDataComm : IValidateSections
    {
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            // No Online validation required for this Section
            return (int)ZalviLin.ResultCode.NoError;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            // No Offline validation required for this Section
            return (int)ZalviLin.ResultCode.NoError;
        }
    }
}
