/*
 * Resolves section info for the factory configuration section and stores it on the factory data
 * object. Unlike the other providers it creates no options object and reads no sub-section list or
 * limits; an exception is logged and swallowed.
 */
using System;
using System.Linq;

using VelriNex;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptFactoryConfigurationProvider : Interface.IOptionProvider
    {
        private const int SS1 = 1;

        /// <summary>
        /// Assigns the first sub section options from the sub section master
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {



        }



        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Logical and structure section IDs both come from the FactoryConfiguration
                // entries, passed by parameter name.
                AObjCfgData.FObjFactoryDataProQ.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData: AObjCfgData, ALogicalSectionID: (int)ConstantDeclaration.LogicalSectionOrder.FactoryConfiguration, AStructSectionID: (int)ConstantDeclaration.SectionNames.FactoryConfiguration);
           }
            catch (Exception LObjECp)
            {
                Logger.Log("OptFactoryConfigurationProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }
    }
}
