/*
 * Checks the metrological LED pulse constant for L&T meters only; other vendors always get 0. The
 * online check rejects a PulseconstantFreqProQ outside 0.01 to 200.00 and reads only AObjCfgData.
 * The offline check receives the whole Cfg_ConfigurationData as Obj and rejects that range only
 * when PulseconstantFlashProQ is also zero or negative.
 */
using IxmeLio.Interface;
using VelriNex;
using ZalviLin;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateMetrologicalLED : IValidateSections
    {
        #region IValidateSections Members

        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int lResultCode = 0;
            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (short)VendorType.L_T)
            {
                // Both bounds are inclusive: 0.01 and 200.00 pass.
                if ((AObjCfgData.FObjMetrologicalLED.PulseconstantFreqProQ < 0.01) || (AObjCfgData.FObjMetrologicalLED.PulseconstantFreqProQ > 200.00))
                {
                    lResultCode = (int)ConstantDeclaration.ResultCodes.RC_METROLOGY_INVALID__CONFIGURATION;
                }
            }
            return lResultCode;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int lResultCode = 0;
            Cfg_ConfigurationData lObJ = Obj as Cfg_ConfigurationData;
            if (lObJ.FObjMasterConfig.DLMSMeterType == (short)VendorType.L_T)
            {
                if ((lObJ.FObjMetrologicalLED.PulseconstantFreqProQ < 0.01) || (lObJ.FObjMetrologicalLED.PulseconstantFreqProQ > 200.00))
                {
                    // Offline, an out-of-range frequency constant still passes while the flash
                    // constant is positive.
                    if (lObJ.FObjMetrologicalLED.PulseconstantFlashProQ <= 0)
                    {
                        lResultCode = (int)ConstantDeclaration.ResultCodes.RC_METROLOGY_INVALID__CONFIGURATION;
                    }
                }
            }
            return lResultCode;
        }

        #endregion
    }
}
