/*
 * Static lookup and update helpers over a configuration data object: they find section, option,
 * limit and parameter entries, and keep the DST, holiday and billing date lists free of duplicates
 * and sorted. The lookups search lists with LINQ and take the first match. Most methods catch any
 * exception, log it with the method name and return a default such as false, 0 or null, so callers
 * must treat those defaults as "not found". The date-table updaters change the lists on the passed
 * configuration in place, and may replace them with newly sorted lists. The logger-parameter
 * updater instead rethrows whatever goes wrong.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using Spark.Extensions;
using ObteVan;
using ZalviLin;
using VelriNex;
using VelriNex.ConfigurationData;
using CommonClass = VelriNex.CommonClass;

namespace PririNo
{
    public static partial class ConfigurationUtility
    {
        //This function will check whether section is supported by object model or not.
        public static bool IsSectionSupported(Cfg_ConfigurationData AObjCfgData, int SectionNumber)
        {
            // Any exception, such as a null section list, is logged and the method falls through
            // to return false.
            try
            {
                // Each logical section holds its own list of structure sections, so every one is
                // scanned and the search stops at the first logical section that holds the number.
                for (int i = 0; i < AObjCfgData.FObjListSectionInformation.Count; i++)
                {
                    // Counting the matches and testing for more than zero gives true as soon as
                    // any structure section in this logical section has the wanted number.
                    if (AObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster.Where(row => row.FStructSectionNumber == SectionNumber).AsEnumerable().Count() > 0)
                        return true;
                }
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "IsSectionSupported :" + "SectionNumber :" + SectionNumber.ToString() + " :" + "Exception:" + _Ex.Message);
            }
            // Reached when no logical section holds the number, or after a logged exception.
            return false;
        }

        //This function will set structure Section object.
        public static StructSectionMaster SetStructSectionObject(Cfg_ConfigurationData AObjCfgData, int ALogicalSectionID, int AStructSectionID)
        {
            // Stays null when nothing matches, because First throws, the exception is caught and
            // logged, and this initial value is returned.
            StructSectionMaster ObjFoundSSM = null;
            try
            {
                // Takes the structure-section list of the first logical section whose reference
                // number equals ALogicalSectionID. If no logical section has that number, First
                // throws.
                List<StructSectionMaster> ObjListSSM = AObjCfgData.FObjListSectionInformation.Where(obj => obj.FLogicalSectionMstRefNo == ALogicalSectionID).Select(obj=> obj.FObjStructSectionMaster).First();
                var result = ObjListSSM.Where(row => row.FStructSectionNumber == AStructSectionID);
                // Looks up the first entry with the wanted structure number, then reads it back
                // through its index, which yields that same entry.
                ObjFoundSSM = ObjListSSM[ObjListSSM.IndexOf(result.AsEnumerable().First())];
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "SetStructSectionObject : " + "LogicalSecID :" + ALogicalSectionID.ToString() + " " + "Exception :" + _Ex.Message);
            }
            return ObjFoundSSM;
        }

        //This function is for getting Supported SubSection List.
        public static List<int> GetSupportedSubSectionList(StructSectionMaster AObjSSM)
        {
            // Null, not an empty list, comes back when the lookup fails, for example when AObjSSM
            // is null. A structure section with no subsections gives an empty list.
            List<int> ObjSupportedSubSecList = null;
            try
            {
                // Projects every subsection to its ID, keeping list order and any duplicate IDs.
                ObjSupportedSubSecList = AObjSSM.FObjListStructSubSectionMaster.Select(obj => obj.StructSubSectionID).AsEnumerable().ToList();
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetSupportedSubSectionList :" + _Ex.Message);
            }
            return ObjSupportedSubSecList;
        }

        //This function will check whether option is supported by object or not.
        public static bool GetOptionSupported(List<OptionMaster> AObjOptMst, int AOptionID)
        {
            try
            {
                // Builds the list of entries whose reference number equals AOptionID and returns
                // false only when that list is empty. Any match lets control reach the final
                // return true.
                if ((AObjOptMst.Where(obj => obj.FOptionMstRefNo == AOptionID).Select(obj => obj.FOptionMstRefNo).AsEnumerable().ToList().Count) == 0)
                    return false;
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetOptionSupported :" + _Ex.Message);
            }
            return true;
        }

        //This function will check whether Limit is supported by object or not.
        public static bool GetLimitSupported(List<EnergyLimitsRecord> AObjEnergyLimits, int LimitMstRefNo)
        {
            try
            {
                // Works like the option check, but matches the limit number against
                // FEnergyLimitNo. An empty match list gives false.
                if ((AObjEnergyLimits.Where(obj => obj.FEnergyLimitNo == LimitMstRefNo).Select(obj => obj.FEnergyLimitNo).AsEnumerable().ToList().Count) == 0)
                    return false;
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetLimitSupported :" + _Ex.Message);
            }
            return true;
        }

        //This function will get Parameter code by Parameter description.
        public static int GetParameterCodeByDescription(List<Cfg_Parameters> AObjListParam, string AParamName)
        {
            // Zero is returned when no parameter has the given name.
            int ParamCode = 0;
            try
            {
                // The name must match exactly, including letter case. When several parameters
                // share a name, the code of the first one in list order wins.
                ParamCode = AObjListParam.Where(obj => obj.FParameterName == AParamName).Select(obj => obj.FParameterCode).First();
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetParameterCodeByDescription :" + _Ex.Message);
            }
            return ParamCode;
        }

        //This function will get Parameter Description by Parameter code.
        public static string GetParameterDescriptionByCode(List<Cfg_Parameters> AObjListParam, int AParamCode)
        {
            // Null is returned when no parameter carries the given code.
            string ParamName = null;
            try
            {
                // Reverse of the name-to-code lookup: gives the name of the first parameter with
                // the code.
                ParamName = AObjListParam.Where(obj => obj.FParameterCode == AParamCode).Select(obj => obj.FParameterName).First();
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetParameterDescriptionByCode :" + _Ex.Message);
            }
            return ParamName;
        }

        //This function will calculate the parameter code for selected parameters only.
        public static List<int> GetSelectedParameterCodeList(List<Cfg_Parameters> AObjListParam)
        {
            // Null, not an empty list, is returned if the projection throws, for example when the
            // list is null.
            List<int> ListParamCode = null;
            try
            {
                // Each selected parameter turns into a single-bit mask instead of its raw code.
                // Code 0 gives 1, and code 3 gives 1 << 3, which is 8. The masks follow the order
                // of the parameters in the list.
                ListParamCode = AObjListParam.Where(obj => obj.FIsSelected == true).Select(obj => 1 << obj.FParameterCode).AsEnumerable().ToList();
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetParameterDescriptionByCode :" + _Ex.Message);
            }
            return ListParamCode;
        }
        
        //This function will get total count of selected parameter code.
        public static int GetSelectedParameterCount(List<Cfg_Parameters> AObjListParam)
        {
            int count = 0;
            try
            {
                // Counts only entries whose FIsSelected flag is true, so the result matches the
                // number of masks built by GetSelectedParameterCodeList for the same list.
                count = AObjListParam.Where(obj => obj.FIsSelected == true).AsEnumerable().ToList().Count;
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetSelectedParameterCount :" + _Ex.Message);
            }
            return count;
        }

        //This function is to get all Parameter description names.
        public static List<string> GetAllParameterNames(List<Cfg_Parameters> AListParam)
        {
            List<string> ParameterNameList = null;
            try
            {
                // Keeps list order and includes every parameter, selected or not. A parameter with
                // a null name adds a null entry.
                ParameterNameList = AListParam.Select(obj => obj.FParameterName).AsEnumerable().ToList();
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetAllParameterNames :" + _Ex.Message);
            }
            return ParameterNameList;
        }

        //This method will give logical section number.
        public static int GetLogicalSectionNo(Cfg_ConfigurationData AObjCfgData, int ALogicalSecNo)
        {
            // The result is a position in the section list, not the order ID. It stays 0 when
            // nothing matches, so a miss and a match at the first position give the same result.
            int _voltSecNo = 0;
            try
            {
                // Scans from the start and breaks at the first section whose
                // FLogicalSectionOrderID equals the argument, so the lowest matching index wins.
                for (int i = 0; i != AObjCfgData.FObjListSectionInformation.Count; i++)
                {
                    if (AObjCfgData.FObjListSectionInformation[i].FLogicalSectionOrderID == ALogicalSecNo)
                    {
                        _voltSecNo = i;
                        break;
                    }
                }
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetLogicalSectionNo :" + _Ex.Message);
            }
            return _voltSecNo;
        }

        //This function will update the DST Date table with new values.
        public static void UpdateDSTDateRecord(Cfg_ConfigurationData AObjCfgData, DSTDateRecord ObjNewRecord)
        {
            // A DST record counts as a duplicate when both its start and end dates equal those of
            // the new record. Offsets play no part in that test.
            try
            {
                // The query runs lazily. It is evaluated once by Count and again by Update in the
                // else branch, and nothing changes the list between those two runs.
                var ObjDuplicateRec = AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Where(obj => obj.FDSTStartDate == ObjNewRecord.FDSTStartDate && obj.FDSTEndDate == ObjNewRecord.FDSTEndDate);
                if (ObjDuplicateRec.AsEnumerable().Count() == 0)
                {
                    // A new start/end pair is appended, then the whole list is re-sorted by start
                    // date and the sorted copy replaces the list. Entries with equal start dates
                    // keep their relative order, because OrderBy is a stable sort.
                    AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Add(ObjNewRecord);
                    var ObjSortedRecord = AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.OrderBy(si => si.FDSTStartDate).ToList();
                    AObjCfgData.FObjDSTDates.FObjListDSTDateRecord = ObjSortedRecord.AsEnumerable().ToList();
                }
                else
                {
                    // For an existing start/end pair, no record is added. The lambda passed to
                    // Update copies only the start and end offsets from the new record.
                    ObjDuplicateRec.AsEnumerable().Update(u =>
                    { 
                        u.FStartOffset = ObjNewRecord.FStartOffset;
                        u.FEndOffset = ObjNewRecord.FEndOffset;
                    });
                }
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "UpdateDSTDateRecord :" + _Ex.Message);
            }
        }

        //This function will add DST record for every year.
        public static void UpdateDSTDateRecordForEveryYear(Cfg_ConfigurationData AObjCfgData, DSTDateRecord ObjNewRecord)
        {
            try
            {
                // Adds up to FMax yearly copies of the record. Pass i = 0 is the given year itself
                // and pass i is shifted by i years. With FMax = 3, the years Y, Y+1 and Y+2 are
                // added. A FMax of zero or less adds nothing.
                for (int i = 0; i < AObjCfgData.FObjDSTDates.FObjDSTDatesNoodDatesLimit.FMax; i++)
                {
                    DSTDateRecord ObjTempDSTRecord = new DSTDateRecord();
                    // AddYears moves a 29 February date to 28 February in years that are not leap
                    // years.
                    ObjTempDSTRecord.FDSTStartDate = ObjNewRecord.FDSTStartDate.AddYears(i);
                    ObjTempDSTRecord.FDSTEndDate = ObjNewRecord.FDSTEndDate.AddYears(i);
                    ObjTempDSTRecord.FStartOffset = ObjNewRecord.FStartOffset;
                    ObjTempDSTRecord.FEndOffset = ObjNewRecord.FEndOffset;
                    var ObjDuplicateRec = AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Where(obj => obj.FDSTStartDate == ObjTempDSTRecord.FDSTStartDate && obj.FDSTEndDate == ObjTempDSTRecord.FDSTEndDate);
                    // A year whose start/end pair already exists is skipped, and its offsets are
                    // left as they are. Unlike UpdateDSTDateRecord, this method never overwrites
                    // offsets.
                    if (ObjDuplicateRec.AsEnumerable().Count() == 0)
                    {
                        AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Add(ObjTempDSTRecord);
                        // The list is re-sorted by start date after each addition, so it is
                        // ordered by start date when the loop ends.
                        var ObjSortedRecord = AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.OrderBy(si => si.FDSTStartDate).ToList();
                        AObjCfgData.FObjDSTDates.FObjListDSTDateRecord = ObjSortedRecord.AsEnumerable().ToList();
                    }
                }
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "UpdateDSTDateRecord :" + _Ex.Message);
            }
        }

        //This function will update the Holiday table with new values.
        public static void UpdateHolidayRecord(Cfg_ConfigurationData AObjCfgData, HolidayRecord ObjNewRecord)
        {
            try
            {
                // A holiday is a duplicate only when both its date and its FApplyYr value match.
                var ObjDuplicateRec = AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.Where(obj => obj.Fdtholiday == ObjNewRecord.Fdtholiday && obj.FApplyYr == ObjNewRecord.FApplyYr);
                if (ObjDuplicateRec.AsEnumerable().Count() == 0)
                {
                    AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.Add(ObjNewRecord);
                    // Sorts by month and day alone, putting each date into the same year. 1988 is
                    // a leap year, so a 29 February holiday can still be built as a date.
                    var ObjSortedRecord = AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.OrderBy(si => new DateTime(1988,si.Fdtholiday.Month,si.Fdtholiday.Day)).ToList();
                    AObjCfgData.FObjHolidayDates.FObjListHolidayRecord = ObjSortedRecord.AsEnumerable().ToList();
                }
                else
                {
                    // For an existing holiday, only the day type and day-of-week fields are copied
                    // from the new record.
                    ObjDuplicateRec.AsEnumerable().Update(u =>
                    {
                        u.FDayType = ObjNewRecord.FDayType;
                        u.FDOW = ObjNewRecord.FDOW;
                    });
                }
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "UpdateHolidayRecord :" + _Ex.Message);
            }
        }

        //This function is to update InstantaneousParametersRecord.
        public static void UpdateDeleteInstParamLoggerRecord(Cfg_ConfigurationData AObjCfgData, CommonClass.ValidateLoggerParameter AObjRecord, int ALoggerNo, bool AIsSelected)
        {
            try
            {
                // FCollectionNo picks the logger list to change: 1 is the instantaneous-parameter
                // list and 2 is the individual-harmonics list. Any other value leaves the
                // configuration unchanged.
                switch (AObjRecord.FCollectionNo)
                {
                    case 1:
                        {
                            // Name, phase type and instant type are compared after ToUpper on both
                            // sides, so letter case does not matter. A null on either side throws.
                            AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParamLogger.Where(obj => obj.FParameterName.ToUpper().Equals(AObjRecord.FParameterName.ToUpper())
                                                                                                                    && obj.FPhaseType.ToUpper().Equals(AObjRecord.FPhaseType.ToUpper())
                                                                                                                    && obj.FInstantType.ToUpper().Equals(AObjRecord.FInstantType.ToUpper())).AsEnumerable().Update(
                                u =>
                                {
                                    // Every matching entry gets the same flag, so this call can
                                    // both select and deselect parameters.
                                    u.FIsSelected = AIsSelected;
                                });
                        } break;

                    case 2:
                        {
                            // Harmonic entries must also match the harmonic number exactly.
                            // Otherwise, entries of the same name and phase with other harmonic
                            // orders would change too.
                            AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger.Where(obj => obj.FParameterName.ToUpper().Equals(AObjRecord.FParameterName.ToUpper())
                                                                                                                         && obj.FPhaseType.ToUpper().Equals(AObjRecord.FPhaseType.ToUpper())
                                                                                                                         && obj.FInstantType.ToUpper().Equals(AObjRecord.FInstantType.ToUpper())
                                                                                                                         && obj.FHarmonicNo == AObjRecord.FHarmonicNo).AsEnumerable().Update(
                                u =>
                                {
                                    u.FIsSelected = AIsSelected;
                                });
                        } break;
                }
            }
            catch
            {
                // Unlike the other helpers, this method rethrows, so a missing logger entry or a
                // null field reaches the caller and is not only logged.
                throw;
            }
        }

        //This function will update the Billing table with new values.
        public static void UpdateBillingRecord(Cfg_ConfigurationData AObjCfgData, BillingRecord ObjNewRecord)
        {
            try
            {
                // Only the calendar date of FBillDate is compared, so records whose times of day
                // differ still count as the same bill date when their FApplyType matches.
                var ObjDuplicateRec = AObjCfgData.FObjBillingDates.FObjListBillingrecord.Where(obj => obj.FBillDate.Date == ObjNewRecord.FBillDate.Date && obj.FApplyType == ObjNewRecord.FApplyType);
                if (ObjDuplicateRec.AsEnumerable().Count() == 0)
                {
                    AObjCfgData.FObjBillingDates.FObjListBillingrecord.Add(ObjNewRecord);
                    // Like the holiday list, billing records are ordered by month and day in a
                    // fixed leap year, and the year is ignored.
                    var ObjSortedRecord = AObjCfgData.FObjBillingDates.FObjListBillingrecord.OrderBy(si => new DateTime(1988, si.FBillDate.Month, si.FBillDate.Day)).ToList();
                    AObjCfgData.FObjBillingDates.FObjListBillingrecord = ObjSortedRecord.AsEnumerable().ToList();
                }
                else
                {
                    // For an existing record, only the day-of-week type is overwritten.
                    ObjDuplicateRec.AsEnumerable().Update(u =>
                    {
                        u.FDOWType = ObjNewRecord.FDOWType;
                    });
                }
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "UpdateBillingRecord :" + _Ex.Message);
            }
        }

        //This function will get Limit Values.
        public static LimitRecord GetLimitValues(Cfg_ConfigurationData AObjCfgData, int ATag)
        {
            try
            {
                // Finds the limit record whose FLimitNo equals the tag and returns the first
                // match.
                var ObjSelectedLimitRecord = AObjCfgData.FObjLimitsDefinition.FObjListLimitRecord.Where(obj => obj.FLimitNo == ATag);
                return ObjSelectedLimitRecord.AsEnumerable().First();
            }
            catch (Exception _Ex)
            {
                Logger.Log("ConfigurationUtility", "GetLimitValues :" + _Ex.Message);
                // Reached when no record has that number, because First throws, or when the limits
                // list is missing. Either way, the caller receives null.
                return null;
            }
        }
    }
}
