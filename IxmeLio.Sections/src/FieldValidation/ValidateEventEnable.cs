/*
 * Validates event and alarm settings in meter configuration data in two modes. The online path
 * takes one edited record and finds its event definition by parameter code. It then runs limit,
 * delay, digital output and LED checks in that order, stopping at the first failing code. Limit
 * checks may snap a value to the allowed resolution by writing it back into the record. The
 * offline path checks the whole configuration at once: it compares the output pins and alarm LEDs
 * chosen by alarm records against the pins configured for alarm functions, and records progress in
 * the shared relationship status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxmeLio.Interface;
using Spark.Extensions;
using VelriNex.CommonClass;
using VelriNex.ConfigurationData;
using IxmeLio.Resources;
using ZalviLin;

namespace IxmeLio.Sections.FieldValidation
{
    /// <summary>
    /// Implemented explicitly, so both validation methods can be called only through an
    /// IValidateSections reference.
    /// </summary>
    public class ValidateEventEnable : IValidateSections
    {
        #region IValidateSections Members
        /// <summary>
        /// Returns SIM_PAS_VALIDATIONTRUE or a ValEventAlarmValidationkey code. Any exception is
        /// logged and swallowed, and the record is reported as not supported.
        /// </summary>
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // FCode keeps its initial value when no optional check applies. FConfigStatus records
            // whether any output, logging flag or LED was switched on for the record, and is
            // passed by reference to the output and LED checks.
            int FCode = 0;
            Boolean FConfigStatus = false;
            try
            {
                // Obj is cast with as, so any other type gives null and this member access throws;
                // the catch then reports the event group as not supported.
                int FOptionCode = ((VelriNex.CommonClass.ValidateEventAlarmParameter)(Obj as VelriNex.CommonClass.ValidateEventAlarmParameter)).FOptionId;
                var FKeyvalue = ((VelriNex.CommonClass.ValidateEventAlarmParameter)(Obj as VelriNex.CommonClass.ValidateEventAlarmParameter)).FKeyValue;
                var FUpdateRecord = (Obj as VelriNex.CommonClass.ValidateEventAlarmParameter).FUpdateRecord;
                // SingleOrDefault throws if two event definitions share this parameter code; the
                // catch below then returns a failing code.
                var FlsObjListEnbData = AObjCfgData.FObjEventEnable.FObjListEventEnb.Where(row => row.FParameterCode == FKeyvalue).SingleOrDefault();
                if (FlsObjListEnbData != null)
                {
                    // Each check below runs only when the event definition enables it. A
                    // non-passing code returns at once, so later checks never see a record that
                    // failed an earlier one.
                    if (FlsObjListEnbData.FIsLimitApplicable)
                    {
                        FCode = CheckLimits(FUpdateRecord, FlsObjListEnbData);
                        if (FCode != (int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE) return FCode;
                    }
                    // FIsDelayApplicable works as a count: 1 checks only the occurrence time, and
                    // 2 or more also checks the restoration time, both against the same configured
                    // bounds.
                    if (FlsObjListEnbData.FIsDelayApplicable > 0)
                    {
                        FCode = CheckDelay(FUpdateRecord.FOccTimeValue, FlsObjListEnbData, AObjCfgData);
                        if (FCode != (int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE) return FCode;
                    }
                    if (FlsObjListEnbData.FIsDelayApplicable > 1)
                    {
                        FCode = CheckDelay(FUpdateRecord.FRestTimeValue, FlsObjListEnbData, AObjCfgData);
                        if (FCode != (int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE) return FCode;
                    }
                    if (FlsObjListEnbData.FIsDigitalOPApplicable)
                    {
                        FCode = CheckDigitalOutput(FUpdateRecord, AObjCfgData, ref FConfigStatus);
                        if (FCode != (int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE) return FCode;
                    }
                    // Every failing check has already returned, so reaching here means either no
                    // check ran or the last one passed.
                    if (FCode == (int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE)
                    {
                        // Digital output comes first; event logging is consulted only if no output
                        // was accepted.
                        if (!FConfigStatus)
                        {
                            if (FUpdateRecord.FIsEventLogging.HasValue)
                                FConfigStatus = FUpdateRecord.FIsEventLogging.Value;
                        }

                        // LEDs are inspected only when the definition enables at least one of
                        // them, and CheckAlarmLED can only turn the flag on.
                        if (FlsObjListEnbData.FIsLED1Applicable > 0 || FlsObjListEnbData.FIsLED2Applicable > 0)
                        {
                            CheckAlarmLED(FUpdateRecord, AObjCfgData, ref FConfigStatus);
                        }

                        // A record with no output, no logging and no LED enabled is rejected. The
                        // message depends on meter type: polyphase gets its own code and every
                        // other type gets the single-phase one.
                        if (!FConfigStatus)
                        {
                            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)EnumDLMSMeterType.Polyphase)
                                return FCode = (int)ValEventAlarmValidationkey.SEM_PAS_3PHASE_OUTPUTS_NOT_SELECTED;
                            else
                                return FCode = (int)ValEventAlarmValidationkey.SEM_PAS_1PHASE_OUTPUTS_NOT_SELECTED;
                        }
                    }
                }
                else
                {
                    // No event definition matches the record's key value.
                    FCode = (int)ValEventAlarmValidationkey.SEM_PAS_EVENTGROUP_NOT_SUPPORTED;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateEventEnable", "GetOnlineValidationCode :" + ex.Message);
                FCode = (int)ValEventAlarmValidationkey.SEM_PAS_EVENTGROUP_NOT_SUPPORTED;
            }
            return FCode;

        }

        /// <summary>
        /// Sets IsConfigured from LED1, then from LED2, but only while it is still false. A flag
        /// already true from outputs or logging is kept, and a false LED value never clears it.
        /// </summary>
        private void CheckAlarmLED(EventAlarmRecord FUpdateRecord, VelriNex.Cfg_ConfigurationData AObjCfgData, ref bool IsConfigured)
        {
            if (!IsConfigured)
            {
                if (FUpdateRecord.FLED1.HasValue)
                    IsConfigured = FUpdateRecord.FLED1.Value;
            }
            if (!IsConfigured)
            {
                if (FUpdateRecord.FLED2.HasValue)
                    IsConfigured = FUpdateRecord.FLED2.Value;
            }
        }

        /// <summary>
        /// Checks the record's comma-separated digital output list in one of three modes chosen by
        /// the IO options. With the output matrix, any non-empty list is accepted without conflict
        /// checks. With multiple alarm outputs, no listed output may be in use by a different
        /// parameter. Otherwise only one output is allowed, and another parameter must not use it.
        /// An empty list leaves IsConfigured unchanged and returns the passing code.
        /// </summary>
        private int CheckDigitalOutput(EventAlarmRecord FUpdateRecord, VelriNex.Cfg_ConfigurationData AObjCfgData, ref Boolean IsConfigured)
        {
            int Code = (int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE;
            if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsMultipleAlarmMultipleOutputMetrixSupported)
            {
                if (!string.IsNullOrEmpty(FUpdateRecord.FDigitalOutput))
                {
                    IsConfigured = true;
                }
            }
            else
                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsMultipleAlarmOutputSupported)
            {
                if (!string.IsNullOrEmpty(FUpdateRecord.FDigitalOutput))
                {
                    var retv = false;
                    // Entries are converted with Convert.ToInt32, so a non-numeric entry throws
                    // and the caller's catch reports the event group as not supported.
                    var Keys = FUpdateRecord.FDigitalOutput.Split(',');

                    foreach (var Row in AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord)
                    {
                        if (!string.IsNullOrEmpty(Row.FDigitalOutput))
                        {
                            foreach (var key in Keys)
                            {
                                // A conflict needs a shared output number, a different main
                                // parameter code and a different output string. Example: editing
                                // "1,3" while another parameter holds "3" is a conflict, but
                                // another parameter holding exactly "1,3" is not flagged by this
                                // test.
                                if (Row.FDigitalOutput.Split(',').Select(s => Convert.ToInt32(s)).ToList().Contains(Convert.ToInt32(key)) && Row.FMainParameterCode != FUpdateRecord.FMainParameterCode && Row.FDigitalOutput != FUpdateRecord.FDigitalOutput)
                                {
                                    retv = true;
                                    Code = (int)ValEventAlarmValidationkey.SIM_PAS_ERROR_MULTIPLE_OUTPUT_ALREADY_SELECTED;
                                    break;
                                }
                            }
                        }
                        if (retv)
                            break;
                    }
                    // A conflict also clears IsConfigured; the caller returns the error code
                    // before it reads the flag.
                    IsConfigured = retv ? false : true;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(FUpdateRecord.FDigitalOutput))
                {
                    // "2,5" splits into two entries and is rejected here; a single output such as
                    // "5" goes on to the duplicate check.
                    if (FUpdateRecord.FDigitalOutput.Split(',').Count() > 1)
                    {
                        return Code = (int)ValEventAlarmValidationkey.SIM_PAS_ERROR_MULTIPLE_OUTPUTS_NOT_SUPPORTED;
                    }
                    // Outputs are compared as whole strings, and a record with the same main
                    // parameter code is not counted as holding the output.
                    if (AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Where(e => e.FDigitalOutput == FUpdateRecord.FDigitalOutput && !(e.FMainParameterCode == FUpdateRecord.FMainParameterCode)).Any())
                    {
                        return Code = (int)ValEventAlarmValidationkey.SIM_PAS_ERROR_OUTPUT_ALREADY_SELECTED;
                    }
                    IsConfigured = true;
                }
            }
            return Code;
        }

        /// <summary>
        /// Occurrence limits are always checked. Restoration limits, and the required order between
        /// the two values, are checked only when the definition has a RESTORATION limit row. Limit
        /// types are matched case-insensitively after trimming.
        /// </summary>
        private int CheckLimits(EventAlarmRecord FUpdateRecord, Cfg_EventAlarms_Parameters ObjEventdata)
        {
            int FCode = 0;
            FCode = CheckOccurrenceLimits(FUpdateRecord, ObjEventdata);
            if (FCode != (int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE) return FCode;
            if (ObjEventdata.FEventAlarmLimitDetails.Where((VelriNex.ConfigurationData.EventAlarmLimitDetail e) => e.FLimitType.ToUpper().Trim() == "RESTORATION").Any())
            {
                FCode = CheckRestorationLimits(FUpdateRecord, ObjEventdata);
                if (FCode != (int)ValEventAlarmValidationkey.SIM_PAS_VALIDATIONTRUE) return FCode;
                FCode = VerfiyCasesforLimits(FUpdateRecord.FOccurrenceLimit, FUpdateRecord.FRestorationLimit, ObjEventdata);
            }
            return FCode;

        }

        /// <summary>
        /// A missing occurrence value fails. A missing OCCURRENCE limit row, or a value of zero or
        /// less, passes without range checks. A value inside the range that is off the resolution
        /// grid is not rejected: the record gets the nearest multiple of the resolution, rounded to
        /// three decimals.
        /// </summary>
        private int CheckOccurrenceLimits(EventAlarmRecord FUpdateRecord, Cfg_EventAlarms_Parameters ObjEventdata)
        {
            var occval = FUpdateRecord.FOccurrenceLimit;
            int FCode = 0;
            if (!occval.HasValue)
            {
                FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ALARM_OCCVAL_NOT_CONFIGURED;
                return FCode;
            }
            // SingleOrDefault throws if the definition holds two OCCURRENCE rows; the online catch
            // turns that into the not-supported code.
            var FObjOccurrenceLimit = ObjEventdata.FEventAlarmLimitDetails.Where(row => row.FLimitType.ToUpper().Trim() == "OCCURRENCE").SingleOrDefault();
            if (FObjOccurrenceLimit != null)
            {
                if (occval.Value > 0)
                {

                    if ((float)occval < FObjOccurrenceLimit.FMinValue)
                    {
                        FCode = (int)ValEventAlarmValidationkey.SIM_PAS_LESSTHAAN_MINRESOLUTION;
                    }
                    else if ((float)occval > FObjOccurrenceLimit.FMaxValue)
                    {
                        FCode = (int)ValEventAlarmValidationkey.SIM_PAS_MORETHAAN_MAXRESOLUTION;
                    }
                    else if (Math.Round((double)((float)occval % FObjOccurrenceLimit.FResolutionAllowed), 4) != 0)
                    {
                        // Example: value 7.3 with resolution 0.5 gives 7.3 / 0.5 = 14.6, which
                        // Convert.ToInt32 rounds to 15, so the record gets 7.5. Convert.ToInt32
                        // rounds halves to even, so 7.25 with resolution 0.5 gives 14.5, which
                        // rounds to 14 and is written back as 7.0.
                        int resolutionCount = Convert.ToInt32((float)occval / FObjOccurrenceLimit.FResolutionAllowed);
                        FUpdateRecord.FOccurrenceLimit = Math.Round((double)(resolutionCount * FObjOccurrenceLimit.FResolutionAllowed), 3);
                    }
                }
            }
            return FCode;
        }

        /// <summary>
        /// Works like CheckOccurrenceLimits, but for the restoration value and the RESTORATION
        /// limit row, and writes any snapped value back to FRestorationLimit.
        /// </summary>
        private int CheckRestorationLimits(EventAlarmRecord FUpdateRecord, Cfg_EventAlarms_Parameters ObjEventdata)
        {
            var resval = FUpdateRecord.FRestorationLimit;
            int FCode = 0;
            if (!resval.HasValue)
            {
                FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ALARM_OCCVAL_NOT_CONFIGURED;
                return FCode;
            }
            var FObjOccurrenceLimit = ObjEventdata.FEventAlarmLimitDetails.Where(row => row.FLimitType.ToUpper().Trim() == "RESTORATION").SingleOrDefault();
            if (FObjOccurrenceLimit != null)
            {
                if (resval.Value > 0)
                {

                    if ((float)resval < FObjOccurrenceLimit.FMinValue)
                    {
                        FCode = (int)ValEventAlarmValidationkey.SIM_PAS_LESSTHAAN_MINRESOLUTION;
                    }
                    else if ((float)resval > FObjOccurrenceLimit.FMaxValue)
                    {
                        FCode = (int)ValEventAlarmValidationkey.SIM_PAS_MORETHAAN_MAXRESOLUTION;
                    }
                    else if (Math.Round((double)((float)resval % FObjOccurrenceLimit.FResolutionAllowed), 4) != 0)
                    {
                        int resolutionCount = Convert.ToInt32((float)resval / FObjOccurrenceLimit.FResolutionAllowed);
                        FUpdateRecord.FRestorationLimit = Math.Round((double)(resolutionCount * FObjOccurrenceLimit.FResolutionAllowed), 3);
                    }
                }
            }
            return FCode;
        }

        /// <summary>
        /// Chooses the required order between occurrence and restoration values from the
        /// definition's main parameter code. Codes outside both lists get no order check and return
        /// the initial code.
        /// </summary>
        private int VerfiyCasesforLimits(double? OccValue, double? ResValue, Cfg_EventAlarms_Parameters ObjEventdata)
        {
            int FCode = 0;
            switch (ObjEventdata.FMainParameterCode)
            {
                case 1:
                case 3:
                case 10:
                case 14:
                case 21:
                case 26:
                case 28:
                    // For these codes the restoration value must not be below the occurrence
                    // value; for example, occurrence 10 with restoration 8 fails.
                    FCode = OccurrenceLesserThanRestoration((float?)OccValue, (float?)ResValue);
                    break;
                case 2:
                case 4:
                case 7:
                case 17:
                case 18:
                case 22:
                case 23:
                case 24:
                case 25:
                case 27:
                case 29:
                    // For these codes the restoration value must not exceed the occurrence value;
                    // for example, occurrence 10 with restoration 12 fails.
                    FCode = OccurrenceGreaterThanRestoration((float?)OccValue, (float?)ResValue);
                    break;
                default:
                    break;
            }
            return FCode;
        }

        /// <summary>
        /// A null on either side makes the lifted comparison false, so the check passes.
        /// </summary>
        private int OccurrenceGreaterThanRestoration(float? OccValue, float? ResValue)
        {
            int FCode = 0;
            if (ResValue > OccValue && ResValue.HasValue && OccValue.HasValue)
            {
                FCode = (int)ValEventAlarmValidationkey.SIM_PAS_RESVAL_MORE_THAN_OCCVAL;
            }

            return FCode;
        }

        private int OccurrenceLesserThanRestoration(float? OccValue, float? ResValue)
        {
            int FCode = 0;
            if (ResValue < OccValue && ResValue.HasValue && OccValue.HasValue)
            {
                FCode = (int)ValEventAlarmValidationkey.SIM_PAS_RESVAL_LESS_THAN_OCCVAL;
            }

            return FCode;
        }

        /// <summary>
        /// A null time passes. Otherwise the value must lie within the occurrence-time bounds of
        /// the event enable section, inclusive at both ends.
        /// </summary>
        private int CheckDelay(int? ObjValue, Cfg_EventAlarms_Parameters ObjEventdata, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int FCode = 0;
            string FCate = ObjEventdata.FCategory;
            var FEventConfig = AObjCfgData.FObjEventEnable;
            if (ObjValue.HasValue)
            {
                if (ObjValue > FEventConfig.FLimRecOccurrenceTime.FMax)
                {
                    FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ALARM_TIME_EXCEEDS_MAX_LIMIT;
                }
                else if (ObjValue < FEventConfig.FLimRecOccurrenceTime.FMin)
                {
                    FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ALARM_TIME_LOWER_THAN_MIN_LIMIT;
                }
            }
            return FCode;
        }

        /// <summary>
        /// Validates the whole configuration in two sections, digital alarm outputs first and then
        /// alarm LEDs. Each section compares the set of pins chosen by alarm records with the set
        /// configured for the alarm function. A section whose sets match exactly raises the
        /// relationship status from Pass1 to Pass2, and the first mismatch returns its error code
        /// at once.
        /// </summary>
        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int FCode = 0;
            int FAlarmCode = 0;
            List<int> FLstAlarmCodeBit = new List<int>();
            try
            {
                // Obj must be the configuration data itself; any other type gives null and the
                // next line throws into the catch.
                VelriNex.Cfg_ConfigurationData AObjCfgData = (Obj as VelriNex.Cfg_ConfigurationData);
                Cfg_EventEnable AObjEventEnableData = AObjCfgData.FObjEventEnable;
                // Set before the checks; only a section whose pins match exactly raises it to
                // Pass2.
                AObjCfgData.FObjCommonInfo.FRelationShipStatus = ConstantDeclaration.RelationShipStatus.Pass1;
                Cfg_IOTypeDefintion ObjIOTypeDef = AObjCfgData.FObjIOTypeDefinition;

                // Only the first output master entry with the digital alarms function is used;
                // without one, the output section is skipped.
                var ObjIOMasterTempAlarms = ObjIOTypeDef.FListIOMaster.Where(row => row.FIOPinType == (short)EnumIOPinType.Output && row.FIOFunctionCode == (int)EnumIOFunction.DigitalAlarms).AsEnumerable().FirstOrDefault();
                List<int> AlarmType3 = new List<int>();
                List<int> AlarmType1 = new List<int>();


                if (ObjIOMasterTempAlarms != null)
                {
                    // Only records with an output list and a positive alarm code bit count. Their
                    // outputs are flattened and made distinct, so sorting by code bit does not
                    // affect the set comparison that follows.
                    foreach (var s in AObjEventEnableData.FObjListEventAlarmRecord.Where(row => !string.IsNullOrEmpty(row.FDigitalOutput) && row.FAlarmCodeBit.HasValue && row.FAlarmCodeBit.Value > (int)ConstantDeclaration.NumberDefine.ValidationZero).OrderBy(row => row.FAlarmCodeBit.Value).Select(row => row.FDigitalOutput.Split(',')).ToList())
                    {
                        FLstAlarmCodeBit.AddRange(s.Select(s1 => Convert.ToInt32(s1)).ToList());
                    }
                    FLstAlarmCodeBit = FLstAlarmCodeBit.Distinct().ToList();
                    AlarmType3 = ObjIOTypeDef.FObjListIOOutputCfgRecord.Where(row => row.FFunctionName == ObjIOMasterTempAlarms.FIOFunctionName).Select(row => row.FPinNo).ToList();
                    // Configurable pins are shifted by FMaxIOOutputPin so they share one numbering
                    // with output pins; with FMaxIOOutputPin 4, configurable pin 2 becomes 6.
                    AlarmType1 = ObjIOTypeDef.FObjListIOConfigurableCfgRecord.Where(row => row.FFunctionName == ObjIOMasterTempAlarms.FIOFunctionName).Select(row => row.FPinNo + ObjIOTypeDef.FMaxIOOutputPin).ToList();
                    AlarmType3.AddRange(AlarmType1);

                    // Skipped only when nothing is selected and nothing is configured.
                    if ((FLstAlarmCodeBit != null && FLstAlarmCodeBit.Count() > (int)ConstantDeclaration.NumberDefine.ValidationZero) || (AlarmType3 != null && AlarmType3.Count > (int)ConstantDeclaration.NumberDefine.ValidationZero))
                    {
                        // The intersection size equals both counts only when the selected and
                        // configured pins form the same set. Example: configured {1,2,6} and
                        // selected {1,2} give 2, which equals the selected count, so too few are
                        // selected. Selected {1,5} gives 1, so too many are selected.
                        FAlarmCode = AlarmType3.Intersect(FLstAlarmCodeBit).Count();
                        if (FAlarmCode != FLstAlarmCodeBit.Count() || FAlarmCode != AlarmType3.Count())
                        {
                            if (FAlarmCode == FLstAlarmCodeBit.Count())
                            {
                                return FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ERROR_TOO_FEW_OUTPUTS_SELECTED;
                            }
                            else
                                return FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ERROR_TOO_MANY_OUTPUTS_SELECTED;

                        }
                        else
                        {
                            // Output pins match exactly; the LED section can still fail.
                            AObjCfgData.FObjCommonInfo.FRelationShipStatus = ConstantDeclaration.RelationShipStatus.Pass2;
                        }
                    }

                }
                // The lists and master entry are reset so the LED section starts empty, even when
                // the output section was skipped.
                FAlarmCode = 0;
                AlarmType3.Clear();
                AlarmType1.Clear();
                FLstAlarmCodeBit.Clear();
                ObjIOMasterTempAlarms = null;


                // The LED section uses the first bilateral master entry with the
                // status-with-digital-alarms function, and runs only when alarm LED config records
                // exist.
                ObjIOMasterTempAlarms = ObjIOTypeDef.FListIOMaster.Where(row => row.FIOPinType == (short)EnumIOPinType.Bilateral && row.FIOFunctionCode == (int)EnumLed.StatusWithdigitalalarms).AsEnumerable().FirstOrDefault();

                if (ObjIOMasterTempAlarms != null && ObjIOTypeDef.FObjListIOAlarmLEDCfgRecord != null)
                {
                    // Each list holds at most one value: the status LED pin if any qualifying
                    // record enables LED1, and the comm LED pin if any enables LED2. Together they
                    // form the set of LEDs that alarms use.
                    List<int> FLEDListAlarmcode1 = AObjEventEnableData.FObjListEventAlarmRecord.Where(row => row.FLED1 == true && row.FAlarmCodeBit.HasValue && row.FAlarmCodeBit.Value > (int)ConstantDeclaration.NumberDefine.ValidationZero).Distinct().Select(row => (int)EnumLEDPins.StatusLedOnlyAlarm).ToList().Distinct().ToList();
                    List<int> FLEDListAlarmcode2 = AObjEventEnableData.FObjListEventAlarmRecord.Where(row => row.FLED2 == true && row.FAlarmCodeBit.HasValue && row.FAlarmCodeBit.Value > (int)ConstantDeclaration.NumberDefine.ValidationZero).Distinct().Select(row => (int)EnumLEDPins.CommLedOnlyAlarm).ToList().Distinct().ToList();
                    FLEDListAlarmcode1.AddRange(FLEDListAlarmcode2);
                    // Configured alarm LED pins are compared directly with EnumLEDPins values, so
                    // a match requires those values to equal the pin numbers in the LED config
                    // records.
                    AlarmType3 = ObjIOTypeDef.FObjListIOAlarmLEDCfgRecord.Where(row => row.FFunctionName == ObjIOMasterTempAlarms.FIOFunctionName).Select(row => row.FPinNo).ToList();

                    if ((FLEDListAlarmcode1 != null && FLEDListAlarmcode1.Count > (int)ConstantDeclaration.NumberDefine.ValidationZero) || (AlarmType3 != null && AlarmType3.Count > (int)ConstantDeclaration.NumberDefine.ValidationZero))
                    {
                        if (AlarmType3 != null && AlarmType3.Count > (int)ConstantDeclaration.NumberDefine.ValidationZero)
                        {
                            FAlarmCode = AlarmType3.Intersect(FLEDListAlarmcode1).Count();
                            // On a mismatch, the branches are tried in order and the first that
                            // applies returns: nothing selected with more than one pin configured,
                            // then comm configured but unused, comm used but not configured,
                            // status configured but unused, and status used but not configured.
                            if (FAlarmCode != AlarmType3.Count() || FAlarmCode != FLEDListAlarmcode1.Count())
                            {
                                if (AlarmType3.Count > (int)ConstantDeclaration.NumberDefine.ValidationOne && FLEDListAlarmcode1.Count == (int)ConstantDeclaration.NumberDefine.ValidationZero)
                                {
                                    return FCode = (int)ValEventAlarmValidationkey.ERROR_LED1_ALARM_BOTH_STATUS_AND_COM_NOT_SELECTED;
                                }
                                else if (AlarmType3.Contains((int)EnumLEDPins.CommLedOnlyAlarm) && !FLEDListAlarmcode1.Contains((int)EnumLEDPins.CommLedOnlyAlarm))
                                {
                                    return FCode = (int)ValEventAlarmValidationkey.ERROR_LED2_ALARM_COM_NOT_SELECTED;
                                }
                                else if (!AlarmType3.Contains((int)EnumLEDPins.CommLedOnlyAlarm) && FLEDListAlarmcode1.Contains((int)EnumLEDPins.CommLedOnlyAlarm))
                                {
                                    return FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ERROR_COMMLED_SELECTCED_NOT_CONFIGURED;
                                }
                                else if (AlarmType3.Contains((int)EnumLEDPins.StatusLedOnlyAlarm) && !FLEDListAlarmcode1.Contains((int)EnumLEDPins.StatusLedOnlyAlarm))
                                {
                                    return FCode = (int)ValEventAlarmValidationkey.ERROR_LED1_ALARM_STATUS_NOT_SELECTED;
                                }
                                else if (!AlarmType3.Contains((int)EnumLEDPins.StatusLedOnlyAlarm) && FLEDListAlarmcode1.Contains((int)EnumLEDPins.StatusLedOnlyAlarm))
                                {
                                    return FCode = (int)ValEventAlarmValidationkey.ERROR_LED1_STATUS_SELECTED_NOT_CONFIGURED;
                                }
                            }
                            else
                            {
                                // Both LED sets match exactly.
                                AObjCfgData.FObjCommonInfo.FRelationShipStatus = ConstantDeclaration.RelationShipStatus.Pass2;
                            }
                        }
                        else
                        {
                            // No alarm LED pin is configured, so any selection is an error. Both
                            // LEDs selected gives one code, and a single selection gives the comm
                            // or status code.
                            if (FLEDListAlarmcode1.Count > (int)ConstantDeclaration.NumberDefine.ValidationOne)
                            {
                                return FCode = (int)ValEventAlarmValidationkey.ERROR_BOTH_STATUS_AND_COM_NOT_CONFIGURED;
                            }
                            else
                            {
                                if (FLEDListAlarmcode1.Contains((int)EnumLEDPins.CommLedOnlyAlarm))
                                {
                                    return FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ERROR_COMMLED_SELECTCED_NOT_CONFIGURED;
                                }
                                else
                                {
                                    return FCode = (int)ValEventAlarmValidationkey.ERROR_LED1_STATUS_SELECTED_NOT_CONFIGURED;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a wrong Obj type or a non-numeric output entry, is
                // logged and turned into a failing code.
                Logger.Log("ValidateEventEnable", "GetOffLineValidationCode :" + ex.Message);
                FCode = (int)ValEventAlarmValidationkey.SIM_PAS_ERROR_TOO_MANY_OUTPUTS_SELECTED;
            }
            return FCode;
        }
        #endregion
    }
}
