/*
 * Validates load-survey channel selections, returning 0 when a configuration passes or a
 * ConstantDeclaration result code when it does not. The online check dispatches on the master
 * config's meter vendor type. Four vendor types use the logger-wise overload, which first rejects
 * a duplicate logger parameter and then totals the selected channels across the logger lists. Any
 * other type uses the simpler overload, which counts logger 1's selected energy and instant
 * parameters. The offline check walks every logger of a Cfg_LoadSurveyData and applies
 * status-flag, empty and minimum-channel rules. Each method catches exceptions, logs them and
 * returns the code set so far.
 */
using System;
using System.Linq;
using IxmeLio.Interface;
using Spark.Extensions;
using VelriNex;
using ZalviLin;
using PririNo;
using VelriNex.ConfigurationData;
using ConfigurationData = VelriNex.ConfigurationData;
using CommonClass = VelriNex.CommonClass;

namespace IxmeLio.Sections.FieldValidation
{
    /// <summary>
    /// Keeps no fields; every check reads only its arguments.
    /// </summary>
    public class ValidateLoadSurvey : IValidateSections
    {
        #region IValidateSections Members

        /// <summary>
        /// Routes by AObjCfgData.FObjMasterConfig.DLMSMeterType; if the dispatch throws, the result
        /// stays 0 because the catch only logs.
        /// </summary>
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int lResultCode = 0;
            try
            {
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case (short)VendorType.General:
                    case (short)VendorType.Apar:
                    case (short)VendorType.Genus:
                    case (short)VendorType.L_T:
                        {
                            // These vendors validate per logger, using the logger number currently
                            // held in FObjLoadSurveyData.FLoggerNo and passing Obj through as its
                            // generic type.
                            lResultCode = GetParameterResultCode(Obj, AObjCfgData, AObjCfgData.FObjLoadSurveyData.FLoggerNo);
                            break;
                        }
                    default:
                        {
                            // Any other vendor value needs Obj to be a Cfg_Parameters; with the as
                            // cast, an object of another type arrives as null, and the exception
                            // it causes is caught in the callee, giving 0.
                            lResultCode = GetParameterResultCode(Obj as ConfigurationData.Cfg_Parameters, AObjCfgData);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateLoadSurvey", "GetOnlineValidationCode :" + ex.Message);
            }
            return lResultCode;
        }
        /// <summary>
        /// Checks only when the parameter being edited is selected, and always against logger 1's
        /// lists whatever logger is in use.
        /// </summary>
        private int GetParameterResultCode(Cfg_Parameters Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int lResultCode = 0;
            try
            {
                if (Obj.FIsSelected)
                {
                    lResultCode = 0;

                    // Deferred LINQ query over logger 1's selected energy parameters; it runs when
                    // it is counted below.
                    var lSelectedEnergyParam =
                            from row in AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo1].FObjListEnergyParam
                            where row.FIsSelected == true
                            select row;

                    var lSelectedInstParam =
                       from row in AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo1].FObjListInstParam
                       where row.FIsSelected == true
                       select row;

                    var lSelectedParamCount = lSelectedEnergyParam.AsEnumerable().ToList().Count + lSelectedInstParam.AsEnumerable().ToList().Count;

                    // The comparison is strictly greater-than, so reaching FMax exactly passes:
                    // with FMax 16, 10 energy plus 6 instant is 16 and passes, while 10 plus 7
                    // gives RC_LOADSURVEYMAXIMUMCHANNEL.
                    if (lSelectedParamCount > AObjCfgData.FObjLoadSurveyData.ObjSelEnergyChanLimits.FMax)
                    {
                        lResultCode = (int)ConstantDeclaration.ResultCodes.RC_LOADSURVEYMAXIMUMCHANNEL;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateLoadSurvey", "GetParameterResultCode :" + ex.Message);
            }
            return lResultCode;
        }
        /// <summary>
        /// Works in two stages: a duplicate check for a ValidateLoggerParameter being added, then a
        /// channel-count limit check. The limit check runs only if the load survey is not flagged
        /// as updated and no duplicate was found.
        /// </summary>
        private int GetParameterResultCode<T>(T AObj, Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            int lResultCode = 0;
            int lSelectedParamCount = 0;
            int lSelectedParamTotalCount = 0;
            int lSelectedParamTotalCount1 = 0;
            int lSelectedParamTotalCount2 = 0;
            
            try
            {
                lSelectedParamCount = 0;
                lSelectedParamTotalCount = 0;
                lSelectedParamTotalCount1 = 0;
                lSelectedParamTotalCount2 = 0;

                // The type test uses the simple type name, so only an object whose runtime class
                // is named ValidateLoggerParameter enters the duplicate check; anything else
                // leaves every count at 0.
                if (AObj.GetType().Name == "ValidateLoggerParameter")
                {
                    switch ((AObj as CommonClass.ValidateLoggerParameter).FCollectionNo)
                    {
                        // Collection1 searches the logger's instant-parameter list; a match needs
                        // the name, phase type and instant type to be equal ignoring case, and the
                        // existing entry to be selected.
                        case (int)DCUSettings.BlockRead.Collection1:
                            {
                                var lSelectedParam =
                                    from obj in AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParamLogger
                                    where (obj.FParameterName.ToUpper().Equals((AObj as CommonClass.ValidateLoggerParameter).FParameterName.ToUpper()) &&
                                    obj.FPhaseType.ToUpper().Equals((AObj as CommonClass.ValidateLoggerParameter).FPhaseType.ToUpper()) &&
                                    obj.FInstantType.ToUpper().Equals((AObj as CommonClass.ValidateLoggerParameter).FInstantType.ToUpper()) && obj.FIsSelected)
                                    select obj;
                                lSelectedParamCount = lSelectedParam.AsEnumerable().ToList().Count;
                                break;
                            }
                        // Collection2 searches the individual-harmonics list and also requires the
                        // same harmonic number; any other collection number skips the search and
                        // leaves the count at 0.
                        case (int)DCUSettings.BlockRead.Collection2:
                            {
                                var lSelectedParam =
                                    from obj in AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger
                                    where (obj.FParameterName.ToUpper().Equals((AObj as CommonClass.ValidateLoggerParameter).FParameterName.ToUpper()) &&
                                    obj.FPhaseType.ToUpper().Equals((AObj as CommonClass.ValidateLoggerParameter).FPhaseType.ToUpper()) &&
                                    obj.FInstantType.ToUpper().Equals((AObj as CommonClass.ValidateLoggerParameter).FInstantType.ToUpper()) && obj.FHarmonicNo == (AObj as CommonClass.ValidateLoggerParameter).FHarmonicNo && obj.FIsSelected)
                                    select obj;
                                lSelectedParamCount = lSelectedParam.AsEnumerable().ToList().Count;
                                break;
                            }
                    }
                    // One selected match is enough to report a duplicate.
                    if (lSelectedParamCount > 0)
                    {
                        lResultCode = (int)ConstantDeclaration.ResultCodes.RC_LOGGER_DUPLICATEPARAM;
                    }
                    // Counts the candidate parameter itself as one channel, so the limits below
                    // include it on top of what is already selected.
                    lSelectedParamTotalCount++;
                }
                // The limit check is skipped when a duplicate was already reported or when
                // FIsUpdated is true.
                if (AObjCfgData.FObjLoadSurveyData.FIsUpdated == false && lResultCode == 0)
                {
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (short)VendorType.L_T)
                    {
                        #region L&T Meter
                        // For logger 2, the candidate's one channel moves to logger 2's tally, so
                        // logger 1's tally starts at 0.
                        if (ALoggerNo == (int)LoggerNo.LoggerNo2)
                        {
                            lSelectedParamTotalCount2 = lSelectedParamTotalCount;
                            lSelectedParamTotalCount = 0;
                        }
                        // lSelectedParamCount and lSelectedParamTotalCount hold logger 1's energy
                        // and logger-list totals; lSelectedParamTotalCount1 and
                        // lSelectedParamTotalCount2 hold logger 2's.
                        lSelectedParamCount = ConfigurationUtility.GetSelectedParameterCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo1].FObjListEnergyParam);
                        lSelectedParamTotalCount += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo1].FObjListInstParamLogger);
                        lSelectedParamTotalCount += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo1].FObjListNonElecParamLogger);
                        lSelectedParamTotalCount += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo1].FObjListIndvHarmonicsLogger);

                        lSelectedParamTotalCount1 = ConfigurationUtility.GetSelectedParameterCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo2].FObjListEnergyParam);
                        lSelectedParamTotalCount2 += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo2].FObjListInstParamLogger);
                        lSelectedParamTotalCount2 += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo2].FObjListNonElecParamLogger);
                        lSelectedParamTotalCount2 += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[(int)LoggerNo.LoggerNo2].FObjListIndvHarmonicsLogger);


                        // The combined limit of 150 is checked first, then the limit of 100 for
                        // whichever logger is being validated. Example: logger 1 has 20 energy and
                        // 40 logger channels, logger 2 has 10 energy and 85 logger channels, and a
                        // new logger 2 parameter is added; logger 2's tally becomes 1 plus 85, so
                        // 20 + 40 + 10 + 86 = 156, which exceeds 150.
                        if (lSelectedParamCount + lSelectedParamTotalCount + lSelectedParamTotalCount1 + lSelectedParamTotalCount2 > 150)
                        {
                            lResultCode = (int)ConstantDeclaration.ResultCodes.RC_LOADSURVEYMAXIMUMCHANNEL;
                        }
                        else if (lSelectedParamTotalCount1 + lSelectedParamTotalCount2 > 100 && ALoggerNo == (int)LoggerNo.LoggerNo2)
                        {
                            // Reached when the combined total is within 150 but logger 2's energy
                            // and logger channels together exceed 100 while logger 2 is being
                            // validated, e.g. 10 + 91 = 101.
                            lResultCode = (int)ConstantDeclaration.ResultCodes.RC_LOADSURVEYMAXIMUMCHANNEL;

                        }
                        else if (lSelectedParamCount + lSelectedParamTotalCount > 100 && ALoggerNo == (int)LoggerNo.LoggerNo1)
                        {
                            // The same limit of 100 applies to logger 1's own total, but only
                            // while logger 1 is being validated.
                            lResultCode = (int)ConstantDeclaration.ResultCodes.RC_LOADSURVEYMAXIMUMCHANNEL;
                        }
                        #endregion
                    }
                    else
                    {
                        // Other vendors check only the logger being validated, against
                        // ObjSelInstParametersLimits.FMax rather than a fixed number; e.g. the
                        // candidate's 1 plus 5 energy plus 30 logger channels is 36, which fails
                        // only if FMax is below 36.
                        lSelectedParamCount = ConfigurationUtility.GetSelectedParameterCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam);
                        lSelectedParamTotalCount += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParamLogger);
                        lSelectedParamTotalCount += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListNonElecParamLogger);
                        lSelectedParamTotalCount += ConfigurationUtility.GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger);


                        if (lSelectedParamCount + lSelectedParamTotalCount > AObjCfgData.FObjLoadSurveyData.ObjSelInstParametersLimits.FMax)
                        {
                            lResultCode = (int)ConstantDeclaration.ResultCodes.RC_LOADSURVEYMAXIMUMCHANNEL;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A thrown exception returns whatever code was set before it, so a duplicate found
                // earlier is still reported.
                Logger.Log("ValidateLoadSurvey", "GetOnlineValidationCodeLoggerWise :" + ex.Message);
            }
            return lResultCode;
        }

        /// <summary>
        /// Obj must be a Cfg_LoadSurveyData; the three checks run in order, and the first code set
        /// is kept.
        /// </summary>
        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int lResultCode = 0;
            try
            {
                int lSelectedParamCount = 0, lSelectedParam = 0, lPreviousParamCount = 0;
                // Each logger is fetched by the loop index, so dicLoggerData keys must run from 1
                // to its Count.
                for (int ALoggerCount = 1; ALoggerCount <= (Obj as ConfigurationData.Cfg_LoadSurveyData).dicLoggerData.Count; ALoggerCount++)
                {
                    // lSelectedParamCount is a running total across all loggers and is never reset
                    // per logger.
                    lSelectedParamCount += ConfigurationUtility.GetSelectedParameterCount((Obj as ConfigurationData.Cfg_LoadSurveyData).dicLoggerData[ALoggerCount].FObjListInstParam);
                    lSelectedParamCount += ConfigurationUtility.GetSelectedParameterCount((Obj as ConfigurationData.Cfg_LoadSurveyData).dicLoggerData[ALoggerCount].FObjListEnergyParam);

                    // Set when this logger has a selected energy parameter whose name contains
                    // STATUS FLAG, ignoring case; a null energy list leaves it false.
                    bool lStatusFlag = false;
                    if ((Obj as ConfigurationData.Cfg_LoadSurveyData).dicLoggerData[ALoggerCount].FObjListEnergyParam != null)
                    {
                        lStatusFlag = (Obj as ConfigurationData.Cfg_LoadSurveyData).dicLoggerData[ALoggerCount].FObjListEnergyParam.Where(m => m.FParameterName.ToUpper().Contains("STATUS FLAG") && m.FIsSelected == true).Any();
                    }
                    lSelectedParamCount += ConfigurationUtility.GetLoggerWiseParamCount((Obj as ConfigurationData.Cfg_LoadSurveyData).dicLoggerData[ALoggerCount].FObjListInstParamLogger);
                    lSelectedParamCount += ConfigurationUtility.GetLoggerWiseParamCount((Obj as ConfigurationData.Cfg_LoadSurveyData).dicLoggerData[ALoggerCount].FObjListNonElecParamLogger);
                    lSelectedParamCount += ConfigurationUtility.GetLoggerWiseParamCount((Obj as ConfigurationData.Cfg_LoadSurveyData).dicLoggerData[ALoggerCount].FObjListIndvHarmonicsLogger);

                    // This gives the logger's own share of the running total.
                    lSelectedParam = lSelectedParamCount - lPreviousParamCount;
                    lPreviousParamCount = lSelectedParamCount;
                    // A logger whose only selected channel is the status flag is rejected, and the
                    // loop stops. Example: logger 1 has 5 channels and logger 2 only the status
                    // flag; the running totals 5 then 6 give logger 2 a share of 1.
                    if (lStatusFlag)
                    {
                        if (lSelectedParam == 1)
                        {
                            lResultCode = (int)ConstantDeclaration.ResultCodes.RC_LOAD_SURVERY_ONLY_STATUS_FLAG_CHECKED;
                            break;
                        }
                    }
                }

                // No channel was selected in any logger; this cannot follow the status-flag break,
                // which implies at least one channel.
                if (lSelectedParamCount == 0)
                {
                    lResultCode = (int)ConstantDeclaration.ResultCodes.RC_OFLMININSTPARAM;
                }
                // The minimum is read from FObjMinLSParameter.FMax; the lResultCode guard keeps an
                // earlier code from being replaced.
                if (lResultCode == 0 && lSelectedParamCount < (Obj as ConfigurationData.Cfg_LoadSurveyData).FObjMinLSParameter.FMax)
                {
                    lResultCode = (int)ConstantDeclaration.ResultCodes.RC_OFLMININSURVEYCHANNEL;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateLoadSurvey", "GetOffLineValidationCode :" + ex.Message);
            }
            return lResultCode;
        }
        #endregion
    }
}
