/*
 * Checks daylight-saving date records through the IValidateSections interface. The online path
 * first tests the candidate DSTDateRecord on its own: start before end, year span and month. Then,
 * by FValidationType, it either compares the record with every stored one for duplicates, overlap
 * and the record limit, or, on the yearly route, checks only that neither date lies before the
 * current year. The offline path requires at least one record while DST is enabled, and exceptions
 * are logged with the code held at that point returned.
 */
using System;
using IxmeLio.Interface;
using VelriNex;
using Spark.Extensions;
using ZalviLin;
using PririNo;
using ObteVan;
using ConfigurationData = VelriNex.ConfigurationData;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateDSTDates : IValidateSections
    {

        #region Methods
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try
            {
                ConfigurationData.DSTDateRecord lObjDSTRecord = Obj as ConfigurationData.DSTDateRecord;
                // The span rule compares calendar years only. 1 Jan 2025 to 31 Dec 2026 differs by
                // 1 and passes, while 1 Dec 2025 to 1 Jan 2027 differs by 2 and fails. The
                // same-month rule applies only within one year, so March 2025 to March 2026
                // passes.
                if (lObjDSTRecord.FDSTStartDate > lObjDSTRecord.FDSTEndDate)
                {
                    return (int)ResultCode.StartDTCannotBeGreaterThanEndDT;
                }
                if (lObjDSTRecord.FDSTEndDate.Year - lObjDSTRecord.FDSTStartDate.Year > 1)
                {
                    return (int)ResultCode.TimeDifferenceOfDSTExceedsMoreThanOneYear;
                }
                else if (lObjDSTRecord.FDSTEndDate.Year == lObjDSTRecord.FDSTStartDate.Year)
                {
                    if (lObjDSTRecord.FDSTStartDate.Month == lObjDSTRecord.FDSTEndDate.Month)
                    {
                        return (int)ResultCode.StartAndEndMonthCannotBeSame;
                    }
                }
                switch ((Obj as ConfigurationData.DSTDateRecord).FValidationType)
                {
                    case "Single":
                        liErrorCode = ValidateSingleDSTDateAddition(Obj as ConfigurationData.DSTDateRecord, AObjCfgData);
                        break;
                    case "ForEveryYear":
                        liErrorCode = ValidateEveryYearDSTDateAddition(Obj as ConfigurationData.DSTDateRecord, AObjCfgData);
                        break;
                    default:
                        break;
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateDSTDates", "GetOnlineValidationCode :" + ex.Message);
            }

            return liErrorCode;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Stored records are visited in list order, and the first one that decides returns at
        /// once. A stored record with the same start and end but a different FEndOffset returns
        /// NoError immediately, skipping the remaining records and the limit check.
        /// </summary>
        private int ValidateSingleDSTDateAddition(ConfigurationData.DSTDateRecord vdSelDSTRecord, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;
            try
            {
                foreach (ConfigurationData.DSTDateRecord lDObj in AObjCfgData.FObjDSTDates.FObjListDSTDateRecord)
                {
                    if (lDObj.FDSTStartDate == vdSelDSTRecord.FDSTStartDate
                        && lDObj.FDSTEndDate == vdSelDSTRecord.FDSTEndDate
                        && lDObj.FEndOffset == vdSelDSTRecord.FEndOffset)
                    {
                        return (int)ResultCode.DuplicateDSTDate;

                    }
                    else if (lDObj.FDSTStartDate == vdSelDSTRecord.FDSTStartDate
                        && lDObj.FDSTEndDate == vdSelDSTRecord.FDSTEndDate)
                    {
                        return (int)ResultCode.NoError;

                    }
                    // These tests refuse overlapping ranges but let ranges touch. Against a stored
                    // 30 Mar to 26 Oct, a new 26 Oct to 29 Mar of the next year matches none of
                    // them, because the second test needs the new start to be strictly before the
                    // stored end.
                    if (vdSelDSTRecord.FDSTStartDate < lDObj.FDSTStartDate && lDObj.FDSTStartDate < vdSelDSTRecord.FDSTEndDate)
                    {
                        return (int)ResultCode.FallInSlot;

                    }
                    else if (lDObj.FDSTStartDate <= vdSelDSTRecord.FDSTStartDate && vdSelDSTRecord.FDSTStartDate < lDObj.FDSTEndDate)
                    {
                        return (int)ResultCode.FallInSlot;
                    }
                    else if (lDObj.FDSTStartDate < vdSelDSTRecord.FDSTEndDate && vdSelDSTRecord.FDSTEndDate <= lDObj.FDSTEndDate)
                    {
                        return (int)ResultCode.FallInSlot;
                    }

                }

                // The limit is reached when the stored count equals FMax, so with FMax 10 a
                // candidate is refused while 10 records are held.
                if (liErrorCode == (int)ResultCode.NoError && AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Count >= AObjCfgData.FObjDSTDates.FObjDSTDatesNoodDatesLimit.FMax)
                {
                    liErrorCode = (int)ResultCode.MaxNoOfDstDates;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateDSTDates", "ValidateSingleDSTDateAddition :" + ex.Message);
            }

            return liErrorCode;
        }

        /// <summary>
        /// Uses the local clock's year, so a range that starts in an earlier year is refused even
        /// if it ends later. No overlap or limit check runs on this route.
        /// </summary>
        private int ValidateEveryYearDSTDateAddition(ConfigurationData.DSTDateRecord vdSelDSTRecord, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try 
            {
                int CurrentYear = System.DateTime.Now.Year;
                if (vdSelDSTRecord.FDSTStartDate.Year < CurrentYear || vdSelDSTRecord.FDSTEndDate.Year < CurrentYear)
                {
                    return (int)ResultCode.InvalidDate;
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateDSTDates", "ValidateEveryYearDSTDateAddition :" + ex.Message);
            }

            return liErrorCode;
        }

        /// <summary>
        /// DST enabled (FSelDisableDST false) with no records gives AtLeastOneDST; a disabled
        /// section passes even when empty.
        /// </summary>
        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int liErrorCode = (int)ResultCode.NoError;
            try
            {
                ConfigurationData.Cfg_DSTDates lObjCfgData = Obj as ConfigurationData.Cfg_DSTDates;

                if (false == lObjCfgData.FSelDisableDST && lObjCfgData.FObjListDSTDateRecord.Count == 0)
                    liErrorCode = (int)ResultCode.AtLeastOneDST;
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateDSTDates", "GetOffLineValidationCode :" + ex.Message);
            }
            return liErrorCode;
        }
        #endregion

    }
}
