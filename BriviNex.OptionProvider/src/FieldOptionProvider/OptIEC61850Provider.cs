/*
 * Fills the IEC 61850 section of the configuration data: a new options object, the section info,
 * the supported sub-section list, two option flags from sub-section 2, time-sync and UTC-offset
 * limits, a time-zone list and default values drawn from those limits. The steps depend on order,
 * because each reads what an earlier one stored. AssignSectionOptions is public, so it can also be
 * called on the class directly, not only through the interface.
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
    public class OptIEC61850Provider : Interface.IOptionProvider
    {
        private const int SS1 = 1;
        private const int SS2 = 2;

        public void AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {

            try
            {
                AObjCfgData.FObjIEC61850Data.FObjOptions = new ConfigurationData.IEC61850Options();
                AObjCfgData.FObjIEC61850Data.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.IEC61850, (int)ConstantDeclaration.SectionNames.IEC61850);
                AObjCfgData.FObjIEC61850Data.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjIEC61850Data.FObjSectionInfo);
                // Runs after the sub-section list is set, which it uses to find sub-section 2.
                AssignSubSectionOptions(AObjCfgData);

                AObjCfgData.FObjIEC61850Data.FTimeSynLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.SNTPTIMESYNCLIMIT);
                AObjCfgData.FObjIEC61850Data.FUTCOffsetLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.SNTPUTCOFFSETLIMIT);
                // Uses the min and max of the UTC offset limit read just above, so that line must
                // come first.
                AObjCfgData.FObjIEC61850Data.FObjUTCTimeZoneList = ConfigurationUtility.PrepareUTCTimeZoneList(AObjCfgData.FObjIEC61850Data.FUTCOffsetLimit.FMin, AObjCfgData.FObjIEC61850Data.FUTCOffsetLimit.FMax, false);
                AObjCfgData.FObjIEC61850Data.FIsServerIPSettingsConfigured = true;
                AObjCfgData.FObjIEC61850Data.FSyncInterval = AObjCfgData.FObjIEC61850Data.FTimeSynLimit.FDefault;
                AObjCfgData.FObjIEC61850Data.FUTCTimeOffset = AObjCfgData.FObjIEC61850Data.FUTCOffsetLimit.FDefault;
                // The time-sync source range is fixed at 0 to 1 rather than read from a limit.
                AObjCfgData.FObjIEC61850Data.FTimeSyncSourceLowest = 0;
                AObjCfgData.FObjIEC61850Data.FTimeSyncSourceHighest = 1;


            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptIEC61850Provider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }

        /// <summary>
        /// Assigns the second sub section options from the sub section master
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        private void AssignSubSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The position of 2 in the supported list is used as the position in the
                // sub-section master list, so both lists must be in the same order. No presence
                // check is made: if 2 is absent, IndexOf gives -1, the indexer throws, the catch
                // below logs it and both flags keep their prior values.
                int LSubSec2Index = AObjCfgData.FObjIEC61850Data.FObjOptions.FlistSubSecSupp.IndexOf(2);
                List<ConfigurationData.OptionMaster> LObjListOptionMaster = AObjCfgData.FObjIEC61850Data.FObjSectionInfo.FObjListStructSubSectionMaster[LSubSec2Index].FObjListOptionMaster;
                AObjCfgData.FObjIEC61850Data.FObjOptions.FIsFirmwareUpdateSupported = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.IEC61850OPTIONS.FIRMWAREUPDATE);
                AObjCfgData.FObjIEC61850Data.FObjOptions.FIsUpdateCIDFileSupported = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.IEC61850OPTIONS.UPDATECIDFILE);
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptIEC61850Provider", "AssignSecondSubSection - On Exe: " + LObjECp.Message);
            }
        }


    }
}
