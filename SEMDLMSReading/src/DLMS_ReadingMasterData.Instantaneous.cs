/*
 * Turns the registers read from a meter's instantaneous profile into one OnlineInstData.
 * InterpretInstantaneous walks every register of every row and hands each one to
 * AssignInstantaneousValue. That method matches the register's OBIS text against DLMS_ObisCodes
 * and writes the one matching field, either as text or as a scaled value. Only after all rows are
 * done does InterpretInstantaneous derive the CT and VT ratios and the wiring description, because
 * those need values that may arrive in any row. GetMeterWireTypeString builds that description
 * purely from the meter type code, the primary voltage and the logical device name.
 */
using System.Collections.Generic;
using DLMS;
using SEMDLMSReading.Obis;
using static DLMS.DataStructure;

namespace SEMDLMSReading
{
    public partial class DLMS_ReadingMasterData
    {
        /// <summary>
        /// Fills a new OnlineInstData from the instantaneous profile's registers by their OBIS
        /// codes (DLMS_ObisCodes); the CT and VT ratios are primary over secondary where both are
        /// read, and the wire type follows the meter type code.
        /// </summary>
        private static OnlineInstData InterpretInstantaneous(List<MeterData> aRows, uint aMeterType)
        {
            // Starts with every number at 0 and every text empty, so a register the meter did not
            // return leaves its field at that default rather than null.
            OnlineInstData data = new OnlineInstData();
            // Rows are applied in list order and each match overwrites its field, so if the same
            // OBIS code appears twice, the later register's value wins. An empty list returns an
            // object with only the meter type and the bare wiring text filled in.
            foreach (MeterData row in aRows)
            {
                // Only the dictionary's values are used; the OBIS code is taken from each register
                // itself, not from the keys.
                foreach (RegisterData register in row.RegisterDataDic.Values)
                    AssignInstantaneousValue(data, register);
            }
            // The ratio is derived only when the secondary value is non-zero; otherwise CTRatio
            // keeps 0 instead of becoming infinity or NaN from float division. Example: primary
            // 100 and secondary 5 give a CTRatio of 20.
            if (data.SecondaryCurrent != 0)
                data.CTRatio = data.PrimaryCurrent / data.SecondaryCurrent;
            // Same guard for the voltage ratio: primary 11000 and secondary 110 give a VTRatio of
            // 100, and a missing secondary leaves 0.
            if (data.SecondaryVoltage != 0)
                data.VTRatio = data.PrimaryVoltage / data.SecondaryVoltage;
            data.MeterType = aMeterType;
            // Must run after the loop, since both the primary voltage and the logical device name
            // are filled from registers. A name that was never read is still empty, which yields
            // the bare wiring text.
            data.MeterWireTypeDescription = GetMeterWireTypeString(aMeterType, data.PrimaryVoltage, data.LogicalDeviceName);
            return data;
        }

