/*
 * Validates scaling and commissioning values for a meter configuration and returns NoError or a
 * ResultCodes value. GetOnlineValidationCode takes one edited field from a
 * ValidateScalingParameter, turns its text into a number and dispatches by option id. When
 * DLMSMeterType is E650_RMY it uses the ProQ variants of the checks. Most checks first reject
 * non-positive values or number text with characters other than digits, dots and commas, then
 * enforce a fixed range, then compare against a related stored commissioning value. The
 * current-basic checks write the accepted value back into the configuration before checking
 * current max against it. GetOffLineValidationCode inspects the whole configuration for a
 * configured scaling page and energy-register limits.
 */
using VelriNex;
using PririNo;
using IxmeLio.Interface;
using Spark.Extensions;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using VelriNex.CommonClass;
using ZalviLin;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateScaling : IValidateSections
    {
        /// <summary>
        /// Accepted values lie in 1..9999900 and must not fall below VoltageSecondary rounded to
        /// two decimals. Example: 0.5 passes the positivity and character tests but is below 1, so
        /// it gives the limit code. A value of 0 or below gives RC_SCALINGVOLTAGEPRIMARY instead.
        /// </summary>
        private int CheckCommissioningVoltagePrimary(double ObjValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            if (ObjValue > 0 && IsValidInput(Convert.ToString(ObjValue)))
            {
                if (ObjValue < 1 || ObjValue > 9999900)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGEPRIMARYLIMIT;
                }
                // Returning here means an out-of-range value is never also tested against the
                // secondary voltage.
                if (ObjError != 0) return ObjError;
                if (ObjValue < Math.Round(Convert.ToDouble(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary), 2))
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGELSTHANSECONDARY;
                }
                else { ObjError = (int)ErrorList.Error.NoError; }
            }
            else
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGEPRIMARY;
            }

            return ObjError;
        }

        /// <summary>
        /// Primary current must be 1..50000 and, compared as a float, not below the stored
        /// Currentbasic. A lower value gives RC_SCALINGPRMCURRENTMAXLTSECCURRENT, the same code the
        /// current-basic check returns when basic exceeds primary.
        /// </summary>
        private int CheckCommissioningCurrentPrimary(double ObjValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;

            if (IsValidInput(Convert.ToString(ObjValue)) && ObjValue > 0)
            {
                if (ObjValue < 1 || ObjValue > 50000)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTPRIMARYLIMIT;
                }
                if (ObjError != 0) return ObjError;

                if ((float)ObjValue < AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGPRMCURRENTMAXLTSECCURRENT;
                }
                else { ObjError = (int)ErrorList.Error.NoError; }

            }
            else
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTPRIMARY;
            }
            return ObjError;
        }

        private int CheckCommissioningCurrentBasic(double ObjValue, double MaxValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // The current-basic upper limit is 5 for DLMSMeterType 1 to 4 and 10 for any other
            // type. The limit code below uses the _5 variant for those same four types. Example:
            // type 3 with 7 gives RC_SCALINGCURRENTBASICLIMIT_5, while type 6 with 7 is in range.
            double checkVal = 10;
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    checkVal = 5;
                    break;
            }

            int ObjError = (int)ErrorList.Error.NoError;
            if (IsValidInput(Convert.ToString(ObjValue)) && ObjValue > 0)
            {
                if (ObjValue < 1 || ObjValue > checkVal)
                {
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTBASICLIMIT_5;
                            break;

                        default:
                            ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTBASICLIMIT;
                            break;
                    }
                }
                if (ObjError != 0) return ObjError;
                // Current basic may not exceed the stored CurrentPrimary. This path returns
                // directly, so nothing is written back.
                if (ObjValue > AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGPRMCURRENTMAXLTSECCURRENT;
                    return ObjError;
                }
            }
            else
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTBASIC;

            }

            // Only a fully accepted value reaches the write. It is stored rounded to one decimal,
            // and CheckCommissioningCurrentMax then compares MaxValue against that new
            // Currentbasic, so the store must come first. Example: basic 4.26 is stored as 4.3. A
            // max of 4.2 then fails with RC_SCALINGCURRENTMAXLTCURBASIC, and the stored 4.3
            // remains.
            if (ObjError == 0)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic = (float)Math.Round(ObjValue, 1);
                ObjError = CheckCommissioningCurrentMax(MaxValue, AObjCfgData);
            }

            return ObjError;
        }

        private int CheckCommissioningCurrentBasicProq(float ObjValue, float MaxValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // In this variant the limit is 5 for DLMSMeterType 1 and 2, and 10 for type 4 and
            // every other type. So type 3 allows up to 10 here, while the non-ProQ check caps it
            // at 5.
            float checkVal = 10;
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                    checkVal = 5;
                    break;
                case 4:
                    checkVal = 10;
                    break;
            }

            int ObjError = (int)ErrorList.Error.NoError;
            if (IsValidInput(Convert.ToString(ObjValue)) && ObjValue > 0)
            {
                if (ObjValue < 1 || ObjValue > checkVal)
                {
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                        case 2:
                            ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTBASICLIMIT_5;
                            break;
                        case 4:
                            ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTBASICLIMIT;
                            break;
                        default:
                            ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTBASICLIMIT;
                            break;
                    }
                }
                if (ObjError != 0) return ObjError;
                // The upper bound here is CurrentPrimaryProq, not CurrentPrimary.
                if (ObjValue > AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGPRMCURRENTMAXLTSECCURRENT;
                    return ObjError;
                }
            }
            else
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTBASIC;

            }

            if (ObjError == 0)
            {
                // The accepted value goes into the same Currentbasic field as the non-ProQ path,
                // and CheckCommissioningCurrentMax reads it from there next.
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic = (float)Math.Round(ObjValue, 1);
                ObjError = CheckCommissioningCurrentMax(MaxValue, AObjCfgData);
            }

            return ObjError;
        }

        /// <summary>
        /// Current max must be 1..10 and, after both sides are rounded to one decimal, not below
        /// Currentbasic. Example: 4.96 rounds to 5.0 and passes against a basic of 5.0. 4.94 rounds
        /// to 4.9 and fails.
        /// </summary>
        private int CheckCommissioningCurrentMax(double ObjValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            if (IsValidInput(Convert.ToString(ObjValue)) && ObjValue > 0)
            {
                if (ObjValue < 1 || ObjValue > 10)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTMAXLIMIT;
                }
                if (ObjError != 0) return ObjError;
                if (Math.Round(ObjValue, 1) < Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic, 1))
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTMAXLTCURBASIC;
                }
                else { ObjError = (int)ErrorList.Error.NoError; }
            }
            else
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTMAX;
            }

            return ObjError;
        }

        /// <summary>
        /// Only the characters are tested. Zero or any positive value whose text is digits, dots
        /// and commas passes. A negative value fails because of its minus sign.
        /// </summary>
        private int CheckCompensationConstantValue(double ObjValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            if (IsValidInput(Convert.ToString(ObjValue)))
            {
                return (int)ErrorList.Error.NoError;
            }
            ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALING_COMPENSATIONINVALID;

            return ObjError;

        }
        /// <summary>
        /// Parses the raw text with double.TryParse in the current culture. Unparseable text gives
        /// RC_SCALING_ONLY_NUMBERS_ALLOWED. A parsed value must first lie within the record's own
        /// MinValue and MaxValue before any cross-field test.
        /// </summary>
        private int CheckCommissioningSecondaryVoltage(ValidateScalingParameter ObjRecord, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            double enteredVal = 0;
            if (double.TryParse(ObjRecord.FUpdateVal, out enteredVal))
            {

                if (enteredVal > ObjRecord.MaxValue)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_GREATER_THAN_DEFINED_VALUE;
                    return ObjError;
                }
                else if (enteredVal < ObjRecord.MinValue)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALING_SECONDARYVOLTAGE_LESS_THAN_DEFINED_VALUE;
                    return ObjError;
                }
                // Wire types LV (3P4W) and LV4 skip the primary-voltage comparisons. Because of
                // ToUpper, the match ignores letter case.
                if (!AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV (3P4W)") && !AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV4"))
                {
                    // Gas meters skip the comparison with VoltagePrimary.
                    if (AObjCfgData.FObjHeaderData.FFamilyTypeID != (byte)FamilyType.GasMeter)
                    {
                        if (enteredVal > AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary)
                        {
                            ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGELSTHANSECONDARY;
                        }
                        else { ObjError = (int)ErrorList.Error.NoError; }
                    }

                    // For E650_RMY, ObjError is overwritten by the comparison with
                    // VoltagePrimaryProq. That comparison decides the result even when the
                    // VoltagePrimary test above set an error.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (byte)MasterConfigurationType.E650_RMY)
                    {
                        if (enteredVal > AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq)
                        {
                            ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGELSTHANSECONDARY;
                        }
                        else { ObjError = (int)ErrorList.Error.NoError; }

                    }
                }
            }
            else
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALING_ONLY_NUMBERS_ALLOWED;

            }
            return ObjError;
        }

        /// <summary>
        /// The pattern matches an empty string and any mix of digits, dots and commas. Callers pass
        /// Convert.ToString of a number, so a minus sign, exponent text such as 1E+20, or NaN fails
        /// it.
        /// </summary>
        private bool IsValidInput(string TextValue)
        {
            return Regex.IsMatch(TextValue, @"^[.,0-9]*$");
        }

        /// <summary>
        /// Applies the same 1..10 range and one-decimal comparison with Currentbasic as
        /// CheckCommissioningCurrentMax, but on a float.
        /// </summary>
        private int CheckCommissioningCurrentMaxProq(float ObjValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            if (IsValidInput(Convert.ToString(ObjValue)) && ObjValue > 0)
            {
                if (ObjValue < 1 || ObjValue > 10)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTMAXLIMIT;
                }
                if (ObjError != 0) return ObjError;
                if (Math.Round(ObjValue, 1) < Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic, 1))
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTMAXLTCURBASIC;
                }
                else { ObjError = (int)ErrorList.Error.NoError; }
            }
            else
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTMAX;
            }

            return ObjError;
        }

        /// <summary>
        /// ProQ primary voltage must be 100..2000000 and not below VoltageSecondaryProq.
        /// </summary>
        private int CheckCommissioningVoltagePrimaryProQ(float ObjValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {

            int ObjError = (int)ErrorList.Error.NoError;
            if (ObjValue > 0 && IsValidInput(Convert.ToString(ObjValue)))
            {
                if (ObjValue < 100 || ObjValue > 2000000)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGEPRIMARYLIMITProQ;
                }
                if (ObjError != 0) return ObjError;
                if (ObjValue < AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGELSTHANSECONDARY;
                }
                else { ObjError = (int)ErrorList.Error.NoError; }
            }
            else
            {
                // A zero or negative primary, or one whose text fails IsValidInput, is accepted
                // for wire type LV (3P4W); other wire types get RC_SCALINGVOLTAGEPRIMARY. Example:
                // an empty field becomes 0 in the caller and, with LV (3P4W), returns NoError.
                if (!AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV (3P4W)"))
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGVOLTAGEPRIMARY;
                }

            }
            return ObjError;
        }

        private int CheckCommissioningCurrentPrimaryProQ(float ObjValue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            if (IsValidInput(Convert.ToString(ObjValue)) && ObjValue > 0)
            {
                // ProQ primary current allows 1..99999. A value below CurrentSecondaryProq returns
                // 127.
                if (ObjValue < 1 || ObjValue > 99999)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTPRIMARYLIMIT;
                }
                if (ObjError != 0) return ObjError;
                if (ObjValue < AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq)
                {
                    ObjError = 127;
                }

            }
            else
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALINGCURRENTPRIMARY;
            }
            return ObjError;
        }

        private int CheckCTVTRowCount(string objvalue, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            if (Convert.ToInt32(objvalue) < 3)
            {
                ObjError = (int)ConstantDeclaration.ResultCodes.RS_CTVTScaling_MINIMUM2ROWS_REQUIRED;
            }
            return ObjError;
        }
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            try
            {
                // The en-GB culture is used only in the ProQ current-basic branch.
                CultureInfo cResourceCulture = null;
                cResourceCulture = CultureInfo.CreateSpecificCulture("en-GB");
                ValidateScalingParameter validateScallingPage = (Obj as ValidateScalingParameter);
                int ObjOptionId = (Obj as ValidateScalingParameter).FOptionId;
                string ObjValue = (Obj as ValidateScalingParameter).FUpdateVal;
                double MaxValue = (Obj as ValidateScalingParameter).MaxValue;
                switch (ObjOptionId)
                {
                    case (int)CommissioningParameter.PrimaryVoltage:
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (byte)MasterConfigurationType.E650_RMY)
                        {
                            ObjError = CheckCommissioningVoltagePrimaryProQ(Convert.ToSingle(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue), AObjCfgData);
                        }
                        else
                        {
                            ObjError = CheckCommissioningVoltagePrimary(Convert.ToDouble(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue), AObjCfgData);
                        }

                        break;
                    case (int)CommissioningParameter.PrimaryCurrent:
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (byte)MasterConfigurationType.E650_RMY)
                        {
                            ObjError = CheckCommissioningCurrentPrimaryProQ(Convert.ToSingle(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue), AObjCfgData);
                        }
                        else
                        {
                            ObjError = CheckCommissioningCurrentPrimary(Convert.ToDouble(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue), AObjCfgData);
                        }
                        break;
                    case (int)CommissioningParameter.CurrentBasic:
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (byte)MasterConfigurationType.E650_RMY)
                        {
                            // Commas are replaced by dots and the text is parsed with en-GB, so
                            // "4,5" reads as 4.5. This branch has no empty-value substitution:
                            // empty text makes Convert.ToSingle throw, and the catch returns 9999.
                            var x = Convert.ToSingle(ObjValue.Replace(",", "."), cResourceCulture);
                            ObjError = CheckCommissioningCurrentBasicProq(x, (float)MaxValue, AObjCfgData);
                        }
                        else
                        {
                            ObjError = CheckCommissioningCurrentBasic(Convert.ToDouble(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue), MaxValue, AObjCfgData);
                        }
                        break;
                    case (int)CommissioningParameter.CurrentMax:
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (byte)MasterConfigurationType.E650_RMY)
                        {
                            // This branch parses with the invariant culture, where the dot is the
                            // decimal separator.
                            ObjError = CheckCommissioningCurrentMaxProq(Convert.ToSingle(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue, CultureInfo.InvariantCulture.NumberFormat), AObjCfgData);
                        }
                        else
                        {
                            ObjError = CheckCommissioningCurrentMax(Convert.ToDouble(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue), AObjCfgData);
                        }
                        break;
                    case (int)CommissioningParameter.SecondaryVoltage:
                        // The whole record is passed because the check parses the text itself and
                        // uses the record's MinValue and MaxValue.
                        ObjError = CheckCommissioningSecondaryVoltage(validateScallingPage, AObjCfgData);
                        break;
                    case (int)ScallingParameter.CompensationFactor:
                        ObjError = CheckCompensationConstantValue(Convert.ToDouble(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue), AObjCfgData);
                        break;
                    // An option id without a case leaves NoError.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as 9999. Examples are a non-numeric
                // FUpdateVal or an Obj that is not a ValidateScalingParameter, which leaves the
                // as-cast null.
                ObjError = 9999;
                Logger.Log("ValidateScaling", "GetOnlineValidationCode :" + ex.Message);
            }
            return ObjError;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            try
            {
                Cfg_ConfigurationData ObjCfgData = Obj as Cfg_ConfigurationData;
                // Both meter families need at least one of FIsScallingPageSupported,
                // FIsCTPTPageSupported or FIsCompensationDataSelected. Only non-gas meters then go
                // on to check energy-register rollover and bucket limits.
                if (ObjCfgData.FObjHeaderData.FFamilyTypeID != (byte)FamilyType.GasMeter)
                {
                    if (!(Obj as Cfg_ConfigurationData).FObjScalingInfo.FObjOptions.FIsScallingPageSupported &&
                     !(Obj as Cfg_ConfigurationData).FObjScalingInfo.FObjOptions.FIsCTPTPageSupported
                     && (!(Obj as Cfg_ConfigurationData).FObjScalingInfo.FObjOptions.FIsCompensationDataSelected))
                    {
                        ObjError = (int)ConstantDeclaration.ResultCodes.RC_OFLSCALINGNOTCONFIGURED;
                    }
                    // The energy-register checks run only when the configured test passed and
                    // energy registers are supported. Rollover is tested before the bucket value
                    // and returns at once, so a rollover below RolloverLimit.FMin means the bucket
                    // limit is never evaluated.
                    if (ObjError == (int)ErrorList.Error.NoError)
                    {
                        if (ObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported)
                        {
                            if (ConfigurationUtility.CalculateEnergyRegisterRollOverValue(ObjCfgData) < ObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.RolloverLimit.FMin)
                            {
                                ObjError = (int)ConstantDeclaration.ResultCodes.RC_SCALING_ENERGYREGISTER_ROLlOVER;
                                return ObjError;
                            }
                            else if (Math.Abs(ConfigurationUtility.CalculateBucketPortionValue(ObjCfgData.FObjScalingInfo)) > ObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.BucketValueLimit.FMax)
                            {
                                // The bucket portion is compared by absolute value. With a
                                // BucketValueLimit.FMax of 100, both -120 and 120 fail.
                                return (int)ConstantDeclaration.ResultCodes.RC_SCALING_ENERGYREGISTER_BUCKETLIMIT;
                            }


                        }
                    }
                }
                else
                {

                    if (!(Obj as Cfg_ConfigurationData).FObjScalingInfo.FObjOptions.FIsScallingPageSupported &&
                      !(Obj as Cfg_ConfigurationData).FObjScalingInfo.FObjOptions.FIsCTPTPageSupported
                      && (!(Obj as Cfg_ConfigurationData).FObjScalingInfo.FObjOptions.FIsCompensationDataSelected))
                    {
                        ObjError = (int)ConstantDeclaration.ResultCodes.RC_OFLSCALINGNOTCONFIGURED;
                    }
                    // For gas meters, FIsCTVTProQDataSelected equal to 1 sets the minimum-rows
                    // code. This replaces any not-configured code set just above.
                    if ((Obj as Cfg_ConfigurationData).FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected == 1)
                    {
                        ObjError = (int)ConstantDeclaration.ResultCodes.RS_CTVTScaling_MINIMUM2ROWS_REQUIRED;
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions in the offline path give -1, whereas the online path gives 9999.
                ObjError = -1;
                Logger.Log("ValidateScaling", "GetOffLineValidationCode :" + ex.Message);
            }
            return ObjError;
        }
    }


}
