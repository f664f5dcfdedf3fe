/*
 * Contract for section validators returning integer result codes, online and offline.
 */
namespace IxmeLio.Interface
{
    using global::VelriNex;

    public interface IValidateSections
    {
        int GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData);
        int GetOffLineValidationCode<T>(T Obj);
    }
}
