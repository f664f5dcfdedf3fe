/*
 * Static helpers that rewrite a loaded Cfg_ConfigurationData in place. The display step replaces
 * each template display group with its full list of display entries. Other helpers write factory
 * tamper limits and miscellaneous option values taken from validation objects, and derive the clem
 * object file path from the variable file path. The scaling helpers run commissioning diagnosis,
 * check calculated power against a fixed ceiling, and derive the ProQ nominal power and pulse
 * constant. The reference-power helper looks up a FAC value from an XML table. Most methods catch
 * exceptions and log them through Logger, so a failure leaves any changes already made in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Data;
using VelriNex;
using VelriNex.CommonClass;
using VelriNex.FactoryConfig;
using VelriNex.ConfigurationData;
using ConfigurationData = VelriNex.ConfigurationData;
using Secure.Configuration.Commissioning;
using Spark.Extensions;
using ZalviLin;
using ObteVan;
using ICSharpCode.SharpZipLib.GZip;
using SevenZip;
using System.Windows.Forms;
using System.Linq;

namespace PririNo
{
    public static partial class ConfigurationUtility
    {
        /// <summary>
        /// This function is used to automatically expand the templated display to the matrix of the
        /// number of displays configured in that template.
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        public static void ExpandDisplays(VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                ConfigurationData.Display objDisplay;
                string strDisplayName = "";
                // Each group is handled according to its group number. A group's FListDisplay is
                // either edited in place, cleared and refilled, or replaced by a new list.
                for (int iCounter = 0; iCounter < AObjCfgData.FObjDisplayData.FListGroupMaster.Count; iCounter++)
                {
                    // This default prefix is used only by the matrix groups. The IndividualDemand
                    // case overwrites it with each entry's own name.
                    strDisplayName = GetInitDisplayName(AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FGroupNo);

                    switch (AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FGroupNo)
                    {
                        case (int)ConstSEM.DisplayGroup.ScalingFactor: { continue; }
                        case (int)ConstSEM.DisplayGroup.CumulativeEnergy:
                            {
                                // The entries are renamed only for this meter type and summation
                                // type combination. In every other case the cumulative group is
                                // left as it is.
                                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 3 && AObjCfgData.FObjHeaderData.FSummationTypeID == 2)
                                {
                                    string strRisingDemandText = "Rising demands";
                                    string strDsipText          = "Previous DIP (Demand Integration Period) demand";

                                    // These two item codes are removed before the range below is
                                    // taken, so they are never renamed.
                                    AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.RemoveAll(x => x.FItemCode == (int)ConstSEM.EnergyType.kWh_del);
                                    AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.RemoveAll(x => x.FItemCode == (int)ConstSEM.EnergyType.kVARh_lag_del);
                                    // This selects the entries whose item code lies inside the
                                    // inclusive enum range, keeping list order. ToList takes a
                                    // snapshot of the matches. Display is a class, so renaming
                                    // these items also renames the entries in the group list.
                                    var rsdDemands = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Where(row => row.FItemCode >= (int)ConstSEM.EnergyType.kVAh && row.FItemCode <= (int)ConstSEM.EnergyType.kWh_rec_pf2).ToList().AsEnumerable();

                                    // The j-th match is named after channel j+1 of the energy
                                    // snapshot parameters. For example, three matches become
                                    // "Rising demands, " followed by the descriptions of channels
                                    // 1, 2 and 3.
                                    for (int j = 0; j < rsdDemands.Count(); j++)
                                    {
                                        rsdDemands.ElementAt(j).FDisplayName = (strRisingDemandText + ", " + GetEnergyDescriptionOfChannelNo(AObjCfgData.FObjEnergySnapData.FObjListParameters, j + 1));
                                    }

                                    // These item codes are dropped before the second range is
                                    // taken, in the same way as the removals above.
                                    AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.RemoveAll(x => x.FItemCode == (int)ConstSEM.EnergyType.Q1_Rsd_InstantdKVARh);
                                    AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.RemoveAll(x => x.FItemCode == (int)ConstSEM.EnergyType.Q4_Rsd_kVARh);
                                    var rsdCum = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Where(row => row.FItemCode >= (int)ConstSEM.EnergyType.k1_Rsd_InstantaneousK_Export && row.FItemCode <= (int)ConstSEM.EnergyType.RCUF2_KWH_EXP_PF2).ToList().AsEnumerable();

                                    // The numbering works the same way as the rising-demand loop,
                                    // using the "Previous DIP" prefix. It restarts at channel 1
                                    // for the first match in this range.
                                    for (int j = 0; j < rsdCum.Count(); j++)
                                    {
                                        rsdCum.ElementAt(j).FDisplayName = (strDsipText + ", " + GetEnergyDescriptionOfChannelNo(AObjCfgData.FObjEnergySnapData.FObjListParameters, j + 1));
                                    }
                                }
                                continue;
                            }
                        case (int)ConstSEM.DisplayGroup.InstantaneousEnergy: { MakeEnergyRegistersDisplays(AObjCfgData, iCounter); continue; }
                        case (int)ConstSEM.DisplayGroup.Profiles:
                        case (int)ConstSEM.DisplayGroup.Events:
                        case (int)ConstSEM.DisplayGroup.BillingHistory:
                        case (int)ConstSEM.DisplayGroup.LoadProfileParameters:
                        case (int)ConstSEM.DisplayGroup.Summary:
                            {
                                int aIntGroupNo = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FGroupNo;
                                // The first entry is the template for the whole matrix. If the
                                // list is empty, this throws, and the outer catch then ends
                                // processing of all later groups as well.
                                int aIntType1Code = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[0].FType1Code; //bld number in profile, BillingHistory
                                int aIntType2Code = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[0].FType2Code; //no of channels
                                int aIntType3Code = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[0].FType3Code;
                                int shFItemCode = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[0].FItemCode;
                                int aIntFHistoryTypeCode = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[0].FHistoryTypeCode;
                                // The list is cleared only after every template value has been
                                // read. After this, the group holds only the generated entries.
                                AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Clear();
                                // Here is a worked example with Type3Code 2, Type2Code 3,
                                // Type1Code 2, history type -1 and every channel described. Each
                                // of the 2×3 pairs yields one Current entry and two Hist entries,
                                // which gives 18 entries in total.
                                for (int iFType3Counter = 1; iFType3Counter <= aIntType3Code; iFType3Counter++)
                                {
                                    for (int iFType2Counter = 1; iFType2Counter <= aIntType2Code; iFType2Counter++)
                                    {
                                        // The channel index passed here is zero-based. A channel
                                        // whose description comes back empty gets no entries at
                                        // all, so the final count can be smaller than the product
                                        // of the counts.
                                        string strChannelDescription = GetEnergyDescriptionOfChannelNo(AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg, iFType2Counter - 1);
                                        if (string.IsNullOrEmpty(strChannelDescription) == false)
                                        {
                                            // A Current entry, with history index 0, is produced
                                            // only when the history type is -1 or 0. Other history
                                            // types get only Hist entries.
                                            if ((aIntFHistoryTypeCode == -1) || (aIntFHistoryTypeCode == 0))
                                            {
                                                objDisplay = new Display(aIntGroupNo, -1, 0, iFType2Counter - 1, iFType3Counter - 1);
                                                // For example, with Type3 counter 1 this gives
                                                // "Current, " + strDisplayName + "1, " + the channel
                                                // description.
                                                objDisplay.FDisplayName = "Current, " + strDisplayName + iFType3Counter.ToString() + ", " + strChannelDescription;
                                                AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Add(objDisplay);
                                            }


                                            for (int iFType1Counter = 1; iFType1Counter <= aIntType1Code; iFType1Counter++)
                                            {
                                                // The Display arguments are group number, item code
                                                // -1, history index, zero-based channel and
                                                // zero-based Type3 index. Hist entries take history
                                                // indices from 1 up to Type1Code.
                                                objDisplay = new Display(aIntGroupNo, -1, iFType1Counter, iFType2Counter - 1, iFType3Counter - 1);
                                                objDisplay.FDisplayName = "Hist " + iFType1Counter.ToString() + ", " + strDisplayName + iFType3Counter.ToString() + ", " + strChannelDescription;
                                                AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Add(objDisplay);
                                            }
                                        }
                                    }
                                }
                                // For a UniversalObisMatrix template, one more set of entries is
                                // appended after the matrix. These entries use the fixed Type3
                                // index 15 and the same channel and history rules.
                                if (shFItemCode == (int)ConstSEM.DisplayItemCode.UniversalObisMatrix)
                                {
                                    for (int iFType2Counter = 1; iFType2Counter <= aIntType2Code; iFType2Counter++)
                                    {
                                        string strChannelDescription = GetEnergyDescriptionOfChannelNo(AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg, iFType2Counter - 1);
                                        if (string.IsNullOrEmpty(strChannelDescription) == false)
                                        {

                                            if ((aIntFHistoryTypeCode == -1) || (aIntFHistoryTypeCode == 0))
                                            {
                                                objDisplay = new Display(aIntGroupNo, -1, 0, iFType2Counter - 1, 15);
                                                objDisplay.FDisplayName = "Current, Universal " + strDisplayName + ", " + strChannelDescription;
                                                AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Add(objDisplay);

                                            }


                                            for (int iFType1Counter = 1; iFType1Counter <= aIntType1Code; iFType1Counter++)
                                            {
                                                objDisplay = new Display(aIntGroupNo, -1, iFType1Counter, iFType2Counter - 1, 15);
                                                objDisplay.FDisplayName = "Hist " + iFType1Counter.ToString() + ", Universal " + strDisplayName + ", " + strChannelDescription;
                                                AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Add(objDisplay);
                                            }
                                        }
                                    }
                                }
                                continue;
                            }

                        // Each existing entry is expanded by its own history count. Unlike the
                        // matrix groups, these entries are not expanded from a single template.
                        case (int)ConstSEM.DisplayGroup.IndividualDemand:
                            {
                                //For the case of Individual display item
                                int lngIntFType1Count = 0;
                                int lngIntFType3Count, lngIntFType1Count2;
                                lngIntFType1Count2 = lngIntFType1Count;
                                lngIntFType3Count = lngIntFType1Count; 
                                int lngIntType = -1;
                                List<Display> objDisplayList = new List<Display>();
                                // New entries go into a separate list. Adding them to the list
                                // being iterated would change its Count while the loop runs.
                                for (int displayCounter = 0; displayCounter < AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Count; displayCounter++)
                                {
                                    //Get the current group
                                    lngIntFType1Count2 = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FGroupNo;
                                    //Get the current Item code
                                    lngIntFType3Count = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[displayCounter].FItemCode;
                                    //Get the History count for the selected item code
                                    lngIntFType1Count = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[displayCounter].FType1Code;
                                    //Get the current history
                                    lngIntType = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[displayCounter].FHistoryTypeCode;
                                    //Initial display name for the current selected Item code
                                    strDisplayName = AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay[displayCounter].FDisplayName + " ";

                                    // based on the history count add the display type
                                    if (lngIntType == -1 || lngIntType == 0)
                                    {
                                        // The item code is carried over unchanged. History index 0
                                        // marks the current value, and -1 is passed for both
                                        // remaining codes.
                                        objDisplay = new Display(lngIntFType1Count2, lngIntFType3Count, 0, -1, -1);
                                        objDisplay.FDisplayName = strDisplayName;
                                        // Only StandardDemand gets the "Current" suffix. Every
                                        // other item keeps its original name followed by a space.
                                        if (lngIntFType3Count == (int)ConstSEM.DisplayItemCode.StandardDemand)
                                        {
                                            objDisplay.FDisplayName = strDisplayName + "Current";

                                        }
                                        objDisplayList.Add(objDisplay);
                                    }
                                    // For example, an entry named "MD" with FType1Code 3 adds "MD
                                    // Hist 1", "MD Hist 2" and "MD Hist 3". A count of 0 or less
                                    // adds no Hist entries.
                                    for (int lngFType1Counter = 1; lngFType1Counter <= lngIntFType1Count; lngFType1Counter++)
                                    {
                                        objDisplay = new Display(lngIntFType1Count2, lngIntFType3Count, lngFType1Counter, -1, -1);
                                        objDisplay.FDisplayName = strDisplayName + "Hist " + lngFType1Counter.ToString();
                                        objDisplayList.Add(objDisplay);
                                    }
                                }
                                //Clear the display list for the individual demand item
                                AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay.Clear();
                                //Assigned the new list to the display list
                                AObjCfgData.FObjDisplayData.FListGroupMaster[iCounter].FListDisplay = objDisplayList;

                                continue;
                            }
                        case (int)ConstSEM.DisplayGroup.GraphicalParameters:
                            {
                                MakeGraphicalParametersDisplays(AObjCfgData, iCounter);
                                continue;
                            }
                        default: continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any group stops the loop. Groups that came before it keep
                // their changes, and groups after it stay unexpanded.
                Logger.Log("ConfigurationUtility", "ExpandDisplays :-" + ex.Message);
            }
        }

        /// <summary>
        /// This function is used to update the tamper limit value.
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="AObjTemp">ValidateObjectForFactoryLmt</param>
        public static void UpdateTamperLimitValue(VelriNex.Cfg_ConfigurationData AObjCfgData, ValidateObjectForFactoryLmt AObjTemp)
        {
            try
            {
                // ProQ meters keep their tamper limits under FObjFactoryDataProQ, while all other
                // meter types use FObjFactoryTamperMain. The lookup and the write are otherwise
                // identical.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)ConstSEM.eMeterModelType.ProQ)
                {
                    // First throws when no tamper ID or option number matches. The catch logs
                    // this, and no limit is changed.
                    FactoryLimitOptions FactoryObj = AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits.Where(row => row.FTamperID == AObjTemp.FVTamperID).First().FObjListFactoryLimitOptions.Where(subrow => subrow.FOptionNo == AObjTemp.FVOptionID).First();
                    double dblTempResult = 0;
                    // If the proposed text cannot be parsed, the result stays 0, so 0 is written.
                    // For example, "abc" stores 0.
                    double.TryParse(AObjTemp.FProposedVal, out dblTempResult);
                    FactoryObj.FOptionValue = dblTempResult;
                }
                else
                {
                    FactoryLimitOptions FactoryObj = AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Where(row => row.FTamperID == AObjTemp.FVTamperID).First().FObjListFactoryLimitOptions.Where(subrow => subrow.FOptionNo == AObjTemp.FVOptionID).First();
                    double dblTempResult = 0;
                    double.TryParse(AObjTemp.FProposedVal, out dblTempResult);
                    FactoryObj.FOptionValue = dblTempResult;
                }
            }
            catch(Exception er)
            {
                Logger.Log("ConfigurationUtility", "UpdateTamperLimitValue :-" + er.Message);
            }
        }
        /// <summary>
        /// This function is used to update the F_Clem_Var and F_Clem_OBJECT path.
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="AObjVSP">ValidateSingleParameter</param>
        public static void UpdateClemVarAndObjectFilePath(VelriNex.Cfg_ConfigurationData AObjCfgData, ValidateSingleParameter AObjVSP)
        {
            try
            {
                // The variable path is assigned first. If the extension step below throws, the
                // variable path is updated but the object path is not.
                AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath = AObjVSP.FParameterName;
                string strTemp = Path.GetExtension(AObjVSP.FParameterName);
                string strTemp2 = "";
                // Every 'V' in the upper-cased extension becomes 'J'. For example, "C:\cfg\a.var"
                // gives ".VAR", then ".JAR", so the object path is "C:\cfg\a.JAR".
                strTemp2 = strTemp.ToUpper().Replace('V', 'J');
                AObjCfgData.FObjFactoryFilePath.FClemObjectFilePath = Path.ChangeExtension(AObjVSP.FParameterName, strTemp2);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "UpdateClemVarAndObjectFilePath :-" + ex.Message);
            }
        }
        /// <summary>
        /// This function is used to update the Option value.
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <param name="AObjVSP">ValidateSingleParameter</param>
        public static void UpdateMiscOptionValue(VelriNex.Cfg_ConfigurationData AObjCfgData, ValidateSingleParameter AObjVSP)
        {
            try
            {
                // FKeyValue selects the option to update. First throws if no option has that ID,
                // and the catch then leaves everything unchanged.
                Cfg_FactoryMiscellaneous MiscObj = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == AObjVSP.FKeyValue).First();
                double dblTempResult = 0;
                // The new value arrives in FParameterName as text. Text that does not parse
                // becomes 0, which turns on both special options below.
                double.TryParse(AObjVSP.FParameterName, out dblTempResult);

                //New Multilingual support enabled (Combined)
                if (MiscObj.FMiscOptionID == FactoryModeConstants._MULTILINGUALSUPPORTID)
                {
                    if (dblTempResult == 0)
                    {
                        AObjCfgData.FisMultilingualSupport = true;
                    }
                    else
                    {
                        AObjCfgData.FisMultilingualSupport = false;
                        AObjCfgData.FObjDisplayData.FSelDisplayLanguage = "English";
                    }
                }
                //New Enable Import/Export text (Combined)
                if (MiscObj.FMiscOptionID == FactoryModeConstants._DISPLAYENEGYWITHIMPEXPTEXTID)
                {
                    // A value of 0 turns the Imp/Exp text on: it applies selLanguage and clears
                    // bit 5 (0x20) of FDisplayFeaturesSS1. Bit 1 (0x02) is then cleared or set
                    // depending on isDisableImportExportSign. For example, 0x20 becomes 0x00, and
                    // then 0x02 when the flag is false.
                    if (dblTempResult == 0)
                    {
                        AObjCfgData.FisDisplayEnergyWithImpExpText = true;
                        AObjCfgData.FObjDisplayData.FSelDisplayLanguage = selLanguage;
                        AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = (AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 & 0xDF) | 0x00;
                        if (isDisableImportExportSign == true)
                        {
                            AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = (AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 & 0xFD) | 0x00; //Enable Display Energy with Imp/Exp sign is false
                        }
                        else
                        {
                            AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = (AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 & 0xFD) | 0x02; //Enable Display Energy with Imp/Exp sign is true
                        }
                    }
                    else
                    {
                        AObjCfgData.FisDisplayEnergyWithImpExpText = false;
                        AObjCfgData.FObjDisplayData.FSelDisplayLanguage = "English(Without Imp/Exp Text)";
                        // Turning the text off sets both bit 5 and bit 1. For example, an SS1 of
                        // 0x00 becomes 0x22.
                        AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = (AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 & 0xDF) | 0x20;
                        AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = (AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 & 0xFD) | 0x02; //Enable Display Energy with Imp/Exp sign is true
                    }
                }

                // The numeric value is stored for every option. For the two options above, it is
                // stored only after their side effects have been applied.
                MiscObj.FValue = dblTempResult;
            }
            catch (Exception er)
            {
                Logger.Log("ConfigurationUtility", "UpdateMiscOptionValue :-" + er.Message);
            }
        }
        /// <summary>
        /// This function is used to update the Scaling Diagnosed value (FVoltageNominal and FCurrentBasic).
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <returns>boolean</returns>
        public static bool GetScalingDiagnosedValue(VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // Meter types not listed in the switch keep 63.5 as the nominal voltage. The four
            // listed types use 240.
            double db_voltageNominal = 63.5;
            bool _result = true;
            float priOpenVoltageRange = 0;
            try
            {
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)ConstSEM.eMeterModelType.Basic:
                    case (int)ConstSEM.eMeterModelType.ST:
                    case (int)ConstSEM.eMeterModelType.Instrument:
                    case (int)ConstSEM.eMeterModelType.ProQ:
                        {
                            db_voltageNominal = 240;
                            break;
                        }
                }
                /***This condition added to validate the diagnosis for open LV wiring within supported range eg Secondary voltage 240***/
                if ((AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV (3P4W)") && (AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)))
                {
                    priOpenVoltageRange = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = (float)(Math.Round(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary / 1.73205080756, 2));
                }
                // These three commissioning inputs are overwritten with fixed values before the
                // diagnosis. The caller's earlier values for them are not restored.
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentNominal = 8.33f;
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageLimit = (float)Math.Round(1D, 2);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominal = (float)Math.Round(db_voltageNominal, 2);

                // The method's result is whatever CommissioningData returns, computed from the
                // adjusted parameters set above.
                _result = (CommissioningData(AObjCfgData));
                //Restore the Secondary Voltage value for the Open supported voltage eg: 240v console value before commissioning for open 240V supported meter.
                if ((AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV (3P4W)") && (AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)))
                {
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = priOpenVoltageRange;
                }
            }
            catch (Exception er)
            {
                Logger.Log("ConfigurationUtility", "GetScalingDiagnosedValue :-" + er.Message);
                _result = false;
            }
            return _result;
        }
        /// <summary>
        /// This function is used to update the Calculated Power value.
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        /// <returns></returns>
        public static bool GetCalculatedPowerValue(VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            bool _result = true;
            try
            {
                double dblTemp = 0;
                // LV (3P4W) and LV4 use 3 × secondary voltage, and every other wire type uses
                // 1.732 × primary voltage. Both multiply by primary current and max current, then
                // divide by secondary current × 1.2. For example, 3×240×100×6/(5×1.2) = 72000.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV (3P4W)") || AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToUpper().Equals("LV4"))
                {
                    dblTemp = Math.Round(3.0 * AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary * AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary * AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax / (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary * 1.2));
                }
                else
                {
                    dblTemp = Math.Round(1.732 * AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary * AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary * AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax / (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary * 1.2));
                }
                // The power value itself is not stored anywhere. The method only reports false
                // when the rounded power exceeds 7,200,000,000, or when an exception occurs.
                if (dblTemp > 7200000000D)
                {
                    _result = false;
                }
            }
            catch (Exception er)
            {
                // The log text uses the name GetScalingCalculatedPowerValue, which is what to
                // search for in the logs.
                Logger.Log("ConfigurationUtility", "GetScalingCalculatedPowerValue :-" + er.Message);
                _result = false;
            }
            return _result;
        }
        /// <summary>
        /// This function is used to update the Max and Pulse constant value.
        /// </summary>
        /// <param name="AObjCfgData">Cfg_ConfigurationData</param>
        public static void GetMaxPulseConstantProQ(VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {

                double priVoltage = 0;
                double priCurrent = 0;
                double nominalPower = 0;

                // This comparison is exact and case-sensitive, unlike the ToUpper checks in the
                // other scaling methods.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "LV (3P4W)")
                {

                    //ProQ meter cannot be commissioned
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType == null)
                    {
                        priVoltage = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq;
                        priCurrent = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq;

                        // For LV (3P4W), the nominal power is 3 × secondary voltage × primary
                        // current, scaled by max over basic current. For example, 3×240×10 = 7200,
                        // and 7200×(60/10) = 43200.
                        nominalPower = 3.0 * priVoltage * priCurrent;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = nominalPower *
                                                            (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq / AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentbasicProq);
                    }
                    else
                    {
                        priVoltage = AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq;
                        priCurrent = AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq;

                        nominalPower = 3.0 * priVoltage * priCurrent;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = nominalPower *
                                                            (AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq / AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentbasicProq);
                    }
                }
                else
                {

                    //ProQ meter cannot be commissioned
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType == null)
                    {
                        priVoltage = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq;
                        priCurrent = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq;

                        // Other wire types use √3 × primary voltage × primary current, scaled by
                        // the same max-to-basic current ratio.
                        nominalPower = 1.732050808 * priVoltage * priCurrent;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = nominalPower *
                                                            (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq / AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentbasicProq);
                    }
                    else
                    {
                        priVoltage = AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq;
                        priCurrent = AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq;

                        nominalPower = 1.732050808 * priVoltage * priCurrent;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = nominalPower *
                                                            (AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq / AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentbasicProq);
                    }
                }
                // If either value is zero, the division below is skipped and FPulseConstantProQ
                // keeps its previous value.
                if ((AObjCfgData.FObjIOTypeDefinition.FPulseLengthProQ != 0) && (AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ != 0))
                {
                    // Continuing the example: a pulse length of 100 gives 500/100 = 5, then
                    // 43200/5 = 8640, and 3600/8640 ≈ 0.4167 is stored as the raw constant.
                    Single _pulseCount = (float)Math.Round(500f / (Convert.ToSingle(AObjCfgData.FObjIOTypeDefinition.FPulseLengthProQ)), 2);
                    int _pulsePower = (int)ConstSEM.PulseDefault.PulsePower;
                    Single x = Convert.ToSingle(AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ / (_pulseCount));
                    double y = 3600f / x;

                    AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ = (float)y;

                    // The raw constant is rescaled by FPulseUnit: ×1000 for KWh, ×1,000,000 for Wh
                    // and ×1,000,000,000 for MWh. It may first be divided when _pulsePower matches
                    // one of the listed powers. With no division, KWh turns 0.4167 into about
                    // 416.7.
                    if (AObjCfgData.FObjIOTypeDefinition.FPulseUnit == (int)ConstSEM.PulseConstantUnit.KWh)
                    {
                        if (_pulsePower == (int)ConstSEM.PulseDefault.PulsePowerMWh)
                        {
                            AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ /= 1000000f;
                        }
                        else if (_pulsePower == (int)ConstSEM.PulseDefault.PulsePowerGWh)
                        {
                            AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ /= 1000000000f;
                        }
                        AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ *= 1000f;
                        _pulsePower = (int)ConstSEM.PulseDefault.PulsePowerWh;

                    }
                    else if (AObjCfgData.FObjIOTypeDefinition.FPulseUnit == (int)ConstSEM.PulseConstantUnit.Wh)
                    {
                        if (_pulsePower == (int)ConstSEM.PulseDefault.PulsePowerWh)
                        {
                            AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ /= 1000f;
                        }
                        else if (_pulsePower == (int)ConstSEM.PulseDefault.PulsePowerGWh)
                        {
                            AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ /= 1000000000f;
                        }
                        AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ *= 1000000f;
                        _pulsePower = (int)ConstSEM.PulseDefault.PulsePowerMWh;

                    }
                    else if (AObjCfgData.FObjIOTypeDefinition.FPulseUnit == (int)ConstSEM.PulseConstantUnit.MWh)
                    {
                        if (_pulsePower == (int)ConstSEM.PulseDefault.PulsePowerWh)
                        {
                            AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ /= 1000f;
                        }
                        else if (_pulsePower == (int)ConstSEM.PulseDefault.PulsePowerMWh)
                        {
                            AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ /= 1000000f;
                        }
                        AObjCfgData.FObjIOTypeDefinition.FPulseConstantProQ *= 1000000000f;
                        _pulsePower = (int)ConstSEM.PulseDefault.PulsePowerGWh;

                    }
                }
            }
            catch (Exception er)
            {
                Logger.Log("ConfigurationUtility", "GetMaxPulseConstantProQ :-" + er.Message);
            }
        }

        /// <summary>
        /// This function is used to update the Reference Power and FAC value.
        /// </summary>
        /// <param name="aObjFeederRecord">FeederMeterDetail</param>
        /// <returns>bool</returns>
        public static bool UpdateReferencePowerAndFACValue(VelriNex.ConfigurationData.FeederMeterDetail aObjFeederRecord)
        {
            double dbRefrencePower;
            // The reference power comes from Formulation.CalculateRefPowerHT, using the feeder's
            // max, primary and secondary currents and its primary voltage.
            dbRefrencePower = new Formulation().CalculateRefPowerHT(aObjFeederRecord.FMaxCurrent, aObjFeederRecord.FPrimaryCurrent, aObjFeederRecord.FSecondaryCurrent, aObjFeederRecord.FPrimaryVoltage);

            // Above 14,400,000,000 the method returns false and the feeder record is left
            // untouched.
            if (dbRefrencePower > Convert.ToDouble("14400000000"))
            {
                return false;
            }
            // The stored reference power is rounded to two decimals, but the FAC lookup uses the
            // unrounded value.
            aObjFeederRecord.FRefrencePower = Math.Round(dbRefrencePower, 2);
            aObjFeederRecord.FFAC = getFACValueOnly(dbRefrencePower);
            return true;
        }
        /// <summary>
        /// This function is used to get the FAC value only.
        /// </summary>
        /// <param name="aRefPower">double</param>
        /// <returns>integer</returns>
        public static int getFACValueOnly(double aRefPower)
        {
            int lngFAC = 0;
            int i;

            string strFilePath = string.Empty;
            // A trailing backslash is trimmed so that exactly one separator joins the data folder
            // to the relative XML path.
            string aDataFolderPath = LibraryRegistery.GetDataFolderPath();
            strFilePath = (aDataFolderPath.TrimEnd('\\') + "\\" + Rx_ConfigurationUtility.XMLRelativePath + "\\" + Rx_ConfigurationUtility.ScalingDetailsXMLFile_HighRes);

            // When the scaling XML file is missing, the method returns 0. This method has no try
            // block, so errors reading or converting the XML reach the caller.
            if (File.Exists(strFilePath))
            {

                DataSet ds = new System.Data.DataSet();
                ds.ReadXml(strFilePath);
                // Each row covers the half-open range [powerMin, powerMax), and the last matching
                // row wins. For example, with rows 0–1000 → 1 and 1000–5000 → 2, a reference power
                // of 1000 gets FAC 2.
                for (i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (Convert.ToDouble(ds.Tables[0].Rows[i]["powerMin"]) <= aRefPower && Convert.ToDouble(ds.Tables[0].Rows[i]["powerMax"]) > aRefPower)
                    {

                        lngFAC = Convert.ToInt32(ds.Tables[0].Rows[i]["FAC"]);
                    }
                }
                // The last row's upper bound is treated as inclusive, so a power equal to the
                // final powerMax still gets that row's FAC instead of 0.
                i = ds.Tables[0].Rows.Count - 1;
                if (aRefPower == Convert.ToSingle(ds.Tables[0].Rows[i]["powerMax"]))
                {
                    lngFAC = Convert.ToInt32(ds.Tables[0].Rows[i]["FAC"]);

                }
            }
            return lngFAC;
        }
        /// <summary>
        /// This function is used to get the Default file path of Scalling, FACDI.
        /// </summary>
        /// <param name="IsStandaloneConfigView">bool</param>
        /// <returns>string</returns>
        private static string GetDefaultFilePath_Scaling_FACDI(bool IsStandaloneConfigView)
        {
            string aStrFilePath = string.Empty;
            string startUpPath = Application.StartupPath;
            try
            {
                // Outside the standalone view, the registry data folder is used.
                if (!IsStandaloneConfigView)
                {
                    aStrFilePath = LibraryRegistery.GetDataFolderPath();
                }
                else
                {
                    // In the standalone view, the startup path is cut just before "ConfigViewMC"
                    // and "IxraRen\" is appended. For example, "D:\Apps\ConfigViewMC\bin" gives
                    // "D:\Apps\IxraRen\". If "ConfigViewMC" is absent, Substring throws and an
                    // empty string is returned.
                    string subStr = startUpPath.Substring(0, startUpPath.IndexOf("ConfigViewMC"));
                    string ssubStr = "IxraRen\\";
                    aStrFilePath = subStr + ssubStr;
                }
            }
            catch (Exception er)
            {
                // The logged name is "GetDefaultFilePath", not the full method name.
                Logger.Log("ConfigurationUtility", "GetDefaultFilePath :" + er.Message);
            }
            return aStrFilePath;
        }
    }//Class Declaration End
}//Namespace End
