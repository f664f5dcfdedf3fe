/*
 * Validates the time adjustment section by accepting everything: both the online and the offline
 * check return 0 without reading their arguments.
 */
namespace IxmeLio.Sections.FieldValidation
{
    using global::VelriNex;
    using global::IxmeLio.Interface;

    public class ValidateTimeAdjustment : IValidateSections
    {
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            return 0;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            return 0;
        }
    }
}
