/*
 * Turns the scaling part of a meter configuration into one byte section: a section-number byte,
 * then a run of subsections, then a section size added at the end. ConvertConfigurationToTariff
 * chooses the layout by DLMSMeterType. Type 4 gets five subsections made mostly of four-byte
 * floats. Other types get two or three subsections built from named commissioning parameters,
 * packed byte fields and a two-byte CRC. Most subsection methods append to the shared SecTariff
 * field, either with their bytes plus a page count from a per-subsection size table, or with a
 * single 0x00 when their feature is off. Several methods also write back into the configuration:
 * they sort or null lists, split currents into whole and fractional parts, or swap in the read
 * commissioning parameters.
 */
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using EvmeTia.Interface;
using PririNo;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using CommLib = ObteVan.CommonLibrary;
using Secure.Configuration.Commissioning;

namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// State lives in the SecTariff and SecTariff1 fields between the private calls, so an instance
    /// should run one conversion at a time. The interface method is the only entry point, and the
    /// public Calculate* helpers are plain float arithmetic with no state.
    /// </summary>
    public class ScalingInformationToTar : IConfigurationToTar
    {
        private List<byte> CRC = new List<byte>();
        /// <summary>
        /// Output buffer for the whole section. ConvertConfigurationToTariff replaces it with a new
        /// list, and each subsection appends to it through this.SecTariff, because several methods
        /// declare a local list with the same name for their own bytes.
        /// </summary>
        private List<byte> SecTariff;
        /// <summary>
        /// Scratch buffer for the non-type-4 second and third subsections. Each of those methods
        /// assigns a new list here before writing. The Write* helpers append here, so they only
        /// work after that reset, and the finished contents are copied into SecTariff.
        /// </summary>
        private List<byte> SecTariff1;
        /// <summary>
        /// To save First sub section on tariff.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            // Page size read from the table after the CRC; the subsection size written is the byte
            // count divided by it.
            int lLintTotalPageInBytes = 0;
            // This local hides the SecTariff field. Every bare SecTariff in this method means this
            // subsection's own list, and only this.SecTariff touches the section buffer.
            List<byte> SecTariff = new List<byte>();

            // Both flags must be set. Otherwise the subsection is reduced to a single 0x00 byte in
            // the section buffer.
            if ((AObjCfgData.FObjScalingInfo.FObjOptions.FIsScallingSupported) && (AObjCfgData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported))
            {
                // The named parameters supply most of the fixed fields. Each lookup below takes
                // the first entry whose Name matches exactly, case included.
                List<ConfigurationData.Parameter> lCommParams = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FParameters;

                if (lCommParams != null)
                {
                    // Every named parameter follows one pattern: its DataForMeter string is turned
                    // into bytes and appended as is. If the conversion gives null, a fixed run of
                    // zero bytes is written so later fields keep their offsets; VCOMC and ICOMC
                    // fall back to four zero bytes each.
                    ConfigurationData.Parameter lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("VCOMC")).FirstOrDefault();
                      byte[] lBytVCOMC = null;
                    lBytVCOMC= CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("ICOMC")).FirstOrDefault();
                    lBytVCOMC = null;
                    lBytVCOMC= CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    // CS_PV falls back to two zero bytes, and PV_LOW below to one.
                    lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("CS_PV")).FirstOrDefault();
                    lBytVCOMC = null;
                    lBytVCOMC= CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("PV_LOW")).FirstOrDefault();
                    lBytVCOMC = null;
                    lBytVCOMC= CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    // CS_PI falls back to two zero bytes, and PI_LOW below to one.
                    lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("CS_PI")).FirstOrDefault();
                    lBytVCOMC = null;
                    lBytVCOMC= CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("PI_LOW")).FirstOrDefault();
                    lBytVCOMC = null;
                    lBytVCOMC= CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    // Wire type becomes one byte: 0x00 for the two three-wire strings, 0x01 for
                    // both four-wire strings and LV4. Matching is exact and case-sensitive. Any
                    // other string, null included, writes no byte, so every field after it starts
                    // one byte earlier.
                    switch (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType)
                    {
                        case "HV (3P3W)":
                        case "3P3W":
                            LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                            break;
                        case "HV (3P4W)":
                        case "LV (3P4W)":
                            LibraryListOperations.AddOneByteData(SecTariff, 0x01);
                            break;
                        case "LV4":
                            LibraryListOperations.AddOneByteData(SecTariff, 0x01);
                            break;
                    }

                    // Splits Ibasic and IMax into a whole part and a two-digit fractional
                    // resolution. Both resolutions are first reset to 0 in the written and the
                    // read copies, so a whole-number current keeps resolution 0. Example: Ibasic
                    // 5.5 prints as "5.5" and splits into "5" and "5". The fraction is padded to
                    // "500" and cut to "50", giving Ibasic 5 and IBasicResolution 50; 10.25 gives
                    // 10 and 25.
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsIMaxIBasicResolutionSupported)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IBasicResolution = 0;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IBasicResolution = 0;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMaxResolution = 0;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMaxResolution = 0;
                        string[] strSplit = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic).Split('.');
                        string[] strSplitImax = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax).Split('.');

                        if ((strSplit != null) && (strSplit.Length > 1))
                        {
                            // The whole part replaces Ibasic itself, so the three-byte Ibasic
                            // written below carries only whole amps and the fraction travels in
                            // the resolution byte. The read copy is kept equal to it.
                            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic = Convert.ToInt32(strSplit[0]);
                            AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Ibasic = (int)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic;
                            int intRes = 0;
                            // Padding with "00" before taking two characters turns a one-digit
                            // fraction into tens: "5" becomes "50", "25" stays "25" and "125" is
                            // cut to "12". When the two characters are not digits, TryParse leaves
                            // intRes at 0.
                            strSplit[1] = strSplit[1] + "00";
                            int.TryParse(strSplit[1].Length > 2 ? strSplit[1].Substring(0, 2) : strSplit[1], out intRes);
                            AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IBasicResolution = intRes;
                            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IBasicResolution = intRes;
                        }

                        if ((strSplitImax != null) && (strSplitImax.Length > 1))
                        {
                            // Same split for IMax: 60.75 becomes IMax 60 with IMaxResolution 75.
                            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax = Convert.ToInt32(strSplitImax[0]);
                            AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMax = (int)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax;
                            int intRes = 0;
                            strSplitImax[1] = strSplitImax[1] + "00";
                            int.TryParse(strSplitImax[1].Length > 2 ? strSplitImax[1].Substring(0, 2) : strSplitImax[1], out intRes);
                            AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMaxResolution = intRes;
                            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMaxResolution = intRes;
                        }
                    }

                    // Ibasic, IMax, VLimit and ILimit each go out as three-byte integers, twelve
                    // bytes in all. When the resolution split ran, Ibasic and IMax are already
                    // whole numbers at this point.
                    LibraryListOperations.AddThreeByteData(SecTariff, Convert.ToUInt32(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic));
                    LibraryListOperations.AddThreeByteData(SecTariff, Convert.ToUInt32(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax));
                    LibraryListOperations.AddThreeByteData(SecTariff, Convert.ToUInt32(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VLimit));
                    LibraryListOperations.AddThreeByteData(SecTariff, Convert.ToUInt32(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ILimit));

                    // CS_VX, CS_IX and CS_PX come from the commissioning parameter object itself,
                    // not from the named list, one byte each.
                    LibraryListOperations.AddOneByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_VX);
                    LibraryListOperations.AddOneByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_IX);
                    LibraryListOperations.AddOneByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_PX);

                    // CS_DI falls back to one zero byte.
                    lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("CS_DI")).FirstOrDefault();
                    lBytVCOMC = null;
                    lBytVCOMC = CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                        // For LV (3P4W) with open voltage range support, the CS_SV entry in the
                        // parameter list is overwritten with VoltageSecondary rounded down. The
                        // CS_SV lookup below then reads that edited value, so this edit must stay
                        // before it. Here the wire type is compared in upper case, unlike the
                        // exact match in the switch above.
                        if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV (3P4W)") &&
                       AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                    {
                        // Math.Floor drops the fraction, so 63.5 becomes 63. When open voltage
                        // range is supported, the fraction is written later as its own byte.
                        double LdblValue = Math.Floor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary);
                        ConfigurationUtility.EditListWithUserInputValues("CS_SV", (float)LdblValue, Conversion.singleToFixFormat((float)LdblValue), lCommParams);
                    }
                    // Same overwrite of CS_SV for LV4, gated by its own flag instead of open
                    // voltage range support.
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV4") &&
                       AObjCfgData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported)
                    {
                        double LdblValue = Math.Floor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary);
                        ConfigurationUtility.EditListWithUserInputValues("CS_SV", (float)LdblValue, Conversion.singleToFixFormat((float)LdblValue), lCommParams);
                    }

                    // CS_SV and CS_SI below each fall back to two zero bytes.
                    lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("CS_SV")).FirstOrDefault();
                    lBytVCOMC = null;
                    lBytVCOMC = CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    lObjParam = lCommParams.AsEnumerable().Where(P1 => P1.Name.Equals("CS_SI")).FirstOrDefault();
                    lBytVCOMC = null;
                    lBytVCOMC = CommonLibrary.StringToByteArray(lObjParam.DataForMeter);
                    if (lBytVCOMC != null)
                    {
                        foreach (byte lBytData in lBytVCOMC)
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, lBytData);
                        }
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    // Two resolution bytes follow, for Ibasic and then IMax, taken from the split
                    // above; without resolution support both are zero. The split yields at most
                    // two digits, so each value is at most 99.
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsIMaxIBasicResolutionSupported)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IBasicResolution);
                        LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMaxResolution);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    // With open voltage range support, the first two fractional digits of
                    // VoltageSecondary become one byte, using the same pad-and-cut rule: 63.5
                    // gives 50 and 110 gives 0. Together with the floored CS_SV value, this
                    // carries the secondary voltage to two decimals.
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                    {
                        string[] strSplit = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary).Split('.');
                        int intRes = 0;
                        if ((strSplit != null) && (strSplit.Length > 1))
                        {
                            strSplit[1] = strSplit[1] + "00";
                            int.TryParse(strSplit[1].Length > 2 ? strSplit[1].Substring(0, 2) : strSplit[1], out intRes);
                        }
                        LibraryListOperations.AddOneByteData(SecTariff, (byte)intRes);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    // Energy register options produce two bytes. The first packs the decimal and
                    // prefix values into nibbles of one byte and sets bit 7; the second is a
                    // signed bucket portion. Without energy register support both bytes are zero.
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported)
                    {
                        byte bytEnergyRes = LibraryListOperations.AddNibbles(Convert.ToByte(AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FDecimalValue), Convert.ToByte(AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FPrefixValue));
                        LibraryListOperations.SetBit(ref bytEnergyRes, 7, true);
                        LibraryListOperations.AddOneByteData(SecTariff, bytEnergyRes);

                        // ConfigurationUtility.CalculateBucketPortionValue derives the bucket
                        // portion from the whole scaling info, and the result may be negative.
                        int intBucketPortion = ConfigurationUtility.CalculateBucketPortionValue(AObjCfgData.FObjScalingInfo);

                        byte bytBucketPortion = (byte)(Math.Abs(intBucketPortion));
                        // A negative portion is stored as an eight-bit two's complement value: the
                        // magnitude is subtracted from 256, so -3 gives 253 (0xFD), while 4 stays
                        // 4.
                        if (intBucketPortion < 0)
                        {
                            bytBucketPortion = (byte)(byte.MaxValue - bytBucketPortion + 1);
                        }

                        LibraryListOperations.AddOneByteData(SecTariff, bytBucketPortion);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }

                    // The CRC covers every byte of this subsection written so far, from VCOMC to
                    // the bucket portion, and is appended as two bytes. Any field added after this
                    // call would fall outside the check.
                    LibraryListOperations.AddTwoByteData(SecTariff, (CommLib.GetCRC(SecTariff.ToArray(), SecTariff.ToArray().Length)));

                    // The page-size table is keyed by this section's number. Index 1 selects the
                    // first subsection, matching the indices 2 to 5 used by the later subsections.
                    lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][1];
                    // Integer division counts whole pages, cast to a byte: 64 bytes with a 32-byte
                    // page gives 2, and so does 70.
                    LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                    // Only now does the finished subsection join the section buffer, after the
                    // section-number byte and before the second subsection.
                    this.SecTariff.AddRange(SecTariff);
                }
            }
            else
            {
                // This 0x00 byte is the subsection's whole content when scaling or the scaling
                // page is unsupported.
                LibraryListOperations.AddOneByteData(this.SecTariff, 0x00);
            }
        }

        #region SecondSubSection

        /// <summary>
        /// Writes zero placeholders in place of non-linear load-point data, four zero bytes per
        /// load point for each of the three CTs, and only when non-linear support is on. It uses
        /// the same array lengths as WriteNonLinearSection, so both produce the same width.
        /// </summary>
        private void WriteNonLinearNonInfo(Cfg_ConfigurationData AObjCfgData)
        {
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsNonLinearSupported)
            {
                // The load-point count comes from each CT's phase array length alone; the ratio
                // array is not consulted.
                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT1.GetLength(0); i++)
                {
                    LibraryListOperations.AddTwoByteData(SecTariff1, Convert.ToUInt16(0));
                    LibraryListOperations.AddTwoByteData(SecTariff1, Convert.ToUInt16(0));
                }

                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT2.GetLength(0); i++)
                {
                    LibraryListOperations.AddTwoByteData(SecTariff1, Convert.ToUInt16(0));
                    LibraryListOperations.AddTwoByteData(SecTariff1, Convert.ToUInt16(0));
                }

                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT3.GetLength(0); i++)
                {
                    LibraryListOperations.AddTwoByteData(SecTariff1, Convert.ToUInt16(0));
                    LibraryListOperations.AddTwoByteData(SecTariff1, Convert.ToUInt16(0));
                }
            }
        }

        /// <summary>
        /// Writes the real non-linear table: for CT1, CT2 and CT3 in turn, each load point gives a
        /// two-byte phase followed by a two-byte ratio. The ratio arrays are indexed with the phase
        /// array's length, so each must be at least as long as its phase array.
        /// </summary>
        private void WriteNonLinearSection(Cfg_ConfigurationData AObjCfgData)
        {
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsNonLinearSupported)
            {
                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT1.GetLength(0); i++)
                {
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT1[i]));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT1[i]));
                }

                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT2.GetLength(0); i++)
                {
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT2[i]));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT2[i]));
                }

                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT3.GetLength(0); i++)
                {
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT3[i]));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT3[i]));
                }
            }
        }

        /// <summary>
        /// Linear placeholder: 18 zero bytes, the width of the nine two-byte values from
        /// WriteLinearSection, written only when linear support is on.
        /// </summary>
        private void WriteLinearNonInfo(Cfg_ConfigurationData AObjCfgData)
        {
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsLinearSupported)
            {
                for (int lInt = 0; lInt < 18; lInt++)
                {
                    LibraryListOperations.AddOneByteData(SecTariff1, 0);
                }
            }
        }

        /// <summary>
        /// Writes nine two-byte linear adjustments in order: VT ratios 1 to 3, CT ratios 1 to 3,
        /// then VT-CT phases 1 to 3. Ratios are counted in steps of 0.0005 and phases in steps of
        /// 0.05, so a ratio of 0.01 is sent as 20 and a phase of 0.5 as 10.
        /// </summary>
        private void WriteLinearSection(Cfg_ConfigurationData AObjCfgData)
        {
            // Records where this block starts, so the handler can tell how many of its 18 bytes
            // were written before a failure.
            int lIntStart = SecTariff1.Count;
            try
            {
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsLinearSupported)
                {
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust / 0.0005));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust / 0.0005));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust / 0.0005));

                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT1LinearRatioAdjust / 0.0005));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT2LinearRatioAdjust / 0.0005));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT3LinearRatioAdjust / 0.0005));

                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT1LinearPhaseAdjust / 0.05));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT2LinearPhaseAdjust / 0.05));
                    LibraryListOperations.AddTwoByteData(SecTariff1, (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT3LinearPhaseAdjust / 0.05));
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed, and the fields not yet written are
                // zero-filled so the subsection keeps its 18-byte width.
                Logger.Log("ScalingInformationToTar", "WriteLinearSection" + ex.Message);
                // If, say, three values (6 bytes) were written before the failure, 12 zero bytes
                // are added here.
                while (SecTariff1.Count - lIntStart < 18)
                    LibraryListOperations.AddOneByteData(SecTariff1, 0);
            }
        }

        /// <summary>
        /// Appends ASize zero bytes to SecTariff1. The callers pad fixed-width reserved areas with
        /// it: 15 or 16 bytes in the second subsection and 28 in the third.
        /// </summary>
        private void WriteReservedForE300(int ASize)
        {
            for (int i = 0; i < ASize; i++)
            {
                LibraryListOperations.AddOneByteData(SecTariff1, 0);
            }
        }

        /// <summary>
        /// To save Second sub section on tariff.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            int lLintTotalPageInBytes = 0;
            // Fresh scratch list; the Write* helpers below append here, so it must be set before
            // any of them runs.
            SecTariff1 = new List<byte>();
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported)
            {

                // FEnableLinearNonLinear picks which table carries data. True writes real linear
                // values and a zero non-linear table; false writes a zero linear table and real
                // non-linear values. For the same support flags, both blocks keep their widths
                // either way, so the later fields stay at the same offsets.
                if (AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear)
                    WriteLinearSection(AObjCfgData);
                else
                    WriteLinearNonInfo(AObjCfgData);

                if (!AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear)
                    WriteNonLinearSection(AObjCfgData);
                else
                    WriteNonLinearNonInfo(AObjCfgData);

                // One byte for the correction flag: 0x01 when FApplyExCorrection is set, otherwise
                // 0x00.
                if (AObjCfgData.FObjScalingInfo.FApplyExCorrection)
                    LibraryListOperations.AddOneByteData(SecTariff1, (byte)0x01);
                else
                    LibraryListOperations.AddOneByteData(SecTariff1, (byte)0x00);

                // FIBasicAmp is stored as tenths in one byte: 0.5 becomes 5 and 2.5 becomes 25, so
                // values up to 25.5 fit.
                LibraryListOperations.AddOneByteData(SecTariff1, (byte)(AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp * 10));
                // With linear/non-linear correction support, a mode byte is written with bit 0 for
                // linear and bit 1 for non-linear, exactly one of them set, followed by 15
                // reserved bytes. Without that support, 16 reserved bytes are written. Both paths
                // add 16 bytes, so the CRC and size land at the same offset.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsLinearNonLinearCorrectionSupported)
                {
                    byte byt = 0;
                    LibraryListOperations.SetBit(ref byt, 0, AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear);
                    LibraryListOperations.SetBit(ref byt, 1, !AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear);
                    LibraryListOperations.AddOneByteData(SecTariff1, byt);
                    WriteReservedForE300(15);
                }
                else
                    WriteReservedForE300(16);

                // The CRC covers the whole scratch list so far and is appended as two bytes, as in
                // the first subsection.
                LibraryListOperations.AddTwoByteData(SecTariff1, (CommLib.GetCRC(SecTariff1.ToArray(), SecTariff1.ToArray().Length)));

                // Index 2 selects the page size for the second subsection.
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][2];
                LibraryListOperations.AddSubSectionSize(SecTariff1, (byte)(SecTariff1.Count / lLintTotalPageInBytes));
                SecTariff.AddRange(SecTariff1);

            }
            else
            {
                // A single 0x00 when the CT/PT page is unsupported; the empty scratch list is not
                // copied.
                LibraryListOperations.AddOneByteData(SecTariff, 0x00);
            }
        }
        #endregion

        #region ThirdSubSection
        /// <summary>
        /// To save Third sub section on tariff.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveThirdSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            int lLintTotalPageInBytes = 0;
            byte[] dataArray = null;
            // The third subsection reuses SecTariff1 and resets it. Whatever the second subsection
            // left there has already been copied into SecTariff.
            SecTariff1 = new List<byte>();
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected)
            {
                // Each of eight compensation values is cast to float, turned into a hex string by
                // Conversion.ConvertSingleToHex, and then back into bytes. A null result writes
                // four zero bytes so the next value keeps its offset. The order is the four Imp
                // values (B, A, D, C), then the four Exp values in the same letter order.
                dataArray = CommLib.StringToByteArray(Conversion.ConvertSingleToHex((float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB));

                if (dataArray != null)
                {
                    foreach (byte lBytData in dataArray)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff1, lBytData);
                    }
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff1, 0);
                }

                dataArray = CommLib.StringToByteArray(Conversion.ConvertSingleToHex((float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA));

                if (dataArray != null)
                {
                    foreach (byte lBytData in dataArray)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff1, lBytData);
                    }
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff1, 0);
                }

                dataArray = CommLib.StringToByteArray(Conversion.ConvertSingleToHex((float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD));

                if (dataArray != null)
                {
                    foreach (byte lBytData in dataArray)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff1, lBytData);
                    }
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff1, 0);
                }

                dataArray = CommLib.StringToByteArray(Conversion.ConvertSingleToHex((float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC));

                if (dataArray != null)
                {
                    foreach (byte lBytData in dataArray)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff1, lBytData);
                    }
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff1, 0);
                }

                dataArray = CommLib.StringToByteArray(Conversion.ConvertSingleToHex((float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossExpB));

                if (dataArray != null)
                {
                    foreach (byte lBytData in dataArray)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff1, lBytData);
                    }
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff1, 0);
                }

                dataArray = CommLib.StringToByteArray(Conversion.ConvertSingleToHex((float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossExpA));

                if (dataArray != null)
                {
                    foreach (byte lBytData in dataArray)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff1, lBytData);
                    }
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff1, 0);
                }

                dataArray = CommLib.StringToByteArray(Conversion.ConvertSingleToHex((float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossExpD));

                if (dataArray != null)
                {
                    foreach (byte lBytData in dataArray)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff1, lBytData);
                    }
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff1, 0);
                }

                dataArray = CommLib.StringToByteArray(Conversion.ConvertSingleToHex((float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossExpC));

                if (dataArray != null)
                {
                    foreach (byte lBytData in dataArray)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff1, lBytData);
                    }
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff1, 0);
                }

                // 28 reserved zero bytes follow the 32 bytes of values.
                WriteReservedForE300(28);

                // The loss-compensation flag is written twice, as 1 for true and 0 for false,
                // which is how Convert.ToByte maps a bool.
                LibraryListOperations.AddOneByteData(SecTariff1, Convert.ToByte(AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FIsEnableLossCompensation));
                LibraryListOperations.AddOneByteData(SecTariff1, Convert.ToByte(AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FIsEnableLossCompensation));
                // When every value converted to four bytes, this CRC covers 62 bytes: 32 of
                // values, 28 reserved and 2 flag bytes.
                LibraryListOperations.AddTwoByteData(SecTariff1, ((CommLib.GetCRC(SecTariff1.ToArray(), SecTariff1.ToArray().Length))));

                // Index 3 selects the page size for the third subsection.
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][3];
                LibraryListOperations.AddSubSectionSize(SecTariff1, (byte)(SecTariff1.Count / lLintTotalPageInBytes));
                SecTariff.AddRange(SecTariff1);

            }
            else
            {
                // A single 0x00 when no compensation data is selected.
                LibraryListOperations.AddOneByteData(SecTariff, 0x00);
            }
        }
        #endregion

        /// <summary>
        /// To save First sub section on tariff.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveFirstSubSectionProq(Cfg_ConfigurationData AObjCfgData)
        {
            int lLintTotalPageInBytes = 0;
            // This local again hides the SecTariff field; this.SecTariff is the section buffer.
            List<byte> SecTariff = new List<byte>();
            // When ModeCheckProQ is off and the read parameters carry a wire type, the read
            // parameters object is assigned in place of FCommissioningParameter. This runs before
            // the support check and affects everything later that reads FCommissioningParameter,
            // including the wire type test in SaveSecondSubSectionProq.
            if (!AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.ModeCheckProQ && AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter = AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter;
            }
            if ((AObjCfgData.FObjScalingInfo.FObjOptions.FIsScallingSupported) && (AObjCfgData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported))
            {
                // Eight four-byte floats follow: primary and secondary voltage, primary and
                // secondary current, maximum current, basic current, nominal voltage and nominal
                // current. Any value that is zero or negative is written as 0.0f, so these 32
                // bytes always keep their layout.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq > 0)
                {
                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq);
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                }
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq > 0)
                {
                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq);
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                }
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq > 0)
                {
                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq);
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                }
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq > 0)
                {
                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq);
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                }
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq > 0)
                {
                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq);
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                }
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentbasicProq > 0)
                {
                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentbasicProq);
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                }
                // For LV (3P4W) the secondary voltage fills the nominal voltage slot. If that
                // voltage is not positive, 0 is written in its place.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "LV (3P4W)")
                {
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq > 0)
                    {
                        LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq);
                    }
                    else
                    {
                        LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                    }
                }
                else
                {
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominalProq > 0)
                    {
                        LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominalProq);
                    }
                    else
                    {
                        LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                    }
                }
               if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentNominalProq > 0)
                {
                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentNominalProq);
                }
                else
                {
                    LibraryListOperations.AddFourByteData(SecTariff, 0.0f);
                }
                // Frequency byte: 50 gives 0x00, 60 gives 0x01, and zero or negative gives 0x00.
                // Any other positive value writes no byte, so later fields start one byte earlier.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency > 0)
                {
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency == 50)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }
                    else if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency == 60)
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x01);
                    }
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                }
                // Wire type byte: 0x01 for HV (3P4W), 0x00 for 3P3W and 0x02 for LV (3P4W), a
                // coding different from the non-type-4 layout. Null or any other string writes no
                // byte.
                if ((AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType) != null)
                {
                    if ((AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType) == "HV (3P4W)")
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x01);
                    }
                    else if ((AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType) == "3P3W")
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    }
                    else if ((AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType) == "LV (3P4W)")
                    {
                        LibraryListOperations.AddOneByteData(SecTariff, 0x02);
                    }
                }
                // The fixed constant held in DateTimeformat goes out as an eight-byte value after
                // the wire type byte. This subsection carries no CRC.
                double DateTimeformat = 2e22;
                LibraryListOperations.AddEightByteData(SecTariff, DateTimeformat);
                // Index 1 again. With every field present the subsection is 8 × 4 + 1 + 1 + 8 = 42
                // bytes before the size is added.
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][1];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }
            else
            {
                LibraryListOperations.AddOneByteData(this.SecTariff, 0x00);
            }
        }
        /// <summary>
        /// To save Second sub section on tariff.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveSecondSubSectionProq(Cfg_ConfigurationData AObjCfgData)
        {
            int lLintTotalPageInBytes = 0;
            // A local list again; only this.SecTariff is the section buffer.
            List<byte> SecTariff = new List<byte>();
            // There are three cases. Real VT adjustment is written when the CT/PT page is
            // supported, VT adjustment is enabled and the wire type is not LV (3P4W). Identity
            // values are written when the page is supported and VT adjustment is disabled,
            // whatever the wire type. Otherwise a single 0x00 is written, which covers LV (3P4W)
            // with adjustment enabled and any meter without the page.
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported && !AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ && AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != "LV (3P4W)")
            {
                float floatConstant = 0;
                float floatPhaseAdjustConstant = 0;
                // Each VT ratio becomes a factor 1 / (1 + adjustment/100): an adjustment of 0.5
                // gives 1/1.005 ≈ 0.995025, and 0 gives 1. The three factors go first, then three
                // phases in radians from CalculateCTPhase, 24 bytes in all.
                floatConstant = Convert.ToSingle((((1) / ((1) + (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust / 100)))));
                LibraryListOperations.AddFourByteData(SecTariff, floatConstant); floatConstant = 0.0f; floatConstant = Convert.ToSingle((((1) / ((1) + (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust / 100)))));
                LibraryListOperations.AddFourByteData(SecTariff, floatConstant); floatConstant = 0.0f; floatConstant = Convert.ToSingle((((1) / ((1) + (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust / 100)))));
                LibraryListOperations.AddFourByteData(SecTariff, floatConstant); floatPhaseAdjustConstant = 0.0f;
                // The phases here are read from FVT1 to FVT3LinearPhaseAdjust, not from the FVTCT
                // phase fields that the non-type-4 linear section writes.
                floatPhaseAdjustConstant = CalculateCTPhase(Convert.ToSingle(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearPhaseAdjust));
                LibraryListOperations.AddFourByteData(SecTariff, floatPhaseAdjustConstant); floatPhaseAdjustConstant = 0.0f; floatPhaseAdjustConstant = CalculateCTPhase(Convert.ToSingle(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearPhaseAdjust));
                LibraryListOperations.AddFourByteData(SecTariff, floatPhaseAdjustConstant); floatPhaseAdjustConstant = 0.0f; floatPhaseAdjustConstant = CalculateCTPhase(Convert.ToSingle(AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearPhaseAdjust));
                LibraryListOperations.AddFourByteData(SecTariff, floatPhaseAdjustConstant);
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][2];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }
            else if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported && AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ)
            {
                // Identity values: ratio factors of 1 and phases of 0, the same 24-byte layout as
                // the computed branch.
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                // Index 2 selects the page size for this second subsection.
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][2];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }
            else
            {
                LibraryListOperations.AddOneByteData(this.SecTariff, 0x00);
            }
        }
        /// <summary>
        /// To save Third sub section on tariff.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveThirdSubSectionProq(Cfg_ConfigurationData AObjCfgData)
        {
            int lLintTotalPageInBytes = 0;
            List<byte> SecTariff = new List<byte>();
            // When compensation data is selected, the four Imp values go out as floats, or as four
            // zeros if transformation is disabled; both give 16 bytes. With no compensation data
            // selected, only 0x00 is written. The Exp values used by the other layout are not sent
            // in this one.
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected && !AObjCfgData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ)
            {
                LibraryListOperations.AddFourByteData(SecTariff, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB);
                LibraryListOperations.AddFourByteData(SecTariff, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA);
                LibraryListOperations.AddFourByteData(SecTariff, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD);
                LibraryListOperations.AddFourByteData(SecTariff, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC);
              
                // Index 3 selects the page size for the third subsection.
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][3];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }
            else if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected && AObjCfgData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ)
            {
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
               
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][3];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }
            else
            {
                LibraryListOperations.AddOneByteData(this.SecTariff, 0x00);
            }
        }
        /// <summary>
        /// To save fourth sub section on tariff.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveFourthSubSectionProq(Cfg_ConfigurationData AObjCfgData)
        {
            int lLintTotalPageInBytes = 0;
            List<byte> SecTariff = new List<byte>();
            // The list path needs a non-null list and CT non-linear adjustment enabled. Disabling
            // wins even when a list exists, and then one identity entry is written. A null list
            // with adjustment enabled gives 0x00.
            if (AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ != null && !AObjCfgData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ)
            {
                // The list is sorted by FIBasicAmpProQ and stored back. Each entry then gets
                // FLoadPointSorting = CalculateCTLoad(FIBasicDecimalAmpProQ, CT1 ratio), and the
                // list is sorted again by that value and stored back. OrderBy is stable, so
                // entries with equal load points keep their order from the first sort, and the
                // configuration ends up holding the sorted list.
                List<ConfigurationData.CTAdjustmentProQ> listCTadjustmentData = AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ.OrderBy(m => m.FIBasicAmpProQ).ToList();
                AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ = listCTadjustmentData;
                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ.Count; i++)
                {
                    AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadPointSorting = CalculateCTLoad((AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicDecimalAmpProQ), AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointRatioCT1ProQ);
                }
                AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ = AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ.OrderBy(m => m.FLoadPointSorting).ToList();
                // Each entry writes 36 bytes: load, phase and ratio for CT1, then CT2, then CT3.
                // Example: decimal amp 5 with CT1 ratio 2 and phase 30 gives load 5 × 1.02 = 5.1,
                // phase ≈ -0.0087266 and ratio 5 / 5.1 ≈ 0.98039. An empty list writes no entries
                // and a page count of 0.
                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ.Count; i++)
                {
                    float ct1Load = CalculateCTLoad((AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicDecimalAmpProQ), AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointRatioCT1ProQ);
                    LibraryListOperations.AddFourByteData(SecTariff, ct1Load);
                    float ct1Phase = CalculateCTPhase(AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointPhaseCT1ProQ);
                    LibraryListOperations.AddFourByteData(SecTariff, ct1Phase);
                    // The ratio is recomputed from the load just calculated, so it equals 1 / (1 +
                    // ratio/100) whenever the amp value is non-zero. A zero amp gives 0/0, which
                    // float arithmetic turns into NaN rather than an exception.
                    float ct1Ratio = CalculateCTRatio(AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicDecimalAmpProQ, ct1Load);
                    LibraryListOperations.AddFourByteData(SecTariff, ct1Ratio);
                    float ct2Load = CalculateCTLoad((AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicDecimalAmpProQ), AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointRatioCT2ProQ);
                    LibraryListOperations.AddFourByteData(SecTariff, ct2Load);
                    float ct2Phase = CalculateCTPhase(AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointPhaseCT2ProQ);
                    LibraryListOperations.AddFourByteData(SecTariff, ct2Phase);
                    float ct2Ratio = CalculateCTRatio(AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicDecimalAmpProQ, ct2Load);
                    LibraryListOperations.AddFourByteData(SecTariff, ct2Ratio);
                    float ct3Load = CalculateCTLoad((AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicDecimalAmpProQ), AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointRatioCT3ProQ);
                    LibraryListOperations.AddFourByteData(SecTariff, ct3Load);
                    float ct3Phase = CalculateCTPhase(AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FLoadpointPhaseCT3ProQ);
                    LibraryListOperations.AddFourByteData(SecTariff, ct3Phase);
                    float ct3Ratio = CalculateCTRatio(AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ[i].FIBasicDecimalAmpProQ, ct3Load);
                    LibraryListOperations.AddFourByteData(SecTariff, ct3Ratio);
                }

                // Index 4 selects the page size for the fourth subsection.
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][4];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }
            else if (AObjCfgData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ)
            {
                // The list in the configuration is set to null, and one identity entry is written
                // per CT: load 1, phase 0, ratio 1.
                AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ = null;
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][4];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }
            else
            {
                LibraryListOperations.AddOneByteData(this.SecTariff, 0x00);
            }
        }
        /// <summary>
        /// Returns the load-point current Ibasic × (1 + Ratio/100), with Ratio in percent: 5 and 2
        /// give 5.1, and 10 and -1 give 9.9.
        /// </summary>
        public float CalculateCTLoad(float Ibasic, float Ratio)
        {

            return (float)(Ibasic * (1 + Ratio / 100));

        }

        /// <summary>
        /// Returns Ibasic / LoadData in float arithmetic, for example 5 / 5.1 ≈ 0.98039. A zero
        /// LoadData gives infinity or NaN, not an exception.
        /// </summary>
        public float CalculateCTRatio(float Ibasic, float LoadData)
        {

            return (float)(Ibasic / LoadData);

        }

        /// <summary>
        /// Converts a phase adjustment to radians with its sign reversed, treating the input as
        /// sixtieths of a degree. For example, 30 becomes 0.5 degree and then -0.5 × π/180 ≈
        /// -0.0087266; 0 gives 0.
        /// </summary>
        public float CalculateCTPhase(float Phase)
        {
            float phaseValue = 0;
            phaseValue = Phase / 60;


            return (float)((-1 * phaseValue) * Convert.ToSingle(Math.PI / 180));
        }
        /// <summary>
        /// To save fifth sub section on tariff.
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveFifthSubSectionProq(Cfg_ConfigurationData AObjCfgData)
        {
            int lLintTotalPageInBytes = 0;
            List<byte> SecTariff = new List<byte>();
            // Same three-way choice as the fourth subsection. A non-null list with VT harmonics
            // enabled writes the table, disabling writes one default entry, and a null list with
            // harmonics enabled writes 0x00.
            if (AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ != null && !AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ)
            {
                // The list is sorted by FVTHarmonicIBasicAmpProQ and stored back into the
                // configuration before writing.
                List<ConfigurationData.VTHarmonicsAdjustmentProQ> listAdjustmentVTdata = AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ.OrderBy(m => m.FVTHarmonicIBasicAmpProQ).ToList();
                AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = listAdjustmentVTdata;
                // Each entry writes three float triples, one per harmonic ratio: the amp value, a
                // zero, and the factor 1 / (1 + ratio/100), for 36 bytes per entry. A ratio of 2
                // gives 1/1.02 ≈ 0.980392.
                for (int i = 0; i < AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ.Count; i++)
                {
                    float VTHarmonicLoad = 0;
                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FVTHarmonicIBasicAmpProQ);

                    LibraryListOperations.AddFourByteData(SecTariff, 0f);
                    VTHarmonicLoad = Convert.ToSingle((((1) / (1 + (AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FLoadpointRatioVTHarmonic1ProQ / 100)))));
                    LibraryListOperations.AddFourByteData(SecTariff, VTHarmonicLoad);
                    VTHarmonicLoad = 0;


                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FVTHarmonicIBasicAmpProQ);

                    LibraryListOperations.AddFourByteData(SecTariff, 0f);
                    VTHarmonicLoad = Convert.ToSingle((((1) / (1 + (AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FLoadpointRatioVTHarmonic2ProQ / 100)))));
                    LibraryListOperations.AddFourByteData(SecTariff, VTHarmonicLoad);
                    VTHarmonicLoad = 0;


                    LibraryListOperations.AddFourByteData(SecTariff, AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FVTHarmonicIBasicAmpProQ);

                    LibraryListOperations.AddFourByteData(SecTariff, 0f);
                    VTHarmonicLoad = Convert.ToSingle((((1) / (1 + (AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ[i].FLoadpointRatioVTHarmonic3ProQ / 100)))));
                    LibraryListOperations.AddFourByteData(SecTariff, VTHarmonicLoad);
                }
                // Index 5 selects the page size for the fifth subsection.
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][5];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }

            else if (AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ)
            {
                // The list in the configuration is set to null, and three default triples of 100,
                // 0 and 1 are written, the width of one entry.
                AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = null;
                LibraryListOperations.AddFourByteData(SecTariff, 100f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 100f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                LibraryListOperations.AddFourByteData(SecTariff, 100f);
                LibraryListOperations.AddFourByteData(SecTariff, 0f);
                LibraryListOperations.AddFourByteData(SecTariff, 1f);
                lLintTotalPageInBytes = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber][5];
                LibraryListOperations.AddSubSectionSize(SecTariff, (byte)(SecTariff.Count / lLintTotalPageInBytes));
                this.SecTariff.AddRange(SecTariff);
            }
            else
            {
                LibraryListOperations.AddOneByteData(this.SecTariff, 0x00);
            }
        }
        /// <summary>
        /// To convert scaling Information configuration to Tariff string.
        /// </summary>
        /// <param name="AObjCfgData">AObjCfgData</param>
        /// <returns>string</returns>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            // The section buffer is replaced so bytes from an earlier conversion on this instance
            // never carry over. Every subsection method appends to this new list.
            this.SecTariff = new List<byte>();
            // The first byte is the section number, which also keys the page-size table used by
            // each subsection.
            LibraryListOperations.AddOneByteData(this.SecTariff, (byte)AObjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber);
            // DLMSMeterType 4 selects the float-based layout with five subsections and no CRCs.
            // The order of the calls is the order of their bytes in the section.
            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
            {
                SaveFirstSubSectionProq(AObjCfgData);
                SaveSecondSubSectionProq(AObjCfgData);
                SaveThirdSubSectionProq(AObjCfgData);
                SaveFourthSubSectionProq(AObjCfgData);
                SaveFifthSubSectionProq(AObjCfgData);
            }
            else
            {
                // Other types always get the first and second subsections, and the third only for
                // types 1, 2 and 3. Any other type ends the section after two subsections.
                SaveFirstSubSection(AObjCfgData);
                SaveSecondSubSection(AObjCfgData);

                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        SaveThirdSubSection(AObjCfgData);
                        break;
                }
            }

            // The size is taken from SecTariff.Count at this point, so it counts the
            // section-number byte and every subsection, cast to two bytes.
            LibraryListOperations.AddSectionSize(SecTariff, (ushort)(SecTariff.Count));

            // Returns the list held in the field. The next conversion assigns a new list rather
            // than clearing this one, so the returned bytes stay as they are.
            return SecTariff;
        }
    }
}
