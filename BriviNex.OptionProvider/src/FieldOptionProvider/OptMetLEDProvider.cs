/*
 * Fills the metrological LED part of a configuration object. It replaces the options object,
 * builds the section info under the miscellaneous logical section and derives the supported
 * sub-section list. It then reads the five LED option flags when sub-section 1 is supported, and
 * finally sets default LED selections and a flashing rate. The defaults are applied after the
 * flags and do not depend on them, but they are skipped if an earlier step in AssignSectionOptions
 * throws.
 */
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptMetLEDProvider : IOptionProvider
    {
        #region Constant
        private const int SS1 = 1;
        #endregion

        #region Private Method
        /// <summary>
        /// Reads the five LED option flags from the option master list of sub-section 1. That list
        /// is found at SS1's position in the supported list, which relies on the supported list and
        /// the sub-section master list sharing one order.
        /// </summary>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                //Index from supported subsection list
                int IndexFirst = AObjCfgData.FObjMetrologicalLED.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjMetrologicalLED.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjMetrologicalLED.FObjOptions.FLED1Support = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.METROLOGICALLEDOPTIONS.LED1SUPPORT);
                AObjCfgData.FObjMetrologicalLED.FObjOptions.FLED2Support = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.METROLOGICALLEDOPTIONS.LED2SUPPORT);
                AObjCfgData.FObjMetrologicalLED.FObjOptions.FFlashingRateSupport = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.METROLOGICALLEDOPTIONS.FLASHINGSUPPORT);
                AObjCfgData.FObjMetrologicalLED.FObjOptions.FMeteringConstantSupport = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.METROLOGICALLEDOPTIONS.METERCONSTANTOPTION);
                AObjCfgData.FObjMetrologicalLED.FObjOptions.FUseMeterConstantInOfflineFile = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.METROLOGICALLEDOPTIONS.USEMETERCONSTANTINOFFLINEFILE);
                
            }
            catch (Exception ex)
            {
                // A failure leaves the flags after the failing line at their initial values.
                // SetDefaultValue still runs, because the exception stops here.
                Logger.Log("OptMetLEDProvider", "AssignFirstSubSection - On Exe: " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Explicit interface entry point. Keep the order options object, section info, supported
        /// list, then sub-section, since each step reads what the one before it set.
        /// </summary>
        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjMetrologicalLED.FObjOptions = new ConfigurationData.MetLEDOptions();
               
                //For Setting Up Option Master and Sub Section
                AObjCfgData.FObjMetrologicalLED.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.MISCELLANEOUS, (int)ConstantDeclaration.SectionNames.METROLOGICALLED);

                //Selected Meter model supported Subsection
                AObjCfgData.FObjMetrologicalLED.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjMetrologicalLED.FObjSectionInfo);

                // Only sub-section 1 is handled here; any other numbers in the supported list are
                // ignored.
                if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
                {
                    AssignFirstSubSection(AObjCfgData);
                }

                // Defaults do not read the flags, so they are applied whether or not sub-section 1
                // was supported.
                SetDefaultValue(AObjCfgData);

            }
            catch (Exception ex)
            {
                Logger.Log("OptMetLEDProvider", "AssignSectionOptions - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Picks the starting index for both LEDs from the meter type. Relay, LTCT and LTPoly give
        /// 1, LTIR gives 2, and any other type gives 0. Both LEDs always get the same index.
        /// </summary>
        private void SetDefaultValue(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                //Setting default values
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case ConfigurationData.DLMSMeterType.Relay : AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 = 1; 
                                                                 AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 = 1; 
                                                                 break;
                    case ConfigurationData.DLMSMeterType.LTCT : AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 = 1; 
                                                                AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 = 1; 
                                                                break;
                    case ConfigurationData.DLMSMeterType.LTPoly : AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 = 1; 
                                                                  AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 = 1; 
                                                                  break;
                    case ConfigurationData.DLMSMeterType.LTIR : AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 = 2; 
                                                                AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 = 2; 
                                                                break;
                    default: AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 = 0; 
                             AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 = 0; 
                             break;
                }

                // Set to 255 for every meter type, outside the switch.
                AObjCfgData.FObjMetrologicalLED.FFlashingRate = 255;
            }
            catch (Exception ex)
            {
                Logger.Log("OptMetLEDProvider", "AssignSectionOptions - On Exe: " + ex.Message);
            }
        }
    }
}
