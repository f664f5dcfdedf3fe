/*
 * Fills the holiday-dates part of a configuration object. It replaces the options object, then
 * loads the section info, the supported sub-section numbers and three holiday limits. When
 * sub-section 1 is supported, it also reads three option flags from that sub-section. Exceptions
 * are logged and not rethrown, so fields after a failing step are left as they were.
 */
using System;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using VelriNex.ConfigurationData;
using PririNo;
using BriviNex.Interface;
using Spark.Extensions;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptHolidayProvider : IOptionProvider
    {
        private const int SS1 = 1;

        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Position of number 1 in the supported list, used as the index into
                // FObjListStructSubSectionMaster. The caller checks that the number is present,
                // and both lists must share the same order.
                int LItmpIndex = AObjCfgData.FObjHolidayDates.FObjOptions.FlistSubSecSupp.IndexOf(SS1);

                var lListOptionMaster = AObjCfgData.FObjHolidayDates.FObjSectionInfo.FObjListStructSubSectionMaster[LItmpIndex].FObjListOptionMaster;

                // The apply, day-of-week and day-type flags each hold the GetOptionSupported
                // result for one HOLIDAYOPTIONS key.
                AObjCfgData.FObjHolidayDates.FObjOptions.FApplyOption = ConfigurationUtility.GetOptionSupported(lListOptionMaster, (int)ConstantDeclaration.HOLIDAYOPTIONS.HOLIDAY_APPLY_SS1);
                AObjCfgData.FObjHolidayDates.FObjOptions.FDOWOptionsSup = ConfigurationUtility.GetOptionSupported(lListOptionMaster, (int)ConstantDeclaration.HOLIDAYOPTIONS.HOLIDAY_DOW_SS1);
                AObjCfgData.FObjHolidayDates.FObjOptions.FDayTypeOption = ConfigurationUtility.GetOptionSupported(lListOptionMaster, (int)ConstantDeclaration.HOLIDAYOPTIONS.HOLIDAY_DT_SS1);
            }
            catch (Exception Ex)
            {
                Logger.Log("OptHolidayProvider", "AssignFirstSubSection - On Exe: " + Ex.Message);
            }
        }

        #region IOptionProvider Members

        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjHolidayDates.FObjOptions = new ConfigurationData.HolidayOptions();
                AObjCfgData.FObjHolidayDates.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)Cfg_SectionID.Holiday, (int)Cfg_SectionOptionID.Holiday);
                AObjCfgData.FObjHolidayDates.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjHolidayDates.FObjSectionInfo);
                // The day-type, date-count and day-type-count limits are loaded before the
                // sub-section check and regardless of it, so they are set even when sub-section 1
                // is absent. A throw here skips the remaining limits and the flags, and is only
                // logged.
                AObjCfgData.FObjHolidayDates.ObjHolidayDatesDayTypeLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.HolidayDatesDayTypeLimit);
                AObjCfgData.FObjHolidayDates.ObjHolidayDatesNoofDatesLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.HolidayDatesNoofDatesLimit);
                AObjCfgData.FObjHolidayDates.ObjHolidayMaxDayType = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.HolidayDatesNoofDayTypes);

                if (AObjCfgData.FObjHolidayDates.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
                {
                    AssignFirstSubSection(AObjCfgData);
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("OptHolidayProvider", "AssignSectionOptions - On Exe: " + Ex.Message);
            }
        }

        #endregion
    }
}
