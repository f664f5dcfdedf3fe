using VelriNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Collections.ObjectModel;
using ObteVan;
using Spark.Extensions;

namespace JalteMex.Converter
{
    /// <summary>
    /// Converter class for IEC61850Data
    /// </summary>
    public class ConvertIEC61850 : IConvertTariff
    {

        /// <summary>
        /// This method is to convert the temp data to IEC61850Data
        /// </summary>
        /// <param name="temp">temp data</param>
        /// <param name="AObjCfgData">ConfigurationData</param>
        public void ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            // Any exception from extraction or a subsection loader is logged and swallowed, so a
            // bad section leaves the configuration partly filled rather than failing the whole
            // conversion.
            try
            {
                AObjCfgData.FObjIEC61850Data.FObjSectionInfo.FIsVisited = true;
                // Both flags are reset before parsing so they stay false when the matching
                // subsection is absent; only the loaders below can set them again.
                AObjCfgData.FObjIEC61850Data.FIsSCLConfigured = false;
                AObjCfgData.FObjIEC61850Data.FIsTimeSyncConfigured = false;
                IDictionary<int, Collection<string>> DicOfSubSecNoDataValue = LibraryTariff.ExtractSubSectionsIDWithData(
                    temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1);

                //Iterate through Dictionary of int, Collection of string
                foreach (var xKey in DicOfSubSecNoDataValue)
                {
                    ExtractSubSectionData(xKey.Key, xKey.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                //Log exception using Custom Loging module(Spark)
                Logger.Log("ConvertIEC61850",
                    "ConvertTariff - On Exe: " + ex.Message);
            }

        }

        /// <summary>
        /// This method is used to work on individual subsections 
        /// </summary>
        /// <param name="Akey">subsection number</param>
        /// <param name="ValueDataArray">Data in Collection</param>
        /// <param name="ACfgObjData">ConfigurationData</param>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // Subsection numbers other than 1 and 2 are ignored without logging.
                switch (Akey)
                {
                    case 0x01: // Ethernet
                        {
                            // An empty subsection returns early and leaves the earlier values in
                            // place.
                            if (ValueDataArray.Count == 0)
                                return;
                            byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray
                                (LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                            LoadFirstSubSectionData(temp, ACfgObjData);
                            break;
                        }
                    case 0x02: 
                        {
                            if (ValueDataArray.Count == 0)
                                return;
                            byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray
                                (LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                            LoadSecondSubSectionData(temp, ACfgObjData);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                //Log exception using Custom Loging module(Spark)
                Logger.Log("ConvertIEC61850",
                    "ExtractSubSectionData- On Exe: " + ex.Message);
            }
        }
        
        /// <summary>
        /// Method is to load first subsection
        /// of tariff temp data to configuration data
        /// </summary>
        /// <param name="temp">Data</param>
        /// <param name="AObjCfgData">ConfigurationData</param>
        private void LoadFirstSubSectionData(byte[] temp,Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The Ethernet layout starts one byte in, so byte 0 is skipped. The address is
                // read from 1..4, the mask from 17..20 and the gateway from 21..24.
                int index = 1;
                System.Net.IPAddress ipaddr = null; 

                #region Get Ethernet address
                // Each field is guarded only on its start index. A buffer that ends partway
                // through a field still gets a 4-byte array, padded with zeros.
                if (index < temp.Length)
                {
                    ipaddr = new IPAddress(GetTempByteArray(temp, 4, index));
                    // An all-ones or all-zero address is stored as an empty string. For example,
                    // bytes FF FF FF FF give "".
                    AObjCfgData.FObjIEC61850Data.FEthernetIPAddress = ipaddr.ToString().Contains("255.255.255.255")
                        || ipaddr.ToString().Contains("0.0.0.0") ? "" : ipaddr.ToString();
                    // The address takes 16 bytes in the record, but only the first 4 are read as
                    // an IPv4 address.
                    index += 16;
                }
                if (index < temp.Length)
                {
                    ipaddr = new IPAddress(GetTempByteArray(temp, 4, index));
                    AObjCfgData.FObjIEC61850Data.FEthernetSubnetMask = ipaddr.ToString().Contains("255.255.255.255")
                        || ipaddr.ToString().Contains("0.0.0.0") ? "" : ipaddr.ToString();
                    index += 4;
                }
                if (index < temp.Length)
                {
                    ipaddr = new IPAddress(GetTempByteArray(temp, 4, index));
                    AObjCfgData.FObjIEC61850Data.FEthernetGateway = ipaddr.ToString().Contains("255.255.255.255")
                        || ipaddr.ToString().Contains("0.0.0.0") ? "" : ipaddr.ToString();
                    index += 4;
                }
                #endregion
            }
            catch(Exception ex)
            {
                //Log exception using Custom Loging module(Spark)
                Logger.Log("ConvertIEC61850",
                    "LoadFirstSubSectionData- On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Method is to load second subsection
        /// of tariff temp data to configuration data
        /// </summary>
        /// <param name="temp">Data</param>
        /// <param name="AObjCfgData">ConfigurationData</param>
        private void LoadSecondSubSectionData(byte[] temp,Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The SNTP layout is address at 0..3, the address slot runs to 15, sync interval
                // at 16..17 and UTC offset at 18..19.
                int Index = 0;
                System.Net.IPAddress ipaddr = null;

                #region Unpack IP Address
                if (Index < temp.Length)
                {
                    ipaddr = new IPAddress(GetTempByteArray(temp, 4, Index));

                    AObjCfgData.FObjIEC61850Data.FSNTPIPAddress = ipaddr.ToString().Contains("255.255.255.255")
                            || ipaddr.ToString().Contains("0.0.0.0") ? "" : ipaddr.ToString();

                    Index += 16;
                }
                if (Index < temp.Length)
                {
                    // 0xFFFF means the interval is not set, so the previous FSyncInterval is kept.
                    // Any other raw value is in 5-unit steps; for example, 12 is stored as 60.
                    int syncInterval = LibraryListOperations.ReadWordDataType(temp, Index);
                    if (syncInterval != 0xFFFF)
                    {
                        AObjCfgData.FObjIEC61850Data.FSyncInterval = syncInterval * 5;

                        // If Sync Interval is 0 then reset SNTP IP Address as its SCADA Application depend upon
                        // SNTP IP Address if it is not 0.0.0.0
                        if (AObjCfgData.FObjIEC61850Data.FSyncInterval == 0)
                        {
                            // A zero interval clears the SNTP address so the pair never shows a
                            // usable server with sync turned off.
                            AObjCfgData.FObjIEC61850Data.FSNTPIPAddress = string.Empty;
                        }
                    }
                }

                // Time sync is configured only if Sntp ip address is not empty and sync interval is not 0
                if (!string.IsNullOrEmpty(AObjCfgData.FObjIEC61850Data.FSNTPIPAddress) &&
                    AObjCfgData.FObjIEC61850Data.FSyncInterval != 0)
                {
                    // This runs after the interval check, so it sees the address as possibly
                    // cleared above. With no interval field present, it uses whatever
                    // FSyncInterval already held.
                    AObjCfgData.FObjIEC61850Data.FIsTimeSyncConfigured = true;
                }

                // This step is taken even when the interval field was missing, so the offset is
                // always looked for at 18.
                Index += 2;
                if (Index < temp.Length) // UTC Time Offset
                {
                    int UTCTimeOffset = LibraryListOperations.ReadWordDataType(temp, Index);
                    // 0x8000 marks "no offset" and becomes null. The word is read unsigned, so
                    // values above the configured maximum are treated as negative two's
                    // complement; for example, 0xFFC4 (65476) becomes -60.
                    if (UTCTimeOffset != 0x8000 && UTCTimeOffset > AObjCfgData.FObjIEC61850Data.FUTCOffsetLimit.FMax)
                    {
                        UTCTimeOffset = UTCTimeOffset - 65536;
                    }
                    AObjCfgData.FObjIEC61850Data.FUTCTimeOffset = UTCTimeOffset != 0x8000 ? (int?)UTCTimeOffset : null;
                }
                #endregion
            }
            catch (Exception ex)
            {
                //Log exception using Custom Loging module(Spark)
                Logger.Log("ConvertIEC61850",
                    "LoadSecondSubSectionData- On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to get firmware activation time
        /// </summary>
        /// <param name="FirmwareActivationTime">Time in seconds</param>
        /// <returns>datetime values for given parameter</returns>
        private DateTime GetFirmwareUpgradeActivationTime(long FirmwareActivationTime)
        {
            // The value is counted in seconds from midnight on 1 January 1988. For example, 86400
            // gives 2 January 1988.
            DateTime activationTime = new DateTime(1988, 1, 1, 0, 0, 0);
            return activationTime.AddSeconds(FirmwareActivationTime);
        }

        /// <summary>
        /// Convert byte array ip value to string format ip address
        /// </summary>
        private string GetIPAddressFromByteArray(byte[] temp)
        {
            string IPAddress = "";
            try
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    if (i != 0)
                        IPAddress += ".";
                    IPAddress += Convert.ToString(temp[i]);
                }
            }
            catch (Exception ex)
            {
                //Log exception using Custom Loging module(Spark)
                Logger.Log("ConvertIEC61850",
                    "GetIPAddressFromByteArray - On Exe: " + ex.Message);
            }
            return IPAddress;
        }

        /// <summary>
        /// Get ElementsCount bytes of data from temp file using the startindex
        /// </summary>
        private byte[] GetTempByteArray(byte[] temp, int ElementsCount, int Index)
        {
            // An out-of-range read is logged, and the bytes not yet copied stay zero. The caller
            // always gets an array of ElementsCount bytes.
            byte[] TempLANEthB = new byte[ElementsCount];
            try
            {
                for (int i = 0; i < ElementsCount; i++)
                {
                    TempLANEthB[i] = temp[Index + i];
                }
                Index += ElementsCount;
            }
            catch (Exception ex)
            {
                //Log exception using Custom Loging module(Spark)
                Logger.Log("ConvertIEC61850",
                    "GetTempByteArray- On Exe: " + ex.Message);
            }
            return TempLANEthB;
        }

        /// <summary>
        /// Convert byte array value to string value
        /// </summary>
        private string GetNames(byte[] temp)
        {
            string Name = "";
            try
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    // Each byte becomes one char by its code value, with no text decoding.
                    Name += Convert.ToChar(temp[i]).ToString();
                }
            }
            catch (Exception ex)
            {
                //Log exception using Custom Loging module(Spark)
                Logger.Log("ConvertIEC61850",
                    "GetNames - On Exe: " + ex.Message);
            }
            return Name;
        }

        /// <summary>
        /// Method to check hex is positive or not
        /// </summary>
        /// <param name="hex">value in hex</param>
        /// <returns>true if positive else false</returns>
        private bool isPositive(string hex)
        {
            // The string is parsed as a 32-bit hex value, so "FFFFFFFF" is -1 and counts as not
            // positive. Non-hex input throws.
            return System.Convert.ToInt32(hex, 16) > 0;
        }
    }
}
