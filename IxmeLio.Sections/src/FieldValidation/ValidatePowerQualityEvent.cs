using VelriNex;
using VelriNex.ConfigurationData;
using IxmeLio.Interface;
using Spark.Extensions;
using System;
using System.Linq;
using ZalviLin;

namespace IxmeLio.Sections.FieldValidation
{
    /// <summary>
    /// Validates that at least one power-quality event is selected unless the power-quality section
    /// is disabled; error 284 means no event is selected while the section is enabled.
    /// </summary>
    public class ValidatePowerQualityEvent : IValidateSections
    {
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            try
            {
                Cfg_PowerQualityEvent ObjSelectedPowerQualityEvent = Obj as Cfg_PowerQualityEvent;
                // The cast result is overwritten here, so the online check always reads the event
                // list from the configuration data, not from Obj.
                ObjSelectedPowerQualityEvent = AObjCfgData.FObjPowerQualityEvent;
                // FirstOrDefault returns null on an empty list as well, so an empty event list
                // also yields 284 when the section is enabled.
                if (ObjSelectedPowerQualityEvent.ObjListPowerQualityEvent.Where(m => m.FIsSelected == true).FirstOrDefault() == null)
                {
                    if (ObjSelectedPowerQualityEvent.FDisablePQSection == false)
                        ObjError = (int)ConstantDeclaration.ResultCodes.RC_PQEVENT_NOEVENT;
                }
                return ObjError;
            }
            catch (Exception ex)
            {

                // Any exception, including a null list or section, is logged and the method
                // returns NoError.
                Logger.Log("ValidateEventEnable", "GetOnlineValidationCode :" + ex.Message);
            } return ObjError;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            try
            {
                // Offline, Obj must be the whole configuration data; any other type makes the cast
                // null and lands in the catch, which returns NoError.
                Cfg_PowerQualityEvent ObjSelectedPowerQualityEvent = (Obj as Cfg_ConfigurationData).FObjPowerQualityEvent;
                if (ObjSelectedPowerQualityEvent.ObjListPowerQualityEvent.Where(m => m.FIsSelected == true).FirstOrDefault() == null)
                {
                    if (ObjSelectedPowerQualityEvent.FDisablePQSection == false)
                        ObjError = (int)ConstantDeclaration.ResultCodes.RC_PQEVENT_NOEVENT;
                }
                return ObjError;
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateEventEnable", "GetOffLineValidationCode :" + ex.Message);
            }

            return ObjError;
        }
    }
}
