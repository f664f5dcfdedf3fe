/*
 * Resolves section info for the IEEE 519 section, then reads its ISC and IL limits. The limit
 * lookups have their own try block, so a failure there is logged under AssignLimits and the outer
 * call still completes; no options object or sub-section list is set.
 */
using System;

using VelriNex;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptIEEE519Provider : Interface.IOptionProvider
    {
        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjIEEE519Data.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.IEEE519, (int)ConstantDeclaration.SectionNames.IEEE519);

                AssignLimits(AObjCfgData);

            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptIEEE519Provider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }

        private void AssignLimits(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // If this lookup throws, the IL limit below is not read and keeps its earlier
                // value.
                AObjCfgData.FObjIEEE519Data.FIscLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.ISC_LIMIT);
                AObjCfgData.FObjIEEE519Data.FILLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.IL_LIMIT);
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptIEEE519Provider", "AssignLimitss - On Exe: " + LObjECp.Message);
            }
        }
    }
}
