/*
 * Fills the button section of the configuration data. It creates a fresh button options object,
 * resolves the section info and derives the supported sub-section list from it, then sets the
 * push-button index from the meter type. An exception at any step is logged and swallowed, so
 * later steps are skipped while the caller carries on.
 */
using System;


using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptButtonDataProvider : Interface.IOptionProvider
    {
        private const int SS1 = 1;        

        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjButton.FObjOptions = new ConfigurationData.ButtonOptions();
                AObjCfgData.FObjButton.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.BUTTON, (int)ConstantDeclaration.SectionNames.BUTTON);
                // Must follow the line above, since the supported list is read from the section
                // info just stored.
                AObjCfgData.FObjButton.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjButton.FObjSectionInfo);

                // SP, DP and T3 meters get index 1; every other meter type gets 0.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case ConfigurationData.DLMSMeterTypeEnum.SP:
                    case ConfigurationData.DLMSMeterTypeEnum.DP:
                    case ConfigurationData.DLMSMeterTypeEnum.T3:
                        AObjCfgData.FObjButton.Fbutton0PushIndex = 1; // "1 Push Button"
                        break;

                    default:
                        AObjCfgData.FObjButton.Fbutton0PushIndex = 0; // "0 Push Button"
                        break;
                }

            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptButtonDataProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }
    }
}
