/*
 * Validates factory miscellaneous options entered online: either a CLEM variable file choice or a
 * numeric option value. GetOnlineValidationCode reads FOptionId from a ValidateSingleParameter and
 * routes the request to the CLEM file check or to the limit check. Each check returns a
 * ValidationErrMsg message id. The limit check reads the factory miscellaneous rows, the load
 * survey settings and the meter type from the configuration data. The CLEM check reads only the
 * file system and the program name string. Offline validation has nothing to check, and each
 * method logs any exception and returns the code held at that moment.
 */
#region "============================================ Standard ============================================"

using System;
using System.Linq;

#endregion "============================================ Standard ============================================"

#region "============================================ Application ============================================"

using IxmeLio.Interface;
using VelriNex;
using VelriNex.CommonClass;
using Spark.Extensions;
using VelriNex.FactoryConfig;
using PririNo;
using VelriNex.Constants;
using ObteVan;
using ZalviLin;

#endregion

namespace IxmeLio.Sections.FCTValidation
{
    public class ValidateFactoryMiscOptions : IValidateSections
    {

        #region "Private Function"
        /// <summary>
        /// Gets the existence of the Clem File and Validate CLEM compatibility  
        /// with the program
        /// </summary>
        /// <param name="AClemVarFilePath">Reads Clem File Path</param>
        /// <param name="AProgramName">Reads Program Compatable Values</param>
        /// <returns>Returns either 0 (success) or integer value of message id on failure</returns>
        public int GetExistenceOfClemObjectFileandValidateCompatabilityOfClem(string AClemVarFilePath, string AProgramName)
        {
            int mMsgId = 0;
            try
            {
                // Only files whose extension begins with .V, in any case, are accepted. Any other
                // extension, including none, gives FCT_CLEM_VFILE_INCOMPATABLE. A null path makes
                // ToUpper throw, and the catch then returns 0.
                if (System.IO.Path.GetExtension(AClemVarFilePath).ToUpper().StartsWith(".V"))
                {
                    string mFileExt = System.IO.Path.GetExtension(AClemVarFilePath);
                    string mJFile = "";

                    // The companion file keeps the same name with the leading .V swapped for .J,
                    // so a path ending in .V12 is looked up with .J12. The extension is
                    // upper-cased first, so the replaced text is in capitals.
                    mJFile = mFileExt.ToUpper().Replace(".V", ".J");

                    if (System.IO.File.Exists(System.IO.Path.ChangeExtension(AClemVarFilePath, mJFile)))
                    {
                        mMsgId = ValidationErrMsg.FCT_CLEM_JFILE_SUCCESS;
                    }
                    else
                    {
                        mMsgId = ValidationErrMsg.FCT_CLEM_JFILE_EXIST;
                    }
                    // The name check runs only when the .J file exists; a missing file ends with
                    // FCT_CLEM_JFILE_EXIST.
                    if (mMsgId == ValidationErrMsg.FCT_CLEM_JFILE_SUCCESS)
                    {
                        // AProgramName is a comma list, and the file name without extension must
                        // equal one entry, ignoring case but not spaces around it. Each entry that
                        // does not match sets the unsupported code, so after the loop the code is
                        // success only if some entry matched.
                        string[] mArrayofWords = AProgramName.Split(',');
                        string mWord = "";
                        for (int mIdx = 0; mIdx < mArrayofWords.Length; mIdx++)
                        {
                            mWord = mArrayofWords[mIdx];
                            if (System.IO.Path.GetFileNameWithoutExtension(AClemVarFilePath).ToUpper() == mWord.ToUpper())
                            {
                                mMsgId = ValidationErrMsg.FCT_CLEM_JFILE_SUCCESS;
                                break;
                            }
                            mMsgId = ValidationErrMsg.FCT_CLEM_JFILE_UNSUPORTED_UPDTD_CLEM;
                        }
                        //Code for firmware filename validation includes firmware version at the end of the file using Clem header information
                        //CL0K!3.J-Ver005--> Version Number Should be present at the end of the header  
                        //HP03C1.V--> Version Number Should be present at the end of the header  although the binary file for this could be HP03F1.V 
                        if (mMsgId != ValidationErrMsg.FCT_CLEM_JFILE_SUCCESS)
                        {
                            // When no plain name matched, a name is rebuilt from the first four
                            // characters of the file name, then -Ver, then the version read from
                            // the CLEM file padded to three digits. For a file ABCDEF.V1 with
                            // version 5 this gives ABCD-Ver005. A file name shorter than four
                            // characters makes Substring throw, and the catch returns the
                            // unsupported code already set.
                            ulong mVersion = CommonLibrary.ExtractVarValueFromClemFile(FactoryModeConstants._VERSIONNUMBER, AClemVarFilePath);
                            string mExtractedWord = System.IO.Path.GetFileNameWithoutExtension(AClemVarFilePath).Substring(0, 4) + "-Ver" + string.Format("{0:000}", mVersion);
                            // AProgramName must contain a hyphen. The part from the first hyphen
                            // on is the suffix, and the part before it is the comma list of names.
                            // With ABCD,WXYZ-Ver005 the suffix is -VER005, and ABCD plus the
                            // suffix equals ABCD-VER005, so the check succeeds. Without a hyphen,
                            // IndexOf gives -1, Substring throws, and the catch returns the
                            // unsupported code.
                            string mSIMType = AProgramName.ToUpper().Substring(AProgramName.IndexOf("-")).Trim();
                            string[] mprogNames = AProgramName.ToUpper().Substring(0, AProgramName.IndexOf("-")).Split(',');
                            foreach (string pName in mprogNames)
                            {
                                if ((pName.ToUpper().Trim() + (mSIMType)).Equals(mExtractedWord.ToUpper().Trim()))
                                {
                                    mMsgId = ValidationErrMsg.FCT_CLEM_JFILE_SUCCESS;
                                    break;
                                }
                                else
                                {
                                    mMsgId = ValidationErrMsg.FCT_CLEM_JFILE_UNSUPORTED_UPDTD_CLEM;
                                }
                            }
                        }

                    }
                }
                else
                {
                    mMsgId = ValidationErrMsg.FCT_CLEM_VFILE_INCOMPATABLE;
                }
                return mMsgId;

            }
            catch (Exception ex)
            {
                // The method returns whatever code was set before the exception, or 0 if none had
                // been assigned yet.
                Logger.Log("ValidateFactoryMiscOptions", "GetExistenceOfClemObjectFileandValidateCompatabilityOfClem :" + ex.Message);
            }
            return mMsgId;
        }


