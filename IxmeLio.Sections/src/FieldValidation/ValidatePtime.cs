/*
 * Validates persistent-time records: the online check always passes, and the offline check fails
 * with RC_PERSISTENTTIMENOTIMESELECTED when no record in the Cfg_PtimeData is selected.
 */
using System;
using System.Linq;
using IxmeLio.Interface;
using VelriNex;
using ZalviLin;
using Spark.Extensions;
using VelriNex.ConfigurationData;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidatePTime : IValidateSections
    {
        #region IValidateSections Members

        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            return 0;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int lResultCode = 0;
            try
            {
                // If Obj is not a Cfg_PtimeData, the as cast yields null, and the resulting
                // exception is logged, giving 0.
                int lSelectedCount = (from row in ((Obj as Cfg_PtimeData).FObjPtimeRecord)
                                      where row.FIsSelected == true
                                      select row).Count();
                if (lSelectedCount == 0)
                {
                    // Returns the code at once instead of falling through to the final return.
                    return lResultCode = (int)ConstantDeclaration.ResultCodes.RC_PERSISTENTTIMENOTIMESELECTED;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidatePTime", "GetOffLineValidationCode :" + ex.Message);
            }
            return lResultCode;
        }

        #endregion
    }
}
