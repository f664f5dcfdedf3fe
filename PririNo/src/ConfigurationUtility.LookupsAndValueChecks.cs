/*
 * Holds static helpers that turn names into numeric codes and back, using lists kept on a
 * configuration object, plus validators for tariff data size, I/O function use, sync intervals, IP
 * addresses and UTC offsets. Most lookups run a LINQ query over one list and take the first hit.
 * They catch the exception thrown when nothing matches, or when an argument or list is null, and
 * return a default instead: -1, "---", "" or 0. Some of them also log the message. Validators
 * return 0 when the input passes, and an eViewValidationResult code, or 236 for tariff length,
 * when it fails. Outside their arguments, the methods touch only the calling thread's culture (in
 * GetPinTypeCode), the logger, and the protocol fields that SetTCPChnlValuefromMapping writes back
 * into the configuration.
 */
using System;
using VelriNex;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Globalization;
using System.Runtime.ConstrainedExecution;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZalviLin;
using ObteVan;
using ConfigurationData = VelriNex.ConfigurationData;
using Spark.Extensions;

using System.Data;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace PririNo
{
    public static partial class ConfigurationUtility
    {
        

        #region Methods

        /// <summary>
        /// Returns the FIOPinTypeRefNo of the first pin type row whose name contains the given
        /// name, ignoring case. The name is first translated for the current culture and then cut
        /// down to a stem. Example under de-DE: "Configurable Output" becomes "Konfigurierbarer
        /// Ausgang", which contains KONFIGURIERBAR and so becomes "konfigurierbar". That matches
        /// the first row holding that stem, so every configurable variant resolves to the same row.
        /// Returns -1 when nothing matches or the name is null.
        /// </summary>
        public static int GetPinTypeCode(Cfg_ConfigurationData AObjCfgData, string APinTypeName)
        {
            // This -1 is what the caller gets back whenever any step in the try block throws.
            int iRetValue = -1;
            try
            {
                CultureInfo language = System.Threading.Thread.CurrentThread.CurrentCulture;

                // Sets the thread's culture to a new CultureInfo built from the current culture's
                // name. The change stays on the calling thread after this method returns.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(language.Name);

                // Only de-DE and sv-SE translate names. Under any other culture the English name
                // is matched as given. The translated text has to appear inside the FIOPinTypeName
                // values, or no row matches. "Alarm LED" is translated only under sv-SE.
                if (language.Name == "de-DE")
                {
                    if (APinTypeName == "Fixed Output") { APinTypeName = "Feste Ausgabe"; }
                    else if (APinTypeName == "Fixed Input") { APinTypeName = "Feste Eingabe"; }
                    else if (APinTypeName == "Configurable Output") { APinTypeName = "Konfigurierbarer Ausgang"; }
                    else if (APinTypeName == "Configurable Input") { APinTypeName = "Konfigurierbarer Eingabe"; }
                }
                else if (language.Name == "sv-SE")
                {
                    if (APinTypeName == "Fixed Output") { APinTypeName = "fast utgång"; }
                    else if (APinTypeName == "Fixed Input") { APinTypeName = "fast ingång"; }
                    else if (APinTypeName == "Alarm LED") { APinTypeName = "larm LED"; }
                    else if (APinTypeName == "Configurable Output") { APinTypeName = "Konfigurerbar Ausgang"; }
                    else if (APinTypeName == "Configurable Input") { APinTypeName = "Konfigurerbar ingång"; }
                }

                // The English check runs first, so any name containing "Configurable" collapses to
                // that stem before the localized checks are tried. Cutting the name down lets
                // input and output variants match whichever configurable row comes first.
                if (APinTypeName.ToUpper().Contains("CONFIGURABLE"))
                { APinTypeName = "Configurable"; }
                else if (APinTypeName.ToUpper().Contains("KONFIGURERBAR"))
                { APinTypeName = "konfigurerbar"; }
                else if (APinTypeName.ToUpper().Contains("KONFIGURIERBAR"))
                { APinTypeName = "konfigurierbar"; }

                // Contains gives a partial match, so the order of FIOPinType decides the result
                // when several names hold the search text. If nothing matches, First throws
                // InvalidOperationException, and the empty catch turns that into -1.
                iRetValue = (from row in AObjCfgData.FObjIOTypeDefinition.FIOPinType
                             where row.FIOPinTypeName.ToUpper().Contains(APinTypeName.ToUpper())
                             select row.FIOPinTypeRefNo).AsEnumerable().First();
            }
            catch { ;}
            return iRetValue;
        }

        /// <summary>
        /// Looks up a unit code by a case-insensitive substring of FParameterName. A name that is
        /// part of a longer unit name matches whichever of the two comes first in FObjListUnit.
        /// Returns -1 on no match or a null name.
        /// </summary>
        public static int GetUnitCode(Cfg_ConfigurationData AObjCfgData, string AUnitName)
        {
            int iRetValue = -1;
            try
            {
                iRetValue = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListUnit
                             where row.FParameterName.ToUpper().Contains(AUnitName.ToUpper())
                             select row.FParameterCode).AsEnumerable().First();
            }
            catch { ;}
            return iRetValue;
        }

        /// <summary>
        /// The reverse of GetUnitCode, matching the exact code. A code that is not in FObjListUnit
        /// gives "---".
        /// </summary>
        public static string GetUnitDescription(Cfg_ConfigurationData AObjCfgData, int AUnitCode)
        {
            string sRetValue = "---";
            try
            {
                sRetValue = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListUnit
                             where row.FParameterCode == AUnitCode
                             select row.FParameterName).AsEnumerable().First();
            }
            catch { ;}
            return sRetValue;
        }

        /// <summary>
        /// Finds the mapping whose protocol name equals AProtocolName, ignoring case. Its
        /// FTCPMappingCode must hold at least two comma-separated integers. For example, "3,4" sets
        /// FProtocolChnTCP1 to the description of code 3 and FProtocolChnTCP2 to that of code 4.
        /// Nothing is caught here. A missing mapping, a non-numeric part or a single part throws to
        /// the caller. In the single-part case FProtocolChnTCP1 has already been written when the
        /// exception is raised.
        /// </summary>
        public static void SetTCPChnlValuefromMapping(String AProtocolName, Cfg_ConfigurationData AObjCfgData)
        {
            string sTCPCode = (from lq in AObjCfgData.FObjGCommsData.FObjListTCPProtocolMapping
                               where lq.FProtocolName.ToUpper().Equals(AProtocolName.ToUpper())
                               select lq.FTCPMappingCode).AsEnumerable().First().ToString();

            string[] sProtocolCode = sTCPCode.Split(',');

            // GetProtocolDescByCode returns "" for a code that is not in the master list, so the
            // channel field can end up empty rather than throwing.
            AObjCfgData.FObjGCommsData.FProtocolChnTCP1 = GetProtocolDescByCode(Convert.ToInt32(sProtocolCode[0]),AObjCfgData);
            AObjCfgData.FObjGCommsData.FProtocolChnTCP2 = GetProtocolDescByCode(Convert.ToInt32(sProtocolCode[1]),AObjCfgData);                               
        }

        /// <summary>
        /// Returns the FParameterName for an exact code match in FObjProtocolMasterList. When
        /// nothing matches, it logs the exception message and returns "".
        /// </summary>
        public static string GetProtocolDescByCode(int AProtCode,Cfg_ConfigurationData AObjCfgData)
        {
            string sRetValue = "";
            try
            {
                sRetValue = (from obj in AObjCfgData.FObjGCommsData.FObjProtocolMasterList
                             where obj.FParameterCode == AProtCode
                             select obj.FParameterName).AsEnumerable().First();
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "GetProtocolDescByCode - On Exe: " + ex.Message);
                return sRetValue;
            }

            return sRetValue;
        }

        /// <summary>
        /// Matches a case-insensitive substring of the language name and returns its code, or -1.
        /// As with units, a short name can match a longer entry that sits earlier in
        /// FObjLanguageList.
        /// </summary>
        public static int GetLanguageCode(Cfg_ConfigurationData AObjCfgData, string ALanguageName)
        {
            int iRetValue = -1;
            
            try
            {
                iRetValue = (from row in AObjCfgData.FObjDisplayData.FObjLanguageList
                             where row.FParameterName.ToUpper().Contains(ALanguageName.ToUpper())
                             select row.FParameterCode).AsEnumerable().First();
            }
            catch { ;}
            return iRetValue;
        }

        /// <summary>
        /// Exact-code reverse of GetLanguageCode. A language code that is not listed gives "---".
        /// </summary>
        public static string GetLanguageDescription(Cfg_ConfigurationData AObjCfgData, int ALanguageCode)
        {
            string sRetValue = "---";
            try
            {
                sRetValue = (from row in AObjCfgData.FObjDisplayData.FObjLanguageList
                             where row.FParameterCode == ALanguageCode
                             select row.FParameterName).AsEnumerable().First();
            }
            catch { ;}
            return sRetValue;
        }

        /// <summary>
        /// Works on a parameter list passed in directly, not on the configuration object. An
        /// unknown channel code or a null list gives string.Empty.
        /// </summary>
        public static string GetEnergyDescriptionOfChannelNo(List<ConfigurationData.Cfg_Parameters> AObjLstEnergyParameters, int AChannelCode)
        {
            string sRetValue = string.Empty;
            try
            {                
                sRetValue = (from row in AObjLstEnergyParameters
                             where row.FParameterCode == AChannelCode
                             select row.FParameterName).AsEnumerable().First();   
            }
            catch { }
            return sRetValue;
        }

        /// <summary>
        /// Uses exact, case-sensitive equality on the protocol description. Because FirstOrDefault
        /// is used, a missing description returns 0 without throwing; only a null list or a null
        /// element reaches the logging catch. A result of 0 therefore looks the same as a protocol
        /// whose code really is 0.
        /// </summary>
        public static int GetCommsModeCodeByDescription(Cfg_ConfigurationData AObjCfgData, string ACommsStr)
        {
            int iRetValue = 0;
            
            try
            {
                iRetValue = (from obj in AObjCfgData.FObjGCommsData.FObjProtocolMasterList
                            where obj.FParameterName == ACommsStr
                            select obj.FParameterCode).AsEnumerable().FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "GetCommsModeCodeByDescription - On Exe: " + ex.Message);
                return iRetValue;
            }
            
            return iRetValue;
        }

        /// <summary>
        /// Maps a module code to a fixed label. Code -1 depends on the channel: channel 3 gets ""
        /// and every other channel gets "RS485 / RS232". Code 4 and any code outside -1 to 6 give
        /// "".
        /// </summary>
        public static string GetGCommsModuleNameByCode(int AChannelNo, int AModuleCode)
        {
            string sRetValue = string.Empty;
            try
            {
                switch (AModuleCode)
                {
                    case -1:
                        if (AChannelNo == 3)
                        {
                            sRetValue = "";
                        }
                        else
                        {
                            sRetValue = "RS485 / RS232";
                        }

                        break;
                    case 0:
                        sRetValue = "No Module";
                        break;
                    case 1:
                        sRetValue = "RS232";
                        break;
                    case 2:
                        sRetValue = "RS485";
                        break;
                    case 3:
                        sRetValue = "IEC 61850";
                        break;
                    case 4:
                        sRetValue = "";
                        break;
                    case 5:
                        sRetValue = "RS485 (Feeder)";
                        break;
                    case 6:
                        sRetValue = "RS485 (Summator)";
                        break;

                    default:break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "GetGCommsModuleNameByCode - On Exe: " + ex.Message);
            }
            return sRetValue;
        }

        /// <summary>
        /// Goes through GetCommsModeCodeByDescription, so the description must match a master-list
        /// name exactly. Code 3 labels the address field "Bus Address" and code 4 labels it "Modbus
        /// ID". Every other code, including the 0 returned for an unknown description, gives "".
        /// </summary>
        public static string GetGCommsBusAddressNameByProtocolDesc(Cfg_ConfigurationData AObjCfgData,string AProtocolDesc)
        {
            string sRetValue = string.Empty;
            try
            {
                switch (GetCommsModeCodeByDescription(AObjCfgData,AProtocolDesc))
                {
                    case 3:
                        sRetValue = "Bus Address";
                        break;
                    case 4:
                        sRetValue = "Modbus ID";
                        break;

                    default: break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "GetGCommsBusAddressNameByProtocolDesc - On Exe: " + ex.Message);
            }
            return sRetValue;
        }

        /// <summary>
        /// Both the frequency and the pulse length code must match one row. Any other combination
        /// logs and returns 0.
        /// </summary>
        public static int GetPulseLengthValueByCode(Cfg_ConfigurationData AObjCfgData, int aHzValue, int aPulseLengthCode)
        {
            int iRetValue = 0;

            try
            {
                iRetValue = (from obj in AObjCfgData.FObjIOTypeDefinition.FObjListPulseLength
                             where obj.FIOHzValue == aHzValue && obj.FIOPulseLengthCode == aPulseLengthCode
                             select obj.FIOPulseLengthValue).AsEnumerable().First();
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "GetPulseLengthValueByCode - On Exe: " + ex.Message);
            }
            return iRetValue;
        }

        /// <summary>
        /// The inverse of GetPulseLengthValueByCode for the same frequency. An unmatched value logs
        /// and returns 0, which looks the same as a row whose code is 0.
        /// </summary>
        public static int GetPulseLengthCodeByValue(Cfg_ConfigurationData AObjCfgData,int aHzValue, uint aPulseLengthValue)
        {
            int iRetValue = 0;

            try
            {
                iRetValue = (from obj in AObjCfgData.FObjIOTypeDefinition.FObjListPulseLength
                             where obj.FIOHzValue == aHzValue && obj.FIOPulseLengthValue == aPulseLengthValue
                             select obj.FIOPulseLengthCode).AsEnumerable().First();
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "GetPulseLengthCodeByValue - On Exe: " + ex.Message);
            }
            return iRetValue;
        }

        /// <summary>
        /// Validate TOU data
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="AColConfigTariff"></param>
        /// <returns></returns>
        public static int ValidateTariffdataLength(Cfg_ConfigurationData AObjCfgData, Collection<List<byte>> AColConfigTariff)
        {
            // The byte lists are flattened into one hex string. Halving its length gives the byte
            // count, assuming two hex digits per byte.
            string strTariffDatas = CommonLibrary.ConvertListToHexString(AColConfigTariff);
            int iStrLength = strTariffDatas.Length / 2;
            // Meter types 1 to 4 allow up to 4000 bytes and all other types allow 2048. For
            // example, 2100 bytes returns 236 for meter type 0 and 0 for meter type 2. A length
            // equal to the limit passes.
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    if (iStrLength > 4000)
                        return 236;
                    break;
                default:
                    if (iStrLength > 2048)
                        return 236;
                    break;
            }
            return 0;
        }

        /// <summary>
        /// To determine whether Set IO relay is Enable or Disable
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        public static bool SetIsDisableIOValue(Cfg_ConfigurationData AObjCfgData)
        {
            // Returns true as soon as any output, input or configurable pin record has a function
            // assigned. Alarm LED records are also checked, but only for meter types 1 to 4. Empty
            // lists, or lists where every function is unset, give false.
            bool bIsDisableIOValue = false;

            #region NEWMODIFICATION_VS_03102013
            for (int iOutputPinCount = 0; iOutputPinCount < AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Count; iOutputPinCount++)
            {
                bIsDisableIOValue = IsIOFunctionDefine(AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[iOutputPinCount].FFunctionName);
                if (bIsDisableIOValue) { return bIsDisableIOValue; }
            }

            for (int iInputPinCount = 0; iInputPinCount < AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.Count; iInputPinCount++)
            {
                bIsDisableIOValue = IsIOFunctionDefine(AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[iInputPinCount].FFunctionName);
                if (bIsDisableIOValue) { return bIsDisableIOValue; }
            }

            for (int iConfigPinCount = 0; iConfigPinCount < AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord.Count; iConfigPinCount++)
            {
                bIsDisableIOValue = IsIOFunctionDefine(AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[iConfigPinCount].FFunctionName);
                if (bIsDisableIOValue) { return bIsDisableIOValue; }
            }

            // Alarm LED records count only for these meter types. For any other type they are
            // ignored even if a function is set.
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    for (int iAlarmPinCount = 0; iAlarmPinCount < AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord.Count; iAlarmPinCount++)
                    {
                        bIsDisableIOValue = IsIOFunctionDefine(AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[iAlarmPinCount].FFunctionName);
                        if (bIsDisableIOValue) { return bIsDisableIOValue; }
                    }
                    break;
            } 
            return bIsDisableIOValue;

            #endregion
        }

        /// <summary>
        /// A function counts as defined when the text is non-empty and does not contain "---". That
        /// is the same text the description lookups here return when nothing matches.
        /// </summary>
        private static bool IsIOFunctionDefine(string sFunctionValue)
        {
            if (!string.IsNullOrEmpty(sFunctionValue) && !sFunctionValue.Contains("---"))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// To Calculate Bucket Size
        /// </summary>
        /// <param name="AObjScallingData"></param>
        /// <returns></returns>
        public static int CalculateBucketPortionValue(ConfigurationData.Cfg_ScalingInformation AObjScallingData)
        {
            // iFactor is the UnitDivisor of the prefix row whose UnitID equals FPrefixValue, minus
            // the number of decimals. Nothing is caught in this method, so any exception from
            // these queries reaches the caller.
            int iFactor = (from row in AObjScallingData.FObjOptions.FObjEnergyRegistersOptions.FObjPrefixUnitList
                           where row.UnitID == AObjScallingData.FObjOptions.FObjEnergyRegistersOptions.FPrefixValue
                           select row).AsEnumerable().FirstOrDefault().UnitDivisor - AObjScallingData.FObjOptions.FObjEnergyRegistersOptions.FDecimalValue;

            // The result is the MultiplierValue of the FACID row matching the commissioning FAC,
            // minus iFactor. Example: divisor 3, decimals 2 and multiplier 5 give 5 - (3 - 2) = 4.
            int iMultiplicationValue = (from row in AObjScallingData.FObjOptions.FObjEnergyRegistersOptions.FObjFACIDMapping
                                        where row.FACID == AObjScallingData.FObjOptions.FCommissioningParameter.FAC
                                        select row).AsEnumerable().FirstOrDefault().MultiplierValue - iFactor;

            return iMultiplicationValue;
        }
        /// <summary>
        /// To Calculate Energy Register RollOver Value
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        public static double CalculateEnergyRegisterRollOverValue(Cfg_ConfigurationData AObjCfgData)
        {
            double dRefCurrent, dMaxPresentCurrent, dMaxRollOverLength, dPreDecimalLength = 0, dDecimalLength = 0;

            // 10^12 is the fixed numerator that the rollover value is derived from.
            dMaxPresentCurrent = Math.Pow(10, 12);

            // If no prefix row matches, FirstOrDefault yields 0. The reference power is then
            // divided by 10^0 and so stays unscaled.
            int iDivisor = (from row in AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FObjPrefixUnitList
                            where row.UnitID == AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FPrefixValue
                            select row.UnitDivisor).AsEnumerable().FirstOrDefault();

            dPreDecimalLength = AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FDecimalValue; 
            // Example: RefrencePower 5000 with divisor 3 gives 5. With 2 decimals the denominator
            // is 5 * 100 = 500, so the result is 1e12 / 500 = 2e9. A reference power of 0 makes
            // the double division return positive infinity rather than throw.
            dRefCurrent = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.RefrencePower / Math.Pow(10, iDivisor);


            dDecimalLength = Math.Pow(10, dPreDecimalLength);

            dMaxRollOverLength = dMaxPresentCurrent / (dRefCurrent * dDecimalLength);

            return dMaxRollOverLength;
        }

        /// <summary>
        /// To Get Time zones
        /// </summary>
        /// <returns></returns>
        public static List<ConfigurationData.UTCTimeZones> PrepareUTCTimeZoneList(int aMinLimit, int aMaxLimit,bool IsNegativeReq = false)
        {
            #region NEWMODIFICATION_InteldataDLMS 11062013
            // Builds one entry per system time zone, holding the base offset in minutes and a "UTC
            // hh:mm" label. Only offsets inside [aMinLimit, aMaxLimit] minutes are kept. Example:
            // +05:30 gives 330 and "UTC +05:30" when IsNegativeReq is set, or "UTC 05:30" when it
            // is not. -03:30 gives -210 and "UTC -03:30" either way, because the "00" format keeps
            // the minus sign.
            ReadOnlyCollection<TimeZoneInfo> timeZonesColl = TimeZoneInfo.GetSystemTimeZones();

            List<ConfigurationData.UTCTimeZones> UTCTimeZones = new List<ConfigurationData.UTCTimeZones>();

            foreach (TimeZoneInfo ObjtimeZonesColl in timeZonesColl)
            {
                ConfigurationData.UTCTimeZones ObjUTCTimeZones = new ConfigurationData.UTCTimeZones();
                ObjUTCTimeZones.BaseUtcOffset = ObjtimeZonesColl.BaseUtcOffset.TotalMinutes;

                if (IsNegativeReq)
                {
                    // Hours greater than -1 means zero or positive whole hours, so UTC itself is
                    // shown as "UTC +00:00".
                    if (ObjtimeZonesColl.BaseUtcOffset.Hours > -1)
                    {
                        ObjUTCTimeZones.DisplayName = "UTC +" + string.Format("{0:00}:{1:00}", ObjtimeZonesColl.BaseUtcOffset.Hours, Math.Abs(ObjtimeZonesColl.BaseUtcOffset.Minutes));
                    }
                    else
                    {
                        ObjUTCTimeZones.DisplayName = "UTC " + string.Format("{0:00}:{1:00}", ObjtimeZonesColl.BaseUtcOffset.Hours, Math.Abs(ObjtimeZonesColl.BaseUtcOffset.Minutes));
                    }
                }
                else
                {
                    ObjUTCTimeZones.DisplayName = "UTC " + string.Format("{0:00}:{1:00}", ObjtimeZonesColl.BaseUtcOffset.Hours, Math.Abs(ObjtimeZonesColl.BaseUtcOffset.Minutes));
                }

                // Both limits are inclusive and are in minutes, the same unit as BaseUtcOffset.
                if (ObjUTCTimeZones.BaseUtcOffset >= aMinLimit && ObjUTCTimeZones.BaseUtcOffset <= aMaxLimit)
                {
                    if (!UTCTimeZones.Contains(ObjUTCTimeZones))
                        UTCTimeZones.Add(ObjUTCTimeZones);
                }
            }

            // Many system zones share an offset. Grouping by label keeps only the first zone for
            // each label, whatever the Contains check above did. The result follows the order of
            // GetSystemTimeZones.
            UTCTimeZones = UTCTimeZones.GroupBy(x => x.DisplayName).Select(x => x.First()).ToList();

            return UTCTimeZones;
            #endregion
        }

        /// <summary>
        /// To Check Sync Interval value 
        /// </summary>
        /// <param name="p"></param>
        /// <param name="aMinLimit"></param>
        /// <param name="aMaxLimit"></param>
        /// <returns></returns>
        public static int CheckSyncInterval(string p, int aMinLimit, int aMaxLimit,char Unit='H')
        {
            // Empty or null input passes with 0. Non-numeric text makes Convert.ToInt32 throw to
            // the caller. For Unit 'M' the minutes are turned into whole hours by integer division
            // before the range check, but the multiple-of-5 test always uses the raw number.
            // Example: "90" with 'M' gives 1 hour for the range check, and 90 % 5 == 0 passes. "7"
            // with 'H' fails the multiple-of-5 test. Any Unit other than 'M' is treated as hours.
            int iRetValue = 0, aIntervalValue,aTempHour;
            if (!string.IsNullOrEmpty(p))
            {
                aIntervalValue = Convert.ToInt32(p);
                aTempHour = aIntervalValue;

                if (Unit == 'M')
                {
                    aIntervalValue = (Convert.ToInt32(p)/60);
                }            
                            
                if (aIntervalValue < aMinLimit || aIntervalValue > aMaxLimit || (aTempHour%5)!=0)
                {
                    iRetValue = (int)eViewValidationResult.InvalidSyncInterval;
                }
            }
            return iRetValue;
        }

        /// <summary>
        /// To Check IP Address Value
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static int CheckIPAddressValue(string p)
        {
            // CheckValidIP accepts "", so a blank value passes here. A null value reaches
            // Regex.IsMatch, which throws. The broadcast address is rejected even though the
            // pattern matches it.
            int iRetValue = 0;
            if (!CheckValidIP(p) || p.Contains("255.255.255.255"))
            {
                iRetValue = (int)eViewValidationResult.InvalidIPAddress;
            }
            return iRetValue;
        }

        /// <summary>
        /// To Check IP Address Value
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static int CheckIPAddressWithBlankValue(string p)
        {
            int iRetValue = 0;
            // Same as CheckIPAddressValue, except that a null or empty value is rejected instead
            // of passing. The null test also short-circuits before CheckValidIP is called.
            if (String.IsNullOrEmpty(p) || !CheckValidIP(p) || p.Contains("255.255.255.255"))
            {
                iRetValue = (int)eViewValidationResult.InvalidIPAddress;
            }
            return iRetValue;
        }

        /// <summary>
        /// To Verify IP Address
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public static bool CheckValidIP(string addr)
        {
            Regex check = new Regex(@"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$");
            bool valid = false;
            // The empty string is treated as valid, which lets the callers decide for themselves
            // whether a blank value is allowed.
            if (addr == "")
                valid = true;
            else
                valid = check.IsMatch(addr, 0);
            return valid;
        }

        /// <summary>
        /// To Verify UTC Time
        /// </summary>
        /// <param name="aUTCValue"></param>
        /// <returns></returns>
        public static int CheckUTCTimeOffset(string aUTCValue)
        {
            // Checks an offset written in minutes. It allows at most one '+' and one '-', and any
            // sign must be the first character, so "+-30" fails the '-' check. The text must then
            // parse as a double in the current culture. It passes only if it exactly equals some
            // system zone's base offset in total minutes: "330" passes where a +05:30 zone exists,
            // while "331" fails. Null or empty input returns 0.
            double ObjValue;
            int iRetValue = 0;

            if (!String.IsNullOrEmpty(aUTCValue))
            {

                if (aUTCValue.Where(x => x == '+').Count() > 1 || aUTCValue.Where(x => x == '-').Count() > 1)
                {
                    return (int)eViewValidationResult.InvalidUTCTimeOffsetRange;
                }

                if (aUTCValue.Where(x => x == '+').Count() == 1)
                {
                    if (!(aUTCValue[0].Equals('+')))
                    {
                        return (int)eViewValidationResult.InvalidUTCTimeOffsetRange;
                    }
                }
                
                if (aUTCValue.Where(x => x == '-').Count() == 1)
                {
                    if (!(aUTCValue[0].Equals('-')))
                    {
                        return (int)eViewValidationResult.InvalidUTCTimeOffsetRange;
                    }
                }

                // Text that does not parse as a number is rejected as out of range.
                if (!double.TryParse(aUTCValue, out ObjValue))
                {
                    return (int)eViewValidationResult.InvalidUTCTimeOffsetRange;
                }

                List<ConfigurationData.UTCTimeZones> UTCTimeZones = new List<ConfigurationData.UTCTimeZones>();

                #region NEWMODIFICATION_InteldataDLMS 11062013
                // The list is rebuilt from the system zones on every call, with no minute limits,
                // so every installed offset counts as valid.
                UTCTimeZones = TimeZoneInfo.GetSystemTimeZones().Select(row => new ConfigurationData.UTCTimeZones
                {
                    DisplayName = row.DisplayName,
                    BaseUtcOffset = row.BaseUtcOffset.TotalMinutes
                }).ToList();
                #endregion

                // The comparison uses exact double equality, so a fractional value such as "330.5"
                // never matches an offset.
                if (UTCTimeZones != null && !UTCTimeZones.Where(e => e.BaseUtcOffset == ObjValue).Any())
                {
                    return (int)eViewValidationResult.InvalidUTCTimeOffsetRange;
                }
            }
            return iRetValue;
        }

       #endregion
    }
}
