/*
 * Fills the power quality event section with its section info and three limits: RMS cycles,
 * waveform cycles and signalling voltage channels. All the work happens in the one interface
 * method inside a single try, so a throw at any step skips the steps after it and is logged.
 */
using System;
using System.Linq;

using VelriNex;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    /// <summary>
    /// Section 43: the section info from master 21, then the RMS (70), waveform (69) and signalling
    /// voltage channel (78) limits.
    /// </summary>
    public class OptPQEventDataProvider:Interface.IOptionProvider 
    {
        private const int SS1 = 1;

        /// <summary>
        /// Assigns the first sub section options from the sub section master
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {



        }



        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through the
        /// interface, as ConfigOptionProvider does for section 43.
        /// </summary>
        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Named arguments keep the logical section id and the structure section id from
                // being swapped.
                AObjCfgData.FObjPowerQualityEvent.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData: AObjCfgData, ALogicalSectionID: (int)ConstantDeclaration.LogicalSectionOrder.PowerQualityEvent, AStructSectionID: (int)ConstantDeclaration.SectionNames.PowerQualityEvent);
                // The limits are read unconditionally, whatever sub sections the section info
                // reports.
                AObjCfgData.FObjPowerQualityEvent.FRMSLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MaxPowerQualtiyRMSCycle);
                AObjCfgData.FObjPowerQualityEvent.FWaveformLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MaxPowerQualtiyWaveformCycle);
                AObjCfgData.FObjPowerQualityEvent.FMainSignalVoltageChannelsLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MainSignalVoltageChannels);
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptEvtEnableProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }
    }
}
