/*
 * Validates the midnight energy snapshot parameter selection. The offline check needs a
 * Cfg_EnergySnapData with at least one selected parameter. The online check runs on a single
 * Cfg_Parameters and caps the number of selected snapshot parameters in the configuration. Both
 * checks log any exception and return the code set so far.
 */
using System;
using System.Linq;
using IxmeLio.Interface;
using VelriNex;
using ZalviLin;
using Spark.Extensions;
using PririNo;
using ConfigurationData = VelriNex.ConfigurationData;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateMidnightSnap : IValidateSections
    {
        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int lResultCode = 0;
            try
            {
                // Zero selected parameters fails; the offline check has no upper limit.
                int lSelParamCount = ConfigurationUtility.GetSelectedParameterCount((Obj as ConfigurationData.Cfg_EnergySnapData).FObjListParameters);
                if (lSelParamCount == 0)
                {
                    lResultCode = (int)ConstantDeclaration.ResultCodes.RC_OFLMINSNAPPARAM;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateMidnightSnap", "GetOffLineValidationCode :" + ex.Message);
            }
            return lResultCode;
        }

        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int lResultCode = 0;
            try
            {
                int lSubSectionCode = (Obj as ConfigurationData.Cfg_Parameters).FSubSectionNo;

                // Only a selected parameter in the BillingSnap subsection triggers the count;
                // deselecting it, or a parameter in another subsection, returns 0.
                if ((lSubSectionCode == (int)SubSectionNo.BillingSnap) && ((Obj as ConfigurationData.Cfg_Parameters).FIsSelected))
                {
                    lResultCode = 0;

                    var lSelectedParam =
                             from row in AObjCfgData.FObjEnergySnapData.FObjListParameters
                             where row.FIsSelected == true
                             select row;


                    // Counts the selections already stored in AObjCfgData, not Obj itself; the
                    // comparison is strictly greater-than, so with FSelEnergySnapLimits.FMax of
                    // 10, ten selections pass and eleven fail.
                    if (lSelectedParam.AsEnumerable().ToList().Count > AObjCfgData.FObjEnergySnapData.FSelEnergySnapLimits.FMax)
                    {
                        lResultCode = (int)ConstantDeclaration.ResultCodes.RC_ENERGYSNAPCHANNELMAX;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateMidnightSnap", "GetOnlineValidationCode :" + ex.Message);
            }
            return lResultCode;
        }
    }
}
