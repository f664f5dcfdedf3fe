/*
 * Fills the billing section of the configuration data. It replaces the options object, loads the
 * section info, builds the supported sub section list from that info and reads the number-of-dates
 * limit. It then reads option flags for sub sections 1 and 2, but only for those in that list.
 * Each sub section helper finds the sub section's position in the supported list and uses that
 * position to index the section info's sub section master, so both lists must share one order.
 * Every method catches and logs its own exceptions, so a failure in sub section 1 does not stop
 * sub section 2 from being read.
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
    /// <summary>
    /// Section 5: billing options, the number-of-dates limit (15), and the billing date and time
    /// sub sections.
    /// </summary>
    public class OptBillingDataProvider:Interface.IOptionProvider 
    {
        private const int SS1 = 1;
        private const int SS2 = 2;

        /// <summary>
        /// Assigns the first sub section options from the sub section master
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            // IndexOf runs outside the try, so a null supported list throws to the caller's catch.
            int LSubSec1Index = AObjCfgData.FObjBillingDates.FObjOptions.FlistSubSecSupp.IndexOf(1);
            try
            {
                // IndexOf gives -1 for a missing sub section, but the check in
                // AssignSectionOptions means the position is at least 0 when called from there.
                List<ConfigurationData.OptionMaster> LObjListOptionMaster =   AObjCfgData.FObjBillingDates.FObjSectionInfo.FObjListStructSubSectionMaster[LSubSec1Index].FObjListOptionMaster;
                // The bill date and day-of-week flags both come from the one option list of sub
                // section 1.
                AObjCfgData.FObjBillingDates.FObjOptions.FIsBillDateSupported = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.BILLDATEOPTIONS.BILLDATE);
                AObjCfgData.FObjBillingDates.FObjOptions.FIsDOWOptionSupported = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.BILLDATEOPTIONS.BILLDOW);
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptBillingDataProvider", "AssignFirstSubSection - On Exe: " + LObjECp.Message);
            }

        }


        /// <summary>
        /// Assigns the second sub section options from the sub section master
        /// </summary>
        /// <param name="AObjCfgData">Config data</param>
        private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            int LSubSec2Index = AObjCfgData.FObjBillingDates.FObjOptions.FlistSubSecSupp.IndexOf(2);
            try
            {

                // The position found outside the try indexes the master list, as in the first sub
                // section.
                List<ConfigurationData.OptionMaster> LObjListOptionMaster = AObjCfgData.FObjBillingDates.FObjSectionInfo.FObjListStructSubSectionMaster[LSubSec2Index].FObjListOptionMaster;
                // Option 137 marks whether bill time is supported.
                AObjCfgData.FObjBillingDates.FObjOptions.FIsBillTimeSupported = ConfigurationUtility.GetOptionSupported(LObjListOptionMaster, (int)ConstantDeclaration.BILLDATEOPTIONS.BILLTIME);
            }
            catch (Exception LObjECp)
            {
                Logger.Log("OptBillingDataProvider", "AssignSecondSubSection - On Exe: " + LObjECp.Message);
            }

        }

        void Interface.IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // A fresh options object drops flags from any earlier call, so a sub section that
                // is absent now leaves its flags at their defaults.
                AObjCfgData.FObjBillingDates.FObjOptions = new ConfigurationData.BillingOptions();
                AObjCfgData.FObjBillingDates.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.Billing, (int)ConstantDeclaration.SectionNames.BILLDATES);
                // The supported list is derived from the section info set on the line above, so
                // these two steps must stay in this order.
                AObjCfgData.FObjBillingDates.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjBillingDates.FObjSectionInfo);

                AObjCfgData.FObjBillingDates.FObjBillingNoofDatesLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.BillingDatesNoOfDates);
                
                // Flag to confirm billing disabled
                AObjCfgData.FObjBillingDates.FBillingDisabled = true;
                
                // A null supported list throws here into the catch below, and then neither sub
                // section is read.
                if (AObjCfgData.FObjBillingDates.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                    AssignFirstSubSection(AObjCfgData);

                if (AObjCfgData.FObjBillingDates.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0)
                    AssignSecondSubSection(AObjCfgData);
            }
            catch (Exception LObjECp)
            {
                // Only the message is logged and nothing is rethrown, so fields set before the
                // failing step keep their new values and later steps are skipped.
                Logger.Log("OptBillingDataProvider", "AssignSectionOptions - On Exe: " + LObjECp.Message);
            }
        }
    }
}
