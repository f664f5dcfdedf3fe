/*
 * Fills the time adjustment part of a configuration object. It creates a new options object,
 * builds section info under the time logical section and derives the supported sub-section list.
 * When sub-section 1 is supported, it reads that sub-section's three flags. It then loads the
 * adjustment limit record and sets two fixed starting values, which do not depend on the flags.
 */
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptTimeAdjustmentProvider : IOptionProvider
    {
        #region Constant
        private const int SS1 = 1;
        #endregion

        #region Private Method
        /// <summary>
        /// Reads the three time adjustment flags from sub-section 1's option list, found at SS1's
        /// position in the supported list. A failure leaves the later flags at their initial values
        /// without stopping the caller.
        /// </summary>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjTimeAdjustment.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjTimeAdjustment.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjTimeAdjustment.FObjOptions.FIsTimeAdjustmntOptionSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.TIMEADJUSTMENT.TIMECHANGEAMOUNT);
                AObjCfgData.FObjTimeAdjustment.FObjOptions.FIsCrystalCtrlOptionSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.TIMEADJUSTMENT.CRYSTLCONTROPT);
                AObjCfgData.FObjTimeAdjustment.FObjOptions.FIsTimeSetAtLevel1OptionSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.TIMEADJUSTMENT.TIMESETATLEVEL1OPT);
            }
            catch (Exception ex)
            {
                Logger.Log("OptStodDataProvider", "AssignFirstSubSection - On Exe: " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Explicit interface entry point. The supported list must be built after the section info,
        /// because it is derived from it.
        /// </summary>
        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjTimeAdjustment.FObjOptions = new ConfigurationData.TimeAdjustmentOptions();

                //For Setting Up Option Master and Sub Section
                AObjCfgData.FObjTimeAdjustment.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.TIME, (int)ConstantDeclaration.SectionNames.TIMEADJUSTMENT);

                //Selected Meter model supported Subsection
                AObjCfgData.FObjTimeAdjustment.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjTimeAdjustment.FObjSectionInfo);
               
                if (AObjCfgData.FObjTimeAdjustment.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
                {
                    AssignFirstSubSection(AObjCfgData);
                }
                //Minimum and Maximum values for time adjustment
                AObjCfgData.FObjTimeAdjustment.FTimeAdjustmentLimitRecord = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.TimeAdjustmentLimit);
                // Fixed starting values set for every model. They are assigned as literals, not
                // taken from the limit record loaded just above.
                AObjCfgData.FObjTimeAdjustment.FTimeAdjustmentValue = 25;
                AObjCfgData.FObjTimeAdjustment.FTimeSetAtLevel1Value = 0;
            }
            catch (Exception ex)
            {
                Logger.Log("OptStodDataProvider", "AssignSectionOptions - On Exe: " + ex.Message);
            }
        }
    }
}
