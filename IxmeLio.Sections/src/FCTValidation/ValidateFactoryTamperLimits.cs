/*
 * Validates factory tamper limit entries for a chosen tamper and option. Offline, it checks that
 * MT850 configurations carry a tamper table. The online path parses the proposed value, finds the
 * limit option in one of two tamper tables according to meter type, and applies maximum, minimum
 * and resolution checks in that order. The first failure decides the result. Neither method
 * catches exceptions, so a missing tamper or option row reaches the caller.
 */
#region "============================================ Standard ============================================"

using System;
using System.Linq;

#endregion "============================================ Standard ============================================"

#region "============================================ Application ============================================"

using IxmeLio.Interface;
using VelriNex;
using VelriNex.CommonClass;
using VelriNex.FactoryConfig;
using Spark.Extensions;
using ZalviLin;

#endregion

namespace IxmeLio.Sections.FCTValidation
{
    public class ValidateFactoryTamperLimits : IValidateSections
    {
        #region Public Methods

        int IxmeLio.Interface.IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {


            int mMsgId = ValidationErrMsg.DEFAULT;

            double mProposedVal = 0;
            // FProposedVal is parsed with the current culture; text that is not a number gives
            // INVALID_CHARACTER_ENTERED and no limit lookup is made.
            if (!double.TryParse((Obj as ValidateObjectForFactoryLmt).FProposedVal, out mProposedVal))
            {
                mMsgId = ValidationErrMsg.INVALID_CHARACTER_ENTERED;
            }

            FactoryLimitOptions mObjFactoryLimitOption = null;
            if (mMsgId == ValidationErrMsg.DEFAULT)
            {
                // MT850 meters keep their tamper limits under FObjFactoryDataProQ, while every
                // other meter type reads FObjFactoryTamperMain. Both lookups use First, which
                // throws when the tamper id or option number is absent.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)METERTYPE.MT850)
                {
                    mObjFactoryLimitOption = AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits.Where(row => row.FTamperID == (Obj as ValidateObjectForFactoryLmt).FVTamperID).First().FObjListFactoryLimitOptions.Where(subrow => subrow.FOptionNo == (Obj as ValidateObjectForFactoryLmt).FVOptionID).AsEnumerable().First();
                }
                else
                {
                    mObjFactoryLimitOption = AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Where(row => row.FTamperID == (Obj as ValidateObjectForFactoryLmt).FVTamperID).First().FObjListFactoryLimitOptions.Where(subrow => subrow.FOptionNo == (Obj as ValidateObjectForFactoryLmt).FVOptionID).AsEnumerable().First();
                }
            }

            // Each later check runs only while mMsgId is still DEFAULT, so the first failing check
            // decides the returned code.
            if (mMsgId == ValidationErrMsg.DEFAULT
                && mProposedVal > mObjFactoryLimitOption.FMaxValue)
            {
                mMsgId = ValidationErrMsg.FACTORYMISC_MAX_LIMIT;
            }

            if (mMsgId == ValidationErrMsg.DEFAULT
                && mProposedVal < mObjFactoryLimitOption.FMinValue)
            {
                mMsgId = ValidationErrMsg.FACTORYMISC_MIN_LIMIT;
            }

            // Single-phase meters skip the resolution check. The values are cast to decimal so the
            // remainder is exact. For example, 2.5 with resolution 0.5 passes, while 2.3 leaves
            // 0.3 and fails. A resolution of 0 always fails instead of reaching the remainder.
            if (mMsgId == ValidationErrMsg.DEFAULT
                && AObjCfgData.FObjHeaderData.FFamilyTypeID != (int)MeterFamilyType.Single_Phase
                && ((decimal)mObjFactoryLimitOption.FResolutionAllowed == 0
                    || (decimal)mProposedVal % (decimal)mObjFactoryLimitOption.FResolutionAllowed != 0))
            {
                mMsgId = ValidationErrMsg.FACTORYMISC_TEST_RESOLUTION;
            }
            return mMsgId;
        }


        /// <summary>
        /// Validating Test Data for Offline Execution
        /// </summary>
        /// <typeparam name="T">Generic Type</typeparam>
        /// <param name="Obj">Selected Object</param>
        /// <returns>Returns either 0 (success) or integer value of message id on failure</returns>
        int IxmeLio.Interface.IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int mMsgId = ValidationErrMsg.DEFAULT;

            // An object that is not configuration data passes without any check.
            if ((Obj as Cfg_ConfigurationData) == null)
            {
                return ValidationErrMsg.DEFAULT;
            }

            if (((Obj as Cfg_ConfigurationData).FObjMasterConfig.DLMSMeterType) == (int)METERTYPE.MT850)
            {
                // An MT850 configuration without a tamper table under FObjFactoryDataProQ is
                // reported with FACTORYMISC_MIN_LIMIT.
                if ((Obj as Cfg_ConfigurationData).FObjFactoryDataProQ.FObjFactoryTamperMain == null)
                {
                    mMsgId = ValidationErrMsg.FACTORYMISC_MIN_LIMIT;
                    return mMsgId;
                }
            }
            else
            {
                // For SLPS & SLPV3 This Validation is Done at FCTReadConfiguration
                return ValidationErrMsg.DEFAULT;
            }

            return mMsgId;
        }

        #endregion
    }
}
