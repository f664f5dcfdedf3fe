/*
 * Checks IO pin definitions of a configuration and returns an integer result code, which is 0 when
 * no check fails or when an exception is caught and logged. GetOnlineValidationCode checks a
 * single IOConfigurationRecord. It maps the record's function name to a function code through
 * FListIOMaster, rejects the record if other rows already carry the same function, and then runs
 * the checks for that code. GetOffLineValidationCode checks the whole Cfg_ConfigurationData: at
 * least one pin must be used, alarm output and alarm LED pins must agree with the event alarm
 * records, and energy pulsing settings must be in range. Both paths call
 * CheckMultiplierAndPulseLength for energy records when DLMSMeterType is not 4, and the offline
 * path also writes FObjCommonInfo.FRelationShipStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex;
using VelriNex.ConfigurationData;
using IxmeLio.Interface;
using Spark.Extensions;
using ZalviLin;

namespace IxmeLio.Sections.FieldValidation
{
    /// <summary>
    /// Both interface methods are implemented explicitly, so they can be called only through an
    /// IValidateSections reference.
    /// </summary>
    public class ValidateIODefinition : IValidateSections
    {

        /// <summary>
        /// Returns the first failing code for Obj, read as an IOConfigurationRecord. cResult is set
        /// only on a path that returns at once, so an exception ends the method with 0. Examples
        /// are a malformed number in the sub-function or pulse-length text, or a missing comma
        /// part.
        /// </summary>
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int cResult = 0;
            try
            {
                // These counts hold rows already using the same function. Any nonzero value marks
                // the record as a duplicate.
                int nCntOfFreeIOOutput = 0;
                int nCntOfFreeElsePart = 0;
                int nCntOfSinglePhsFreeblePart = 0;
                int nCntOfPressionRecord = 0;

                IOConfigurationRecord ObjIORecDefn = Obj as IOConfigurationRecord;

                // FirstOrDefault gives 0 when no master row has this function name. Code 0 then
                // falls into the general branch at the end of this chain.
                int nSelectedIODefinition = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster
                                             where row.FIOFunctionName == ObjIORecDefn.FFunctionName
                                             select row.FIOFunctionCode).AsEnumerable().FirstOrDefault();
                // For code 9, the input and configurable lists are searched for rows with the same
                // function name on a different pin.
                if (nSelectedIODefinition == 9)
                {
                    // A pin is identified by FPinNo and FPinType together. A row counts if either
                    // value differs, which leaves out the record's own pin. For example, pin 3 of
                    // type 0 and pin 3 of type 1 are different pins.
                    nCntOfFreeIOOutput = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord
                                          where (row.FFunctionName == ObjIORecDefn.FFunctionName && (row.FPinNo != ObjIORecDefn.FPinNo || row.FPinType != ObjIORecDefn.FPinType))
                                          select row).AsEnumerable().Count();

                    nCntOfFreeElsePart = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord
                                          where (row.FFunctionName == ObjIORecDefn.FFunctionName && (row.FPinNo != ObjIORecDefn.FPinNo || row.FPinType != ObjIORecDefn.FPinType))
                                          select row).AsEnumerable().Count();
                }
                else if (nSelectedIODefinition == 11)
                {
                    // Code 11 searches only the configurable list, so the output count stays 0.
                    nCntOfFreeElsePart = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord
                                          where (row.FFunctionName == ObjIORecDefn.FFunctionName && (row.FPinNo != ObjIORecDefn.FPinNo || row.FPinType != ObjIORecDefn.FPinType))
                                          select row).AsEnumerable().Count();
                }
                else if (nSelectedIODefinition == 2)
                {
                    // Code 2 matches the whole setting: function, sub-function, sub-option, pulse
                    // length and inversion. There is no pin test, so any stored row with an
                    // identical setting counts, whatever its pin.
                    nCntOfFreeIOOutput = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                          where (row.FFunctionName == ObjIORecDefn.FFunctionName && row.FSubFunctionName == ObjIORecDefn.FSubFunctionName && row.FSubOptionName == ObjIORecDefn.FSubOptionName && row.FPulseLength == ObjIORecDefn.FPulseLength && row.FIsInverted == ObjIORecDefn.FIsInverted)
                                          select row).AsEnumerable().Count();

                    nCntOfFreeElsePart = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord
                                          where (row.FFunctionName == ObjIORecDefn.FFunctionName && row.FSubFunctionName == ObjIORecDefn.FSubFunctionName && row.FSubOptionName == ObjIORecDefn.FSubOptionName && row.FPulseLength == ObjIORecDefn.FPulseLength && row.FIsInverted == ObjIORecDefn.FIsInverted)
                                          select row).AsEnumerable().Count();
                }
                else if (!(nSelectedIODefinition == 6 || nSelectedIODefinition == 10 || nSelectedIODefinition == 12))
                {
                    // Codes 6, 10 and 12 skip the duplicate search. Every other code, including 0
                    // for an unknown name, counts output and configurable rows with the same
                    // function, sub-function and sub-option on a different pin.
                    nCntOfFreeIOOutput = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                          where (row.FFunctionName == ObjIORecDefn.FFunctionName && row.FSubFunctionName == ObjIORecDefn.FSubFunctionName && row.FSubOptionName == ObjIORecDefn.FSubOptionName && (row.FPinNo != ObjIORecDefn.FPinNo || row.FPinType != ObjIORecDefn.FPinType))
                                          select row).AsEnumerable().Count();

                    nCntOfFreeElsePart = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord
                                          where (row.FFunctionName == ObjIORecDefn.FFunctionName && row.FSubFunctionName == ObjIORecDefn.FSubFunctionName && row.FSubOptionName == ObjIORecDefn.FSubOptionName && (row.FPinNo != ObjIORecDefn.FPinNo || row.FPinType != ObjIORecDefn.FPinType))
                                          select row).AsEnumerable().Count();
                }

                // A duplicate is reported before any code-specific check runs.
                if ((nCntOfFreeIOOutput > 0) ||
                    (nCntOfFreeElsePart > 0) ||
                    (nCntOfSinglePhsFreeblePart > 0) ||
                    (nCntOfPressionRecord > 0))
                {
                    cResult = (int)ConstantDeclaration.ResultCodes.RC_IODDUPLICATEIODEFINITION;
                    return cResult;
                }

                // Codes 3 and 4 only need a sub-function. A value of "---" or empty gives
                // RC_IONOREGSELECTED, anything else gives 0, and no later check runs for them.
                if (nSelectedIODefinition == 3 || nSelectedIODefinition == 4)
                {
                    if (ObjIORecDefn.FSubFunctionName == "---" || ObjIORecDefn.FSubFunctionName == "")
                    {
                        cResult = (int)ConstantDeclaration.ResultCodes.RC_IONOREGSELECTED;
                    }
                    return cResult;
                }

                if (nSelectedIODefinition == 11)
                {
                    double nMinimumValue = 0;
                    double nMaximumValue = 0;
                    // The text is read as a minimum part and a maximum part separated by a comma.
                    // The label and the " sec" unit are stripped before parsing. For example,
                    // "Minimum : 5 sec, Maximum : 10 sec" gives 5 and 10; the leading space left
                    // on " 10" is accepted by Convert.ToInt32.
                    var arrValues = ObjIORecDefn.FSubFunctionName.Split(',');
                    // Convert.ToInt32 rejects a fractional or empty value. A text with no comma
                    // fails at the second index. Either exception ends the method with 0.
                    nMinimumValue = Convert.ToInt32(arrValues[0].Replace(" sec", "").ToUpper().Replace("MINIMUM : ", ""));
                    nMaximumValue = Convert.ToInt32(arrValues[1].Replace(" sec", "").ToUpper().Replace("MAXIMUM : ", "")); 
                    // The maximum must be strictly greater than the minimum, so 5 and 5 fail here.
                    if (nMaximumValue <= nMinimumValue)
                    {
                        return (int)ConstantDeclaration.ResultCodes.RC_IO_HISTORICALPRD_MINSMALLERMAX;
                    }

                    // The gap must be at least 2. Minimum 5 with maximum 6 returns 216, while 5
                    // with 7 passes.
                    if ((nMaximumValue - nMinimumValue) < 2)
                    {
                        return 216;
                    }
                }


                if (nSelectedIODefinition == 2)
                {
                    int nPulseRate1 = 0; //Total pulse rate for template
                    // When DLMSMeterType is 4, the rate stays 0 and the output comparison below is
                    // skipped.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType != 4)
                    {
                        // The rate is the part of FPulseLength before the first comma, without "
                        // Hz". For example, "100 Hz, 80 ms" gives 100.
                        nPulseRate1 = Convert.ToInt32(ObjIORecDefn.FPulseLength.Split(',')[0].Replace(" Hz", ""));
                    }

                    //pulse rate verification for output parameter
                    var PulseConstant = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                         where row.FFunctionName == ObjIORecDefn.FFunctionName
                                         select row).AsEnumerable().FirstOrDefault();

                    // The first output row with the same function is used, which may be the record
                    // itself. Only its text before the first comma is compared, trimmed and
                    // without " Hz".
                    if (PulseConstant != null && AObjCfgData.FObjMasterConfig.DLMSMeterType != 4)
                    {
                        // The stored rate must equal the record's rate exactly, so a stored
                        // "100 Hz" does not accept a rate of 10.
                        if (PulseConstant.FPulseLength.Split(',')[0].Replace(" Hz", "").Trim() != nPulseRate1.ToString())
                        {
                            return 231;
                        }
                    }

                    //pulse rate verification for configurable parameter
                    var ObjConfig = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord
                                     where row.FFunctionName == ObjIORecDefn.FFunctionName
                                     select row).AsEnumerable().FirstOrDefault();

                    // The configurable row is compared with Contains instead of equality, so a
                    // stored "100 Hz" accepts a rate of 10 as well as 100.
                    if (ObjConfig != null)
                    {
                        if (!(ObjConfig.FPulseLength.Split(',')[0]).Contains(nPulseRate1.ToString()))
                        {
                            return 231;
                        }
                    }

                    // Meter types other than 4 end here with the multiplier and pulse-length
                    // check. Only type 4 reaches the ProQ pulse-constant limits below.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType != 4)
                    {
                        return CheckMultiplierAndPulseLength(ObjIORecDefn, AObjCfgData);
                    }

                    // The current constant must lie between one hundredth of FPulseConstantProQ,
                    // rounded to five decimals, and FPulseConstantProQ itself. With a constant of
                    // 1000, the allowed range is 10 to 1000, and 9.5 fails.
                    float nMinimumPulseConst = (float)Math.Round((AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ / 100f), 5);
                    if (AObjCfgData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ < nMinimumPulseConst ||
                        AObjCfgData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ > AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ)
                    {
                        return (int)ConstantDeclaration.ResultCodes.RC_IO_ENERGYPULSING_OUTOFLIMIT;
                    }

                    // The three ProQ limits are the same ones the offline path applies. They share
                    // one result code, so the code does not say which limit failed.
                    if (AObjCfgData.FObjIOTypeDefinition.FPulseLengthProQ == 0)
                    {
                        return (int)ConstantDeclaration.ResultCodes.RC_IO_ENERGYPULSING_OUTOFLIMIT;
                    }

                    if (AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ != AObjCfgData.FObjIOTypeDefinition.FCommonPulseConstantProQ)
                    {
                        return (int)ConstantDeclaration.ResultCodes.RC_IO_ENERGYPULSING_OUTOFLIMIT;
                    }

                }
            }
            catch (Exception cEx)
            {
                // The exception is logged with the method name, and the method falls through to
                // return cResult.
                Logger.Log("ValidateIODefinition", "GetOnlineValidationCode :" + cEx.Message);
            }
            return cResult;

        }

        /// <summary>
        /// Returns 0 unless a pulse length above 100 ms is paired with a pulse weight or multiplier
        /// greater than 1. In high-resolution mode, the pulse weight must also name a row in
        /// FObjListMultiplier, whatever the pulse length. Both validation methods call this for
        /// energy records when DLMSMeterType is not 4.
        /// </summary>
        private int CheckMultiplierAndPulseLength(IOConfigurationRecord ObjIORecDefn, Cfg_ConfigurationData AObjCfgData)
        {
            string[] SubFunctionVal;
            string sTemp;
            int nResult = 0;

            try
            {
                // A record with no pulse length, or with the "---" placeholder, is not checked and
                // gives 0.
                if (string.IsNullOrEmpty(ObjIORecDefn.FPulseLength) || ObjIORecDefn.FPulseLength.Contains("---") || ObjIORecDefn.FPulseLength.Split(',')[1] == null)
                {
                    return nResult;
                }

                double nVal1, nVal2;

                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                {
                    // The pulse weight is the second comma part of the sub-function. Its "PULSE
                    // WEIGHT : " label and a WH, VARH or VAH unit are removed. For example, ",
                    // Pulse Weight : 10Wh" gives "10".
                    SubFunctionVal = ObjIORecDefn.FSubFunctionName.Split(',');
                    sTemp = SubFunctionVal[1].Trim().ToUpper().Replace("PULSE WEIGHT : ", "");
                    sTemp = sTemp.ToUpper().Replace("WH", "").ToUpper().Replace("VARH", "").ToUpper().Replace("VAH", "");

                    // The multiplier row is looked up by name, ignoring case. Its
                    // FDefaultParameterName supplies the value tested below.
                    var ObjMultiplier = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListMultiplier
                                         where (row.FParameterName.ToUpper().Equals(sTemp.ToUpper()))
                                         select row).AsEnumerable().FirstOrDefault();

                    if (ObjMultiplier == null)
                    {
                        return (int)ConstantDeclaration.ResultCodes.RC_IO_PULSEWEIGHTR_INVALID;
                    }

                    // The pulse length in ms is the second comma part of FPulseLength. Weights are
                    // limited only when it exceeds 100 ms, so 100 ms itself is not limited.
                    if (Convert.ToInt32(ObjIORecDefn.FPulseLength.Split(',')[1].Replace(" ms", "")) > 100)
                    {
                        // The default value may be a fraction or a plain number. "1/10" is 0.1 and
                        // passes, "10/1" is 10 and fails, and "5" fails. A part that TryParse
                        // cannot read becomes 0.
                        string[] arrMultiplier = ObjMultiplier.FDefaultParameterName.Split('/');
                        if (arrMultiplier.Length > 1)
                        {
                            Double.TryParse(arrMultiplier[0], out nVal1);
                            Double.TryParse(arrMultiplier[1], out nVal2);
                            if (nVal1 / nVal2 > 1)
                            {
                                return (int)ConstantDeclaration.ResultCodes.RC_IO_PULSEWEIGHT_NOTSUPPORTED;
                            }
                        }
                        else
                        {
                            Double.TryParse(arrMultiplier[0], out nVal1);
                            if (nVal1 > 1)
                            {
                                return (int)ConstantDeclaration.ResultCodes.RC_IO_PULSEWEIGHT_NOTSUPPORTED;
                            }
                        }
                    }
                }
                else
                {
                    // Without high resolution, no multiplier row is looked up. The value is read
                    // straight from the sub-function, and only when the pulse length exceeds 100
                    // ms.
                    if (Convert.ToInt32(ObjIORecDefn.FPulseLength.Split(',')[1].Replace(" ms", "")) > 100)
                    {
                        SubFunctionVal = ObjIORecDefn.FSubFunctionName.Split(',');
                        // A sub-function without a second comma part has no multiplier and passes.
                        if (SubFunctionVal.Length > 1)
                        {
                            // The "MULTIPLIER : " label is removed from the trimmed, upper-cased
                            // part. For example, "Multiplier : 1/2" gives 0.5, which passes, while
                            // "2" fails.
                            sTemp = SubFunctionVal[1].Trim().ToUpper().Replace("MULTIPLIER : ", "");
                            var arrMultiplier = sTemp.Split('/');
                            if (arrMultiplier.Length > 1)
                            {
                                Double.TryParse(arrMultiplier[0], out nVal1);
                                Double.TryParse(arrMultiplier[1], out nVal2);
                                if (nVal1 / nVal2 > 1)
                                {
                                    return (int)ConstantDeclaration.ResultCodes.RC_IO_MULTIPLIER_NOTSUPPORTED_PULSELENGTH;
                                }
                            }
                            else
                            {
                                Double.TryParse(arrMultiplier[0], out nVal1);
                                if (nVal1 > 1)
                                {
                                    return (int)ConstantDeclaration.ResultCodes.RC_IO_MULTIPLIER_NOTSUPPORTED_PULSELENGTH;
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any parse or index error is logged, and nResult, still 0, is returned.
                Logger.Log("ValidateIODefinition", "CheckMultiplierAndPulseLength :" + ex.Message);
            }

            return nResult;

        }

        /// <summary>
        /// Checks the whole configuration passed as Obj and returns the first failing code, or 0.
        /// It first resets FRelationShipStatus to WithOutRelationShip. It sets WithRelationShip
        /// when either alarm pin set matches its alarms, so the status reflects the most recent
        /// run.
        /// </summary>
        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {

            int pResult = 0;
            int nReturnValue = 0;
            // Holds the distinct pin numbers listed in the FDigitalOutput fields of alarm records
            // that have a positive code bit.
            List<int> lstAlarmCodeBit_LED1 = new List<int>();

            int nCntOfFreeAlarmLED = 0;

            try
            {
                Cfg_ConfigurationData ObjConfigData = Obj as Cfg_ConfigurationData;
                Cfg_IOTypeDefintion ObjIOTypeDef = ObjConfigData.FObjIOTypeDefinition;
                ObjConfigData.FObjCommonInfo.FRelationShipStatus = ZalviLin.ConstantDeclaration.RelationShipStatus.WithOutRelationShip;

                // When IO configuration is enabled, pins are checked against alarms. When it is
                // disabled, control goes to the end, where any LED or digital output alarm is an
                // error.
                if (!ObjIOTypeDef.FDisableIOConfiguration)
                {
                    // A function name of "---" marks a free pin. When the alarm LED list is null,
                    // its free count stays 0.
                    int nCntOfFreeOutput = (from row in ObjIOTypeDef.FObjListIOOutputCfgRecord
                                            where row.FFunctionName == "---"
                                            select row).AsEnumerable().Count();
                    int nCntOfFreeInput = (from row in ObjIOTypeDef.FObjListIOInputCfgRecord
                                           where row.FFunctionName == "---"
                                           select row).AsEnumerable().Count();
                    int nCntOfFreeConfigurable = (from row in ObjIOTypeDef.FObjListIOConfigurableCfgRecord
                                                  where row.FFunctionName == "---"
                                                  select row).AsEnumerable().Count();
                    if (ObjIOTypeDef.FObjListIOAlarmLEDCfgRecord != null)
                    {
                        nCntOfFreeAlarmLED = (from row in ObjIOTypeDef.FObjListIOAlarmLEDCfgRecord
                                              where row.FFunctionName == "---"
                                              select row).AsEnumerable().Count();
                    }
                    // When every pin of every kind is free, nothing is configured. With a null LED
                    // list, this holds only if FMaxIOAlarmLEDPin is 0.
                    if ((nCntOfFreeOutput == ObjIOTypeDef.FMaxIOOutputPin) &&
                        (nCntOfFreeInput == ObjIOTypeDef.FMaxIOInputPin) &&
                        (nCntOfFreeConfigurable == ObjIOTypeDef.FMaxIOConfigurablePin) &&
                        (nCntOfFreeAlarmLED == ObjIOTypeDef.FMaxIOAlarmLEDPin))
                    {
                        nReturnValue = (int)ConstantDeclaration.ResultCodes.RC_OFLIOMINCONFIGERROR;
                        return nReturnValue;
                    }

                    // The master row with pin type 0 and function code 6 gives the function name
                    // that marks alarm output pins. Without that row, the alarm output check is
                    // skipped.
                    Cfg_IOMaster ObjIOMasterTempAlarms = (from row in ObjIOTypeDef.FListIOMaster
                                                          where row.FIOPinType == 0 && row.FIOFunctionCode == 6
                                                          select row).AsEnumerable().FirstOrDefault();
                    List<int> lstPins = new List<int>();
                    List<int> lstConfigurablePins = new List<int>();
                    if (ObjIOMasterTempAlarms != null)
                    {
                        lstPins = (from row in ObjIOTypeDef.FObjListIOOutputCfgRecord
                                   where row.FFunctionName == ObjIOMasterTempAlarms.FIOFunctionName
                                   select row.FPinNo).ToList();

                        // Configurable pin numbers are shifted by FMaxIOOutputPin so they follow
                        // the output pins in one numbering. With 4 output pins, configurable pin 1
                        // becomes 5, matching the numbers used in FDigitalOutput.
                        lstConfigurablePins = (from row in ObjIOTypeDef.FObjListIOConfigurableCfgRecord
                                               where row.FFunctionName == ObjIOMasterTempAlarms.FIOFunctionName
                                               select row.FPinNo + ObjIOTypeDef.FMaxIOOutputPin).ToList();

                        lstPins.AddRange(lstConfigurablePins);

                        // FDigitalOutput is a comma list of pin numbers, such as "1,5". A
                        // non-numeric entry throws in the conversion below and ends the method
                        // with 0.
                        List<string[]> lstDigitalOutputs = (from row in ObjConfigData.FObjEventEnable.FObjListEventAlarmRecord
                                                             where (!string.IsNullOrEmpty(row.FDigitalOutput)
                                                             && row.FAlarmCodeBit > 0)
                                                             orderby row.FAlarmCodeBit
                                                             select row.FDigitalOutput.Split(',')).ToList();

                        foreach (string[] arrDigitalOutput in lstDigitalOutputs)
                        {
                            lstAlarmCodeBit_LED1.AddRange((from s in arrDigitalOutput
                                                           select Convert.ToInt32(s)).ToList());
                        }
                        // Duplicates are removed, so two alarms on the same pin count once.
                        lstAlarmCodeBit_LED1 = lstAlarmCodeBit_LED1.Distinct().ToList();
                        if ((lstPins != null && lstPins.Count > 0) || (lstAlarmCodeBit_LED1 != null && lstAlarmCodeBit_LED1.Count > 0))
                        {
                            if (lstAlarmCodeBit_LED1 != null && lstAlarmCodeBit_LED1.Count > 0)
                            {
                                // The pins and the alarm pin numbers must form the same set. With
                                // pins {1,5} and alarms {1}, the intersection is 1: it equals the
                                // alarm count but not the pin count, so the result is the EVENT
                                // code. With pins {1} and alarms {1,5}, the result is the IO code.
                                pResult = lstPins.Intersect(lstAlarmCodeBit_LED1).Count();
                                if (pResult != lstAlarmCodeBit_LED1.Count || pResult != lstPins.Count)
                                {
                                    if (pResult == lstPins.Count)
                                    {
                                        return (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_IO;
                                    }
                                    return (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_EVENT;
                                }
                                ObjConfigData.FObjCommonInfo.FRelationShipStatus = ZalviLin.ConstantDeclaration.RelationShipStatus.WithRelationShip;
                            }
                            else
                            {
                                // Alarm output pins exist, but no alarm record names an output.
                                return (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_EVENT;
                            }
                        }
                    }
                    // The lists and pResult are cleared so the LED check starts empty. A matching
                    // alarm output check does not return, so both checks run.
                    pResult = 0;
                    lstPins.Clear();
                    lstConfigurablePins.Clear();
                    lstAlarmCodeBit_LED1.Clear();
                    ObjIOMasterTempAlarms = null;
                    // The LED check uses the master row with pin type 3 and function code 10, and
                    // it needs a non-null alarm LED list.
                    ObjIOMasterTempAlarms = (from row in ObjIOTypeDef.FListIOMaster
                                             where row.FIOPinType == 3 && row.FIOFunctionCode == 10
                                             select row).AsEnumerable().FirstOrDefault();

                    if (ObjIOMasterTempAlarms != null && ObjIOTypeDef.FObjListIOAlarmLEDCfgRecord != null)
                    {
                        lstPins = (from row in ObjIOTypeDef.FObjListIOAlarmLEDCfgRecord
                                   where row.FFunctionName == ObjIOMasterTempAlarms.FIOFunctionName
                                   select row.FPinNo).ToList();

                        // Any alarm using FLED1 adds the number 1, and any using FLED2 adds the
                        // number 2. After Distinct, each list holds at most one entry, so the
                        // merged list is a subset of {1, 2}.
                        List<int> lstLEDAlarms = (from row in ObjConfigData.FObjEventEnable.FObjListEventAlarmRecord
                                                  where (row.FLED1 == true
                                                  && row.FAlarmCodeBit > 0)
                                                  select 1).Distinct().ToList();

                        List<int> lstLED2Alarms = (from row in ObjConfigData.FObjEventEnable.FObjListEventAlarmRecord
                                                   where (row.FLED2 == true
                                                   && row.FAlarmCodeBit > 0)
                                                   select 2).Distinct().ToList();

                        lstLEDAlarms.AddRange(lstLED2Alarms);

                        if ((lstPins != null && lstPins.Count > 0) || (lstLEDAlarms != null && lstLEDAlarms.Count > 0))
                        {
                            if (lstLEDAlarms != null && lstLEDAlarms.Count > 0)
                            {
                                // Pins and LED numbers must form the same set, and a match sets
                                // WithRelationShip.
                                pResult = lstPins.Intersect(lstLEDAlarms).Count();
                                if (pResult != lstPins.Count || pResult != lstLEDAlarms.Count)
                                {
                                    // A mismatch is reported in this order: alarms on both LEDs
                                    // with no LED pins, then LED 2, then LED 1. For example, pins
                                    // {1} with alarms {1,2} fails the LED 2 IO test.
                                    if (lstLEDAlarms.Count > 1 && lstPins.Count == 0)
                                    {
                                        return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PINS_NOT_DEFINED_IO;
                                    }
                                    if (lstPins.Contains(2) && !lstLEDAlarms.Contains(2))
                                    {
                                        return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN2_NOT_DEFINED_EVENT;
                                    }
                                    if (!lstPins.Contains(2) && lstLEDAlarms.Contains(2))
                                    {
                                        return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN2_NOT_DEFINED_IO;
                                    }
                                    if (lstPins.Contains(1) && !lstLEDAlarms.Contains(1))
                                    {
                                        return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN1_NOT_DEFINED_EVENT;
                                    }
                                    if (!lstPins.Contains(1) && lstLEDAlarms.Contains(1))
                                    {
                                        return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN1_NOT_DEFINED_IO;
                                    }
                                }
                                else
                                {
                                    ObjConfigData.FObjCommonInfo.FRelationShipStatus = ZalviLin.ConstantDeclaration.RelationShipStatus.WithRelationShip;
                                }
                            }
                            else
                            {
                                // LED pins are defined, but no alarm uses an LED. More than one
                                // pin gives the plural code; otherwise the single pin decides
                                // between pin 1 and pin 2.
                                if (lstPins.Count > 1)
                                {
                                    return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PINS_NOT_DEFINED_EVENT;
                                }
                                if (lstPins.Contains(1))
                                {
                                    return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN1_NOT_DEFINED_EVENT;
                                }
                                return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PIN2_NOT_DEFINED_EVENT;
                            }
                        }
                    }

                    // Energy records are the output and configurable rows whose function matches
                    // the master row with pin type 0 and function code 2.
                    Cfg_IOMaster ObjIOMasterTemp = (from row in ObjIOTypeDef.FListIOMaster
                                                    where row.FIOPinType == 0 && row.FIOFunctionCode == 2
                                                    select row).AsEnumerable().FirstOrDefault();

                    List<IOConfigurationRecord> lstEnergyRecords = (from row in ObjIOTypeDef.FObjListIOOutputCfgRecord
                                                                    where row.FFunctionName == ObjIOMasterTemp.FIOFunctionName
                                                                    select row).ToList();
                    List<IOConfigurationRecord> lstConfigurableEnergyRecords = (from row in ObjIOTypeDef.FObjListIOConfigurableCfgRecord
                                                                                where row.FFunctionName == ObjIOMasterTemp.FIOFunctionName
                                                                                select row).ToList();

                    lstEnergyRecords.AddRange(lstConfigurableEnergyRecords);

                    // For meter types other than 4, each energy record gets the multiplier check,
                    // and the first nonzero code is returned. An empty list gives 0.
                    if (ObjConfigData.FObjMasterConfig.DLMSMeterType != 4)
                    {
                        if (lstEnergyRecords != null && lstEnergyRecords.Count > 0)
                        {
                            foreach (IOConfigurationRecord ObjEnergyRecord in lstEnergyRecords)
                            {
                                nReturnValue = CheckMultiplierAndPulseLength(ObjEnergyRecord, ObjConfigData);
                                if (nReturnValue != 0)
                                {
                                    break;
                                }
                            }
                        }
                        return nReturnValue;
                    }

                    // For meter type 4, the ProQ limits are checked once for the whole
                    // configuration, and only if an energy record exists. They are the same limits
                    // as the online check for code 2.
                    if (lstEnergyRecords != null && lstEnergyRecords.Count > 0)
                    {
                        float nMinimumPulseConst = (float)Math.Round((ObjConfigData.FObjIOTypeDefinition.FPulseConstantProQ / 100f), 5);
                        if (ObjConfigData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ < nMinimumPulseConst ||
                        ObjConfigData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ > ObjConfigData.FObjIOTypeDefinition.FPulseConstantProQ)
                        {
                            return (int)ConstantDeclaration.ResultCodes.RC_IO_ENERGYPULSING_OUTOFLIMIT;
                        }

                        if (ObjConfigData.FObjIOTypeDefinition.FPulseLengthProQ == 0)
                        {
                            return (int)ConstantDeclaration.ResultCodes.RC_IO_ENERGYPULSING_OUTOFLIMIT;
                        }

                        if (ObjConfigData.FObjIOTypeDefinition.FPulseConstantProQ != ObjConfigData.FObjIOTypeDefinition.FCommonPulseConstantProQ)
                        {
                            return (int)ConstantDeclaration.ResultCodes.RC_IO_ENERGYPULSING_OUTOFLIMIT;
                        }
                    }
                    return nReturnValue;
                }

                // With IO configuration disabled, any alarm with a positive code bit that uses LED
                // 1 or LED 2 gives RC_ALARM_LED_PINS_NOT_DEFINED_IO. One that names a digital
                // output gives RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_IO.
                List<int> lstLED1Alarms = (from row in ObjConfigData.FObjEventEnable.FObjListEventAlarmRecord
                                           where (row.FLED1 == true
                                           && row.FAlarmCodeBit > 0)
                                           select 1).Distinct().ToList();

                List<int> lstLED2AlarmsDisabled = (from row in ObjConfigData.FObjEventEnable.FObjListEventAlarmRecord
                                                   where (row.FLED2 == true
                                                   && row.FAlarmCodeBit > 0)
                                                   select 2).Distinct().ToList();

                lstLED1Alarms.AddRange(lstLED2AlarmsDisabled);
                if (lstLED1Alarms.Count > 0)
                {
                    return (int)ConstantDeclaration.ResultCodes.RC_ALARM_LED_PINS_NOT_DEFINED_IO;
                }

                // Only the number of matching records is used; the ordering and the selected field
                // do not change it.
                pResult = (from row in ObjConfigData.FObjEventEnable.FObjListEventAlarmRecord
                           where (!string.IsNullOrEmpty(row.FDigitalOutput)
                           && row.FAlarmCodeBit > 0)
                           orderby row.FAlarmCodeBit
                           select row.FMainParameterCode).ToList().Count;
                if (pResult > 0)
                {
                    return (int)ConstantDeclaration.ResultCodes.RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_IO;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a non-numeric FDigitalOutput entry, or a missing energy master
                // row, are logged, and the method returns 0.
                Logger.Log("ValidateIODefinition", "GetOffLineValidationCode :" + ex.Message);
            }
            return nReturnValue;
        }
    }
}
