/*
 * Derives meter-configuration values from a shared Cfg_ConfigurationData object, reading and
 * writing its fields in place: LED meter constants and their unit, billing dates for each month,
 * load-survey parameter counts and storage days, a factory-mode limit check, and placeholder I/O
 * pin tables. Much of the behaviour branches on FObjMasterConfig.DLMSMeterType, which sets the row
 * capacities, the parameter counter used and whether an alarm LED table is built. The parameter
 * counters store their result in FObjLoadSurveyData.FSelNoOfParameters as well as returning it, so
 * that field holds whatever the most recent counter computed. UpdateIORecords looks up pin counts
 * before it rebuilds the record lists sized by them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriNex;
using VelriNex.FactoryConfig;
using ObteVan;
using Spark.Extensions;
using VelriNex.ConfigurationData;
using ZalviLin;

namespace PririNo
{
    public static partial class ConfigurationUtility
    {
        /// <summary>
        /// Builds a map from each flashing-rate row's FParameterCode to its meter constant and sets
        /// FMeterConstUnit as a side effect. Only rows whose FIsSecondaryConstant equals
        /// FSelectedMeterConstant are used. When the selection is 1, the constant is parsed from
        /// the row's FParameterName text. When it is 0, the constant is computed from the FACDI
        /// commissioning value. Any other selection returns an empty map with the unit left at
        /// impulse/K. Rows need distinct FParameterCode values, since Dictionary.Add throws on a
        /// duplicate key.
        /// </summary>
        public static Dictionary<int, double> GetMeterConstantValues(Cfg_ConfigurationData AObjCfgData)
        {
            List<Cfg_MetrologicalLED_ParameterDetail> lstMetrRecord;
            // Two values are pulled from FACDI by extractNibbles, one with the flag true and one
            // with false. The second, reduced by 6, becomes the power-of-ten exponent that divides
            // the result in case 0.
            int intCfgParam = ObteVan.CommonLibrary.extractNibbles(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FACDI, true);
            int intCfgParamAfterComma = ObteVan.CommonLibrary.extractNibbles(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FACDI, false) - 6;
            AObjCfgData.FObjMetrologicalLED.FMeterConstUnit = "impulse/K";
            Dictionary<int, double> dicMeterConstantValues = new Dictionary<int, double>();
            double dblMeterConstant = 0;
            lstMetrRecord = AObjCfgData.FObjMetrologicalLED.FObjListFlashingRate.AsEnumerable().Where(row => row.FIsSecondaryConstant == AObjCfgData.FObjMetrologicalLED.FSelectedMeterConstant).ToList<Cfg_MetrologicalLED_ParameterDetail>();

            switch (AObjCfgData.FObjMetrologicalLED.FSelectedMeterConstant)
            {
                case 1:
                    AObjCfgData.FObjMetrologicalLED.FMeterConstUnit = "impulse/K";
                    for (int intRow = 0; intRow < lstMetrRecord.Count; intRow++)
                    {
                        dicMeterConstantValues.Add(lstMetrRecord[intRow].FParameterCode, Convert.ToDouble(lstMetrRecord[intRow].FParameterName));
                    }
                    break;
                case 0:
                    AObjCfgData.FObjMetrologicalLED.FMeterConstUnit = "impulse/K";
                    // Each step of 3 in the exponent moves the unit up one prefix, K to M to G,
                    // and lowers the exponent to match, with G as the top. Example: exponent 6
                    // becomes 3 (impulse/M), then 0 (impulse/G), so the divisor is 1. Exponent 9
                    // stops at 3 with impulse/G and divides by 1000. A zero or negative exponent
                    // keeps impulse/K, and a negative one multiplies instead: -2 multiplies by
                    // 100.
                    if (intCfgParamAfterComma > 0)
                    {
                        intCfgParamAfterComma -= 3;
                        AObjCfgData.FObjMetrologicalLED.FMeterConstUnit = "impulse/M";
                        if (intCfgParamAfterComma > 0)
                        {
                            intCfgParamAfterComma -= 3;
                            AObjCfgData.FObjMetrologicalLED.FMeterConstUnit = "impulse/G";
                        }
                    }
                    for (int intRow = 0; intRow < lstMetrRecord.Count; intRow++)
                    {
                        // 12288 divided by FParameterCode is integer division and drops the
                        // remainder before the multiply; only the final divide by the power of ten
                        // is done in double. Example: code 1000, intCfgParam 5, exponent 0 gives
                        // 12288/1000 = 12, times 5 = 60, divided by 1 = 60.
                        dblMeterConstant = (4096 * 3) / lstMetrRecord[intRow].FParameterCode * intCfgParam / (Math.Pow(10, intCfgParamAfterComma));
                        dicMeterConstantValues.Add(lstMetrRecord[intRow].FParameterCode, dblMeterConstant);
                    }
                    break;
            }
            return dicMeterConstantValues;
        }

        /// <summary>
        /// Makes sure a billing record exists for the same day in every month of ObjNewRecord's
        /// year with ObjNewRecord's FApplyType. A missing month gets a new record carrying
        /// FApplyType and FDOWType. Existing matches only have their FDOWType overwritten.
        /// ObjNewRecord itself is changed, and its FBillDate ends on the last month processed.
        /// </summary>
        public static void UpdateBillingRecordForEveryMonth(Cfg_ConfigurationData AObjCfgData, BillingRecord ObjNewRecord)
        {
            try
            {
                for (int month = 1; month <= 12; month++)
                {
                    // The original day is reused for every month, so a day that some month lacks
                    // (for example 31 in April) makes the DateTime constructor throw. The catch
                    // below then logs and stops, and the months before it stay applied.
                    DateTime date = new DateTime(ObjNewRecord.FBillDate.Year, month, ObjNewRecord.FBillDate.Day);

                    BillingRecord ObjTempBillingRec = new BillingRecord();
                    ObjTempBillingRec.FApplyType = ObjNewRecord.FApplyType;
                    ObjTempBillingRec.FDOWType = ObjNewRecord.FDOWType;
                    ObjTempBillingRec.FBillDate = date;
                    // FBillDate is overwritten so the query below matches this month's date. Year
                    // and day are unchanged, so later iterations still build dates from the
                    // original values.
                    ObjNewRecord.FBillDate = date;

                    // Matches on calendar date and FApplyType only. The query is deferred, so it
                    // is evaluated separately by Count and by Update.
                    var linqBillDatePreset = from obj in AObjCfgData.FObjBillingDates.FObjListBillingrecord
                                             where obj.FBillDate.Date == ObjNewRecord.FBillDate.Date && obj.FApplyType == ObjNewRecord.FApplyType
                                             select obj;

                    if (linqBillDatePreset.AsEnumerable().Count() == 0)
                    {
                        AObjCfgData.FObjBillingDates.FObjListBillingrecord.Add(ObjTempBillingRec);
                        // The whole list is reordered by month and day only, ignoring the year.
                        // 1988 is a leap year, so a 29 February record can be mapped without
                        // throwing.
                        var sortBillRec = (from si in AObjCfgData.FObjBillingDates.FObjListBillingrecord
                                           orderby new DateTime(1988, si.FBillDate.Month, si.FBillDate.Day)
                                           select si).ToList();

                        // The sorted copy replaces the list object itself, so a reference to the
                        // previous list taken earlier does not see the new record.
                        AObjCfgData.FObjBillingDates.FObjListBillingrecord = (from obj in sortBillRec.AsEnumerable()
                                                                              select obj).ToList();
                    }
                    else
                    {
                        // Every matching record, including duplicates, gets the new FDOWType;
                        // their other fields keep their stored values.
                        linqBillDatePreset.AsEnumerable().Update(u => { u.FDOWType = ObjTempBillingRec.FDOWType; });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "UpdateBillingRecord :" + ex.Message);
            }
        }

        /// <summary>
        /// Counts the selected energy and instantaneous parameters of logger 1 only, stores the
        /// total in FSelNoOfParameters and returns it. Example: 3 selected energy rows and 5
        /// selected instantaneous rows give 8. It reads FObjListInstParam, not the logger-wise
        /// lists counted by GetSelNoOfParametersLoggerWise.
        /// </summary>
        public static int GetSelNoOfParameters(Cfg_ConfigurationData AObjCfgData)
        {
            var byEneryParamSelected = from row in AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam
                                       where row.FIsSelected == true
                                       select row;

            var byInstParamSelected = from row in AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam
                                      where row.FIsSelected == true
                                      select row;

            AObjCfgData.FObjLoadSurveyData.FSelNoOfParameters = byEneryParamSelected.AsEnumerable().ToList().Count + byInstParamSelected.AsEnumerable().ToList().Count;
            return AObjCfgData.FObjLoadSurveyData.FSelNoOfParameters;
        }

        /// <summary>
        /// Returns the FDayType of the last day-type record. The list needs at least one record,
        /// and the result is the largest day type only when the list is kept in ascending FDayType
        /// order.
        /// </summary>
        public static int GetMaxDayType(Cfg_ConfigurationData AObjCfgData)
        {
            return AObjCfgData.FObjStodData.FObjListDayTypeRecord[AObjCfgData.FObjStodData.FObjListDayTypeRecord.Count - 1].FDayType;
        }

        #region Factory Configuration

        /// <summary>
        /// Validates the factory value stored under _LOGGER1DAYSMISCID and returns an event code.
        /// It returns 0 when the value passes or no such record exists. Failures return
        /// FACTORYMISC_MAX_LIMIT, FACTORYMISC_MIN_LIMIT, 114 for a resolution mismatch, 259 for the
        /// meter type 2/3 rule, or -1 if anything throws. Checks run in that order and the first
        /// failure keeps its code. As side effects it recomputes the _LOGGER1PARAMDAYSMISCID value
        /// and the shared FSelNoOfParameters count.
        /// </summary>
        public static int Validatefactorydata(Cfg_ConfigurationData AObjCfgData)
        {
            int intEventCode = 0;
            double dblSetValue;
            double dblCalculatedValue;

            try
            {
                Cfg_FactoryMiscellaneous ObjGlobalBillingMonths = (from row in AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.AsEnumerable()
                                                                   where row.FMiscOptionID == FactoryModeConstants._LOGGER1DAYSMISCID
                                                                   select row).FirstOrDefault();
                if (ObjGlobalBillingMonths == null)
                    return intEventCode;

                dblSetValue = ObjGlobalBillingMonths.FValue;
                if (dblSetValue > ObjGlobalBillingMonths.FMaxValue)
                {
                    intEventCode = ValidationErrMsg.FACTORYMISC_MAX_LIMIT;
                }
                if (intEventCode == 0)
                {
                    int intNoOfParameters = 0;
                    // Storage row capacity depends on the meter type: 9600 for types 1 to 3, 10000
                    // for type 4 and 5200 otherwise. Types 1 to 4 count logger 1's parameters
                    // logger-wise.
                    double dblMaxRowsForERTM = 5200;

                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                        case 2:
                        case 3:
                            {
                                dblMaxRowsForERTM = 9600;
                                intNoOfParameters = GetSelNoOfParametersLoggerWise(AObjCfgData, 1);
                                break;
                            }
                        case 4:
                            {
                                dblMaxRowsForERTM = 10000;
                                intNoOfParameters = GetSelNoOfParametersLoggerWise(AObjCfgData, 1);
                                break;
                            }
                        default:
                            {
                                dblMaxRowsForERTM = 5200;
                                intNoOfParameters = GetSelNoOfParameters(AObjCfgData);
                                break;
                            }
                    }

                    // Rows per parameter are truncated, scaled by logger 1's FSIPSelValue and
                    // truncated again, then divided by 30 without truncation, so the limit can be
                    // fractional. Example: 5200 rows, 7 parameters and an SIP value of 1 give 742,
                    // and 742 / 30 = 24.73, so 25 fails and 24 passes.
                    double dblMaxMonths = Math.Truncate((Math.Truncate(dblMaxRowsForERTM / intNoOfParameters) * AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue)) / 30;
                    if (dblSetValue > dblMaxMonths)
                    {
                        intEventCode = ValidationErrMsg.FACTORYMISC_MAX_LIMIT;
                    }
                }
                if (intEventCode == 0 && dblSetValue < ObjGlobalBillingMonths.FMinValue)
                {
                    intEventCode = ValidationErrMsg.FACTORYMISC_MIN_LIMIT;
                }
                // The value must be a whole multiple of FResolution. Example: resolution 2 accepts
                // 22 (22/2 = 11) and rejects 21 (10.5) with code 114.
                if (intEventCode == 0 && (dblSetValue / ObjGlobalBillingMonths.FResolution) % 1 != 0)
                {
                    intEventCode = 114;
                }

                Cfg_FactoryMiscellaneous ObjBillingDaysRecord = (from row in AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.AsEnumerable()
                                                                 where row.FMiscOptionID == FactoryModeConstants._LOGGER1DAYSMISCID
                                                                 select row).First<Cfg_FactoryMiscellaneous>();

                if (ObjBillingDaysRecord.FMiscOptionID == FactoryModeConstants._LOGGER1DAYSMISCID)
                {
                    int intSelNoOfParameters = 0;

                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            {
                                intSelNoOfParameters = GetSelNoOfParametersLoggerWise(AObjCfgData, 1);
                                break;
                            }
                        default:
                            {
                                intSelNoOfParameters = GetSelNoOfParameters(AObjCfgData);
                                break;
                            }
                    }
                    // This paired record is recomputed whether or not validation has already
                    // failed. First throws if no _LOGGER1PARAMDAYSMISCID record exists, and the
                    // catch then returns -1 even if an earlier check set a code.
                    var list = (from row in AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.AsEnumerable()
                                where row.FMiscOptionID == FactoryModeConstants._LOGGER1PARAMDAYSMISCID
                                select row).First<Cfg_FactoryMiscellaneous>();
                    // Converts the days value back into a row count: parameters times days times
                    // 30, divided by FSIPSelValue and truncated. Example: 8 parameters, 600 days
                    // and an SIP value of 15 give 8 * 600 * 30 / 15 = 9600.
                    list.FValue = Math.Truncate(intSelNoOfParameters * ObjBillingDaysRecord.FValue * 30 / AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue);
                }
                if (intEventCode == 0)
                {
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 2:
                        case 3:
                            {
                                // Applies to meter types 2 and 3 only: when logger 1's
                                // FSIPSelValue is 15 or more, the value must be at least 22,
                                // otherwise code 259 is returned.
                                if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue >= 15 && dblSetValue < 22)
                                {
                                    intEventCode = 259;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as -1, replacing any code already set.
                Logger.Log("ValidateFactoryMiscOptions", "GetMiscellanousOptionLimit :" + ex.Message);
                intEventCode = -1;
            }

            return intEventCode;
        }

        #endregion

        #region I/O Configuration
        /// <summary>
        /// Rebuilds the I/O pin tables for the selected I/O variant. Pin types and counts are
        /// looked up first, because each Initialize method sizes its list from the FMax pin counts
        /// that SetNumberOfPin writes.
        /// </summary>
        public static void UpdateIORecords(Cfg_ConfigurationData AObjCfgData)
        {
            SetConfigurablePinType(AObjCfgData);
            SetNumberOfPin(AObjCfgData);

            InitializeIOOutputRecord(AObjCfgData);
            InitializeIOInputRecord(AObjCfgData);
            InitializeIOConfigurableRecord(AObjCfgData);

            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    {
                        // Only meter types 1 to 4 get an alarm LED table. For other types,
                        // FObjListIOAlarmLEDCfgRecord and FMaxIOAlarmLEDPin keep their previous
                        // contents.
                        InitializeIOAlarmLEDRecord(AObjCfgData);
                        break;
                    }
            }
        }
        /// <summary>
        /// Replaces the output list with FMaxIOOutputPin placeholder rows numbered from 1, each
        /// typed Fixed Output and not configurable. A count of 0 leaves the list empty.
        /// </summary>
        private static void InitializeIOOutputRecord(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord = new List<IOConfigurationRecord>();

            IOConfigurationRecord ObjIOConfigurationRecord = null;
            for (int intOPin = 0; intOPin < AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin; intOPin++)
            {
                ObjIOConfigurationRecord = new IOConfigurationRecord();
                ObjIOConfigurationRecord.FPinNo = intOPin + 1;
                ObjIOConfigurationRecord.FPinType = "Fixed Output";
                ObjIOConfigurationRecord.FFunctionName = "---";
                ObjIOConfigurationRecord.FSubFunctionName = "---";
                ObjIOConfigurationRecord.FSubOptionName = "---";
                ObjIOConfigurationRecord.FPulseLength = "---";
                ObjIOConfigurationRecord.FIsInverted = "---";
                ObjIOConfigurationRecord.FIsConfigurable = false;
                AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Add(ObjIOConfigurationRecord);
            }
        }

        /// <summary>
        /// Follows the output table's pattern, sized by FMaxIOInputPin and typed Fixed Input, not
        /// configurable.
        /// </summary>
        private static void InitializeIOInputRecord(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord = new List<IOConfigurationRecord>();

            IOConfigurationRecord ObjIOConfigurationRecord = null;
            for (int intIPin = 0; intIPin < AObjCfgData.FObjIOTypeDefinition.FMaxIOInputPin; intIPin++)
            {
                ObjIOConfigurationRecord = new IOConfigurationRecord();
                ObjIOConfigurationRecord.FPinNo = intIPin + 1;
                ObjIOConfigurationRecord.FPinType = "Fixed Input";
                ObjIOConfigurationRecord.FFunctionName = "---";
                ObjIOConfigurationRecord.FSubFunctionName = "---";
                ObjIOConfigurationRecord.FSubOptionName = "---";
                ObjIOConfigurationRecord.FPulseLength = "---";
                ObjIOConfigurationRecord.FIsInverted = "---";
                ObjIOConfigurationRecord.FIsConfigurable = false;
                AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.Add(ObjIOConfigurationRecord);
            }
        }
        /// <summary>
        /// Follows the same pattern, sized by FMaxIOConfigurablePin. These rows are marked
        /// configurable, as the alarm LED rows also are.
        /// </summary>
        private static void InitializeIOConfigurableRecord(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord = new List<IOConfigurationRecord>();

            IOConfigurationRecord ObjIOConfigurationRecord = null;
            for (int intCPin = 0; intCPin < AObjCfgData.FObjIOTypeDefinition.FMaxIOConfigurablePin; intCPin++)
            {
                ObjIOConfigurationRecord = new IOConfigurationRecord();
                ObjIOConfigurationRecord.FPinNo = intCPin + 1;
                ObjIOConfigurationRecord.FPinType = "Configurable";
                ObjIOConfigurationRecord.FFunctionName = "---";
                ObjIOConfigurationRecord.FSubFunctionName = "---";
                ObjIOConfigurationRecord.FSubOptionName = "---";
                ObjIOConfigurationRecord.FPulseLength = "---";
                ObjIOConfigurationRecord.FIsInverted = "---";
                ObjIOConfigurationRecord.FIsConfigurable = true;
                AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord.Add(ObjIOConfigurationRecord);
            }
        }

        /// <summary>
        /// Reads the maximum output, input and configurable pin counts from the FIOVariantType row
        /// whose code matches FSelectedIOVariantCode; the first match wins. If no row matches,
        /// FirstOrDefault yields 0 and the tables are rebuilt empty.
        /// </summary>
        private static void SetNumberOfPin(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin = (from row in AObjCfgData.FObjIOTypeDefinition.FIOVariantType.AsEnumerable()
                                                                where row.FIOVariantCode == AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode
                                                                select row.FMaxOutputPin).AsEnumerable().FirstOrDefault<int>();

            AObjCfgData.FObjIOTypeDefinition.FMaxIOInputPin = (from row in AObjCfgData.FObjIOTypeDefinition.FIOVariantType.AsEnumerable()
                                                               where row.FIOVariantCode == AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode
                                                               select row.FMaxInputPin).AsEnumerable().FirstOrDefault<int>();

            AObjCfgData.FObjIOTypeDefinition.FMaxIOConfigurablePin = (from row in AObjCfgData.FObjIOTypeDefinition.FIOVariantType.AsEnumerable()
                                                                      where row.FIOVariantCode == AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode
                                                                      select row.FMaxConfigurablePin).AsEnumerable().FirstOrDefault<int>();

            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    {
                        // The alarm LED count is refreshed only for meter types 1 to 4, the same
                        // types for which UpdateIORecords builds the alarm LED table.
                        AObjCfgData.FObjIOTypeDefinition.FMaxIOAlarmLEDPin = (from row in AObjCfgData.FObjIOTypeDefinition.FIOVariantType.AsEnumerable()
                                                                              where row.FIOVariantCode == AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode
                                                                              select row.FMaxAlramLEDPin).AsEnumerable().FirstOrDefault<int>();
                        break;
                    }
            }
        }

        /// <summary>
        /// Collects the pin type names defined for the selected I/O variant, ordered by
        /// FIOPinTypeRefNo. With no matching rows the list is empty.
        /// </summary>
        private static void SetConfigurablePinType(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FConfigPinType = new List<string>();

            AObjCfgData.FObjIOTypeDefinition.FConfigPinType = (from row in AObjCfgData.FObjIOTypeDefinition.FIOPinType.AsEnumerable()
                                                               where row.FIOVariantCode == AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode
                                                               orderby row.FIOPinTypeRefNo
                                                               select row.FIOPinTypeName).AsEnumerable().ToList<string>();
        }

        /// <summary>
        /// Builds FMaxIOAlarmLEDPin placeholder rows numbered from 1, typed Alarm LED and marked
        /// configurable.
        /// </summary>
        private static void InitializeIOAlarmLEDRecord(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord = new List<IOConfigurationRecord>();

            IOConfigurationRecord ObjIOConfigurationRecord = null;
            for (int intAlaramLEDPin = 0; intAlaramLEDPin < AObjCfgData.FObjIOTypeDefinition.FMaxIOAlarmLEDPin; intAlaramLEDPin++)
            {
                ObjIOConfigurationRecord = new IOConfigurationRecord();
                ObjIOConfigurationRecord.FPinNo = intAlaramLEDPin + 1;
                ObjIOConfigurationRecord.FPinType = "Alarm LED";
                ObjIOConfigurationRecord.FFunctionName = "---";
                ObjIOConfigurationRecord.FSubFunctionName = "---";
                ObjIOConfigurationRecord.FSubOptionName = "---";
                ObjIOConfigurationRecord.FPulseLength = "---";
                ObjIOConfigurationRecord.FIsInverted = "---";
                ObjIOConfigurationRecord.FIsConfigurable = true;
                AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord.Add(ObjIOConfigurationRecord);
            }
        }
        #endregion

        #region Load Survey for ERTMASTER
        /// <summary>
        /// Counts logger ALoggerNo's selected energy parameters plus the selected rows of its
        /// instantaneous, non-electrical and individual harmonics logger lists. It stores the sum
        /// in FSelNoOfParameters and returns it. A null logger list counts as zero through
        /// GetLoggerWiseParamCount. Example: 4 energy, 6 instantaneous, 2 non-electrical and a null
        /// harmonics list give 12.
        /// </summary>
        public static int GetSelNoOfParametersLoggerWise(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            var byEneryParamSelected = from row in AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam
                                       where row.FIsSelected == true
                                       select row;

            int intRowCnt = 0;
            intRowCnt += GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParamLogger);
            intRowCnt += GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListNonElecParamLogger);
            intRowCnt += GetLoggerWiseParamCount(AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger);

            AObjCfgData.FObjLoadSurveyData.FSelNoOfParameters = byEneryParamSelected.AsEnumerable().ToList().Count + intRowCnt;
            return AObjCfgData.FObjLoadSurveyData.FSelNoOfParameters;

        }

        /// <summary>
        /// Returns how many days load-survey logger ALoggerNo can hold: truncated rows per
        /// parameter, times its FSIPSelValue, divided by 30 and truncated. AMaxPDays defaults to 1,
        /// which keeps the meter-type row capacity; any other value replaces that capacity. The
        /// result is capped at 10000 for meter type 4 and 1000 for every other type.
        /// </summary>
        public static double GetLoadSurveyDays(Cfg_ConfigurationData AObjCfgData, int ALoggerNo, double AMaxPDays = 1)
        {
            int intNoOfParameters = 0;
            double dblLSDays = 0;
            double dblMaxRowsForERTM = 5200;

            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                    {
                        dblMaxRowsForERTM = 9600;
                        // For type 1, high-resolution support halves the capacity to 4800 rows.
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHighResolutionSupported)
                        {
                            dblMaxRowsForERTM = 4800;
                        }
                        break;
                    }
                case 4:
                    {
                        dblMaxRowsForERTM = 10000;
                        break;
                    }
                case 2:
                case 3:
                    {
                        dblMaxRowsForERTM = 9600;
                        break;
                    }
                default:
                    {
                        dblMaxRowsForERTM = 5200;
                        break;
                    }
            }

            intNoOfParameters = GetSelectedLSParameterCount(AObjCfgData, ALoggerNo);
            if (AMaxPDays != 1)
            {
                dblMaxRowsForERTM = AMaxPDays;
            }
            // The divide by 30 happens inside the outer truncation, unlike in Validatefactorydata,
            // so the result is a whole number. Example: 9600 rows, 12 parameters and an SIP value
            // of 60 give 800 * 60 / 30 = 1600, which a type 2 meter caps to 1000 below.
            dblLSDays = Math.Truncate((Math.Truncate(dblMaxRowsForERTM / intNoOfParameters)) * (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSIPSelValue) / 30);

            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
            {
                if (dblLSDays > 10000)
                {
                    dblLSDays = 10000;
                }
            }
            else if (dblLSDays > 1000)
            {
                dblLSDays = 1000;
            }
            return dblLSDays;
        }

        /// <summary>
        /// Works in the reverse direction of GetLoadSurveyDays, turning a day count for logger
        /// ALoggerNo back into a truncated row count: parameters times days times 30, over
        /// FSIPSelValue. Example: 12 parameters, 1000 days and an SIP value of 60 give 6000.
        /// </summary>
        public static double GetLoadSurveyParameterDays(Cfg_ConfigurationData AObjCfgData, int ALoggerNo, double ALSDays)
        {
            return Math.Truncate(GetSelectedLSParameterCount(AObjCfgData, ALoggerNo) * ALSDays * 30 / AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSIPSelValue);
        }

        /// <summary>
        /// Chooses the parameter counter by meter type. Types 1 to 3 count logger ALoggerNo
        /// logger-wise. Every other type, type 4 included, uses GetSelNoOfParameters, which ignores
        /// ALoggerNo and reads logger 1. Either way FSelNoOfParameters is overwritten.
        /// </summary>
        public static int GetSelectedLSParameterCount(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            int intNoOfParameters = 0;

            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                    {
                        intNoOfParameters = GetSelNoOfParametersLoggerWise(AObjCfgData, ALoggerNo);
                        break;
                    }
                default:
                    {
                        intNoOfParameters = GetSelNoOfParameters(AObjCfgData);
                        break;
                    }
            }

            return intNoOfParameters;
        }
        /// <summary>
        /// Returns how many rows of the list are selected, or 0 for a null list.
        /// </summary>
        public static int GetLoggerWiseParamCount(List<InstParamGlobalRecord> AobjList)
        {
            if (AobjList != null)
            {
                return AobjList.AsEnumerable().Where(row => row.FIsSelected == true).ToList().Count();
            }

            return 0;
        }
        #endregion
    }
}
