/*
 * Checks energy channel selections through IValidateSections. The online path reads the
 * sub-section number from a Cfg_Parameters object. It then either compares the count of selected
 * entries in the stored energy configuration with that list's limit, or validates the maximum
 * demand limit value text. The offline path requires a billing parameter when the billing channel
 * option is on and requires at least one of the limit and billing channel options. It then checks
 * the stored maximum demand limit value when that feature is both supported and configured, and
 * both paths use ValidateMDCLimitValue for the value.
 */
using System;
using System.Linq;
using IxmeLio.Interface;
using VelriNex;
using PririNo;
using ZalviLin;
using ObteVan;
using Spark.Extensions;
using ConfigurationData = VelriNex.ConfigurationData;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateEnergyDefinition : IValidateSections
    {
        #region Methods
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try
            {
                // SubSection 1 : Selected limits count must be equal or less than max limit
                switch ((Obj as ConfigurationData.Cfg_Parameters).FSubSectionNo)
                {
                    case (int)ConfigurationData.Cfg_EnergyData.SubSection.LIMITS: // SubSection 1 : Limits
                        // Only a selection triggers the count check; a deselection returns
                        // NoError. The count comes from AObjCfgData, not from Obj: with FMax 4,
                        // five selected records give InvalidSelectedLimitsCount and four pass.
                        if ((Obj as ConfigurationData.Cfg_Parameters).FIsSelected)
                        {
                            liErrorCode = (int)ResultCode.NoError;
                            if (AObjCfgData.FObjEnergyData.FObjListEnergyRecord.Where(row => row.FIsSelected).ToList().Count > AObjCfgData.FObjEnergyData.FSelEnergyLimits.FMax)
                            {
                                liErrorCode = (int)ResultCode.InvalidSelectedLimitsCount;
                            }
                        }
                        break;
                    
                    case (int)ConfigurationData.Cfg_EnergyData.SubSection.BILLING: // SubSection 4 : Channel Billing

                        if ((Obj as ConfigurationData.Cfg_Parameters).FIsSelected)
                        {
                            liErrorCode = (int)ResultCode.NoError;
                            // Applies the same rule to billing parameters, using
                            // FSelEnergyBillingLimits.FMax.
                            if (AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling.Where(row => row.FIsSelected).ToList().Count > AObjCfgData.FObjEnergyData.FSelEnergyBillingLimits.FMax)
                            {
                                liErrorCode = (int)ResultCode.InvalidSelectedChannelBilling;
                            }
                        }
                        break;
                    case (int)ConfigurationData.Cfg_EnergyData.SubSection.MDC_LIMIT_VALUE: // SubSection 7: Maximum demand limit Value

                        // FParameterName carries the limit value text that is checked for this
                        // sub-section.
                        liErrorCode = ValidateMDCLimitValue((Obj as ConfigurationData.Cfg_Parameters).FParameterName, AObjCfgData.FObjEnergyData);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateEnergyDefinition", "GetOnlineValidationCode :" + ex.Message);
            }
            return liErrorCode;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try
            {
                // Two cases give OneEnergyParamRequired: the billing option is on with no billing
                // parameter chosen, or neither option is on. The limit option on its own passes
                // without checking any chosen limit.
                if ((((Obj as ConfigurationData.Cfg_EnergyData).FObjListEnergyParamforBilling.Where(row => row.FIsSelected).Count()) == 0) && ((Obj as ConfigurationData.Cfg_EnergyData).FObjOptions.FIsEnergyBillingChannelSelected))
                {
                    liErrorCode = (int) ResultCode.OneEnergyParamRequired;
                }
                else if ((!(Obj as ConfigurationData.Cfg_EnergyData).FObjOptions.FIsEnergyLimitSelected) && (!(Obj as ConfigurationData.Cfg_EnergyData).FObjOptions.FIsEnergyBillingChannelSelected))
                {
                    liErrorCode = (int)ResultCode.OneEnergyParamRequired;
                }
                else
                {
                    liErrorCode = (int)ResultCode.NoError;
                }

                // When Maximum demand limit supported for Energy Channel Billing and MDC object configured, validate limit value.
                if (liErrorCode == (int)ResultCode.NoError
                    && (Obj as ConfigurationData.Cfg_EnergyData).FObjOptions.FIsMDCSupported
                    && (Obj as ConfigurationData.Cfg_EnergyData).FObjOptions.FIsMDCConfigured)
                { 
                    // The limit value is checked only after the selection rules pass, so a
                    // selection error is returned even when the value is also out of range.
                    liErrorCode = ValidateMDCLimitValue((Obj as ConfigurationData.Cfg_EnergyData).FMDCLimitValue.ToString(), (Obj as ConfigurationData.Cfg_EnergyData));    
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateEnergyDefinition", "GetOffLineValidationCode :" + ex.Message);
            }

            return liErrorCode;
        }

        /// <summary>
        /// Validate Maximum demand limit value based on configuration limits and value should be numeric.
        /// </summary>
        /// <param name="aLimitValue">Limit value</param>
        /// <param name="AObjCfgEnergyData">Energy configuration</param>
        /// <returns></returns>
        private int ValidateMDCLimitValue(string aLimitValue, ConfigurationData.Cfg_EnergyData AObjCfgEnergyData)
        {
            int liErrorCode = (int)ResultCode.NoError;
            
            if (String.IsNullOrEmpty(aLimitValue))
                return (int)ResultCode.ResultCodeReadExceptionTOU;
            
            if(!CommonLibrary.IsNumericValue(aLimitValue))
                return (int)ResultCode.ResultCodeReadExceptionTOU;
            
            // The range is inclusive: with FMin 10 and FMax 500, the values 10 and 500 pass and
            // 501 fails. Every failure in this method uses the same ResultCodeReadExceptionTOU
            // code, and a Convert.ToInt32 exception is not caught here but reaches the calling
            // method's catch.
            if (Convert.ToInt32(aLimitValue) < AObjCfgEnergyData.FMDCLimitRange.FMin || Convert.ToInt32(aLimitValue) > AObjCfgEnergyData.FMDCLimitRange.FMax)
                return (int)ResultCode.ResultCodeReadExceptionTOU;

            return liErrorCode;
        }
        #endregion
    }
}
