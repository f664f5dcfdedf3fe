/*
 * Validates the IEEE 519 settings: the Isc value, the IL value and the selected week day. Offline
 * validation checks the whole stored section, and only when it is enabled. Online validation
 * checks a single edited value chosen by FOptionId: 1 for Isc and 2 for IL. Both paths share
 * ValidateIsc and ValidateIL, which compare against inclusive min/max limits held in the same
 * configuration. Both log exceptions and return the code held at that moment.
 */
#region "============================================ Standard ============================================"

using System;
using System.Linq;

#endregion "============================================ Standard ============================================"

#region "============================================ Application ============================================"

using IxmeLio.Interface;
using ObteVan;
using VelriNex;
using VelriNex.CommonClass;
using VelriNex.ConfigurationData;
using PririNo;
using System.Globalization;
using Spark.Extensions;
using ZalviLin;

#endregion

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateIEEE519 : IValidateSections
    {


        #region "============================================ Interface Methods To Validate Test Data  ============================================"

        /// <summary>
        /// Validating Test Data for Offline Execution
        /// </summary>
        /// <typeparam name="T">Generic Type</typeparam>
        /// <param name="Obj">Selected Object</param>
        /// <returns>Returns either 0 (success) or integer value of message id on failure</returns>
        int IxmeLio.Interface.IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            Cfg_ConfigurationData AObjCfgData = (Obj as Cfg_ConfigurationData);
            int mMsgId = ValidationErrMsg.DEFAULT;
            try
            {
                // Nothing is checked while IEEE 519 is disabled. Otherwise the checks run week
                // day, then Isc, then IL, and the first failure is returned.
                if (AObjCfgData.FObjIEEE519Data.FIsIEEE519_Enable == true)
                {
                    float mIscValue = 0, mILValue = 0;
                    // The first week day with IsSelected equal to 1 is used. If none is selected,
                    // or its WeekDayCode is negative, the result is IEEE519_WEEKDAY.
                    PQWeekDay mIsEnable = AObjCfgData.FObjIEEE519Data.FObjPQWeekDay.Where(x => x.IsSelected == 1).FirstOrDefault();
                    if (mIsEnable == null || mIsEnable.WeekDayCode < 0)
                    {
                        mMsgId = ValidationErrMsg.IEEE519_WEEKDAY;
                        return mMsgId;
                    }

                    mIscValue = Convert.ToSingle(AObjCfgData.FObjIEEE519Data.FIsc);
                    // Zero is rejected on its own, even when the configured range would allow it;
                    // any other value must lie within FIscLimit.
                    if (mIscValue == 0 || ValidateIsc(AObjCfgData, mIscValue) == false)
                    {
                        mMsgId = ValidationErrMsg.IEEE519_ISC_LIMIT_RANGE;
                        return mMsgId;
                    }

                    mILValue = Convert.ToSingle(AObjCfgData.FObjIEEE519Data.FIL);
                    // IL follows the same rule as Isc: zero is rejected first, then the value must
                    // lie within FILLimit.
                    if (mILValue == 0 || ValidateIL(AObjCfgData, mILValue) == false)
                    {
                        mMsgId = ValidationErrMsg.IEEE519_IL_LIMIT_RANGE;
                        return mMsgId;
                    }

                }
            }
            catch (Exception ex)
            {
                // If Obj is not configuration data, AObjCfgData is null and the first access
                // throws. DEFAULT is then returned after logging.
                Logger.Log("ValidateIEEE519", "GetOffLineValidationCode :" + ex.Message);
            }
            return mMsgId;
        }


        /// <summary>
        /// Validating Test Data for Online Execution
        /// </summary>
        /// <typeparam name="T">Generic Type</typeparam>
        /// <param name="Obj">Selected Object</param>
        /// <returns>Returns either 0 (success) or integer value of message id on failure</returns>
        int IxmeLio.Interface.IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int mMsgId = ValidationErrMsg.DEFAULT;
            try
            {
                int mOptionID = ((Obj as ValidateSingleParameter).FOptionId);

                switch (mOptionID)
                {
                    case 1:
                        // The error code is set before parsing, so that if Convert.ToSingle throws
                        // on bad text, the catch returns IEEE519_ISC_LIMIT_RANGE rather than
                        // DEFAULT.
                        mMsgId = ValidationErrMsg.IEEE519_ISC_LIMIT_RANGE;
                        // Parsing uses the invariant culture, so the decimal separator is always a
                        // dot and 12.5 reads as 12.5 on any machine.
                        float mIscValue = Convert.ToSingle((Obj as ValidateSingleParameter).FUpdateVal, CultureInfo.InvariantCulture.NumberFormat);
                        if (mIscValue == 0 || ValidateIsc(AObjCfgData, mIscValue) == false)
                        {
                            mMsgId = ValidationErrMsg.IEEE519_ISC_LIMIT_RANGE;
                        }
                        else
                        {
                            mMsgId = ValidationErrMsg.DEFAULT;
                        }
                        break;
                    case 2:
                        // The IL case is set up the same way: the error code is preset so that a
                        // parse failure reports IEEE519_IL_LIMIT_RANGE.
                        mMsgId = ValidationErrMsg.IEEE519_IL_LIMIT_RANGE;
                        float mILValue = Convert.ToSingle((Obj as ValidateSingleParameter).FUpdateVal, CultureInfo.InvariantCulture.NumberFormat);
                        if (mILValue == 0 || ValidateIL(AObjCfgData, mILValue) == false)
                        {
                            mMsgId = ValidationErrMsg.IEEE519_IL_LIMIT_RANGE;
                        }
                        else
                        {
                            mMsgId = ValidationErrMsg.DEFAULT;
                        }
                        break;
                    // Other option ids are not checked and give DEFAULT.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateIEEE519", "GetOnlineValidationCode :" + ex.Message);
            }
            return mMsgId;
        }

        #endregion

        #region "============================================ Supporting Members To Validate Test Data ============================================"

        /// <summary>
        /// Both bounds are inclusive: with FMin 1 and FMax 100, a value of 100 passes and 100.5
        /// fails.
        /// </summary>
        private bool ValidateIsc(Cfg_ConfigurationData AObjCfgData, float aIsc)
        {
            if (aIsc < AObjCfgData.FObjIEEE519Data.FIscLimit.FMin || aIsc > AObjCfgData.FObjIEEE519Data.FIscLimit.FMax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This uses the same inclusive test against FILLimit.
        /// </summary>
        private bool ValidateIL(Cfg_ConfigurationData AObjCfgData, float aIL)
        {
            if (aIL < AObjCfgData.FObjIEEE519Data.FILLimit.FMin || aIL > AObjCfgData.FObjIEEE519Data.FILLimit.FMax)
            {
                return false;
            }

            return true;
        }
        #endregion "============================================ Supporting Members To Validate Test Data ============================================"
    }
}
