/*
 * Validates edits to the STOD data (register selections, season records, day-type switching
 * records and single day-type values) against the current configuration, returning an integer
 * result code where 0 means no problem. The online entry point picks a private overload by the
 * runtime type name of the object and hands it the whole configuration. Each overload reads the
 * lists and limits under the configuration's STOD data. The offline entry point checks a complete
 * STOD data object for minimum contents. Exceptions in the validators are logged and swallowed, so
 * callers get whatever code was held at that point, often 0.
 */
namespace IxmeLio.Sections.FieldValidation
{
    using global::VelriNex;
    using global::VelriNex.ConfigurationData;
    using global::PririNo;
    using global::IxmeLio.Interface;
    using global::Spark.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
using global::VelriNex.CommonClass;
using ZalviLin;

    public class ValidateSTOD : IValidateSections
    {
        /// <summary>
        /// Only subsection 1 with the parameter selected is checked. Option 1 counts selected rows
        /// in the primary MD register list and option 2 counts them in the primary rate register
        /// list, each against its own maximum. For example, with a maximum of 4, a fifth selected
        /// row yields the limit code, while exactly 4 passes.
        /// </summary>
        private int GetParameterResultCode(Cfg_Parameters AObjParam, Cfg_ConfigurationData AObjCfgData)
        {
            int retVal = 0;
            try
            {
                switch (AObjParam.FSubSectionNo)
                {
                    case 1:
                        if (AObjParam.FIsSelected == true)
                        {
                            retVal = 0;
                            switch (AObjParam.FOptionNumber)
                            {
                                case 1:
                                    if (AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg.Where(row => row.FIsSelected == true).AsEnumerable().ToList().Count > AObjCfgData.FObjStodData.ObjSTODPrimaryMDChanLimits.FMax)
                                    {
                                        retVal = (int)ConstantDeclaration.ResultCodes.RC_STODMDREGISTERMAX;//Too many parameters selected for Primary MD Channel - Max Demand Registers!
                                    }
                                    break;
                                case 2:
                                    if (AObjCfgData.FObjStodData.FObjListPrimaryChnRateReg.Where(row => row.FIsSelected == true).AsEnumerable().ToList().Count > AObjCfgData.FObjStodData.ObjSTODPrimaryRateChanLimits.FMax)
                                    {
                                        retVal = (int)ConstantDeclaration.ResultCodes.RC_STODRATEREGISTERMAX;//Too many parameters selected for Primary Rate Channel
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSTOD", "GetParameterResultCode :" + ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Season checks run in order: duplicate date, then the exact-date leap-day rule, then the
        /// season count limit. A later code overwrites the leap-day result.
        /// </summary>
        private int GetParameterResultCode(SeasonRecord AObjParam, Cfg_ConfigurationData AObjCfgData)
        {
            int retVal = 0;
            try
            {
                // Dates are compared by calendar day only, so times of day on either record are
                // ignored.
                var lssr = AObjCfgData.FObjStodData.FObjListSeasonRecord.Where(row => row.FSeasonDate.Date == AObjParam.FSeasonDate.Date);
                if (lssr.AsEnumerable().ToList().Count > 0)
                {
                    // Only the first existing season with the same date is compared, even when
                    // several share that date.
                    SeasonRecord ssr = lssr.AsEnumerable().First<SeasonRecord>();
                    // A value of -1 on the incoming record matches any day type for that weekday.
                    // A duplicate needs every other weekday and the DOW type to match the existing
                    // record exactly.
                    if ((AObjParam.FMonDayType == -1) || (ssr.FMonDayType == AObjParam.FMonDayType))
                    {
                        if ((AObjParam.FTueDayType == -1) || (ssr.FTueDayType == AObjParam.FTueDayType))
                        {
                            if ((AObjParam.FWedDayType == -1) || (ssr.FWedDayType == AObjParam.FWedDayType))
                            {
                                if ((AObjParam.FThuDayType == -1) || (ssr.FThuDayType == AObjParam.FThuDayType))
                                {
                                    if ((AObjParam.FFriDayType == -1) || (ssr.FFriDayType == AObjParam.FFriDayType))
                                    {
                                        if ((AObjParam.FSatDayType == -1) || (ssr.FSatDayType == AObjParam.FSatDayType))
                                        {
                                            if ((AObjParam.FSunDayType == -1) || (ssr.FSunDayType == AObjParam.FSunDayType))
                                            {
                                                if (ssr.FDOWType == AObjParam.FDOWType)
                                                {
                                                    return (int)ConstantDeclaration.ResultCodes.RC_STODSEASONDUPLICATEDATE;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                retVal = this.InvalidSeasonDate(AObjParam);

                // The limit applies only when adding a new date. Editing a date that already
                // exists is allowed even when the list is full.
                if (lssr.AsEnumerable().ToList().Count == 0 && AObjCfgData.FObjStodData.FObjListSeasonRecord.Count >= AObjCfgData.FObjStodData.ObjSTODSeasonLimits.FMax)
                {
                    retVal = (int)ConstantDeclaration.ResultCodes.RC_STODSEASONMAX;//Season Record limit reached in STOD!
                }


            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSTOD", "GetParameterResultCode :" + ex.Message);
            }
            return retVal;
        }
        /// <summary>
        /// Day-type checks return on the first failure. A day type not yet in the list must be the
        /// next number after the last record's day type and must cover the whole day. Later checks
        /// cover ordering, the minimum zone length for some meter types, exact duplicates, matching
        /// switching times and the zone count limit.
        /// </summary>
        private int GetParameterResultCode(DayTypeRecord AObjParam, Cfg_ConfigurationData AObjCfgData)
        {
            bool isNewWholeDayType = false;
            int retVal = 0;
            try
            {
                if (AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(row => row.FDayType == AObjParam.FDayType).AsEnumerable().Count() == 0)
                {
                    // The expected new number comes from the last list element, not the largest
                    // value. For example, if the last record has day type 3, only 4 is accepted.
                    if (AObjParam.FDayType != (AObjCfgData.FObjStodData.FObjListDayTypeRecord[AObjCfgData.FObjStodData.FObjListDayTypeRecord.Count - 1].FDayType + 1))
                    {
                        retVal = 32;
                        return retVal;
                    }
                    // 0 to 1440 minutes is a full day, so a new day type starts as one zone from
                    // midnight to midnight.
                    if (AObjParam.FStartTimeMins != 0 || AObjParam.FEndTimeMins != 1440)
                    {
                        retVal = 31;
                        return retVal;
                    }
                    isNewWholeDayType = true;
                }

                // Equal times fail too, so a zone must have a positive length.
                if (AObjParam.FStartTimeMins >= AObjParam.FEndTimeMins)
                {
                    retVal = (int)ConstantDeclaration.ResultCodes.RC_STODDAYTYPESTARTTIMESMALLER;//Start time must be less than End Time
                    return retVal;
                }

                {
                    // Only the four listed meter types get the 30-minute rules; any other type
                    // falls through the switch with no case.
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)EnumDLMSMeterType.ROD2EG4HPLC:
                        case (int)EnumDLMSMeterType.ROD2WGHPLC:
                        case (int)EnumDLMSMeterType.ROD3EHPLC:
                        case (int)EnumDLMSMeterType.ROD3WHPLC:
                            // For example, start 600 and end 615 gives 15 minutes, which is under
                            // 30 and returns the interval code.
                            if ((AObjParam.FEndTimeMins - AObjParam.FStartTimeMins) < 30)
                            {
                                retVal = (int)ConstantDeclaration.ResultCodes.RC_STOD_TIMEINTERVALSMALLER;//Switching time zone must last at least 30 minutes!
                                return retVal;
                            }
                            else
                            {
                                var lsdto = AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(dobj => (dobj.FDayType == AObjParam.FDayType && dobj.FStartTimeMins == AObjParam.FStartTimeMins));
                                // Splitting an existing zone with the same start must leave at
                                // least 30 minutes after the new end. For example, an existing
                                // zone from 600 to 720 and a new end at 700 leaves 20 and fails. A
                                // new end past 720 gives a negative difference, which also fails.
                                if (lsdto.AsEnumerable().ToList().Count > 0 && lsdto.AsEnumerable().First<DayTypeRecord>().FEndTimeMins != AObjParam.FEndTimeMins)
                                {
                                    if ((lsdto.AsEnumerable().First<DayTypeRecord>().FEndTimeMins - AObjParam.FEndTimeMins) < 30)
                                    {
                                        retVal = (int)ConstantDeclaration.ResultCodes.RC_STOD_TIMEINTERVALSMALLER;//Switching time zone must last at least 30 minutes!
                                        return retVal;
                                    }
                                }
                            }

                            break;
                    }
                }

                // An exact duplicate needs the same day type, start, end and rate register, and MD
                // register lists that are equal element by element in the same order.
                var lsdt = AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(row => (row.FDayType == AObjParam.FDayType && row.FStartTimeMins == AObjParam.FStartTimeMins && row.FEndTimeMins == AObjParam.FEndTimeMins && row.FRateReg == AObjParam.FRateReg));
                if (lsdt.AsEnumerable().ToList().Count > 0)
                {
                    if (comparelist(AObjParam.FMDReg, lsdt.AsEnumerable<DayTypeRecord>().First<DayTypeRecord>().FMDReg))
                    {
                        retVal = (int)ConstantDeclaration.ResultCodes.RC_STODDUPLICATESWITCHINGTIME;//Rate/MD parameter combination already exists for the selected day type!
                        return retVal;
                    }
                }

                // A brand-new whole-day type skips this rule because it has no zones yet.
                if (!isNewWholeDayType)
                {

                    // For an existing day type, the new start must match a start already recorded
                    // for that day type.
                    var lsdtst = AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(row => (row.FDayType == AObjParam.FDayType && row.FStartTimeMins == AObjParam.FStartTimeMins));
                    if (lsdtst.AsEnumerable().ToList().Count == 0)
                    {
                        retVal = 20;//Switching times have to be matching within a day type!
                        return retVal;
                    }

                }


                var dayrecord = AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(row => row.FDayType == AObjParam.FDayType);
                // This counts records with the same start and end across all day types, not only
                // the current one. The zone limit applies only when no record anywhere has that
                // exact time span.
                var Dyrecordswctime = AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(row => row.FStartTimeMins == AObjParam.FStartTimeMins && row.FEndTimeMins == AObjParam.FEndTimeMins).AsEnumerable().ToList().Count;
                var cnt = dayrecord.AsEnumerable().ToList().Count;
                if (Dyrecordswctime == 0 && cnt >= AObjCfgData.FObjStodData.ObjSTODSwitchingTimeZoneLimits.FMax)
                {
                    retVal = (int)ConstantDeclaration.ResultCodes.RC_STODSWITCHINGTIMEZONEMAX;//Switching Time Zone limit reached in STOD!
                    return retVal;
                }


            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSTOD", "GetParameterResultCode :" + ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// The day type comes from the update value, parsed as an integer.
        /// </summary>
        private int GetParameterResultCode(ValidateSingleParameter AObjParam, Cfg_ConfigurationData AObjCfgData)
        {
            int retVal = 0;
            try
            {
                int ObjValue = Convert.ToInt32(AObjParam.FUpdateVal);
                // If two or more records already use this day type, 0 is returned at once and the
                // season and holiday checks are skipped.
                if (AObjCfgData.FObjStodData.FObjListDayTypeRecord.Where(row => row.FDayType == ObjValue).AsEnumerable().Count() > 1)
                {
                    return retVal;
                }

                List<int> objdtypes = new List<int>();
                // Builds a distinct list of every day type used on any weekday of any season.
                foreach (var item in AObjCfgData.FObjStodData.FObjListSeasonRecord)
                {
                    if (!objdtypes.Contains(item.FMonDayType))
                    {
                        objdtypes.Add(item.FMonDayType);
                    }
                    if (!objdtypes.Contains(item.FTueDayType))
                    {
                        objdtypes.Add(item.FTueDayType);
                    }
                    if (!objdtypes.Contains(item.FWedDayType))
                    {
                        objdtypes.Add(item.FWedDayType);
                    }
                    if (!objdtypes.Contains(item.FThuDayType))
                    {
                        objdtypes.Add(item.FThuDayType);
                    }
                    if (!objdtypes.Contains(item.FFriDayType))
                    {
                        objdtypes.Add(item.FFriDayType);
                    }
                    if (!objdtypes.Contains(item.FSatDayType))
                    {
                        objdtypes.Add(item.FSatDayType);
                    }
                    if (!objdtypes.Contains(item.FSunDayType))
                    {
                        objdtypes.Add(item.FSunDayType);
                    }
                }

                // FirstOrDefault yields 0 when nothing matches, so only a positive day type found
                // in a season sets this code.
                if (objdtypes.Where(Dtypes => Dtypes == ObjValue).FirstOrDefault() > 0)
                {
                    retVal = 126;//Day type can not be modified because used in season(s)!
                }

                // This is checked after the season check. If both apply, the holiday code
                // overwrites the season code.
                if (AObjCfgData.FObjHolidayDates != null)
                {
                    if (AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.Where(row => row.FDayType == ObjValue).Select(row => row.FDayType).AsEnumerable().Count() > 0)
                    {
                        retVal = 207;//Day type can not be deleted because it is used in an holiday
                    }
                }




            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSTOD", "GetParameterResultCode(ValidateSingleParameter) :" + ex.Message);
            }
            return retVal;
        }


        /// <summary>
        /// Dispatches by the simple runtime type name, so only exact matches of these four names
        /// are validated. Any other type returns 0.
        /// </summary>
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            Cfg_Parameters Param = new Cfg_Parameters();
            int retVal = 0;
            try
            {
                if (Obj.GetType().Name == "Cfg_Parameters")
                {
                    retVal = this.GetParameterResultCode(Obj as Cfg_Parameters, AObjCfgData);
                }
                else if (Obj.GetType().Name == "SeasonRecord")
                {
                    retVal = this.GetParameterResultCode(Obj as SeasonRecord, AObjCfgData);
                }
                else if (Obj.GetType().Name == "DayTypeRecord")
                {
                    retVal = this.GetParameterResultCode(Obj as DayTypeRecord, AObjCfgData);
                }
                else if (Obj.GetType().Name == "ValidateSingleParameter")
                {
                    retVal = this.GetParameterResultCode(Obj as ValidateSingleParameter, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSTOD", "GetOnlineValidationCode :" + ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Lists are equal only when they have the same length and the same values at every index,
        /// so order matters.
        /// </summary>
        private bool comparelist(List<int> Alist1, List<int> Alist2)
        {
            try
            {
                int[] list1 = Alist1.ToArray();
                int[] list2 = Alist2.ToArray();

                if (list1.Length != list2.Length)
                    return false;

                for (int i = 0; i < list1.Length; i++)
                {
                    if (list1[i] != list2[i])
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSTOD", "comparelist :" + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Checks run in order and stop setting codes after the first failure: at least one season,
        /// then at least one selected primary MD register, then at least one selected primary rate
        /// register.
        /// </summary>
        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int retVal = 0;
            try
            {
                var mt = ((Obj as Cfg_StodData)).FObjListSeasonRecord;

                if (mt.Count == 0)//At Least 1 Season Record is Required
                {
                    retVal = (int)ConstantDeclaration.ResultCodes.RC_OFLMINSEASONDATES;
                }

                if (retVal == 0 && ConfigurationUtility.GetSelectedParameterCount(((Obj as Cfg_StodData)).FObjListPrimaryChnMDReg) == 0)//Atleast 1 Primary Channel - MD Register parameter Selection is Required!
                {
                    retVal = (int)ConstantDeclaration.ResultCodes.RC_MINPRIMARYCHNMDREGISTER;
                }

                if (retVal == 0 && ConfigurationUtility.GetSelectedParameterCount(((Obj as Cfg_StodData)).FObjListPrimaryChnRateReg) == 0)//Atleast 1 Primary Channel - Rate Register parameter Selection is Required!
                {
                    retVal = (int)ConstantDeclaration.ResultCodes.RC_MINPRIMARYCHNRATEREGISTER;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSTOD", "GetOffLineValidationCode :" + ex.Message);
            }

            return retVal;
        }
        /// <summary>
        /// Returns the not-valid-every-year code only for an "ON EXACT DATE" season on 29 February,
        /// since that date does not occur every year. The DOW type match ignores case. Any other
        /// combination returns 0.
        /// </summary>
        private int InvalidSeasonDate(SeasonRecord ObjSr)
        {
            int retVal = 0;
            if (ObjSr.FDOWType.ToUpper().Equals("ON EXACT DATE"))
            {
                if (ObjSr.FSeasonDate.Day == 29)
                {
                    if (ObjSr.FSeasonDate.Month == 2)
                    {
                        retVal = (int)ConstantDeclaration.ResultCodes.RC_NOTVALIDFOREVERYYEAR;
                    }
                }
            }

            return retVal;
        }
    }
}
