/*
 * Validates summator feeder configuration. Online, it checks adding a feeder meter record and
 * edits to its commissioning voltage and current values. Offline, it checks the stored feeder
 * count. Online validation switches on FOptionId of a ValidateFeederParameter. The commissioning
 * cases turn the entered text into a number with ParseEntry and pass it, with the record, to a
 * range check that then compares it with related values in FUpdateRecord. Each check returns 0 on
 * success or a message id and stops at its first failure. No method here catches exceptions, so a
 * wrong object type or a failing lookup reaches the caller.
 */
#region Standard_Using_Headers

using System;
using System.Linq;
using System.Text.RegularExpressions;

#endregion

#region Application_Using_Headers

using IxmeLio.Interface;
using VelriNex;
using VelriNex.CommonClass;
using VelriNex.ConfigurationData;
using Spark.Extensions;
using ZalviLin;

#endregion

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateSummatorConfig : IValidateSections
    {
        #region Constants
        private const string MaxRefPower = "14400000000";
        #endregion
        #region PublicMethods

        int IxmeLio.Interface.IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int MsgId = 0;
            // Obj is expected to be a ValidateFeederParameter; any other type gives null and the
            // switch throws.
            ValidateFeederParameter ObjRecord = (Obj as ValidateFeederParameter);

            switch (ObjRecord.FOptionId)
            {
                // Add button 
                case (int)SummatorOptions.ADD:
                    // The serial number is checked first, and an empty or short serial ends
                    // validation.
                    MsgId = CheckFeederSerialNumber(ObjRecord.FUpdateRecord.FFeederSerialNo);
                    if (MsgId != 0)
                    {
                        return MsgId;
                    } 

                    //Condition to check for the feeder limit or existence of feeder
                    if (AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Count != 0)
                    {
                        // SingleOrDefault throws if more than one stored feeder has this serial.
                        FeederMeterDetail mObj = AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Where(obj => obj.FFeederSerialNo == ObjRecord.FUpdateRecord.FFeederSerialNo).SingleOrDefault();
                        //Check if the selected feeder serial number exists in the database, then only duplicate feeder error will come
                        //In this case duplicate serial number error won't come.
                        if (mObj == null && IsFeederLimitExceeded(AObjCfgData))
                        {
                            return (int)ValidationErrMsg.FACTORYLIMIT;
                        }
                        else if (mObj != null && AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Count == 1)
                        {
                            return MsgId;
                        }


                        // In every other case the new FAC must keep the spread of all FAC values
                        // within 2.
                        if (isFACDifferenceGreaterThan2(AObjCfgData, ObjRecord.FUpdateRecord))
                        {
                            return (int)ValidationErrMsg.FACERROR;
                        }                        
                    }                    
                     break;
                // For Phase CT Primary
                case (int)SummatorOptions.COMMISSIONING_CT_PRIMARYS:
                    // A non-numeric entry becomes 0 through ParseEntry and then fails the
                    // positive-value test inside the called check.
                    MsgId = CheckCommissioningVoltagePrimary(ParseEntry(ObjRecord.FUpdateVal), ObjRecord);
                    break;

                // For Phase CT Primary
                case (int)SummatorOptions.COMMISSIONING_CT_PRIMARYC:
                    MsgId = CheckCommissioningCurrentPrimary(ParseEntry(ObjRecord.FUpdateVal), ObjRecord);
                    break;

                // For Phase CT Secondary
                case (int)SummatorOptions.COMMISSIONING_CT_SECONDARYC:
                    // Besides its own range, the secondary current check also runs the
                    // maximum-current check on the record's MaxValue.
                    MsgId = CheckCommissioningCurrentBasic(ParseEntry(ObjRecord.FUpdateVal), ObjRecord);
                    break;

                // For Neutral CT Primary
                case (int)SummatorOptions.COMMISSIONING_CT_SECONDARYS:
                    MsgId = CheckCommissioningCurrentMax(ParseEntry(ObjRecord.FUpdateVal), ObjRecord); 
                    break;
                default:
                    break;
            }
            return MsgId;
        }

        int IxmeLio.Interface.IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int MsgId = ValidationErrMsg.DEFAULT;
            Cfg_ConfigurationData tempData = (Obj as Cfg_ConfigurationData);
            
            // A summator needs at least two feeders and no more than FFeederLimit.FMax. With FMax
            // 4, four stored feeders pass here, while adding a fifth online is already refused
            // because the add check uses >=.
            if(tempData.FObjSummatorData.FListFeederMeterDetail.Count<2)
            {
                MsgId = (int)ValidationErrMsg.FEEDERCOUNT;
                return MsgId;
            }

            if (tempData.FObjSummatorData.FListFeederMeterDetail.Count > tempData.FObjSummatorData.FFeederLimit.FMax)
            {
                MsgId = (int)ValidationErrMsg.FACTORYLIMIT;
                return MsgId;
            }

            return MsgId;
        }  
        #endregion

        #region "Supporting Methods"

        /// <summary>
        /// Method to return the status whether the feeder limit is exceeded or not on adding the new feeder data for the OLD FCT
        /// <Param name="ConfigurationData">To Access Configuration Data</Param>
        /// </summary>
        /// <returns>true if the limit has exceeded and false if it not exceeded</returns>
        private bool IsFeederLimitExceeded(Cfg_ConfigurationData AObjCfgData)
        {
            // This is called before the new feeder is added, so reaching FMax already means the
            // addition would go past it.
            if (AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Count >= AObjCfgData.FObjSummatorData.FFeederLimit.FMax)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Method to return the status of FAC Greater Than 2 comparing the updated value
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="AObjFeederRecord"></param>
        /// <returns></returns>
        private bool isFACDifferenceGreaterThan2(Cfg_ConfigurationData AObjCfgData, FeederMeterDetail AObjFeederRecord)
        {
            // The spread covers the stored FAC values plus the new one. Adding 3 to every value
            // shifts them all equally and leaves the difference unchanged. For example, stored 1
            // and 2 with a new 4 give a spread of 3 and return true, while a new 3 gives 2 and
            // returns false. Min and Max need a non-empty list, which the caller ensures by
            // checking the count first.
            int mAdditionVal = AObjFeederRecord.FFAC;

            int mLowerLimit = AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Min(x => x.FFAC);
            int mUpperLimit = AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Max(x => x.FFAC);

            mLowerLimit = mLowerLimit + 3;
            mUpperLimit = mUpperLimit + 3;

            mAdditionVal = mAdditionVal + 3;

            if (mAdditionVal < (mLowerLimit))
            {
                mLowerLimit = mAdditionVal;
            }                     
            else if (mAdditionVal > mUpperLimit)
            {
                mUpperLimit = mAdditionVal;
            }

            if ((mUpperLimit - mLowerLimit) > 2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// To check Feeder Serial Number
        /// </summary>
        /// <param name="ObjValue"></param>
        /// <returns></returns>
        private int CheckFeederSerialNumber(string ObjValue)
        {
            int mMsgId = 0;
            // Null or empty gives INVALID_EMPTY_ENTRY, and fewer than eight characters gives
            // MINLENGTH; no other content rules apply.
            if (string.IsNullOrEmpty(ObjValue))
            {
                mMsgId = (int)ValidationErrMsg.INVALID_EMPTY_ENTRY;
            }
            else if (ObjValue.Length < 8)
            {
                mMsgId = (int)ValidationErrMsg.MINLENGTH;
            }
            return mMsgId;
        }

        /// <summary>
        /// To Check for Primary Commissioning Voltage
        /// </summary>
        /// <param name="ObjValue"></param>
        /// <returns></returns>
        private int CheckCommissioningVoltagePrimary(double ObjValue, ValidateFeederParameter AObjFeederRecord)
        {
            int mMsgId = 0;

            // The value must be positive, and its default ToString text must contain only digits,
            // dots and commas. A value printed in exponent form, such as 1E+20, fails this test.
            if (ObjValue > 0 && IsValidInput(ObjValue.ToString()))
            {
                // The accepted range is 1 to 9999900 inclusive, and a value outside it returns at
                // once.
                if (ObjValue < 1 || ObjValue > 9999900)
                {
                    mMsgId = (int)ValidationErrMsg.PRIMARY_COMM_CHECK;
                }
                if (mMsgId != 0)
                {
                    return mMsgId;
                }
                // The primary must be at least the secondary voltage rounded to two decimals, so a
                // secondary of 110.004 is compared as 110.
                if (ObjValue < Math.Round(Convert.ToDouble(AObjFeederRecord.FUpdateRecord.FSecondaryVoltage), 2))
                {
                    mMsgId = (int)ValidationErrMsg.VOLTAGE_PRIMARY_COMMISSIONIONG_CHECK;
                }
                else
                {
                    mMsgId = 0;
                }
            }
            else
            {
                mMsgId = (int)ValidationErrMsg.INVALID_PRIMARY_COMM_VOLTAGE;
            }

            return mMsgId;
        }

        /// <summary>
        /// To Check for Primary Commissioning Current
        /// </summary>
        /// <param name="ObjValue"></param>
        /// <param name="AObjFeederRecord"></param>
        /// <returns></returns>
        private int CheckCommissioningCurrentPrimary(double ObjValue, ValidateFeederParameter AObjFeederRecord)
        { 
            int mMsgId = 0;

            if (IsValidInput(ObjValue.ToString()) && ObjValue > 0)
            {
                // The accepted range is 1 to 50000 inclusive. The primary may also not be below
                // the record's secondary current, compared as float.
                if (ObjValue < 1 || ObjValue > 50000)
                {
                    mMsgId = (int)ValidationErrMsg.CURRENT_PRIMARY_COMM_CHECK;
                }
                if (mMsgId != 0)
                {
                    return mMsgId;
                }
                if ((float)ObjValue < AObjFeederRecord.FUpdateRecord.FSecondaryCurrent)
                {
                    mMsgId = (int)ValidationErrMsg.CURRENT_PRIMARY_COMMISSIONIONG_CHECK;
                }
                else
                {
                    mMsgId = 0;
                }
            }
            else
            {
                mMsgId = (int)ValidationErrMsg.INVALID_CURRENT_PRIMARY_COMM;
            }

            return mMsgId;
        }

        /// <summary>
        ///To Check for Basic Commissioning Current 
        /// </summary>
        /// <param name="ObjValue"></param>
        /// <param name="AObjFeederRecord"></param>
        /// <returns></returns>
        private int CheckCommissioningCurrentBasic(double ObjValue, ValidateFeederParameter AObjFeederRecord)
        {
            double mMaxLimit = 5;
            int mMsgId = 0;

            if (IsValidInput(ObjValue.ToString()) && ObjValue > 0)
            {
                // The secondary CT range is 1 to mMaxLimit (5) inclusive, and the value may not
                // exceed the record's primary current.
                if (ObjValue < 1 || ObjValue > mMaxLimit)
                {
                    mMsgId = ValidationErrMsg.SEC_CT_RANGE_EXCEED;
                }
                if (mMsgId != 0)
                {
                    return mMsgId;
                }
                if (ObjValue > AObjFeederRecord.FUpdateRecord.FPrimaryCurrent)
                {
                    mMsgId = (int)ValidationErrMsg.CURRENT_PRIMARY_COMMISSIONIONG_CHECK;
                    return mMsgId;
                }
            }
            else
            {
                mMsgId = (int)ValidationErrMsg.INVALID_SEC_CT;
            }
            ////Check For Basic Commisioning Current Against Max Commisioning Current
            if (mMsgId == 0)
            {
                // A valid secondary also needs the record's MaxValue to pass the maximum-current
                // check, so that check's codes can be returned from here.
                mMsgId = CheckCommissioningCurrentMax(AObjFeederRecord.MaxValue, AObjFeederRecord);
            }


            return mMsgId;
        }

        /// <summary>
        /// To Check for Maximum Commissioning Current
        /// </summary>
        /// <param name="ObjValue"></param>
        /// <param name="AObjFeederRecord"></param>
        /// <returns></returns>
        private int CheckCommissioningCurrentMax(double ObjValue, ValidateFeederParameter AObjFeederRecord)
        {
            int mMsgId = 0;

            if (IsValidInput(ObjValue.ToString()) && ObjValue > 0)
            {
                // The accepted range is 1 to 10 inclusive. Both sides are rounded to one decimal
                // before the comparison with the secondary current, so 4.96 against 5.0 counts as
                // equal and passes.
                if (ObjValue < 1 || ObjValue > 10)
                {
                    mMsgId = (int)ValidationErrMsg.NEU_CT_RANGE_CHECK;
                }
                if (mMsgId != 0)
                {
                    return mMsgId;
                }
                if (Math.Round(ObjValue, 1) < Math.Round(AObjFeederRecord.FUpdateRecord.FSecondaryCurrent, 1))
                {
                    mMsgId = (int)ValidationErrMsg.NEU_CURRENT_PRIMARY_COMMISSIONIONG_CHECK;
                }
                else
                {
                    mMsgId = 0;
                }
            }
            else
            {
                // An invalid or non-positive value returns a code from
                // ConstantDeclaration.ResultCodes rather than from ValidationErrMsg.
                mMsgId = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTMAX;
            }

            return mMsgId;
        } 

        /// <summary>
        /// Method to Validate Only Numeric Input 
        /// </summary>
        /// <param name="TextValue"></param>
        /// <returns></returns>
        private bool IsValidInput(string TextValue)
        {
            // The pattern allows an empty string and any mix of digits, dots and commas, such as
            // 1,2.3; a minus sign or an exponent fails.
            if (Regex.IsMatch(TextValue, @"^[.,0-9]*$"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Converts an entry to a number; empty or non-numeric text gives 0.
        /// </summary>
        private static double ParseEntry(string AValue)
        {
            double mValue;
            // TryParse uses the current culture's number format, so the accepted decimal separator
            // depends on the machine.
            return double.TryParse(AValue, out mValue) ? mValue : 0;
        }
        #endregion
    }
}
