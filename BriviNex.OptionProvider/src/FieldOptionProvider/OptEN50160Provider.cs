/*
 * Fills the EN50160 section of the configuration data with its section info and six limits:
 * frequency, supply voltage, flicker, voltage unbalance, main signalling and harmonic voltage. It
 * builds no options object and no supported sub section list, and it reads every limit without any
 * condition. All steps share one try, so a throw logs the message and returns to the caller
 * without rethrowing.
 */
using System;

using VelriNex;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    /// <summary>
    /// Section 45: the section info from master 22, then the six limits 72 to 77.
    /// </summary>
    public class OptEN50160Provider : Interface.IOptionProvider
    {
        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through the
        /// interface, as ConfigOptionProvider does for section 45.
        /// </summary>
        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        { 
        
            try
            {
                // The assignments run in order. If one throws, the limits after it keep their
                // earlier values, and the failure is logged under another provider's name.
                AObjCfgData.FObjEN50160.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.ComplianceReport, (int)ConstantDeclaration.SectionNames.PowerQualityEN50160);
                // Each limit is read by its own limit id and stored in its own field, so each
                // assignment can be checked on its own.
                AObjCfgData.FObjEN50160.FFrequencyLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MaxFrequencyEN50160);
                AObjCfgData.FObjEN50160.FSupplyVoltageLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MaxSupplyVoltageEN50160);
                AObjCfgData.FObjEN50160.FFlickerLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MaxFlickerEN50160);
                AObjCfgData.FObjEN50160.FVoltageUnbalanceLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MaxVoltageUnbalanceEN50160);
                AObjCfgData.FObjEN50160.FMainSignalingLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MaxMainSignalingEN50160);
                AObjCfgData.FObjEN50160.FHarmonicVoltageLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MaxHarmonicVoltageEN50160);
            }
            catch (Exception LObjECp)
            {
                // Only the message is logged, so the stack trace is lost.
                Logger.Log("OptEnergyChannelProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }

        }
    }
}