        /// <summary>
        /// To Get the Miscellanous limit based on given input
        /// </summary>
        /// <param name="AObjVSP">Reads ValidateSingleParam</param>
        /// <param name="AObjCfgData">Reads Configuration Data</param>
        /// <returns></returns>
        public int GetMiscellanousOptionLimit(ValidateSingleParameter AObjVSP, Cfg_ConfigurationData AObjCfgData)
        {
            // Checks run in this order: number parse, maximum, LSPA against message duration, load
            // survey days, minimum, resolution. The maximum check only records its code, so an
            // LSPA/MSGDUR conflict found next replaces it. The load survey, minimum and resolution
            // checks run only while mMsgId is still DEFAULT.
            int mMsgId = ValidationErrMsg.DEFAULT;
            try
            {
                double AMLDDetectionPeriod = 0;
                // The entered value arrives in FParameterName and is parsed with the current
                // culture; text that is not a number stops here.
                if (!double.TryParse(AObjVSP.FParameterName, out AMLDDetectionPeriod))
                {
                    mMsgId = ValidationErrMsg.INVALID_CHARACTER_ENTERED;
                    return mMsgId;
                }
                // The row whose FMiscOptionID equals FKeyValue supplies the limits. First throws
                // when no row matches, and the catch then returns DEFAULT.
                Cfg_FactoryMiscellaneous mObjFactoryMiscObj = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == AObjVSP.FKeyValue).AsEnumerable().First();
                //Check for max limit
                if (AMLDDetectionPeriod > mObjFactoryMiscObj.FMaxValue)
                {
                    mMsgId = ValidationErrMsg.FACTORYMISC_MAX_LIMIT;
                }
                // An entered LSPA is checked against the stored MSGDUR value and returns at once
                // on conflict. With MSGDUR 10, an LSPA of 8 is rejected and 10 is accepted.
                if (AObjVSP.FKeyValue == ValidationConstants.LSPA_ID)
                {
                    Cfg_FactoryMiscellaneous messageDuration = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == ValidationConstants.MSGDUR_ID).AsEnumerable().First();
                    if (messageDuration != null && AMLDDetectionPeriod < messageDuration.FValue)
                    {
                        return ValidationErrMsg.FACTORYMISC_LSPA_SHOULD_BE_GT_MSGDUR;
                    }
                }
                // An entered MSGDUR is checked the other way, against the stored LSPA value.
                // Together the two checks keep LSPA at or above MSGDUR whichever one is edited.
                if (AObjVSP.FKeyValue == ValidationConstants.MSGDUR_ID)
                {
                    Cfg_FactoryMiscellaneous mObjsubFactoryMiscObj = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == ValidationConstants.LSPA_ID).AsEnumerable().First();
                    if (mObjsubFactoryMiscObj != null)
                    {
                        if (mObjsubFactoryMiscObj.FValue < AMLDDetectionPeriod)
                        {
                            return ValidationErrMsg.FACTORYMISC_LSPA_SHOULD_BE_GT_MSGDUR;
                        }
                    }

                }
                if (AObjVSP.FKeyValue == ValidationConstants.LSLGIPA_ID
                    || AObjVSP.FKeyValue == ValidationConstants.LSIPIPA_ID)
                {
                    // This block is skipped when the maximum check has already failed, so that
                    // code is returned instead.
                    if (mMsgId == ValidationErrMsg.DEFAULT)
                    {
                        int mLoadSurveyConfigId = 1;
                        int LSParamDayskeyValue = 0;
                        // Each of the two options selects its own load survey configuration and
                        // the id of the row holding its own minimum.
                        switch (AObjVSP.FKeyValue)
                        {

                            case ValidationConstants.LSLGIPA_ID:
                                mLoadSurveyConfigId = ValidationConstants.LOADSURVEY_CONFIGID;
                                LSParamDayskeyValue = ValidationConstants.LSLGIPA_LIMIT_ID;
                                break;
                            case ValidationConstants.LSIPIPA_ID:
                                mLoadSurveyConfigId = ValidationConstants.LOADSURVEY_INST_CONFIGID;
                                LSParamDayskeyValue = ValidationConstants.LSIPIPA_LIMIT_ID;
                                break;
                            default:
                                //Nothing to do
                                break;
                        }

                        // The value may not exceed the day count returned for that load survey
                        // configuration; a value above it returns at once.
                        double mLoadSurveyDays = ConfigurationUtility.GetLoadSurveyDays(AObjCfgData, mLoadSurveyConfigId, 1);
                        if (AMLDDetectionPeriod > mLoadSurveyDays)
                        {
                            return ValidationErrMsg.FACTORYMISC_MAX_LIMIT;
                        }
                        int meterType = AObjCfgData.FObjMasterConfig.DLMSMeterType;
                        // The extra minimum applies only to SLPV3 and MT850 meters. The value is
                        // passed through GetLoadSurveyParameterDays and converted to int by
                        // Convert.ToInt32. The result is then compared with FMinValue of the limit
                        // row chosen above.
                        if (meterType == (int)METERTYPE.SLPV3 || meterType == (int)METERTYPE.MT850)
                        {
                            var LSIPIPALimit = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == LSParamDayskeyValue).AsEnumerable().First();
                            if (Convert.ToInt32(ConfigurationUtility.GetLoadSurveyParameterDays(AObjCfgData, mLoadSurveyConfigId, Convert.ToDouble(AObjVSP.FParameterName))) < LSIPIPALimit.FMinValue)
                            {
                                mMsgId = ValidationErrMsg.FACTORYMISC_MIN_LIMIT;
                            }

                        }
                    }


                }
                // The general minimum uses the row's FMinValue and runs only if no earlier check
                // set a code.
                if (mMsgId == ValidationErrMsg.DEFAULT
                    && AMLDDetectionPeriod < mObjFactoryMiscObj.FMinValue)
                {
                    mMsgId = ValidationErrMsg.FACTORYMISC_MIN_LIMIT;
                }

                // The value must be a whole multiple of the resolution, e.g. 2.5 with resolution
                // 0.5 gives 5 and passes, but 2.3 fails. A resolution of 0 gives Infinity or NaN,
                // and the quotient is then not a whole number, so the check fails.
                if (mMsgId == ValidationErrMsg.DEFAULT
                    && !(Math.Abs(AMLDDetectionPeriod / mObjFactoryMiscObj.FResolution - Math.Round(AMLDDetectionPeriod / mObjFactoryMiscObj.FResolution)) <= 1e-6))
                {
                    mMsgId = ValidationErrMsg.FACTORYMISC_TEST_RESOLUTION;
                }

            }
            catch (Exception ex)
            {
                // A missing configuration row, or any other exception, is logged, and the code set
                // so far is returned.
                Logger.Log("ValidateFactoryMiscOptions", "GetMiscellanousOptionLimit :" + ex.Message);
            }
            return mMsgId;
        }




        #endregion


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
                // Obj must be a ValidateSingleParameter. Any other type gives null, the member
                // access throws, and the catch returns DEFAULT. Option ids other than the two
                // handled here also leave DEFAULT.
                switch ((Obj as ValidateSingleParameter).FOptionId)
                {
                    case (int)FactoryMiscCodes.MISCELLANEOUS_OPTION_CLEM:
                        // For the CLEM option, FParameterName holds the file path and
                        // FProgrameName holds the list of allowed program names.
                        mMsgId = GetExistenceOfClemObjectFileandValidateCompatabilityOfClem((Obj as ValidateSingleParameter).FParameterName, (Obj as ValidateSingleParameter).FProgrameName);
                        break;
                    case (int)FactoryMiscCodes.MISCELLANEOUS_OPTION_LIMIT:
                        mMsgId = GetMiscellanousOptionLimit((Obj as ValidateSingleParameter), AObjCfgData);
                        break;
                    default:
                        //Nothing to do
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateFactoryMiscOptions", "GetOnlineValidationCode :" + ex.Message);
            }
            return mMsgId;
        }

        int IxmeLio.Interface.IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            // No offline checks exist for these options, so every object passes.
            return ValidationErrMsg.DEFAULT;
        }

        #region Private Methods

        /// <summary>
        /// Counts the selected energy and instantaneous parameters of logger entry 1. It stores the
        /// total in FSelNoOfParameters and returns that same total.
        /// </summary>
        private int GetSelNoOfParameters(Cfg_ConfigurationData AObjCfgData)
        {
            var enrgList = AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam.Where(row => row.FIsSelected == true);
            var instList = AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam.Where(row => row.FIsSelected == true);

            AObjCfgData.FObjLoadSurveyData.FSelNoOfParameters = enrgList.AsEnumerable().ToList().Count + instList.AsEnumerable().ToList().Count;
            return AObjCfgData.FObjLoadSurveyData.FSelNoOfParameters;
        }


        #endregion
    }

}
