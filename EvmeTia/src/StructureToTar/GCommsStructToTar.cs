/*
 * Serializes the communication settings in FObjGCommsData into one byte section. The section is a
 * section-number byte, then sub-sections 1 (baud rates, battery reading and a hardware-security
 * word) and 2 (protocol modes). For the four Pact DLMS meter types only, sub-sections 3 (one
 * module byte), 4 (bus addresses) and 5 (SNTP time sync) follow, and a section size ends it. Each
 * writer appends to the shared SecTariff list, so all of them depend on
 * ConvertConfigurationToTariff creating that list first and calling them in order.
 * PactDLMS3Element layouts swap the channel B and C slots, and each writer except
 * SaveGCommsModuleDetailSS3 catches and logs its own exceptions, leaving its bytes out.
 */
using VelriNex;
using EvmeTia.Interface;
using VelriNex.ConfigurationData;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using PririNo;

namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// An instance keeps per-call state in SecTariff. A later conversion on the same instance
    /// assigns a new list to the field but leaves any list already returned unchanged.
    /// </summary>
    public class GCommsStructToTar : IConfigurationToTar
    {
        #region [Variable declaration]
        /// <summary>
        /// Used only as the sub-section number 1 looked up in FlistSubSecSupp; sub-sections 2, 4
        /// and 5 are checked with literal numbers.
        /// </summary>
        private const int HEADER = 1;
        /// <summary>
        /// Section under construction. It is created anew at the start of each
        /// ConvertConfigurationToTariff call, and every writer appends to it in call order. The
        /// returned list is this same object.
        /// </summary>
        private List<byte> SecTariff;
        #endregion

        #region [Methods]

        /// <summary>
        /// Returns the FParameterCode of the first FObjListBaudRate entry whose FParameterName
        /// equals the description, so with duplicate names the earlier entry wins. If nothing
        /// matches, First throws, the exception is logged and 0 is returned. An unknown description
        /// is therefore written as baud code 0 rather than 0xFF, and the same happens on any other
        /// failure in the lookup.
        /// </summary>
        private int GetBaudRateCodeByDescription(Cfg_ConfigurationData AObjCfgData, string ABaudRateDescription)
        {
            int lInChCode = 0;

            try
            {
                lInChCode = (from obj in AObjCfgData.FObjGCommsData.FObjListBaudRate where obj.FParameterName == ABaudRateDescription select obj.FParameterCode).AsEnumerable().First();
            }
            catch (Exception lExp)
            {
                Logger.Log("GCommsStructToTar", "GetBaudRateCodeByDescription - On Exe: " + lExp.Message);
                return lInChCode;
            }
            return lInChCode;
        }

        // Method added for configuring the baud rate
        private void SaveGCommsBaudRate(Cfg_ConfigurationData AObjCfgData)
        {
            // Builds sub-section 1 in a local list and copies it into SecTariff only after the
            // size step. An exception anywhere in the method therefore leaves no part of
            // sub-section 1 in the section.
            try
            {
                uint luintHwSecurity = 0;
                List<byte> lListBaud = new List<byte>();

                // Sub-section 1 is written in full only when FlistSubSecSupp contains 1.
                if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(HEADER) >= 0)
                {
                    // For the four Pact types the first four bytes are channel A, reserved Px, the
                    // second channel and reserved Py. The default layout puts the reserved bytes
                    // first: Px, A, Py, B. A channel whose support flag is false is written as
                    // 0xFF.
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)DLMSMeterTyeEnum.PactDLMS1phase:
                        case (int)DLMSMeterTyeEnum.PactDLMS3phase:
                        case (int)DLMSMeterTyeEnum.PactDLMS3Element:
                        case (int)DLMSMeterTyeEnum.PactDLMS3phaseHighAccPolyphase:
                            if (AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnASup)
                            {
                                LibraryListOperations.AddOneByteData(lListBaud, (byte)GetBaudRateCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FBaudRateChnA));
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(lListBaud, 0xFF);
                            }
                            LibraryListOperations.AddOneByteData(lListBaud, 0xFF);      // Reserved Px
                            // For PactDLMS3Element the third byte carries channel C instead of B.
                            // Channel B moves to the slot after the common 0xFF below, so the two
                            // channels trade places for this type.
                            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                            {
                                if (AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnCSup)
                                {
                                    LibraryListOperations.AddOneByteData(lListBaud, (byte)GetBaudRateCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FBaudRateChnC));
                                }
                                else
                                {
                                    LibraryListOperations.AddOneByteData(lListBaud, 0xFF);
                                }
                            }
                            else
                            {
                                if (AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnBSup)
                                {
                                    LibraryListOperations.AddOneByteData(lListBaud, (byte)GetBaudRateCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FBaudRateChnB));
                                }
                                else
                                {
                                    LibraryListOperations.AddOneByteData(lListBaud, 0xFF);
                                }
                            }
                            LibraryListOperations.AddOneByteData(lListBaud, 0xFF);      // Reserved Py
                            break;
                        default:
                            LibraryListOperations.AddOneByteData(lListBaud, 0xFF);      // Reserved Px
                            if (AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnASup)
                            {
                                LibraryListOperations.AddOneByteData(lListBaud, (byte)GetBaudRateCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FBaudRateChnA));
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(lListBaud, 0xFF);
                            }
                            LibraryListOperations.AddOneByteData(lListBaud, 0xFF);      // Reserved Py

                            if (AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnBSup)
                            {
                                LibraryListOperations.AddOneByteData(lListBaud, (byte)GetBaudRateCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FBaudRateChnB));
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(lListBaud, 0xFF);
                            }
                            break;
                    }

                    // Bytes 5 to 7 are shared by every type: 0xFF, then the remaining channel (B
                    // for PactDLMS3Element, otherwise C), then 0xFF. A meter of a non-Pact type
                    // ends here at 7 bytes.
                    LibraryListOperations.AddOneByteData(lListBaud, 0xFF);
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                    {
                        if (AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnBSup)
                        {
                            LibraryListOperations.AddOneByteData(lListBaud, (byte)GetBaudRateCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FBaudRateChnB));
                        }
                        else
                        {
                            LibraryListOperations.AddOneByteData(lListBaud, 0xFF);
                        }
                    }
                    else
                    {
                        if (AObjCfgData.FObjGCommsData.FObjOptions.FBaudRateChnCSup)
                        {
                            LibraryListOperations.AddOneByteData(lListBaud, (byte)GetBaudRateCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FBaudRateChnC));
                        }
                        else
                        {
                            LibraryListOperations.AddOneByteData(lListBaud, 0xFF);
                        }
                    }

                    LibraryListOperations.AddOneByteData(lListBaud, 0xFF);

                    // Only the four Pact types get the tail below; any other type matches no case
                    // and its sub-section 1 stays at 7 bytes.
                    switch(AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)DLMSMeterTyeEnum.PactDLMS1phase:
                        case (int)DLMSMeterTyeEnum.PactDLMS3phase:
                        case (int)DLMSMeterTyeEnum.PactDLMS3Element:
                        case (int)DLMSMeterTyeEnum.PactDLMS3phaseHighAccPolyphase:
                            // When the battery-reading option is off, the byte defaults to 1
                            // rather than 0xFF.
                            if (AObjCfgData.FObjGCommsData.FObjOptions.FMeterRdngOnBatteryChnASup)
                            {
                                LibraryListOperations.AddOneByteData(lListBaud, (byte)AObjCfgData.FObjGCommsData.FMeterRdngOnBattery);
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(lListBaud, 1);
                            }

                            // The hardware-security word is written only when the option is
                            // supported and unlocked. Otherwise PactDLMS3Element still gets four
                            // zero bytes, so the slot is always present for that type, while the
                            // other Pact types get no bytes here.
                            if (AObjCfgData.FObjGCommsData.FObjOptions.FHWSecuritySupport && AObjCfgData.FObjGCommsData.FHWSecurityUnlocked)
                            {
                                luintHwSecurity = SaveGCommsHardwareSecuritySS1(AObjCfgData);

                                // 4 Byte write
                                LibraryListOperations.AddFourByteData(lListBaud, luintHwSecurity);
                            }
                            else if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                            {
                                // 4 byte write if triphase meter type is 3 element
                                LibraryListOperations.AddFourByteData(lListBaud, 0);
                            }
                            break;
                    }

                    // PactDLMS3Element ends with one more reserved 0xFF, giving 4 + 3 + 1 + 4 + 1
                    // = 13 bytes. A PactDLMS1phase meter gives 8 bytes without hardware security
                    // and 12 with it.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                    {
                        LibraryListOperations.AddOneByteData(lListBaud, 0xFF);      // reserved 20
                    }
                }
                else
                {
                    // This single 0x00 still goes through the lookup and size step below, so a
                    // missing size entry for sub-section 1 drops it as well.
                    LibraryListOperations.AddOneByteData(lListBaud, 0x00);                      // reserved
                }

                // The table is indexed by section number and then sub-section number, and the byte
                // count is divided by the value found. A missing entry or a value of 0 throws; the
                // exception is logged and nothing of sub-section 1 is added.
                int lInSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjGCommsData.FObjSectionInfo.FStructSectionNumber][1];    // get size

                // Integer division, then a byte cast. For example, 13 bytes with a divisor of 1
                // give 13, and with a divisor of 2 give 6, the remainder being dropped.
                LibraryListOperations.AddSubSectionSize(lListBaud, (byte)(lListBaud.Count / lInSecSize));   // sec size
                this.SecTariff.AddRange(lListBaud);         // add to the list
            }
            catch (Exception lExp)
            {
                Logger.Log("GCommsStructToTar", "SaveGCommsBaudRate - On Exe: " + lExp.Message);
            }
        }

        // Method added for configuring the communication mode 
        private void SaveGCommsCommsMode(Cfg_ConfigurationData AObjCfgData)
        {
            // Writes sub-section 2 as five protocol-mode bytes: channel A, the B/C pair (C first
            // for PactDLMS3Element, B first otherwise), then TCP1 and TCP2. Each code comes from
            // ConfigurationUtility.GetCommsModeCodeByDescription cast to byte, and a channel whose
            // support flag is false gets 0xFF.
            try
            {
                List<byte>  lListCommsMode = new List<byte>();

                // Sub-section 2 is written only when FlistSubSecSupp contains 2.
                if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0)
                {
                    if (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnASup)
                    {
                        LibraryListOperations.AddOneByteData(lListCommsMode,
                            (byte)ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnA));
                    }
                    else
                    { LibraryListOperations.AddOneByteData(lListCommsMode, 0xFF); }

                    // Same B/C swap as in sub-section 1, so the two sub-sections stay aligned
                    // channel by channel.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                    {
                        if (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnCSup)
                        {
                            LibraryListOperations.AddOneByteData(lListCommsMode,
                                (byte)ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnC));
                        }
                        else
                        { LibraryListOperations.AddOneByteData(lListCommsMode, 0xFF); }
                    }
                    else
                    {
                        if (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnBSup)
                        {
                            LibraryListOperations.AddOneByteData(lListCommsMode,
                                (byte)ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnB));
                        }
                        else
                        { LibraryListOperations.AddOneByteData(lListCommsMode, 0xFF); }
                    }
                    
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                    {
                        if (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnBSup)
                        {
                            LibraryListOperations.AddOneByteData(lListCommsMode,
                                (byte)ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnB));
                        }
                        else
                        { LibraryListOperations.AddOneByteData(lListCommsMode, 0xFF); }
                    }
                    else
                    {
                        if (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnCSup)
                        {
                            LibraryListOperations.AddOneByteData(lListCommsMode,
                                (byte)ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnC));
                        }
                        else
                        { LibraryListOperations.AddOneByteData(lListCommsMode, 0xFF); }
                    }
                    
                    // The two TCP slots are written for every meter type, not only the Pact types
                    // that get sub-sections 3 to 5.
                    if (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP1Sup)
                    {
                        LibraryListOperations.AddOneByteData(lListCommsMode,
                            (byte)ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnTCP1));
                    }
                    else
                    { LibraryListOperations.AddOneByteData(lListCommsMode, 0xFF); }

                    if (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP2Sup)
                    {
                        LibraryListOperations.AddOneByteData(lListCommsMode,
                            (byte)ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnTCP2));
                    }
                    else
                    { LibraryListOperations.AddOneByteData(lListCommsMode, 0xFF); }

                    // Divisor lookup at index 2. With a divisor of 1, the five bytes give a size
                    // of 5; a missing entry or zero leaves sub-section 2 out without the reserved
                    // byte.
                    int liSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjGCommsData.FObjSectionInfo.FStructSectionNumber][2];    // get size

                    LibraryListOperations.AddSubSectionSize(lListCommsMode, (byte)(lListCommsMode.Count / liSecSize));   // sec size
                    this.SecTariff.AddRange(lListCommsMode);            // add to the list
                }
                else
                {
                    // When sub-section 2 is absent, the section gets this byte for it.
                    this.SecTariff.Add(0x00);           // reserved
                }
            }
            catch (Exception lExp)
            {
                Logger.Log("GCommsStructToTar", "SaveGCommsCommsMode - On Exe: " + lExp.Message);
            }
        }
        #endregion

        #region [IConfigurationToTariff]

        /// <summary>
        /// Creates SecTariff, writes the section number as one byte, then runs the writers in fixed
        /// order. An exception outside their own handlers returns whatever was built so far,
        /// without a section size.
        /// </summary>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        { 
            this.SecTariff = new List<byte>();
            try
            {
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjGCommsData.FObjSectionInfo.FStructSectionNumber);
                
                SaveGCommsBaudRate(AObjCfgData);
                SaveGCommsCommsMode(AObjCfgData);

                // Sub-sections 3, 4 and 5 exist only for these four types; any other type ends
                // after sub-section 2.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)DLMSMeterTyeEnum.PactDLMS1phase:
                    case (int)DLMSMeterTyeEnum.PactDLMS3phase:
                    case (int)DLMSMeterTyeEnum.PactDLMS3Element:
                    case (int)DLMSMeterTyeEnum.PactDLMS3phaseHighAccPolyphase:
                        SaveGCommsModuleDetailSS3();
                        SaveGCommsBusAddressSS4(AObjCfgData);
                        SaveGCommsSNTPDetailSS5(AObjCfgData);
                        break;
                }

                // The count is taken after every sub-section has been appended, so this must stay
                // the last step. It includes the section-number byte and is cast to ushort.
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception lExp)
            {
                Logger.Log("GCommsStructToTar", "ConvertConfigurationToTariff - On Exe: " + lExp.Message);
                return SecTariff;
            }

            return SecTariff;
        }
        #endregion

        #region[SubSection 3- Module Detail]
        /// <summary>
        /// Always one 0x00 byte appended straight to SecTariff, with no support check and no
        /// sub-section size.
        /// </summary>
        private void SaveGCommsModuleDetailSS3()
        {
            LibraryListOperations.AddOneByteData(this.SecTariff, (byte)0);// ModuleType Not Used Anywhere
        }

        #endregion

        #region[SubSection 4- Bus Address]
        /// <summary>
        /// Writes sub-section 4 as 2-byte bus-address slots, with 0xFFFF marking an empty slot. The
        /// order is a reserved slot, the first channel (C for PactDLMS3Element, otherwise B), the
        /// second channel, then padding. A channel address is written only when its protocol option
        /// is on and its mode code qualifies: exactly 0x04 for PactDLMS1phase and PactDLMS3phase,
        /// anything but 0xFF for the other types.
        /// </summary>
        private void SaveGCommsBusAddressSS4(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> lListBus = new List<byte>();

                // Sub-section 4 is written only when FlistSubSecSupp contains 4.
                if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(4) >= 0)
                {
                    LibraryListOperations.AddTwoByteData(lListBus,
                            UInt16.MaxValue);     //bus Address reseved A

                    // save the bus address only if central module is supported
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                    {
                        if ((AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)DLMSMeterTyeEnum.PactDLMS1phase) &&
                            AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnCSup &&
                            ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnC) != 0xFF)
                        {
                            // Convert.ToUInt16 throws for a value it cannot turn into 16 bits. The
                            // catch below logs it, and sub-section 4 is left out of the section.
                            LibraryListOperations.AddTwoByteData(lListBus,
                                Convert.ToUInt16(AObjCfgData.FObjGCommsData.FBusAddressChnC));
                        }
                        else
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                            UInt16.MaxValue);     //bus Address
                        }
                    }
                    else
                    {
                        // PactDLMS1phase and PactDLMS3phase take this branch.
                        // PactDLMS3phaseHighAccPolyphase fails both type tests here and falls to
                        // the next branch, which accepts any mode code but 0xFF.
                        if (((AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS1phase) ||
                            (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3phase)) &&
                            AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnBSup &&
                            ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnB) == 0x04    // 0x04 = IEC1107
                            )
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                                Convert.ToUInt16(AObjCfgData.FObjGCommsData.FBusAddressChnB));
                        }
                        else if ((AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)DLMSMeterTyeEnum.PactDLMS1phase) &&
                            (AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)DLMSMeterTyeEnum.PactDLMS3phase) &&
                            AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnBSup &&
                            ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnB) != 0xFF)
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                                Convert.ToUInt16(AObjCfgData.FObjGCommsData.FBusAddressChnB));
                        }
                        else
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                            UInt16.MaxValue);     //bus Address
                        }
                    }

                    // save the bus address only if local module is supported
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                    {
                        if ((AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)DLMSMeterTyeEnum.PactDLMS1phase) &&
                            AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnBSup &&
                            ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnB) != 0xFF)
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                                Convert.ToUInt16(AObjCfgData.FObjGCommsData.FBusAddressChnB));
                        }
                        else
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                            UInt16.MaxValue);     //bus Address
                        }
                    }
                    else
                    {
                        // Mirror of the first channel slot with B and C exchanged, using the same
                        // 0x04 and 0xFF mode rules.
                        if (((AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS1phase) ||
                            (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3phase)) &&
                            AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnCSup &&
                            ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnC) == 0x04)
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                                    Convert.ToUInt16(AObjCfgData.FObjGCommsData.FBusAddressChnC));
                        }
                        else if ((AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)DLMSMeterTyeEnum.PactDLMS1phase) &&
                            (AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)DLMSMeterTyeEnum.PactDLMS3phase) &&
                            AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnCSup &&
                            ConfigurationUtility.GetCommsModeCodeByDescription(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnC) != 0xFF)
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                                Convert.ToUInt16(AObjCfgData.FObjGCommsData.FBusAddressChnC));
                        }
                        else
                        {
                            LibraryListOperations.AddTwoByteData(lListBus,
                            UInt16.MaxValue);     //bus Address
                        }
                        /* Save SNTP IP Address information in bus address. */
                        if (AObjCfgData.FObjGCommsData.FObjOptions.FSNTPConfigurationSupport == true)
                        {
                            LibraryListOperations.AddTwoByteData(lListBus, UInt16.MaxValue);
                            LibraryListOperations.AddTwoByteData(lListBus, UInt16.MaxValue);
                        }
                    }

                    // for convergence phase - central and local channel bus address dont exist, filling all the bytes with 0xFF

                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                    {
                        LibraryListOperations.AddTwoByteData(lListBus, UInt16.MaxValue);
                        LibraryListOperations.AddTwoByteData(lListBus, UInt16.MaxValue);
                    }
                    
                    int liSecSize = 0;
                    // For the Primax family the divisor is fixed at 1 and the table is not read,
                    // so the size equals the byte count (10 bytes give 10). Other families read
                    // entry 4.
                    if (AObjCfgData.FObjHeaderData.FFamilyTypeID == (int)ProductFamilyType.Primax)
                    { liSecSize = 1; }
                    else
                    { liSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjGCommsData.FObjSectionInfo.FStructSectionNumber][4]; }    // get size
                    
                    LibraryListOperations.AddSubSectionSize(lListBus, (byte)(lListBus.Count / liSecSize));   // sec size
                    this.SecTariff.AddRange(lListBus);          // add to the list
                }
                else
                {
                    // As in sub-section 2 and unlike sub-section 1, the reserved byte here goes
                    // straight into the section.
                    LibraryListOperations.AddOneByteData(this.SecTariff, 0x00);     // Reserved
                }
            }
            catch (Exception lExp)
            {
                Logger.Log("GCommsStructToTar", "SaveGCommsBusAddressSS4 - On Exe: " + lExp.Message);
            }
        }
        #endregion

        #region [Hardware pin security support]
        /// <summary>
        /// Packs the hardware-security options into one 32-bit word; its only caller runs it when
        /// security is supported and unlocked. For example, with both permit flags off, level 2 and
        /// unlocked: 0, then bit 5 gives 0x20, adding the level gives 0x22, bit 30 gives 0x40000022
        /// and bit 31 gives 0xC0000022. On an exception the word built so far is returned.
        /// </summary>
        private uint SaveGCommsHardwareSecuritySS1(Cfg_ConfigurationData AObjCfgdata)
        {
            uint luintHwSecurity = 0;

            try
            {
                // for blocking the registers
                if (AObjCfgdata.FObjGCommsData.FHWPermitMeasuringConfg || (AObjCfgdata.FObjGCommsData.FObjOptions.FHWSecurityForCallibLED && AObjCfgdata.FObjGCommsData.FHWPermitMeasuringCallibLEDConfig))
                { luintHwSecurity += 15; }

                // Bit 5 (0x20) is set only for a level above 0; level 0 leaves both this bit and
                // the added level at 0.
                if (AObjCfgdata.FObjGCommsData.FHWSecurityLevelSelected > 0)
                { luintHwSecurity |= (byte)(1 << 5); }

                // set last 4 bits of the ConfigFlagSet = 0 means default, = 1 means Level-1, = 2 means Level-2, = 3 means Level-3
                luintHwSecurity += (uint)AObjCfgdata.FObjGCommsData.FHWSecurityLevelSelected;

                // calibration LED permit value
                if (AObjCfgdata.FObjGCommsData.FObjOptions.FHWSecurityForCallibLED && AObjCfgdata.FObjGCommsData.FHWPermitMeasuringCallibLEDConfig)
                {
                    // Bit 9 (0x200) uses the same condition as the calibration LED part of the
                    // test above.
                    luintHwSecurity |= (1u << 9);
                }

                // password recovery flag
                if (AObjCfgdata.FObjGCommsData.FHWSecurityUnlocked)
                {
                    // Bit 30 (0x40000000). Since the only caller requires FHWSecurityUnlocked,
                    // this bit is set in every word it writes.
                    luintHwSecurity |= (0x01 << 30);
                }

                // bit-31 for open or proprietary security
                luintHwSecurity |= (0x01u << 31);
            }
            catch (Exception lExp)
            {
                Logger.Log("GCommsStructToTar", "SaveGCommsHardwareSecuritySS1 - On Exe: " + lExp.Message);
            }

            return luintHwSecurity;
        }
        #endregion

        #region[SubSection 5- SNTP IP Address
        /// <summary>
        /// Writes sub-section 5: a 4-byte primary server address, a 2-byte sync interval, a 2-byte
        /// UTC offset and, with dual SNTP support, a 4-byte backup address. Unset addresses are
        /// 0xFFFFFFFF, an unset interval is 0x0000 and an unset offset is 0x8000. With IPv4
        /// addresses it is 8 bytes, or 12 with dual SNTP. When FlistSubSecSupp lacks 5, nothing at
        /// all is written, not even a reserved byte.
        /// </summary>
        private void SaveGCommsSNTPDetailSS5(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> lListBus = new List<byte>();

                if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(5) >= 0)
                {
                    // If the sub-section is listed but SNTP is unsupported, a single 0x00 goes
                    // straight into SecTariff with no sub-section size.
                    if (AObjCfgData.FObjGCommsData.FObjOptions.FSNTPConfigurationSupport == true)
                    {
                      // The PactDLMS3Element layout differs in two ways: an offset of -100 is
                      // written as 0x8000 like null, and the backup slot is always 0xFFFFFFFF. The
                      // other Pact types write -100 as a real offset and write the configured
                      // backup address.
                      if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterTyeEnum.PactDLMS3Element)
                        {
                            if (AObjCfgData.FObjGCommsData.FIsTimeSyncConfigured)
                            {
                                //Address stored in IpAddress, use IPAddress Object to get the correct bytes in the right ordering for export to the binary file
                                /* If  Dual SNTP is supported and primary is not configured. */
                                if
                                    (
                                    (AObjCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport == true)
                                    && (string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary) == true)
                                    )
                                {
                                    // With dual SNTP, an empty primary is written as the unset
                                    // marker instead of being parsed.
                                    LibraryListOperations.AddFourByteData(lListBus, 0xFFFFFFFF);
                                }
                                else
                                {
                                    AddSNTPAddress(lListBus, AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary);
                                }
                                // The interval is cast to uint and divided by 5 with integer
                                // division, so 60 gives 12 and 62 also gives 12.
                                LibraryListOperations.AddTwoByteData(lListBus, (double)((uint)AObjCfgData.FObjGCommsData.FSyncInterval / 5));
                            }
                            else
                            {
                                LibraryListOperations.AddFourByteData(lListBus, 0xFFFFFFFF);
                                LibraryListOperations.AddTwoByteData(lListBus, 0x0000);
                            }
                            if ((AObjCfgData.FObjGCommsData.FUTCTimeOffset != null) && AObjCfgData.FObjGCommsData.FUTCTimeOffset != -100)
                            {
                                int lTmpUTCTimeOffset = Convert.ToInt32(AObjCfgData.FObjGCommsData.FUTCTimeOffset);
                                // Negative offsets become their 16-bit two's complement: -60 gives
                                // 65536 - 60 = 65476 (0xFFC4).
                                if (lTmpUTCTimeOffset < 0)
                                { lTmpUTCTimeOffset = 65536 + lTmpUTCTimeOffset; }
                                LibraryListOperations.AddTwoByteData(lListBus, (double)lTmpUTCTimeOffset);
                            }
                            else
                            {
                                LibraryListOperations.AddTwoByteData(lListBus, 0x8000);
                            }
                            /* If  Dual SNTP is supported then backup will always be configured. */
                            if (AObjCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport == true)
                            {
                                LibraryListOperations.AddFourByteData(lListBus, 0xFFFFFFFF);
                            }
                        }
                        else
                        {
                            if (AObjCfgData.FObjGCommsData.FIsTimeSyncConfigured)
                            {
                                //Address stored in IpAddress, use IPAddress Object to get the correct bytes in the right ordering for export to the binary file
                                /* If  Dual SNTP is supported and primary is not configured. */
                                if
                                    (
                                    (AObjCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport == true)
                                    && (string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary) == true)
                                    )
                                {
                                    LibraryListOperations.AddFourByteData(lListBus, 0xFFFFFFFF);
                                }
                                else
                                {
                                    AddSNTPAddress(lListBus, AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary);
                                }
                                LibraryListOperations.AddTwoByteData(lListBus, (double)((uint)AObjCfgData.FObjGCommsData.FSyncInterval / 5));
                                if (AObjCfgData.FObjGCommsData.FUTCTimeOffset != null)
                                {
                                    int lTmpUTCTimeOffset = Convert.ToInt32(AObjCfgData.FObjGCommsData.FUTCTimeOffset);
                                    if (lTmpUTCTimeOffset < 0)
                                    { lTmpUTCTimeOffset = 65536 + lTmpUTCTimeOffset; }
                                    LibraryListOperations.AddTwoByteData(lListBus, (double)lTmpUTCTimeOffset);
                                }
                                else
                                {
                                    LibraryListOperations.AddTwoByteData(lListBus, 0x8000);
                                }
                                /* If  Dual SNTP is supported then backup will always be configured. */
                                if (AObjCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport == true)
                                {
                                    // An empty backup gets the unset marker; any other text is
                                    // parsed by AddSNTPAddress.
                                    if (string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressBackup) == true)
                                    {
                                        LibraryListOperations.AddFourByteData(lListBus, 0xFFFFFFFF);
                                    }
                                    else
                                    {
                                        //Address stored in IpAddress, use IPAddress Object to get the correct bytes in the right ordering for export to the binary file
                                        AddSNTPAddress(lListBus, AObjCfgData.FObjGCommsData.FSNTPIPAddressBackup);
                                    }
                                }
                            }
                            else
                            {
                                // An unconfigured time sync still writes every slot with its unset
                                // value. With IPv4 addresses, the sub-section length therefore
                                // does not depend on FIsTimeSyncConfigured.
                                LibraryListOperations.AddFourByteData(lListBus, 0xFFFFFFFF);
                                LibraryListOperations.AddTwoByteData(lListBus, 0x0000);
                                LibraryListOperations.AddTwoByteData(lListBus, 0x8000);
                                /* If  Dual SNTP is supported then backup will always be configured. */
                                if (AObjCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport == true)
                                {
                                    LibraryListOperations.AddFourByteData(lListBus, 0xFFFFFFFF);
                                }
                            }
                        }
                       
                        // Divisor lookup at index 5. For example, 12 bytes with a divisor of 4
                        // give a size of 3; a missing entry or zero leaves sub-section 5 out.
                        int liSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjGCommsData.FObjSectionInfo.FStructSectionNumber][5];    // get size

                        LibraryListOperations.AddSubSectionSize(lListBus, (byte)(lListBus.Count / liSecSize));   // sec size
                        this.SecTariff.AddRange(lListBus);          // add to the list
                    }
                    else
                    {
                        //SNTP Not supported
                        LibraryListOperations.AddOneByteData(this.SecTariff, 0x00);     // Reserved
                    }
                }
            }
            catch (Exception lExp)
            {
                Logger.Log("GCommsStructToTar", "SaveGCommsSNTPDetailSS5 - On Exe: " + lExp.Message);
            }
        }

        /// <summary>
        /// Adds an SNTP server address in its byte order; text that does not parse is written as
        /// 0xFFFFFFFF, as for an address that is not configured. An IPv6 address gives 16 bytes in
        /// place of 4.
        /// </summary>
        private void AddSNTPAddress(List<byte> AList, string AAddress)
        {
            System.Net.IPAddress ipAddr;
            if (System.Net.IPAddress.TryParse(AAddress, out ipAddr))
            {
                // GetAddressBytes returns the bytes in network order, most significant first.
                AList.AddRange(ipAddr.GetAddressBytes());
            }
            else
            {
                LibraryListOperations.AddFourByteData(AList, 0xFFFFFFFF);
            }
        }
        #endregion
    }
}
