/*
 * Fills the configuration name section. It replaces the options object, loads the section info and
 * builds the supported sub section list from it. Only after that does it read sub section 1, when
 * present, to set the internal tariff name flag. Each method logs its own exceptions instead of
 * passing them to the caller.
 */
using System;
using System.Collections.Generic;

using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    /// <summary>
    /// Section 1: the configuration name options. Only sub section 1 is read, and only when it is
    /// supported.
    /// </summary>
    public class OptConfigNameProvider:Interface.IOptionProvider 
    {
        private const int SS1 = 1;

        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
             // The index is taken outside the try, so a null list fails in the caller's handler
             // instead.
             int LSubSec1Index = AObjCfgData.FObjConfigurationName.FObjOptions.FlistSubSecSupp.IndexOf(1);
            try
            {
                // The position of sub section 1 in the supported list is reused as the index into
                // the section info's sub section master, so both lists must be in the same order.
                List<ConfigurationData.OptionMaster> LObjListOptionMaster =   AObjCfgData.FObjConfigurationName.FObjSectionInfo.FObjListStructSubSectionMaster[LSubSec1Index].FObjListOptionMaster;
                // Option 4 marks whether the internal tariff name is supported.
                AObjCfgData.FObjConfigurationName.FObjOptions.FIsIntTarNameSupported = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.CONFIGURATIONNAMEOPTIONS.INTERNALNAME);
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptConfigNameProvider", "AssignFirstSubSection - On Exe: " + LObjECp.Message);
            }

        }

        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Replacing the options object first clears the flag left by any earlier call, so
                // the flag stays at its default when sub section 1 is absent.
                AObjCfgData.FObjConfigurationName.FObjOptions = new ConfigurationData.ConfigurationNameOptions();
                AObjCfgData.FObjConfigurationName.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.CONFNAME, (int)ConstantDeclaration.SectionNames.CONFIGURATIONNAME);
                AObjCfgData.FObjConfigurationName.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjConfigurationName.FObjSectionInfo);
                // IndexOf gives -1 when sub section 1 is not supported, so the helper is skipped
                // rather than indexing the master with -1.
                if (AObjCfgData.FObjConfigurationName.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                    AssignFirstSubSection(AObjCfgData);

            }
            catch (Exception LObjECp)
            {
                // The exception is logged and not rethrown, so the caller carries on with whatever
                // was set before the failure.
                Logger.Log("OptConfigNameProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }
    }
}
