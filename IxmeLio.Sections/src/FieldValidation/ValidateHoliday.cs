/*
 * Validates a holiday record entered on its own against the stored holiday list, returning 0 or
 * the result code of the first rule that fails. The online check runs only for records whose
 * FValidationType is "Single". It applies, in order, the apply-type and day-of-week pairing, the
 * maximum count, duplicate dates and the date itself. The section-wide check always returns 0. All
 * rules read the holiday list and lookup tables of the same Cfg_ConfigurationData.
 */
using System;
using VelriNex;
using IxmeLio.Interface;
using VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;
using ZalviLin;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateHoliday : IValidateSections
    {
        /// <summary>
        /// Only month and day are compared with each stored record. If either record has apply-type
        /// code 1, any month-day match is a duplicate; if both have code 2, only a match in the
        /// same year is. For example, 25 December in two different years, both with code 2, passes.
        /// </summary>
        private int HolidayDuplicateDate(HolidayRecord ObjHr, Cfg_ConfigurationData AObjCfgData)
        {
            int lvReturn_Code = 0;
            int valueHrYear = ObjHr.Fdtholiday.Year;
            int valueHrMonth = ObjHr.Fdtholiday.Month;
            int valueHrDay = ObjHr.Fdtholiday.Day;
            int valueHrDesc = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjHolidayDates.FObjListApplyType, ObjHr.FApplyYr);
            for (int i = 0; i < AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.Count; i++)
            {
                int lvrHYear = AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[i].Fdtholiday.Year;
                int lvrHMonth = AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[i].Fdtholiday.Month;
                int lvrHDay = AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[i].Fdtholiday.Day;
                int valueCheckHrDesc = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjHolidayDates.FObjListApplyType, AObjCfgData.FObjHolidayDates.FObjListHolidayRecord[i].FApplyYr);
                if (valueHrMonth == lvrHMonth && valueHrDay == lvrHDay)
                {
                    if (valueCheckHrDesc == 1 || valueHrDesc == 1)
                    {
                        lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_HOLIDAY_DUPLICATEDATE;
                        break;
                    }
                    else if (valueCheckHrDesc == 2 && (valueHrDesc == 2 && valueHrYear == lvrHYear))
                    {
                        lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_HOLIDAY_DUPLICATEDATE;
                        break;
                    }
                }
            }
            return lvReturn_Code;
        }
        private int HolidayInvalidCombinationSelection(HolidayRecord ObjHr, Cfg_ConfigurationData AObjCfgData)
        {
            int lvReturn_Code = 0;
            int valueHrDesc = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjHolidayDates.FObjListApplyType, ObjHr.FApplyYr);
            int valueDOWHrDesc = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjHolidayDates.FObjListDOWType, ObjHr.FDOW);
            // Apply-type code 2 is allowed only with day-of-week code 15; any other day-of-week
            // code paired with it fails.
            if ((valueHrDesc == 2) && (valueDOWHrDesc != 15))
            {
                lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_HOLIDAY_DOWANDAPPLYNOTVAILD;
            }
            return lvReturn_Code;

        }
        public int MaxHolidayLimit(HolidayRecord ObjHr, Cfg_ConfigurationData AObjCfgData)
        {
            int lvReturn_Code = 0;
            // This counts the records already stored: with FMax 20, a list holding 20 records
            // refuses any further one.
            if (AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.Count >= AObjCfgData.FObjHolidayDates.ObjHolidayDatesNoofDatesLimit.FMax)
            {
                lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_HOLIDAY_MAXIMUMDATES;
            }
            return lvReturn_Code;
        }
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int lvReturn_Code = 0;
            try
            {
                // A null Obj, or one that is not a HolidayRecord, throws here and the catch
                // returns 0; validation types other than "Single" skip every check.
                string type = (Obj as HolidayRecord).FValidationType;
                if (type == "Single")
                {
                    lvReturn_Code = HolidayInvalidCombinationSelection(Obj as HolidayRecord, AObjCfgData);
                    if (lvReturn_Code == 0)
                    {
                        lvReturn_Code = MaxHolidayLimit(Obj as HolidayRecord, AObjCfgData);
                    }
                    if (lvReturn_Code == 0)
                    {
                        lvReturn_Code = HolidayDuplicateDate(Obj as HolidayRecord, AObjCfgData);
                    }
                    if (lvReturn_Code == 0)
                    {
                        lvReturn_Code = InvalidHolidayDate(Obj as HolidayRecord, AObjCfgData);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log("ValidateHoliday", "GetOnlineValidationCode :" + ex.Message);
            }
            return lvReturn_Code;
        }


        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            return 0;
        }


        public bool CheckDate(String date)
        {
            try
            {
                // Parsing uses the current culture; any exception, including the one thrown for
                // null text, gives false.
                DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private int InvalidHolidayDate(HolidayRecord ObjH, Cfg_ConfigurationData AObjCfgData)
        {
            int lvReturn_Code = 0;
            // The "Every year" match is exact and case-sensitive, while the selected-year match
            // below ignores case and accepts any text that contains it. 29 February fails for
            // every year because most years lack that day.
            if (ObjH.FApplyYr == "Every year")
            {
                if (ObjH.Fdtholiday.Day == 29)
                {
                    if (ObjH.Fdtholiday.Month == 2)
                        lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_HOLIDAY_NOTVALIDFOREVERYYEAR;
                }
            }

            else if (ObjH.FApplyYr.ToUpper().Contains("SELECTED YEAR"))
            {
                // Only date parts are compared with the local date, so today passes and yesterday
                // fails.
                if (ObjH.Fdtholiday.Date < DateTime.Now.Date)
                    lvReturn_Code = (int)ConstantDeclaration.ResultCodes.RC_DATE_NOTVALIDFORSELECTEDYEAR;
            }
            return lvReturn_Code;
        }
    }
}
