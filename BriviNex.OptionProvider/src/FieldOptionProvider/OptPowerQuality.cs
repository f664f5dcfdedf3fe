/*
 * Fills the power-quality section of the configuration data: a new options object, the section
 * info, the supported sub-section list and, when sub-section 2 is listed, six support flags read
 * from that sub-section's option master. Any exception, including one raised inside
 * AssignSecondSubSection, reaches the single catch in AssignSectionOptions and is logged there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptPowerQuality : Interface.IOptionProvider
    {
        private const int SS1 = 1;
        private const int SS2 = 2;

        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {

            try
            {
                AObjCfgData.FObjPowerQuality.FObjOptions = new ConfigurationData.PowerQualityOptions();

                // The logical order passed is EVENTS, the same one the persistent-time provider
                // uses, together with the PowerQuality structure section.
                AObjCfgData.FObjPowerQuality.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.EVENTS, (int)ConstantDeclaration.SectionNames.PowerQuality);
                AObjCfgData.FObjPowerQuality.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjPowerQuality.FObjSectionInfo);

                // This check is the only guard for AssignSecondSubSection, which does not test for
                // sub-section 2 itself; without it a missing sub-section would make the index
                // lookup there fail.
                if (AObjCfgData.FObjPowerQuality.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0)
                    AssignSecondSubSection(AObjCfgData);
                
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptPowerQualityProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }

        }

        /// <summary>
        /// Assigns the second sub section options from the sub section master
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {

            // The position of 2 in the supported list indexes the sub-section master list, so the
            // two lists must be in the same order; for example, a supported list of 1, 2 gives
            // index 1.
            int LSubSec2Index = AObjCfgData.FObjPowerQuality.FObjOptions.FlistSubSecSupp.IndexOf(2);
            List<ConfigurationData.OptionMaster> LObjListOptionMaster = AObjCfgData.FObjPowerQuality.FObjSectionInfo.FObjListStructSubSectionMaster[LSubSec2Index].FObjListOptionMaster;

            // Each flag is looked up by its PowerQuality option constant in the same option master
            // list.
            AObjCfgData.FObjPowerQuality.FObjOptions.FCurrentSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PowerQuality.Current);
            AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PowerQuality.Voltage);
            AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageSagSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PowerQuality.VoltageSag);
            AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageSwellSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PowerQuality.VoltageSwell);
            AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageInterSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PowerQuality.VoltageInter);
            AObjCfgData.FObjPowerQuality.FObjOptions.FVoltageUnbalanceSup = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.PowerQuality.VoltageUnbalance);


        }

    }
}
