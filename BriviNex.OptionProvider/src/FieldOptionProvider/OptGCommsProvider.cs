/*
 * Fills the GComms part of a configuration object with option flags, limits and default values for
 * its communication channels, all read from section and sub-section data that ConfigurationUtility
 * supplies. AssignSectionOptions is the entry point. It replaces the options object, loads the
 * section info and the list of supported sub-section numbers, and then calls a reader only for
 * each of the numbers 1, 2 and 5 found in that list. Each reader takes the number's position in
 * the supported list as the position in FObjListStructSubSectionMaster, so the two lists must keep
 * the same order. Channel defaults are filled for every meter type, and limit-based values only
 * for four secure meter types. Exceptions are logged rather than rethrown, so a caller may receive
 * a partly filled object.
 */
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using VelriNex.ConfigurationData;
using PririNo;
using BriviNex.Interface;
using System.Linq;
using Spark.Extensions;
using System;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptGCommsProvider : IOptionProvider
    {
        /// <summary>
        /// Sub-section numbers searched for in FlistSubSecSupp. The value is matched, not used as
        /// an index, so number 5 can sit at any position in that list.
        /// </summary>
        private const int SS1 = 1;
        private const int SS2 = 2;
        private const int SS5 = 5;

        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Reached only after the caller found SS1 in the list. Without that check this
                // would be -1, the indexer below would throw, and the catch would only log it.
                int LItmpIndex = AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(SS1);

                // Option master list of the matching sub-section, taken by position. It is correct
                // only while FlistSubSecSupp and FObjListStructSubSectionMaster share the same
                // order.
                var LListOptionMaster = AObjCfgData.FObjGCommsData.FObjSectionInfo.FObjListStructSubSectionMaster[LItmpIndex].FObjListOptionMaster;

                // Each flag stores what GetOptionSupported returns for one GCOMMSOPTIONS key. If a
                // call throws, flags set on earlier lines stay set, and later ones keep the fresh
                // options object's values.
                AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnASup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.BAUDRTCHANNELA);
                AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnBSup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.BAUDRTCHANNELB);
                AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnCSup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.BAUDRTCHANNELC);
                AObjCfgData.FObjGCommsData.FObjOptions.FMeterRdngOnBatteryChnASup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.METERRDNGBATTERYMODE);
                
                AObjCfgData.FObjGCommsData.FObjOptions.FHWSecuritySupport = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.HARDWARESECURITYOPT);
			    AObjCfgData.FObjGCommsData.FObjOptions.FHWSecurityForCallibLED = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.HWSECURITYCALLIBLEDOPT);
            }
            catch (Exception Ex)
            {
                // The error is only logged, so AssignSectionOptions still goes on to sub-section
                // 2, sub-section 5 and the channel defaults.
                Logger.Log("OptGCommsProvider", "AssignFirstSubSection - On Exe: " + Ex.Message);
            }
        }

        private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Same position lookup as in sub-section 1, here for number 2 and the
                // protocol-mode keys of channels A, B and C and the two TCP channels.
                int LItmpIndex = AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(SS2);

                var LListOptionMaster = AObjCfgData.FObjGCommsData.FObjSectionInfo.FObjListStructSubSectionMaster[LItmpIndex].FObjListOptionMaster;

                AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnASup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.PROTCHANNELA);
                AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnBSup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.PROTCHANNELB);
                AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnCSup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.PROTCHANNELC);
                AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP1Sup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.PROTCHANNELTCP1);
                AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP2Sup = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.PROTCHANNELTCP2);
            }
            catch (Exception Ex)
            {
                Logger.Log("OptGCommsProvider", "AssignSecondSubSection- On Exe: " + Ex.Message);
            }
        }

        private void AssignFifthSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int LItmpIndex = AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(SS5);

                var LListOptionMaster = AObjCfgData.FObjGCommsData.FObjSectionInfo.FObjListStructSubSectionMaster[LItmpIndex].FObjListOptionMaster;

                // Both SNTP flags are read first. The GSM override below must come after this
                // read, or the read would overwrite it.
                AObjCfgData.FObjGCommsData.FObjOptions.FSNTPConfigurationSupport = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.SNTPCONFIGURATIONOPT);
                AObjCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.GCOMMSOPTIONS.DUALSNTPCONFIGURATIONOPT);

                // A GSM sub-product turns plain SNTP support off even when the sub-section enables
                // it, while the dual SNTP flag keeps its read value. Both conditions must hold, so
                // a GSM type ID with FSubProductSupported false keeps the read value.
                if (AObjCfgData.FObjHeaderData.FSubProductSupported && AObjCfgData.FObjHeaderData.FSubProductTypeID == (int)Cfg_SubProductType.GSM)
                {
                    AObjCfgData.FObjGCommsData.FObjOptions.FSNTPConfigurationSupport = false;
                }

            }
            catch (Exception Ex)
            {
                Logger.Log("OptGCommsProvider", "AssignFifthSubSection- On Exe: " + Ex.Message);
            }
        }

        #region IOptionProvider Members

        /// <summary>
        /// Explicit interface implementation, so it can be called only through an IOptionProvider
        /// reference. Every step sits inside one try, so a throw stops all the steps after it.
        /// </summary>
        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // A new options object on each call clears flags left from an earlier call.
                // Options that no supported sub-section sets stay at the type's initial values.
                AObjCfgData.FObjGCommsData.FObjOptions = new ConfigurationData.GCommsOptions();
                AObjCfgData.FObjGCommsData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)Cfg_SectionID.GComms, (int)Cfg_SectionOptionID.GComms);
                // Must run after the section info is stored, because the list is derived from it,
                // and before the sub-section checks that read the list.
                AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjGCommsData.FObjSectionInfo);

                if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
                {
                    AssignFirstSubSection(AObjCfgData);
                }

                if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(SS2) >= 0)
                {
                    AssignSecondSubSection(AObjCfgData);
                }

                // Sub-section 5 also gates the time-sync and UTC-offset limits, the time zone list
                // and their starting values. Without it, none of these fields are touched here.
                if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(SS5) >= 0)
                {
                    AssignFifthSubSection(AObjCfgData);

                    AObjCfgData.FObjGCommsData.FTimeSynLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.NTPTimeSynIntervalLimit);
                    AObjCfgData.FObjGCommsData.FUTCOffsetLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.UTCTimeOffsetLimit);
                    // The last argument to PrepareUTCTimeZoneList is true only for the Union meter
                    // type and false for all other types. Both branches pass the same minimum and
                    // maximum offsets.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)Cfg_DLMSMeterType.Union)
                    {
                        AObjCfgData.FObjGCommsData.FObjUTCTimeZoneList =
                                          ConfigurationUtility.PrepareUTCTimeZoneList(AObjCfgData.FObjGCommsData.FUTCOffsetLimit.FMin,
                                                                                      AObjCfgData.FObjGCommsData.FUTCOffsetLimit.FMax,
                                                                                      true);
                    }
                    else
                    {
                        AObjCfgData.FObjGCommsData.FObjUTCTimeZoneList =
                                      ConfigurationUtility.PrepareUTCTimeZoneList(AObjCfgData.FObjGCommsData.FUTCOffsetLimit.FMin,
                                                                                  AObjCfgData.FObjGCommsData.FUTCOffsetLimit.FMax,
                                                                                  false);
                    }
                    // The starting sync interval and UTC offset come from the FDefault of the
                    // limits just loaded, so those limits must be fetched first.
                    AObjCfgData.FObjGCommsData.FSyncInterval = AObjCfgData.FObjGCommsData.FTimeSynLimit.FDefault;
                    AObjCfgData.FObjGCommsData.FUTCTimeOffset = AObjCfgData.FObjGCommsData.FUTCOffsetLimit.FDefault;
                }

                // Runs whether or not any sub-section was supported. It has no catch of its own,
                // so a throw in it reaches the catch below and skips AssignLimits.
                AssignDefaultValues(AObjCfgData);

                // Same four meter types as in AssignDefaultValues. Any other value skips the
                // limits, so the battery, bus address and comm module fields are not set by this
                // class.
                switch ((Cfg_DLMSMeterType)AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case Cfg_DLMSMeterType.Secure:
                    case Cfg_DLMSMeterType.FeatureSecure:
                    case Cfg_DLMSMeterType.BasicSecure:
                    case Cfg_DLMSMeterType.Union:
                        AssignLimits(AObjCfgData); break;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("OptGCommsProvider", "AssignSectionOptions - On Exe: " + Ex.Message);
            }
        }

        private void AssignDefaultValues(Cfg_ConfigurationData AObjCfgData)
        {
            // Each protocol default is the parameter name of the first FObjListProtocol row whose
            // FDefaultBehaviour equals that channel's sub-option ID.
            AObjCfgData.FObjGCommsData.FProtocolChnA = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListProtocol, (int)Cfg_SubOptionID.ProtocolChnA);
            AObjCfgData.FObjGCommsData.FProtocolChnB = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListProtocol, (int)Cfg_SubOptionID.ProtocolChnB);
            AObjCfgData.FObjGCommsData.FProtocolChnC = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListProtocol, (int)Cfg_SubOptionID.ProtocolChnC);
            AObjCfgData.FObjGCommsData.FProtocolChnTCP1 = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListProtocol, (int)Cfg_SubOptionID.ProtocolChnTCP1);
            AObjCfgData.FObjGCommsData.FProtocolChnTCP2 = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListProtocol, (int)Cfg_SubOptionID.ProtocolChnTCP2);

            switch ((Cfg_DLMSMeterType)AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case Cfg_DLMSMeterType.Secure:
                case Cfg_DLMSMeterType.FeatureSecure:
                case Cfg_DLMSMeterType.BasicSecure:
                case Cfg_DLMSMeterType.Union:
                    // Only these four meter types get the combined TCP protocol default and a
                    // reset of the hardware security state: permission off, level None, unlocked
                    // off, and tariff save not allowed.
                    AObjCfgData.FObjGCommsData.FProtocolChnTCP = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListProtocol, (int)Cfg_SubOptionID.ProtocolChnTCP);
                    AObjCfgData.FObjGCommsData.FHWPermitMeasuringConfg = false;
                    AObjCfgData.FObjGCommsData.FHWSecurityLevelSelected = (int)Cfg_SecurityLevel.None;
                    AObjCfgData.FObjGCommsData.FHWSecurityUnlocked = false;
                    AObjCfgData.FObjGCommsData.FObjOptions.FHWSecuritySaveTariffAllowed = false;
                    break;
            }
            AObjCfgData.FObjGCommsData.FBaudRateChnA = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListBaudRate, (int)Cfg_SubOptionID.BaudRateChnA);
            AObjCfgData.FObjGCommsData.FBaudRateChnB = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListBaudRate, (int)Cfg_SubOptionID.BaudRateChnB);
            AObjCfgData.FObjGCommsData.FBaudRateChnC = GetChnDefValue(AObjCfgData.FObjGCommsData.FObjListBaudRate, (int)Cfg_SubOptionID.BaudRateChnC);
        }

        /// <summary>
        /// Finds the default entry for one channel by keeping only rows whose FDefaultBehaviour
        /// equals the key, then returning FParameterName of the first match in list order. Example:
        /// with rows ("4800", 3) and ("9600", 5), key 5 gives "9600". Key 7 matches nothing, so
        /// First throws InvalidOperationException, which the caller's catch logs.
        /// </summary>
        private string GetChnDefValue(System.Collections.Generic.List<ConfigurationData.Cfg_Parameters> AObjList, int ASubOptionKey)
        {
            return AObjList.Where(row => row.FDefaultBehaviour == ASubOptionKey).Select(row => row.FParameterName).AsEnumerable().First();
        }

        private void AssignLimits(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjGCommsData.FBatteryModeLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.BatteryModeLimit);
                // The battery-mode reading starts at the battery-mode limit's default.
                AObjCfgData.FObjGCommsData.FMeterRdngOnBattery = AObjCfgData.FObjGCommsData.FBatteryModeLimit.FDefault;
                AObjCfgData.FObjGCommsData.FPhysicalIDLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.PhysicalIDLimit);
                AObjCfgData.FObjGCommsData.FModbusIDLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.ModbusIDLimit);

                // Channels B and C both take the physical ID limit's current value as text. For
                // example, a current value of 16 gives "16" for each channel.
                AObjCfgData.FObjGCommsData.FBusAddressChnB = AObjCfgData.FObjGCommsData.FPhysicalIDLimit.FCurrentValue.ToString();
                AObjCfgData.FObjGCommsData.FBusAddressChnC = AObjCfgData.FObjGCommsData.FPhysicalIDLimit.FCurrentValue.ToString();

                // Union meters get the sub-option IDs as their channel B and C module values. The
                // other three secure types get -1 for both.
                AObjCfgData.FObjGCommsData.FCommModuleChnB = AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)Cfg_DLMSMeterType.Union ? (int)Cfg_SubOptionID.CommModuleChnB : -1;
                AObjCfgData.FObjGCommsData.FCommModuleChnC = AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)Cfg_DLMSMeterType.Union ? (int)Cfg_SubOptionID.CommModuleChnC : -1;

		        // Every meter type that reaches this method gets -1 for the TCP channel module.
		        AObjCfgData.FObjGCommsData.FCommModuleTCPChn = -1;
                
            }
            catch (Exception Ex)
            {
                Logger.Log("OptGCommsProvider", "AssignLimits - On Exe: " + Ex.Message);
            }
        }
        #endregion
    }
}