        /// <summary>
        /// Sets the single OnlineInstData field whose OBIS code equals this register's and leaves
        /// all others untouched. It is called once per register, so the caller's loop order decides
        /// which duplicate wins.
        /// </summary>
        private static void AssignInstantaneousValue(OnlineInstData aData, RegisterData aRegister)
        {
            // Each DLMS_ObisCodes member used as a case must be a compile-time constant string,
            // and two members with the same text would not compile. A code with no matching case
            // falls through the switch and is ignored.
            switch (Utility.ObisToString(aRegister.Obis))
            {
                case DLMS_ObisCodes.Clock:
                    // A clock register without a date time value leaves MeterDateTime at its
                    // default instead of failing.
                    if (aRegister.dateTime.HasValue)
                        aData.MeterDateTime = aRegister.dateTime.Value;
                    break;
                case DLMS_ObisCodes.MeterSerialNumber:
                    // Identity fields are taken as text through GetTextValue, unlike the measured
                    // values below, which go through GetScaledValue.
                    aData.MeterSerialNumber = GetTextValue(aRegister);
                    break;
                case DLMS_ObisCodes.ManufactureName:
                    aData.ManufactureName = GetTextValue(aRegister);
                    break;
                case DLMS_ObisCodes.FirmwareName:
                    aData.FirmwareName = GetTextValue(aRegister);
                    break;
                case DLMS_ObisCodes.ManufactureYear:
                    aData.ManufactureYear = GetTextValue(aRegister);
                    break;
                case DLMS_ObisCodes.FirmwarVersion:
                    aData.FirmwarVersion = GetTextValue(aRegister);
                    break;
                case DLMS_ObisCodes.LogicalDeviceName:
                    aData.LogicalDeviceName = GetTextValue(aRegister);
                    break;
                case DLMS_ObisCodes.PrimaryCurrent:
                    // Primary and secondary current and voltage are only stored here;
                    // InterpretInstantaneous divides them into the CT and VT ratios once all
                    // registers are seen.
                    aData.PrimaryCurrent = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.PrimaryVoltage:
                    aData.PrimaryVoltage = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.SecondaryCurrent:
                    aData.SecondaryCurrent = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.SecondaryVoltage:
                    aData.SecondaryVoltage = (float)GetScaledValue(aRegister);
                    break;
                // Energy registers keep the full double from GetScaledValue, without the float
                // cast the instantaneous values below get.
                case DLMS_ObisCodes.ActiveImportTotalEnergy:
                    aData.ActiveImportTotalEnergy = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ActiveExportTotalEnergy:
                    aData.ActiveExportTotalEnergy = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ActiveImportFundaEnergy:
                    aData.ActiveImportFundaEnergy = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ActiveExportFundaEnergy:
                    aData.ActiveExportFundaEnergy = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ReactiveImportEnergy:
                    aData.ReactiveImportEnergy = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ReactiveExportEnergy:
                    aData.ReactiveExportEnergy = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ReactiveInductiveEnergy:
                    aData.ReactiveInductiveEnergy = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ReactiveCapactiveEnergy:
                    aData.ReactiveCapactiveEnergy = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ApparentActiveImport:
                    aData.ApparentActiveImport = GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ApparentActiveExport:
                    aData.ApparentActiveExport = GetScaledValue(aRegister);
                    break;
                // From here on every value is cast to float, which holds about seven significant
                // digits; a value with more digits is rounded.
                case DLMS_ObisCodes.SystemActivePowerTotal:
                    aData.SystemActivePowerTotal = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.SystemReactivePower:
                    aData.SystemReactivePower = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.SystemApparentPower:
                    aData.SystemApparentPower = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.SystemPowerFactor:
                    aData.SystemPowerFactor = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.Frequency:
                    aData.Frequency = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ActivePowerTotalL1:
                    aData.ActivePowerTotalL1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ActivePowerTotalL2:
                    aData.ActivePowerTotalL2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ActivePowerTotalL3:
                    aData.ActivePowerTotalL3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ReactivePowerL1:
                    aData.ReactivePowerL1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ReactivePowerL2:
                    aData.ReactivePowerL2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ReactivePowerL3:
                    aData.ReactivePowerL3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ApparentPowerL1:
                    aData.ApparentPowerL1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ApparentPowerL2:
                    aData.ApparentPowerL2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ApparentPowerL3:
                    aData.ApparentPowerL3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.PF1:
                    aData.PF1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.PF2:
                    aData.PF2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.PF3:
                    aData.PF3 = (float)GetScaledValue(aRegister);
                    break;
                // L1 to L3 and V1 to V3 fill their own fields, and the RMS registers below fill
                // separate fields, so both sets can be filled from one reading.
                case DLMS_ObisCodes.L1:
                    aData.L1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.L2:
                    aData.L2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.L3:
                    aData.L3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V1:
                    aData.V1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V2:
                    aData.V2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V3:
                    aData.V3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V12:
                    aData.V12 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V23:
                    aData.V23 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V31:
                    aData.V31 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.L1RMS:
                    aData.L1RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.L2RMS:
                    aData.L2RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.L3RMS:
                    aData.L3RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.L4RMS:
                    aData.L4RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V1RMS:
                    aData.V1RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V2RMS:
                    aData.V2RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V3RMS:
                    aData.V3RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V4RMS:
                    aData.V4RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V12RMS:
                    aData.V12RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V23RMS:
                    aData.V23RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.V31RMS:
                    aData.V31RMS = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.PhaseAngleV12:
                    aData.PhaseAngleV12 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.PhaseAngleV31:
                    aData.PhaseAngleV31 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.CurrentPhaseAngleL1:
                    aData.CurrentPhaseAngleL1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.CurrentPhaseAngleL2:
                    aData.CurrentPhaseAngleL2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.CurrentPhaseAngleL3:
                    aData.CurrentPhaseAngleL3 = (float)GetScaledValue(aRegister);
                    break;
                // The Thd, flicker, deviation, signalling voltage and unbalance values take the
                // same scaled float path. A meter that does not send them leaves these fields at
                // 0.
                case DLMS_ObisCodes.ThdL1:
                    aData.ThdL1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ThdL2:
                    aData.ThdL2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ThdL3:
                    aData.ThdL3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ThdV1:
                    aData.ThdV1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ThdV2:
                    aData.ThdV2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.ThdV3:
                    aData.ThdV3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.FlickerPstV1:
                    aData.FlickerPstV1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.FlickerPstV2:
                    aData.FlickerPstV2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.FlickerPstV3:
                    aData.FlickerPstV3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.FlickerPltV1:
                    aData.FlickerPltV1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.FlickerPltV2:
                    aData.FlickerPltV2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.FlickerPltV3:
                    aData.FlickerPltV3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.UnderdeviationV1:
                    aData.UnderdeviationV1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.UnderdeviationV2:
                    aData.UnderdeviationV2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.UnderdeviationV3:
                    aData.UnderdeviationV3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.OverdeviationV1:
                    aData.OverdeviationV1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.OverdeviationV2:
                    aData.OverdeviationV2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.OverdeviationV3:
                    aData.OverdeviationV3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.MainSignallingVoltageV1:
                    aData.MainSignallingVoltageV1 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.MainSignallingVoltageV2:
                    aData.MainSignallingVoltageV2 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.MainSignallingVoltageV3:
                    aData.MainSignallingVoltageV3 = (float)GetScaledValue(aRegister);
                    break;
                case DLMS_ObisCodes.PQVoltageUnbalance:
                    aData.PQVoltageUnbalance = (float)GetScaledValue(aRegister);
                    break;
            }
        }

