/*
 * Derives a meter's commissioning constants from the voltage and current ratings in a
 * configuration object, then turns them into the parameter list that holds the meter data strings.
 * CommissioningData is the entry point. It sets the meter type and the scaled values and computes
 * a reference power. It then calls getFACDI to look up FAC and DI in a scaling XML, uses
 * Formulation to derive the factors, limits, ratios and constants, and finally calls
 * UpdateListWithCommissionParameters. That last step loads a parameter template XML and fills in
 * each entry's value and zero-padded hex string. Every step reads and writes the same
 * FCommissioningParameter object, so the order of the calls matters. The remaining helpers copy MD
 * trigger and IO pin records into their slots and build a per-section read array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using VelriNex;
using VelriNex.ConfigurationData;
using ZalviLin;

using Secure.Configuration.Commissioning;
using Spark.Extensions;

namespace PririNo
{
    #region class ConfigurationUtility
    public static partial class ConfigurationUtility
    {
        #region getFACDI
        /// <summary>
        /// Looks up FAC and DI for a reference power in a scaling XML and writes them into
        /// FCommissioningParameter. The high-resolution file is used when FIsDIOneSupported is
        /// true, otherwise the standard file. If the file does not exist, FAC and DI keep whatever
        /// values they already had.
        /// </summary>
        public static void getFACDI(double aPower, Cfg_ConfigurationData AObjCfgData)
        {
            int lLICntr = 0;
            string FacdiXmlPath = string.Empty;
            string lLStrXmlDefaultPath = GetDefaultFilePath_Scaling_FACDI(AObjCfgData.FIsStandaloneConfigView);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsDIOneSupported == true)
            {
                FacdiXmlPath = lLStrXmlDefaultPath.TrimEnd('\\') + "\\" + Rx_ConfigurationUtility.XMLRelativePath + "\\" + Rx_ConfigurationUtility.ScalingDetailsXMLFile_HighRes;
            }
            else
            {
                FacdiXmlPath = lLStrXmlDefaultPath.TrimEnd('\\') + "\\" + Rx_ConfigurationUtility.XMLRelativePath + "\\" + Rx_ConfigurationUtility.ScalingDetailsXMLFileName;
            }
            // The file is read only when it exists. After ReadXml, the method expects at least one
            // row in the first table, because the last-row check below reads row Rows.Count - 1.
            if (File.Exists(FacdiXmlPath))
            {
                DataSet lLDS = new DataSet();
                lLDS.ReadXml(FacdiXmlPath);
                // Each row covers the half-open range powerMin <= power < powerMax. The loop does
                // not break, so if ranges overlap, the last matching row wins. For example, with
                // rows [0,100) and [100,500), a power of 100 selects the second row only.
                for (lLICntr = 0; lLICntr < lLDS.Tables[0].Rows.Count; lLICntr++)
                {
                    if ((Convert.ToDouble(lLDS.Tables[0].Rows[lLICntr]["powerMin"]) <= aPower) && (Convert.ToDouble(lLDS.Tables[0].Rows[lLICntr]["powerMax"]) > aPower))
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FAC = Convert.ToInt32(lLDS.Tables[0].Rows[lLICntr]["FAC"]);
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI = Convert.ToInt32(lLDS.Tables[0].Rows[lLICntr]["DI"]);
                    }
                }
                // The upper bound is excluded by the range test above, so a power exactly equal to
                // the last row's powerMax would match nothing. This check assigns the last row in
                // that case, which makes the top of the table inclusive.
                lLICntr = lLDS.Tables[0].Rows.Count - 1;

                if (aPower == Convert.ToSingle( lLDS.Tables[0].Rows[lLICntr]["powerMax"]))
                {
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FAC = Convert.ToInt32(lLDS.Tables[0].Rows[lLICntr]["FAC"]);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI = Convert.ToInt32(lLDS.Tables[0].Rows[lLICntr]["DI"]);
                }
            }
        }
        #endregion

        #region AddNibbles
        /// <summary>
        /// Packs the low four bits of a into the high nibble and the low four bits of b into the
        /// low nibble. For example, a=0x3 and b=0xA give 0x3A, and a=0x13 also gives 0x3_ because
        /// the upper bits are masked off. The result is at most 0xFF, so Convert.ToByte cannot
        /// overflow.
        /// </summary>
        public static byte AddNibbles(byte a, byte b)
        {
            return Convert.ToByte(((a & 0x0F) << 4) | (b & 0x0F));
        }
        #endregion

        #region UpdateCommConstants
        /// <summary>
        /// Function to edit list with respect to predefined values in XML for commissioning
        /// </summary>
        /// <param name="aParamName">Parameter name</param>
        /// <param name="aValue">Values</param>
        /// <param name="aDataForMeter">It contains Datafor meter values</param>
        /// <param name="LsParam">List of configuration data</param>
        public static void EditListWithUserInputValues(string aParamName, float aValue, string aDataForMeter, List<Parameter> LsParam)
        {
            // Finds the first parameter whose Name equals aParamName, sets its Value, and stores
            // aDataForMeter left-padded with '0' to Size*2 characters, which is two hex digits per
            // byte. If no name matches, the list is left unchanged. aDataForMeter must not be
            // null, because its Length is read.
            int lLICntr = 0;
            for (int lObjCntr = 0; lObjCntr < LsParam.Count; lObjCntr++)
            {
                if (LsParam[lObjCntr].Name == aParamName)
                {
                    LsParam[lObjCntr].Value = aValue;
                    // Pads only when the string is shorter than needed. A longer string is stored
                    // unchanged. For example, with Size 4 and "3F8" (3 characters), five zeros are
                    // prepended to give "000003F8".
                    if ((LsParam[lObjCntr].Size * 2) > aDataForMeter.Length)
                    {
                        lLICntr = aDataForMeter.Length;
                        for (; lLICntr != (LsParam[lObjCntr].Size * 2); lLICntr++)
                        {
                            aDataForMeter = "0" + aDataForMeter;
                        }
                    }
                    LsParam[lObjCntr].DataForMeter = aDataForMeter;
                    // Stops after the first match, so a duplicate name later in the list is never
                    // updated.
                    break;
                }
            }
        }
        #endregion
        #region UpdateListWithCommissionParameters
        /// <summary>
        /// Function to Update list with Commission Parameters data
        /// </summary>
        /// <param name="AObjCfgData">Type of data</param>
        public static void UpdateListWithCommissionParameters(Cfg_ConfigurationData AObjCfgData)
        {
            // Builds a fresh list from the template XML on each call, so earlier edits to
            // FParameters are discarded when the list is replaced at the end. This method reads
            // values that CommissioningData computes, so it must run after them; CommissioningData
            // calls it as its last step.
            List<Parameter> lObjLsParam = new List<Parameter>();

            GetCommissioningDataInfoFromXml(lObjLsParam, AObjCfgData.FIsStandaloneConfigView);

            // VCOMC and ICOMC are sent as hex produced by Conversion.ConvertSingleToHex, while
            // their Value fields hold the plain numbers.
            EditListWithUserInputValues("VCOMC", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VCOMC, Conversion.ConvertSingleToHex(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VCOMC), lObjLsParam);
            EditListWithUserInputValues("ICOMC", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ICOMC, Conversion.ConvertSingleToHex(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ICOMC), lObjLsParam);
            // CS_PV/PV_LOW and CS_PI/PI_LOW store the primary voltage or current as Value. Their
            // meter strings come from PV, PV_LOW, PI and PI_LOW, which CommissioningData computes
            // through calculatePrimaryValue and calculatePrimaryLowValue.
            EditListWithUserInputValues("CS_PV", (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PV, lObjLsParam);
            EditListWithUserInputValues("PV_LOW", Convert.ToSingle(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PV_LOW, lObjLsParam);
            EditListWithUserInputValues("CS_PI", (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PI, lObjLsParam);
            EditListWithUserInputValues("PI_LOW", Convert.ToSingle(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PI_LOW, lObjLsParam);
            Double DoutValue = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary;
            // When an open voltage range is supported, the secondary voltage is floored before it
            // is stored and formatted. For example, 63.5 becomes 63. Otherwise the value is passed
            // through unchanged.
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
            {
                DoutValue = Math.Floor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary);
            }
            EditListWithUserInputValues("CS_SV", (float)DoutValue, Conversion.singleToFixFormat((float)DoutValue), lObjLsParam);
            EditListWithUserInputValues("CS_SI", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary, Conversion.singleToFixFormat(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary), lObjLsParam);

            // Ibasic, IMax, VLimit and ILimit are truncated toward zero and written as hex with at
            // least three digits. For example, 300.9 becomes 300, which is "12C". A value above
            // 0xFFF produces more digits, and EditListWithUserInputValues only pads short strings;
            // it never trims long ones.
            double cin = Math.Truncate(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic);
            EditListWithUserInputValues("IBASIC", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic, (Convert.ToInt32(cin).ToString("X3")), lObjLsParam);
            cin = Math.Truncate((double)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax);
            EditListWithUserInputValues("IMAX", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax, (Convert.ToInt32(cin)).ToString("X3"), lObjLsParam);
            cin = Math.Truncate((double)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VLimit);
            EditListWithUserInputValues("CS_VL", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VLimit, (Convert.ToInt64(cin)).ToString("X3"), lObjLsParam);
            // CS_IX, CS_VX, CS_PX and the FACDI byte use the "X1" format, so a byte such as 0x05
            // becomes "5" and is then zero-padded to the parameter's size.
            EditListWithUserInputValues("CS_IX", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_IX, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_IX.ToString("X1"), lObjLsParam);
            cin = Math.Truncate((double)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ILimit);
            EditListWithUserInputValues("CS_IL", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ILimit, (Convert.ToInt64(cin)).ToString("X3"), lObjLsParam);
            EditListWithUserInputValues("CS_VX", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_VX, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_VX.ToString("X1"), lObjLsParam);
            EditListWithUserInputValues("CS_PX", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_PX, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_PX.ToString("X1"), lObjLsParam);
            EditListWithUserInputValues("CS_DI", AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FACDI, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FACDI.ToString("X1"), lObjLsParam);

            // TYPE is 0/"00" for mtHT3 and 1/"01" for mtHT4 and mtLTCT. For any other meter type,
            // the TYPE entry keeps the value loaded from the XML.
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype == ConstantDeclaration.MeterType.mtHT3)
            {
                EditListWithUserInputValues("TYPE", 0, "00", lObjLsParam);
            }
            else if ((AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype == ConstantDeclaration.MeterType.mtHT4) || (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype == ConstantDeclaration.MeterType.mtLTCT))
            {
                EditListWithUserInputValues("TYPE", 1, "01", lObjLsParam);
            }
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FParameters = lObjLsParam;
        }
        #endregion
        #region GetCommissioningDataInfoFromXml
        /// <summary>
        /// Function to get the commissioning Constants from the XML
        /// </summary>
        /// <param name="LsParam">Parameter configuration list</param>
        /// <param name="FIsStandaloneConfigView">Used to kww the configuration is SEMView or standalone view</param>
        private static void GetCommissioningDataInfoFromXml(List<Parameter> LsParam, bool FIsStandaloneConfigView)
        {
            // Reads the parameter template from the same base folder as the scaling file. Unlike
            // getFACDI, this method does not check whether the file exists first, so any exception
            // from ReadXml reaches the caller.
            string lLStrXmlDefaultPath = GetDefaultFilePath_Scaling_FACDI(FIsStandaloneConfigView);
            string ParameterXMLPath = lLStrXmlDefaultPath.TrimEnd('\\') + "\\" + Rx_ConfigurationUtility.XMLRelativePath + "\\" + Rx_ConfigurationUtility.ParameterXMLFileName;
            DataSet lLDS = new DataSet();
            lLDS.ReadXml(ParameterXMLPath);
            for (int l = 0; l < lLDS.Tables[0].Rows.Count; l++)
            {
                // Rows named RFAC are not added to the list, so later edits for that name would
                // find no match.
                if (lLDS.Tables[0].Rows[l]["Name"].ToString() == "RFAC")
                {
                    // do nothing
                }
                else
                {
                    Parameter lObjParam = new Parameter();
                    lObjParam.Name = lLDS.Tables[0].Rows[l]["Name"].ToString();
                    // Size is a byte count, and EditListWithUserInputValues doubles it to get the
                    // hex string length.
                    lObjParam.Size = Convert.ToByte(lLDS.Tables[0].Rows[l]["size"]);
                    lObjParam.Address = lLDS.Tables[0].Rows[l]["Address"].ToString();
                    lObjParam.DataForMeter = lLDS.Tables[0].Rows[l]["DataForMeter"].ToString();
                    // Any Datatype text other than the three listed values leaves DataType at the
                    // Parameter's default.
                    switch (lLDS.Tables[0].Rows[l]["Datatype"].ToString())
                    {
                        case "IEEE752":
                            lObjParam.DataType = ConstantDeclaration.ParameterDataType.IEEE752;
                            break;
                        case "HEX":
                            lObjParam.DataType = ConstantDeclaration.ParameterDataType.HEX;
                            break;
                        case "BCD":
                            lObjParam.DataType = ConstantDeclaration.ParameterDataType.BCD;
                            break;
                    }

                    LsParam.Add(lObjParam);
                    lObjParam = null;
                }
            }
        }
        #endregion

        #region CommissioningData
        /// <summary>
        /// Computes every commissioning field from the user's wire type, voltage and current
        /// ratings. It returns false only when the reference power exceeds 14400000000. In that
        /// case Mtype, Vp, Vs, the scaled values and Currentbasic have already been written, but
        /// nothing after the power check has changed.
        /// </summary>
        public static bool CommissioningData(Cfg_ConfigurationData AObjCfgData)
        {
            double lRefPower = 0;
            byte aFacdi;
            Formulation lObjFormulation = new Formulation();
            // Maps the wire-type text to a meter type and sets Vp, Vs and VoltageScaled. A text
            // that matches none of the cases leaves Mtype and these fields as they were, so the
            // switches below work from the previous meter type.
            switch (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType)
            {
                case "HV (3P3W)":
                case "3P3W":
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype = ConstantDeclaration.MeterType.mtHT3;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vp = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vs = (float)Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary, 2);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageScaled = 110;
                    break;
                case "HV (3P4W)":
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype = ConstantDeclaration.MeterType.mtHT4;
                    // For HV 3P4W, the line values are converted to phase values by dividing by
                    // sqrt(3). For example, 11000 becomes about 6350.85 after rounding to two
                    // decimals, and a secondary of 110 becomes about 63.51.
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vp = Math.Round(Convert.ToDouble(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary / Math.Pow(3.0, 0.5)), 2);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vs = Convert.ToSingle(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary / Math.Pow(3.0, 0.5));
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageScaled = 110;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentScaled = 10;
                    break;
                case "LV (3P4W)":
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype = ConstantDeclaration.MeterType.mtLTCT;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vp = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vs = (float)Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary, 2);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageScaled = 240;
                    break;
                case "LV4":
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype = ConstantDeclaration.MeterType.mtLTCT;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vp = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vs = (float)Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary, 2);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageScaled = 240;
                    break;
            }
            // CurrentScaled is set to 10 for every wire type, including after the HV 3P4W case
            // already set it. Basic current is taken directly from the secondary current.
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentScaled = 10;
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary;

            switch (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype)
            {
                case ConstantDeclaration.MeterType.mtHT3:
                    // The HT meter types pass the primary voltage to CalculateRefPowerHT. The LTCT
                    // case instead calls CalculateRefPowerLT with the secondary voltage. For a
                    // meter type outside these three, lRefPower stays 0.
                    lRefPower = lObjFormulation.CalculateRefPowerHT(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax,
                                                                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary,
                                                                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary);
                    break;
                case ConstantDeclaration.MeterType.mtHT4:
                    lRefPower = lObjFormulation.CalculateRefPowerHT(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax,
                                                                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary,
                                                                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary);
                    break;
                case ConstantDeclaration.MeterType.mtLTCT:
                    lRefPower = lObjFormulation.CalculateRefPowerLT(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax,
                                                                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary,
                                                                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary);
                    break;
            }

            if (lRefPower > Convert.ToDouble("14400000000"))
            {
                return false;
            }
            // The stored reference power is rounded to two decimals, but getFACDI receives the
            // unrounded value, so the table lookup uses the exact power.
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.RefrencePower = Math.Round(lRefPower, 2);
            getFACDI(lRefPower, AObjCfgData);
            // PFAC depends on the FAC that getFACDI just wrote, so the lookup must come first. For
            // example, FAC 3 gives a PFAC of -2.
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PFAC = 1 - AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FAC;
            // For LTCT, VoltageSecondary is passed as both arguments of CalcuLateVoltageFactor.
            // Other types pass primary and secondary.
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype == ConstantDeclaration.MeterType.mtLTCT)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VFAC = Convert.ToInt32(lObjFormulation.CalcuLateVoltageFactor(Convert.ToDouble(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary));
            }
            else
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VFAC = Convert.ToInt32(lObjFormulation.CalcuLateVoltageFactor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary));
            }
            // IFAC is derived from PFAC and VFAC, so both must already be set. The ILimit, ICOMC,
            // Ibasic and IMax calculations below all depend on it.
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IFAC = Convert.ToInt32(lObjFormulation.CalculateCurrentFactor((float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PFAC, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VFAC));
            // FACDI packs GetFactor(FAC) into the high nibble and DI into the low nibble. For
            // example, a factor of 2 and DI 4 give 0x24. Only the low four bits of each survive
            // the packing.
            aFacdi = AddNibbles(Convert.ToByte(lObjFormulation.GetFactor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FAC)), Convert.ToByte(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI));
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FACDI = aFacdi;
            // When DI is 10, CS_IX and CS_PX carry 1 in their low nibble instead of DI. In every
            // case, CS_VX has 0 in its low nibble and the getPowerFactor result in its high
            // nibble.
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI == 10)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_IX = AddNibbles(Convert.ToByte(lObjFormulation.getPowerFactor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IFAC)), 0x01);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_VX = AddNibbles(Convert.ToByte(lObjFormulation.getPowerFactor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VFAC)), 0x0);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_PX = AddNibbles(Convert.ToByte(lObjFormulation.getPowerFactor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PFAC)), 0x01);
            }
            else
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_IX = AddNibbles(Convert.ToByte(lObjFormulation.getPowerFactor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IFAC)), Convert.ToByte(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI));
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_VX = AddNibbles(Convert.ToByte(lObjFormulation.getPowerFactor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VFAC)), 0x0);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_PX = AddNibbles(Convert.ToByte(lObjFormulation.getPowerFactor(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PFAC)), Convert.ToByte(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI));
            }
            // LTCT passes Vs and uses VoltageSecondary for both PT ratio arguments. Other types
            // pass Vp and the secondary and primary voltages.
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Mtype == ConstantDeclaration.MeterType.mtLTCT)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VLimit = lObjFormulation.CalculateVoltageLimit(Convert.ToDouble(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vs), AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageLimit, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VFAC);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PTRATIO = lObjFormulation.CalculatePTRatio(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary);
            }
            else
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VLimit = lObjFormulation.CalculateVoltageLimit(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Vp, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageLimit, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VFAC);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PTRATIO = lObjFormulation.CalculatePTRatio(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary);
            }
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ILimit = lObjFormulation.CalculateCurrentLimit(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary,
                                                                                      AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IFAC);
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CTRATIO = lObjFormulation.CalculateCTRatio(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary);

            // The communication constants depend on PTRATIO, CTRATIO, VFAC, IFAC, DI and
            // CurrentScaled, so they are computed after all of those.
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VCOMC = lObjFormulation.CalculateVoltageCommConstant(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominal, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PTRATIO, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VFAC);
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ICOMC = lObjFormulation.CalculateCurrentCommConstant(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CTRATIO, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IFAC, AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentScaled);
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic = lObjFormulation.CalculateCurrentBasic(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IFAC);
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax = lObjFormulation.CalculateCurrentMax(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI, (float)AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IFAC);

            // PV, PI, PV_LOW and PI_LOW are the meter strings that
            // UpdateListWithCommissionParameters copies into the CS_PV, CS_PI, PV_LOW and PI_LOW
            // entries.
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PV = lObjFormulation.calculatePrimaryValue(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary);
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PI = lObjFormulation.calculatePrimaryValue(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary);
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PV_LOW = lObjFormulation.calculatePrimaryLowValue(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary);
            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.PI_LOW = lObjFormulation.calculatePrimaryLowValue(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary);
            // Rebuilds FParameters from the values computed above. This must stay the last step so
            // that every field it reads is already current.
            UpdateListWithCommissionParameters(AObjCfgData);
            return true;
        }
        #endregion

        #region UpdateMDTriggerList
        /// <summary>
        /// Update Trigger Parameters
        /// </summary>
        /// <param name="AObjCfgData"></param>
        public static void UpdateMDTriggerList(Cfg_ConfigurationData AObjCfgData, int AMDReg, string ATriggerParamName)
        {
            // Copies the name and code of the first trigger parameter named ATriggerParamName into
            // MD trigger record AMDReg - 1, so AMDReg is 1-based. If no parameter matches, First
            // throws, and the exception is caught and logged below. An AMDReg outside the record
            // list also lands in the catch. In either case the record is not changed.
            try
            {
                Cfg_Parameters lObjTriggerParam = AObjCfgData.FObjStodData.FObjListMDTriggerParameters.Where(row => row.FParameterName == ATriggerParamName).AsEnumerable<Cfg_Parameters>().First<Cfg_Parameters>();
                AObjCfgData.FObjStodData.FObjListMDTriggerRecord[AMDReg - 1].FParameterName = lObjTriggerParam.FParameterName;
                AObjCfgData.FObjStodData.FObjListMDTriggerRecord[AMDReg - 1].FParameterCode = lObjTriggerParam.FParameterCode;
            }
            catch (Exception lLObjEx)
            {
                Logger.Log("ConfigurationUtility", "UpdateTriggerList :" + lLObjEx.Message);
            }
        }
        #endregion

        #region UpdateIORecord
        public static void UpdateIORecord(Cfg_ConfigurationData AObjCfgData, IOConfigurationRecord AObjRecord)
        {
            // The code returned by GetPinTypeCode is cast to IOPinDefintions. The record then
            // replaces the entry at FPinNo - 1 in the list for that pin type, so pin numbers are
            // 1-based. A pin type outside the four cases is ignored.
            IOPinDefintions lLEnumPinType = (IOPinDefintions)GetPinTypeCode(AObjCfgData, AObjRecord.FPinType);
            switch (lLEnumPinType)
            {
                case IOPinDefintions.OUTPIN:
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[AObjRecord.FPinNo - 1] = AObjRecord;
                    break;

                case IOPinDefintions.INPIN:
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[AObjRecord.FPinNo - 1] = AObjRecord;
                    break;

                case IOPinDefintions.CONFIGURABLEPIN:
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[AObjRecord.FPinNo - 1] = AObjRecord;
                    break;

                case IOPinDefintions.ALARMPIN:
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[AObjRecord.FPinNo - 1] = AObjRecord;
                    break;

            }
        }

        #endregion

        /// <summary>
        /// Always returns a non-null array. Section 17 gives {10, 1} when the metrological LED
        /// supports flashing rate and {1} when it does not. Every other section number gives {1}.
        /// </summary>
        public static int[] GetReadSectionArray(Cfg_ConfigurationData AObjCfgData, int ASectionNo)
        {
            int[] lArray=null;
            if (ASectionNo == 17)
            {
                if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FFlashingRateSupport)
                {
                    lArray = new int[2];
                    lArray[0] = 10;
                    lArray[1] = 1;
                }
                else
                {
                    lArray = new int[1];
                    lArray[0] = 1;
                }
            }
            else
            {
                lArray = new int[1];
                lArray[0] = 1;
            }
            return lArray;
        }

    }
    #endregion
}
