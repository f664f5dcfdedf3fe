using System;

using VelriNex;
using PririNo;
using Spark.Extensions;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    /// <summary>
    /// Section 45: the section info from master 22, then the six limits 72 to 77.
    /// </summary>
    public class OptEN50160Provider : Interface.IOptionProvider
    {
        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        { 
        
            try
            {
                // The assignments run in order. If one throws, the limits after it keep their
                // earlier values, and the failure is logged under another provider's name.
                AObjCfgData.FObjEN50160.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, 22, 45);
                AObjCfgData.FObjEN50160.FFrequencyLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, 72);
                AObjCfgData.FObjEN50160.FSupplyVoltageLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, 73);
                AObjCfgData.FObjEN50160.FFlickerLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, 74);
                AObjCfgData.FObjEN50160.FVoltageUnbalanceLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, 75);
                AObjCfgData.FObjEN50160.FMainSignalingLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, 76);
                AObjCfgData.FObjEN50160.FHarmonicVoltageLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, 77);
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptEnergyChannelProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }

        }
    }
}
