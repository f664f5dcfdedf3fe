/*
 * Fills the summator section of the configuration data: a new options object, the section info,
 * the supported sub-section list derived from it, and two limits. Any exception is logged and
 * swallowed, leaving the later fields unset.
 */
using System;

using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptSummatorConfigDataProvider : Interface.IOptionProvider
    {
        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {

                AObjCfgData.FObjSummatorData.FObjOptions = new ConfigurationData.SummatorConfigOptions();
                AObjCfgData.FObjSummatorData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.SUMMATOR, (int)ConstantDeclaration.SectionNames.SUMMATOR);
                AObjCfgData.FObjSummatorData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjSummatorData.FObjSectionInfo);
                // The Modbus ID limit is read from the general communications Modbus ID limit
                // definition, not a summator-specific one.
                AObjCfgData.FObjSummatorData.FModbusIDLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.GENCOMMMODBUSIDLIMIT);
                // The feeder limit comes from the summator feeder limit definition.
                AObjCfgData.FObjSummatorData.FFeederLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.SUMMATORCONFIGFEEDERLIMIT);

            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptSummatorConfigDataProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }
    }
}