        /// <summary>
        /// The wiring of the meter type code (0 "(3p3W)"; 1 to 4 "(3p4W)"; 5 and 10 "(1p2W)"),
        /// prefixed with the connection the logical device name tells: "E1E" at index 3 is
        /// Direct; otherwise the letter at index 5: M, V or E give LT for code 3, HT for code 2,
        /// else LT for E with no primary voltage read and HT otherwise; T gives LT; D, L or code 4
        /// give WC; C gives Direct. Example: code 3 and letter M give "LT(3p4W)". A name shorter
        /// than six characters gives the wiring alone.
        /// </summary>
        private static string GetMeterWireTypeString(uint aMeterTypeCode, float aPrimaryVoltage, string aLogicalDeviceName)
        {
            // Codes outside 0 to 5 and 10 (for example 7) leave the wiring empty. The result is
            // then the connection prefix alone, or an empty string.
            string wiring = string.Empty;
            switch (aMeterTypeCode)
            {
                case 0:
                    wiring = "(3p3W)";
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                    wiring = "(3p4W)";
                    break;
                case 5:
                case 10:
                    wiring = "(1p2W)";
                    break;
            }
            // Both lookups below read up to index 5, so names shorter than six characters stop
            // here instead of throwing ArgumentOutOfRangeException from Substring. This includes
            // the empty name of a register that was never read.
            if (aLogicalDeviceName == null || aLogicalDeviceName.Length < 6)
                return wiring;
            // This test must come before the letter test, because a name with E1E at indexes 3 to
            // 5 also has E at index 5 and would otherwise fall into the M, V or E branch. Example:
            // "ABCE1EXY" with code 1 gives "Direct(3p4W)".
            if (aLogicalDeviceName.Substring(3, 3) == "E1E")
                return "Direct" + wiring;

            // Only the character at index 5 is compared, and string equality is exact, so a
            // lower-case letter matches no branch and yields the wiring alone.
            string letter = aLogicalDeviceName.Substring(5, 1);
            if (letter == "M" || letter == "V" || letter == "E")
            {
                // Within this branch the code is tested before anything else, so code 3 gives LT
                // and code 2 gives HT whatever the primary voltage or letter.
                if (aMeterTypeCode == 3)
                    return "LT" + wiring;
                if (aMeterTypeCode == 2)
                    return "HT" + wiring;
                // For any other code, only letter E with no primary voltage read gives LT.
                // Example: code 1, letter E and primary voltage 0 give "LT(3p4W)", while the same
                // with 11000, or with letter M, gives "HT(3p4W)".
                return (aPrimaryVoltage == 0 && letter == "E" ? "LT" : "HT") + wiring;
            }
            if (letter == "T")
                return "LT" + wiring;
            // Code 4 reaches WC only when the letter is not M, V, E or T, since those branches
            // return first; code 4 with letter M gives "HT(3p4W)".
            if (letter == "D" || letter == "L" || aMeterTypeCode == 4)
                return "WC" + wiring;
            if (letter == "C")
                return "Direct" + wiring;
            // Any other letter, such as X, gets no prefix: code 0 with letter X gives "(3p3W)".
            return wiring;
        }
    }
}
