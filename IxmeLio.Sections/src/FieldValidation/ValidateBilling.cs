/*
 * Checks billing dates through the IValidateSections interface and returns a ResultCode value as
 * an int. The online path takes a candidate BillingRecord and the current configuration. It picks
 * a single-date or every-month route from the record's FValidationType and runs the private checks
 * in a fixed order, so the first failing code is returned. The offline path looks only at the
 * billing section and requires at least one record while billing is enabled. Exceptions are logged
 * and the code held at that point is returned.
 */
using System;
using System.Linq;
using IxmeLio.Interface;
using VelriNex;
using Spark.Extensions;
using ZalviLin;
using PririNo;
using ObteVan;
using ConfigurationData = VelriNex.ConfigurationData;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateBilling : IValidateSections
    {
        #region Methods
        /// <summary>
        /// Values of FValidationType other than "Single" and "ForEveryMonth" leave the result at
        /// NoError. If Obj is not a BillingRecord, the cast yields null, the member access throws,
        /// and the catch logs it and returns NoError.
        /// </summary>
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try
            {
                ConfigurationData.BillingRecord lObjBillingDates = Obj as ConfigurationData.BillingRecord;
                switch (lObjBillingDates.FValidationType)
                {
                    case "Single":
                        liErrorCode = ValidateSingleBillingDateAddition(Obj as ConfigurationData.BillingRecord,AObjCfgData);
                        break;
                    case "ForEveryMonth":
                        liErrorCode = ValidateForEveryMonthBillingDateAddition(Obj as ConfigurationData.BillingRecord,AObjCfgData);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateBilling", "GetOnlineValidationCode :" + ex.Message);
            }

            return liErrorCode;
        }

        /// <summary>
        /// An enabled billing section with an empty record list gives AtLeastOneBilling, while a
        /// disabled section passes even when empty.
        /// </summary>
        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try
            {
                ConfigurationData.Cfg_BillingData lObjCfgData = Obj as ConfigurationData.Cfg_BillingData;

                if (false == lObjCfgData.FBillingDisabled && lObjCfgData.FObjListBillingrecord.Count == 0)
                    liErrorCode = (int)ResultCode.AtLeastOneBilling;
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateBilling", "GetOffLineValidationCode : " + ex.Message);
            }
            return liErrorCode;
        }
        /// <summary>
        /// Reports whether the text parses as a date. The every-month route uses it to catch day
        /// and month pairs that do not exist, such as day 31 in month 4, before building a
        /// DateTime, which would throw for them.
        /// </summary>
        public bool CheckDate(String date)
        {
            try
            {
                DateTime dt = DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Runs the checks in this order: duplicate, apply and start combination, record limit, 29
        /// February, and past date for a selected year. It returns the first code that is not
        /// NoError; for example, a 29 Feb record with apply type "Every year" passes the first
        /// three checks and stops at InvalidBillingDate.
        /// </summary>
        private int ValidateSingleBillingDateAddition(ConfigurationData.BillingRecord Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;
            try
            {

                liErrorCode = BillingDuplicateDate(Obj, AObjCfgData);
                if (liErrorCode != (int)ResultCode.NoError) return liErrorCode;

                liErrorCode = BillingInvalidCombinationSelection(Obj, AObjCfgData);
                if (liErrorCode != (int)ResultCode.NoError) return liErrorCode;

                liErrorCode = MaxBillingLimit(Obj, AObjCfgData);
                if (liErrorCode != (int)ResultCode.NoError) return liErrorCode;

                liErrorCode = InvalidBillingDate(Obj, AObjCfgData);
                if (liErrorCode != (int)ResultCode.NoError) return liErrorCode;

                liErrorCode = InvalidDateForSelectedYear(Obj, AObjCfgData);
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSingleBillingDateAddition", "GetOnlineValidationCode :" + ex.Message);
            }

            return liErrorCode;
        }

        /// <summary>
        /// Changes the caller's record in place by moving its FBillDate to each month in turn.
        /// After a full pass the record holds month 12, and after a failure it holds the month that
        /// failed.
        /// </summary>
        private int ValidateForEveryMonthBillingDateAddition(ConfigurationData.BillingRecord Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;
            try
            {
                // Twelve free slots are required before any month is tried: with FMax 24 and 12
                // stored records, 24 - 12 = 12 passes, while 13 records leave 11 and give
                // FailedToAdd.
                if (AObjCfgData.FObjBillingDates.FObjBillingNoofDatesLimit.FMax - AObjCfgData.FObjBillingDates.FObjListBillingrecord.Count >= 12)
                {
                    for (int i = 1; i <= 12; i++)
                    {
                        if (liErrorCode == (int)ResultCode.NoError)
                        {
                            // Builds "year/month/day" text with the original day, so a day of 30
                            // fails at month 2 with InValidDate and the loop stops there. Days 1
                            // to 28 pass this step in every month.
                            string lString = Obj.FBillDate.Year.ToString() + "/" + i.ToString() + "/" + Obj.FBillDate.Day.ToString();
                            if (CheckDate(lString))
                            {
                                Obj.FBillDate = new System.DateTime(Obj.FBillDate.Year, i, Obj.FBillDate.Day);
                                liErrorCode = (int)ResultCode.NoError;
                            }
                            else
                            {
                                liErrorCode = (int)ResultCode.InValidDate;
                            }
                            if (liErrorCode != (int)ResultCode.NoError) break;

                            // Each month is compared with the stored records only, not with the
                            // months produced earlier in this loop.
                            liErrorCode = BillingDuplicateDate(Obj, AObjCfgData);
                            if (liErrorCode != (int)ResultCode.NoError) break;

                            liErrorCode = BillingInvalidCombinationSelection(Obj, AObjCfgData);
                            if (liErrorCode != (int)ResultCode.NoError) break;

                            liErrorCode = MaxBillingLimit(Obj, AObjCfgData);
                            if (liErrorCode != (int)ResultCode.NoError) break;

                            liErrorCode = InvalidBillingDate(Obj, AObjCfgData);
                        }
                    }
                }
                else
                {
                    liErrorCode = (int)ResultCode.FailedToAdd;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("ValidateSingleBillingDateAddition", "GetOnlineValidationCode :" + ex.Message);
            }

            return liErrorCode;
        }

        /// <summary>
        /// Two records clash only when both month and day match. The year counts only when both
        /// records are selected-year records: an existing 15 Mar every-year record rejects a new 15
        /// Mar selected-year record in any year, while selected-year records on 15 Mar 2030 and 15
        /// Mar 2031 can both stand.
        /// </summary>
        private int BillingDuplicateDate(ConfigurationData.BillingRecord ObjBr, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;

            int liYear = ObjBr.FBillDate.Year;
            int liMonth = ObjBr.FBillDate.Month;
            int liDay = ObjBr.FBillDate.Day;
            // Apply types are held as description strings, so each one is mapped to its numeric
            // code through FObjListBillingApply before being compared with the BillingApplyType
            // values.
            int liSelApp = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjBillingDates.FObjListBillingApply, ObjBr.FApplyType);
            for (int i = 0; i < AObjCfgData.FObjBillingDates.FObjListBillingrecord.Count; i++)
            {
                int liLYear = AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FBillDate.Year;
                int liLMonth = AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FBillDate.Month;
                int liLDay = AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FBillDate.Day;
                int liLApp = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjBillingDates.FObjListBillingApply, AObjCfgData.FObjBillingDates.FObjListBillingrecord[i].FApplyType);

                if (liMonth == liLMonth && liDay == liLDay)
                {
                    if (liLApp == (int)ConfigurationData.Cfg_BillingData.BillingApplyType.Everyyear || liSelApp == (int)ConfigurationData.Cfg_BillingData.BillingApplyType.Everyyear)
                    {
                        liErrorCode = (int)ResultCode.DuplicateDate;
                        break;
                    }
                    else if (liLApp == (int)ConfigurationData.Cfg_BillingData.BillingApplyType.Selectedyear
                         && liSelApp == (int)ConfigurationData.Cfg_BillingData.BillingApplyType.Selectedyear
                         && liYear == liLYear)
                    {
                        liErrorCode = (int)ResultCode.DuplicateDate;
                        break;
                    }
                }
            }
            return liErrorCode;
        }
        /// <summary>
        /// A selected-year record passes only with the Billingawarecurrenttime start type; any
        /// other apply type passes whatever FDOWType holds.
        /// </summary>
        private int BillingInvalidCombinationSelection(ConfigurationData.BillingRecord ObjBr, Cfg_ConfigurationData AObjCfgData)
        {

            int liErrorCode = (int)ResultCode.NoError;

            int liApplyType = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjBillingDates.FObjListBillingApply, ObjBr.FApplyType);
            int liStartFrom = ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjBillingDates.FObjListBillingStart, ObjBr.FDOWType);

            if (liApplyType == (int)ConfigurationData.Cfg_BillingData.BillingApplyType.Selectedyear
                && liStartFrom != (int)ConfigurationData.Cfg_BillingData.StartFromType.Billingawarecurrenttime)
            {
                liErrorCode = (int)ResultCode.InvalidCombinationSelection;
            }
            return liErrorCode;
        }


        /// <summary>
        /// Count &gt;= FMax means the list is already full. With FMax 12, a record checked while 11
        /// are stored passes, and one checked while 12 are stored gets MaxBilling.
        /// </summary>
        public int MaxBillingLimit(ConfigurationData.BillingRecord ObjBr, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;

            if (AObjCfgData.FObjBillingDates.FObjListBillingrecord.Count >= AObjCfgData.FObjBillingDates.FObjBillingNoofDatesLimit.FMax)
            {
                liErrorCode = (int)ResultCode.MaxBilling;
            }
            return liErrorCode;
        }

        /// <summary>
        /// The description text must match exactly, case included. 29 February is refused for
        /// yearly repetition because most years have no such day.
        /// </summary>
        private int InvalidBillingDate(ConfigurationData.BillingRecord ObjBr, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = 0;
            
            if (ObjBr.FApplyType == "Every year")
            {
                if (29 == ObjBr.FBillDate.Day)
                {
                    if (2 == ObjBr.FBillDate.Month)
                    {
                        liErrorCode = (int)ResultCode.InvalidBillingDate;
                    }
                }
            }
            return liErrorCode;
        }

        /// <summary>
        /// Compares date parts against the local clock: today's date passes and yesterday's gets
        /// InvalidDateForSelectedYear. A null FApplyType throws here, and the single-date method's
        /// catch logs it.
        /// </summary>
        private int InvalidDateForSelectedYear(ConfigurationData.BillingRecord ObjBr, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = 0;
            
            if (ObjBr.FApplyType.ToUpper().Contains("SELECTED YEAR"))
            {
                if (ObjBr.FBillDate.Date < DateTime.Now.Date)
                {
                    liErrorCode = (int)ResultCode.InvalidDateForSelectedYear;
                }
            }
            return liErrorCode;
        }
        #endregion
    }
}
