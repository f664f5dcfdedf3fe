/*
 * Decodes the communications section of a tariff byte block into the GComms part of the
 * configuration object. The interface entry marks the section visited and splits the block into
 * numbered subsections through LibraryTariff. It then passes each subsection to a dispatcher,
 * which turns its hex strings into bytes and routes it by number to decoders for baud rates and
 * hardware security, protocol modes, comm modules, bus addresses or SNTP settings. Meter type 4
 * changes how subsections are extracted and swaps the positions of channels B and C in several
 * layouts. Each decoder checks offsets against the block length and catches and logs its own
 * exceptions, so a short or bad subsection leaves fields already written in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using VelriNex;
using ObteVan;
using VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;

namespace JalteMex.Converter
{
    public class ConvertGComms: IConvertTariff 
    {
        /// <summary>
        /// Entry point for the section. It fills AObjCfgData in place and returns nothing; failures
        /// are only logged, never rethrown.
        /// </summary>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Set before any decoding, so the section counts as visited even when extraction
                // below throws.
                AObjCfgData.FObjGCommsData.FObjSectionInfo.FIsVisited = true;

                Dictionary<int, Collection<string>> DicSubSecData = null;

                int MinDataHexStrLength = 0;

                // Only meter type 4 passes its type into extraction, which lets the library split
                // the block differently for that meter.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    DicSubSecData = LibraryTariff.ExtractSubSectionsIDWithData(temp, MinDataHexStrLength, AObjCfgData.FDicSecNodicSSNoSize, AObjCfgData.FObjMasterConfig.DLMSMeterType);
                }
                else
                {
                    DicSubSecData = LibraryTariff.ExtractSubSectionsIDWithData(temp, MinDataHexStrLength, AObjCfgData.FDicSecNodicSSNoSize);
                }

                // ExtractSubSectionData catches its own exceptions, so one failing subsection does
                // not stop the others in this loop.
                foreach (KeyValuePair<int, Collection<string>> KVPSubSecData in DicSubSecData)
                {
                    ExtractSubSectionData(KVPSubSecData.Key, KVPSubSecData.Value, AObjCfgData);
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "ConvertTariff - On Exe: " + ex.Message);
            }
        }
        /// <summary>
        /// Handles subsection numbers 1 to 5; any other key is ignored. Each case skips empty data,
        /// then converts the hex strings to a ulong collection and that collection to the byte
        /// array the decoders index into.
        /// </summary>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                Collection<ulong> ColOfInt64;
                byte[] temp;

                switch (Akey)
                {
                    //Baud Rate Channel A,B,C
                    case 1:
                        if (ValueDataArray.Count == 0)
                        {
                            break;
                        }
                        ColOfInt64 = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = LibraryBitsNBytes.UInt64CollectionToByteArray(ColOfInt64);
                        GetBaudRateData(temp, ACfgObjData);
                        break;
                    //Protocol Mode Channel A,B,C and TCP
                    case 2:
                        if (ValueDataArray.Count == 0)
                        {
                            break;
                        }
                        ColOfInt64 = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = LibraryBitsNBytes.UInt64CollectionToByteArray(ColOfInt64);
                        GetProtocolModeData(temp, ACfgObjData);

                        break;
                    //Comm Module Channel B,C and TCP
                    case 3:
                        if (ValueDataArray.Count == 0)
                        {
                            break;
                        }
                        ColOfInt64 = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = LibraryBitsNBytes.UInt64CollectionToByteArray(ColOfInt64);
                        GetCommsModuleSS3(temp, ACfgObjData);

                        break;
                    //Address
                    case 4:
                        if (ValueDataArray.Count == 0)
                        {
                            break;
                        }
                        ColOfInt64 = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = LibraryBitsNBytes.UInt64CollectionToByteArray(ColOfInt64);
                        // Type 4 reads two 16-bit words from the byte array. Other types use the
                        // ulong collection directly, so each parsed hex element is one whole
                        // address value.
                        if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        {
                            GetBusAddressDataSS4ProQ(temp, ACfgObjData);
                        }
                        else
                        {
                            GetBusAddressDataSS4(ColOfInt64, ACfgObjData);
                        }
                        break;
                    //SNTP
                    case 5:
                        // Cleared before the empty check, so an empty SNTP subsection leaves time
                        // sync marked as not configured. Only GetSNTPDetailSS5 can set it back to
                        // true.
                        ACfgObjData.FObjGCommsData.FIsTimeSyncConfigured = false;

                        if (ValueDataArray.Count == 0)
                        {
                            break;
                        }
                       
                        ColOfInt64 = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = LibraryBitsNBytes.UInt64CollectionToByteArray(ColOfInt64);


                        GetSNTPDetailSS5(temp, ACfgObjData);
                        
                        break;
                    default:
                        break;


                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }


        /// <summary>
        /// Byte layout for types 1 to 4: byte 0 is channel A, byte 1 is skipped, byte 2 is channel
        /// B (channel C on type 4), byte 3 is skipped. For other types, byte 0 is skipped, byte 1
        /// is A, byte 2 is skipped and byte 3 is B. Both layouts continue the same way: byte 4
        /// reserved, byte 5 channel C (B on type 4), byte 6 reserved, byte 7 the battery-reading
        /// value, then the security word from byte 8. Example: an 8-byte block on type 2 sets A, B,
        /// C and the battery value, and skips security because offset 8 equals the length.
        /// </summary>
        private void GetBaudRateData(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            int TempOffset = 0;
            try
            {
                switch (ACfgObjData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:

                        // Each step checks the offset first, so a shorter block stops decoding at
                        // its end and leaves the remaining fields unchanged.
                        if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FBaudRateChnA = GetBaudRateDescByCode(temp[TempOffset++], ACfgObjData); }
                        if (TempOffset < temp.Length) { TempOffset++; }
                        if (TempOffset < temp.Length)
                        {
                            if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                                ACfgObjData.FObjGCommsData.FBaudRateChnC = GetBaudRateDescByCode(temp[TempOffset++], ACfgObjData);
                            else
                                ACfgObjData.FObjGCommsData.FBaudRateChnB = GetBaudRateDescByCode(temp[TempOffset++], ACfgObjData);                                
                        }
                        if (TempOffset < temp.Length) { TempOffset++; }
                        break;
                    default:
                        if (TempOffset < temp.Length) { TempOffset++; }
                        if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FBaudRateChnA = GetBaudRateDescByCode(temp[TempOffset++], ACfgObjData); }
                        if (TempOffset < temp.Length) { TempOffset++; }                        
                        if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FBaudRateChnB = GetBaudRateDescByCode(temp[TempOffset++], ACfgObjData); }
                        break;
                }
                ////Reserved
                if (TempOffset < temp.Length) { TempOffset++; }
                ////Chn B/C
                if (TempOffset < temp.Length)
                {
                    if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        ACfgObjData.FObjGCommsData.FBaudRateChnB = GetBaudRateDescByCode(temp[TempOffset++], ACfgObjData);
                    else
                        ACfgObjData.FObjGCommsData.FBaudRateChnC = GetBaudRateDescByCode(temp[TempOffset++], ACfgObjData);
                        
                }
                //Reserved

                if (TempOffset < temp.Length) { TempOffset++; }
                // The raw byte is stored as it is, with no lookup.
                if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FMeterRdngOnBattery = temp[TempOffset++]; }
                if (TempOffset < temp.Length)
                {
                    // The word is read at the current offset, which is 8 when every earlier byte
                    // was present. TempOffset then advances by 4 past it.
                    long paramCode = LibraryListOperations.ReadLongDataType(temp, TempOffset);
                    GetHardwareSecurityDataSS1(paramCode, ACfgObjData);
                    TempOffset += 4;
                }


            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetBaudRateData - On Exe: " + ex.Message);
            }
        }
        /// <summary>
        /// Splits the parameter word into flags. Bits 0 to 2 form hwLevelflag. Bits 6 to 8 are kept
        /// at their own bit positions, so levelConfigured equals aParamCode masked with 0x1C0.
        /// Example: a word with bits 0, 6 and 8 set gives hwLevelflag 1 and levelConfigured 64 +
        /// 256 = 320.
        /// </summary>
        private void GetHardwareSecurityDataSS1(Int64 aParamCode,Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                int levelConfigured = 0;
                int hwLevelflag = 0;

                hwLevelflag = (int)(aParamCode & 0x00000007);

                for (int i = 6; i < 9; i++)
                {
                    if (((aParamCode >> i) & 0x01) == 1)
                    {
                        levelConfigured += (int)Math.Pow(2, i);
                    }
                }

                ACfgObjData.FObjGCommsData.FHWSecurityLevelSelected = levelConfigured;
                // With the calibration-LED option on, the LED permit is reset to false and becomes
                // true only when some bit from 0 to 2 is set and bit 9 is set. In that case
                // FHWPermitMeasuringConfg is not written and keeps its earlier value.
                if (ACfgObjData.FObjGCommsData.FObjOptions.FHWSecurityForCallibLED)
                {
                    ACfgObjData.FObjGCommsData.FHWPermitMeasuringCallibLEDConfig = false;
                    if (hwLevelflag > 0 && ((aParamCode >> 9) & 0x01) == 1)
                    {
                        ACfgObjData.FObjGCommsData.FHWPermitMeasuringCallibLEDConfig = true;
                    }
                    else
                    {
                        ACfgObjData.FObjGCommsData.FHWPermitMeasuringConfg = (hwLevelflag > 0) ? true : false;
                    }

                }
                else
                {
                    ACfgObjData.FObjGCommsData.FHWPermitMeasuringConfg = (hwLevelflag > 0) ? true : false;
                }
                // Bit 30 alone decides the unlocked state, independent of the level bits.
                ACfgObjData.FObjGCommsData.FHWSecurityUnlocked = ((aParamCode >> 30) & 0x01) == 1 ? true : false;

            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetHardwareSecurityDataSS1 - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Byte 0 is channel A, byte 1 is channel B (C on type 4), byte 2 is channel C (B on type
        /// 4), and bytes 3 and 4 are the two TCP protocols. Each code is mapped to a description
        /// through ConfigurationUtility.
        /// </summary>
        private void GetProtocolModeData(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            int TempOffset = 0;
            try
            {
                if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FProtocolChnA = ConfigurationUtility.GetProtocolDescByCode(temp[TempOffset++], ACfgObjData); }
                if (TempOffset < temp.Length)
                {
                    if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        ACfgObjData.FObjGCommsData.FProtocolChnC = ConfigurationUtility.GetProtocolDescByCode(temp[TempOffset++], ACfgObjData);
                    else
                        ACfgObjData.FObjGCommsData.FProtocolChnB = ConfigurationUtility.GetProtocolDescByCode(temp[TempOffset++], ACfgObjData);                   
                }

                if (TempOffset < temp.Length)
                {
                    if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        ACfgObjData.FObjGCommsData.FProtocolChnB = ConfigurationUtility.GetProtocolDescByCode(temp[TempOffset++], ACfgObjData);
                    else
                        ACfgObjData.FObjGCommsData.FProtocolChnC = ConfigurationUtility.GetProtocolDescByCode(temp[TempOffset++], ACfgObjData);
                    
                }

                if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FProtocolChnTCP1 = ConfigurationUtility.GetProtocolDescByCode(temp[TempOffset++], ACfgObjData); }
                if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FProtocolChnTCP2 = ConfigurationUtility.GetProtocolDescByCode(temp[TempOffset++], ACfgObjData); }
                // For types 1 to 4, bytes 3 and 4 are also combined into one TCP channel
                // description. These indexes are not length-checked, so a block shorter than five
                // bytes throws here after the per-channel fields are set, and the catch logs it.
                switch (ACfgObjData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        ACfgObjData.FObjGCommsData.FProtocolChnTCP = GetTCPChannelDescByCode(temp[3], temp[4], ACfgObjData);
                        break;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetProtocolModeData - On Exe: " + ex.Message);
            }
        }


        /// <summary>
        /// Returns the name of the first baud-rate list entry whose code matches. With no match,
        /// First throws; the catch logs it and returns an empty string, which the caller then
        /// stores in the channel field.
        /// </summary>
        private string GetBaudRateDescByCode(int ABaudRateCode, Cfg_ConfigurationData AObjCfgData)
        {
            string BaudRate = "";
            try
            {
                BaudRate = AObjCfgData.FObjGCommsData.FObjListBaudRate.Where(obj => obj.FParameterCode == ABaudRateCode).Select(obj => obj.FParameterName).AsEnumerable<string>().First();
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetBaudRateDescByCode - On Exe: " + ex.Message);
                return BaudRate;
            }
            return BaudRate;
        }
        /// <summary>
        /// The lookup key is both codes in decimal joined by a comma, for example bytes 1 and 2
        /// give "1,2". An unmatched key logs and returns an empty string.
        /// </summary>
        private string GetTCPChannelDescByCode(int ATCPChanel1, int ATCPChanel2, Cfg_ConfigurationData AObjCfgData)
        {
            string TCPChannelDesc = "";
            try
            {
                string TCPMappingCode = ATCPChanel1 + "," + ATCPChanel2;
                TCPChannelDesc = AObjCfgData.FObjGCommsData.FObjListTCPProtocolMapping.Where(obj => obj.FTCPMappingCode == TCPMappingCode).Select(obj => obj.FProtocolName).AsEnumerable<string>().First();
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetTCPChannelDescByCode - On Exe: " + ex.Message);
                return TCPChannelDesc;
            }
            return TCPChannelDesc;
        }

        /// <summary>
        /// The three fields are preset to -1, so a byte missing from a short block reads as -1
        /// rather than a stale value. Byte 0 is skipped; bytes 1, 2 and 3 hold channel B, channel C
        /// and TCP in that order.
        /// </summary>
        private void GetCommsModuleSS3(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            int TempOffset;
            try
            {              
                TempOffset = 0;
                ACfgObjData.FObjGCommsData.FCommModuleChnB = -1;
                ACfgObjData.FObjGCommsData.FCommModuleChnC = -1;
                ACfgObjData.FObjGCommsData.FCommModuleTCPChn = -1;

                TempOffset++;
                // Bus Address Configured  Comm Module 
                if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FCommModuleChnB = temp[TempOffset++]; }
                // RF Address Configured Comm Module
                if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FCommModuleChnC = temp[TempOffset++]; }
                // TCP Address Configured Comm Module
                if (TempOffset < temp.Length) { ACfgObjData.FObjGCommsData.FCommModuleTCPChn = temp[TempOffset++]; }

            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetCommsModuleSS3 - On Exe: " + ex.Message);
            }
        }
        /// <summary>
        /// Bytes 0 and 1 are not read. The word at offset 2 is channel C and the word at offset 4
        /// is channel B, stored as decimal strings.
        /// </summary>
        private void GetBusAddressDataSS4ProQ(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                int BusAddress;
                BusAddress = LibraryListOperations.ReadWordDataType(temp,2);
                ACfgObjData.FObjGCommsData.FBusAddressChnC = BusAddress.ToString();

                BusAddress = LibraryListOperations.ReadWordDataType(temp, 4);
                ACfgObjData.FObjGCommsData.FBusAddressChnB = BusAddress.ToString();
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetBusAddressDataSS4 - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Element 0 of the parsed collection is skipped. Elements 1 and 2 become the channel B and
        /// channel C addresses, each written as the decimal form of the whole ulong.
        /// </summary>
        private void GetBusAddressDataSS4(Collection<ulong> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
            int TempOffset=0;
            try
            {
                TempOffset++;
                if (TempOffset < _ColOfInt64.Count) { ACfgObjData.FObjGCommsData.FBusAddressChnB = _ColOfInt64[TempOffset++].ToString(); }
                if (TempOffset < _ColOfInt64.Count) { ACfgObjData.FObjGCommsData.FBusAddressChnC = _ColOfInt64[TempOffset++].ToString(); }

            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetBusAddressDataSS4 - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Layout: bytes 0 to 3 hold the primary IPv4 address, bytes 4 and 5 the sync interval
        /// word, bytes 6 and 7 the UTC offset word, and, with dual SNTP support, bytes 8 to 11 the
        /// backup address. The all-ones and all-zero addresses are stored as an empty string,
        /// meaning no server. Fewer than four bytes at an address position make GetTempByteArray
        /// throw, which ends decoding through the catch.
        /// </summary>
        private void GetSNTPDetailSS5(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int TempOffset = 0;

                IPAddress DatIP = null;
                if (TempOffset < temp.Length)
                {
                    DatIP = new IPAddress(GetTempByteArray(temp, 4, TempOffset));
                    AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary = (DatIP.ToString().Contains("255.255.255.255") || DatIP.ToString().Contains("0.0.0.0")) ? "" : DatIP.ToString();
                }

                TempOffset += 4;

                int rawInterval;
                if (TempOffset < temp.Length)
                {
                    rawInterval = LibraryListOperations.ReadWordDataType(temp, TempOffset);
                    // 0xFFFF marks an unset interval and leaves FSyncInterval at its earlier
                    // value. Otherwise the raw count is multiplied by 5, so a raw 12 gives 60.
                    if (rawInterval != 0xFFFF)
                    {
                        AObjCfgData.FObjGCommsData.FSyncInterval = rawInterval * 5;
                    }
                }

                TempOffset += 2;

                int offset;
                if (TempOffset < temp.Length)
                {
                    offset = LibraryListOperations.ReadWordDataType(temp, TempOffset);
                    // The word arrives unsigned, from 0 to 65535, and 0x8000 means no offset,
                    // stored as null. A value above the configured maximum is read as two's
                    // complement: 0xFFC4 is 65476, which exceeds any maximum below it, and becomes
                    // 65476 - 65536 = -60.
                    if (offset != 0x8000 && offset > AObjCfgData.FObjGCommsData.FUTCOffsetLimit.FMax)
                    {
                        offset -= 0x10000; // 2's complement conversion
                    }

                    AObjCfgData.FObjGCommsData.FUTCTimeOffset = (offset == 0x8000) ? null : (int?)offset;
                }

                // With dual support, time sync counts as configured when the interval is nonzero,
                // the offset is present and at least one of the two addresses is set.
                if (AObjCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport)
                {
                    TempOffset += 2;
                    if (TempOffset < temp.Length)
                    {
                        DatIP = new IPAddress(GetTempByteArray(temp, 4, TempOffset));
                        AObjCfgData.FObjGCommsData.FSNTPIPAddressBackup = (DatIP.ToString().Contains("255.255.255.255") || DatIP.ToString().Contains("0.0.0.0")) ? "" : DatIP.ToString();

                    }

                    if (AObjCfgData.FObjGCommsData.FSyncInterval != 0)
                    {
                        if (AObjCfgData.FObjGCommsData.FUTCTimeOffset != null && (!string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary) || !string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressBackup)))
                        {
                            AObjCfgData.FObjGCommsData.FIsTimeSyncConfigured = true;
                        }
                    }
                }
                else
                {
                    // With a single server, a primary address is required, plus a nonzero interval
                    // and a present offset.
                    if (!string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary))
                    {
                        if ((AObjCfgData.FObjGCommsData.FSyncInterval != 0) && (AObjCfgData.FObjGCommsData.FUTCTimeOffset != null))
                        {
                            AObjCfgData.FObjGCommsData.FIsTimeSyncConfigured = true;
                        }
                    }
                    // Type 4 meters also count as configured with a primary address and a nonzero
                    // interval even when the UTC offset is null.
                    if (!string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary))
                    {
                        if ((AObjCfgData.FObjGCommsData.FSyncInterval != 0) && (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4))
                        {
                            AObjCfgData.FObjGCommsData.FIsTimeSyncConfigured = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertGComms", "GetSNTPDetailSS5 - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies ElementsCount bytes starting at Index. It has no catch, so reading past the end
        /// throws IndexOutOfRangeException into the caller's handler.
        /// </summary>
        private byte[] GetTempByteArray(byte[] temp, int ElementsCount, int Index)
        {
            byte[] TempArr = new byte[ElementsCount];

            for (int i = 0; i < ElementsCount; i++)
            {
                TempArr[i] = temp[Index + i];
            }
            return TempArr;
        }
    }
}
