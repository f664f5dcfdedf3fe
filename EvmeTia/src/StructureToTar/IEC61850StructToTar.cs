/*
 * Turns the IEC 61850 settings of a configuration into one tariff section: a section-number byte,
 * two subsections, then a section size added by the library helper. Each subsection is built in
 * its own temporary list, gets a size byte from a divisor looked up in FDicSecNodicSSNoSize by
 * section and subsection number, and is then appended to the shared SecTariff field.
 * ConvertConfigurationToTariff must reset that field before the two Save methods run, and must run
 * them in the order shown, because each appends where the last one stopped. A subsection missing
 * from FlistSubSecSupp is replaced by a single zero byte. Exceptions are logged, not rethrown, and
 * the bytes gathered so far are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteVan;
using EvmeTia.Interface;
using PririNo;
using VelriNex;
using Spark.Extensions;

namespace EvmeTia.StructureToTar
{
    class IEC61850StructToTar : IConfigurationToTar
    {
        #region CONST

        /// <summary>
        /// Inner keys of FDicSecNodicSSNoSize that select the size divisor for subsection 1 and
        /// subsection 2.
        /// </summary>
        const int SS1 = 1;
        const int SS2 = 2;

        #endregion CONST

        /// <summary>
        /// Output buffer written by both Save methods; it is replaced on each conversion, so one
        /// instance cannot build two sections at the same time.
        /// </summary>
        List<byte> SecTariff;

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {

                // Must come first: the Save methods append to this field and would otherwise add
                // to the previous section's bytes.
                SecTariff = new List<byte>();

                // The cast keeps only the low 8 bits, so a section number of 256 would be written
                // as 0.
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjIEC61850Data.FObjSectionInfo.FStructSectionNumber);

                // IndexOf(1) >= 0 only tests whether subsection 1 is in the list; when it is not,
                // a single zero byte keeps its place in the layout.
                if (AObjCfgData.FObjIEC61850Data.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                {
                    SaveFirstSubSection(AObjCfgData);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0);
                }
                if (AObjCfgData.FObjIEC61850Data.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0)
                {
                    SaveSecondSubSection(AObjCfgData);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0);
                }
                // The count covers the section-number byte and every byte both subsections
                // appended.
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ac_Exe)
            {
                // Both Save methods catch their own errors, so this mostly catches failures while
                // reading the section info or the subsection list.
                Logger.Log(" IEC61850StructToTar", "ConvertConfigurationToTariff - On Exe: " + ac_Exe.Message);
            }

            return SecTariff;
        }

        /// <summary>
        /// Subsection 1 is a zero byte, followed only when server IP settings are configured by the
        /// address, twelve zero bytes, subnet mask, gateway and twelve more zero bytes: 37 bytes in
        /// all with IPv4 addresses, otherwise 1 byte.
        /// </summary>
        private void SaveFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> tempTar = new List<byte>();

                LibraryListOperations.AddOneByteData(tempTar, (byte)0);


                if (AObjCfgData.FObjIEC61850Data.FIsServerIPSettingsConfigured)
                {
                    System.Net.IPAddress ip = null;
                    // TryParse leaves ip null on text it cannot parse. Four zero bytes are then
                    // written, as for a missing gateway.
                    System.Net.IPAddress.TryParse(AObjCfgData.FObjIEC61850Data.FEthernetIPAddress, out ip);
                    byte[] ipbytes;
                    if (ip != null)
                    {
                        // GetAddressBytes gives 4 bytes for an IPv4 address and 16 for IPv6, so an
                        // IPv6 text would shift every later field.
                        ipbytes = ip.GetAddressBytes();
                        tempTar.AddRange(ipbytes);
                    }
                    else
                    {
                        LibraryListOperations.AddFourByteData(tempTar, 0);
                    }

                    // Two six-byte zero blocks follow each address written in this subsection.
                    LibraryListOperations.AddSixByteData(tempTar, 0);
                    LibraryListOperations.AddSixByteData(tempTar, 0);

                    //subnet

                    ip = null;
                    System.Net.IPAddress.TryParse(AObjCfgData.FObjIEC61850Data.FEthernetSubnetMask, out ip);
                    ipbytes = ip.GetAddressBytes();
                    tempTar.AddRange(ipbytes);

                    //Gateway
                    if (!string.IsNullOrEmpty(AObjCfgData.FObjIEC61850Data.FEthernetGateway))
                    {
                        ip = null;
                        System.Net.IPAddress.TryParse(AObjCfgData.FObjIEC61850Data.FEthernetGateway, out ip);
                        ipbytes = ip.GetAddressBytes();
                        tempTar.AddRange(ipbytes);
                    }
                    else
                    {
                        LibraryListOperations.AddFourByteData(tempTar, 0);
                    }
                    LibraryListOperations.AddSixByteData(tempTar, 0);
                    LibraryListOperations.AddSixByteData(tempTar, 0);
                }

                int lStatus_SS1;
                // A missing key throws here; the catch below logs it and this subsection is not
                // appended at all.
                lStatus_SS1 = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjIEC61850Data.FObjSectionInfo.FStructSectionNumber][SS1];

                // The size byte is the byte count divided by the divisor; with the 37-byte layout
                // and a divisor of 37 it is 1, and the lone zero byte with the same divisor gives
                // 0.
                LibraryListOperations.AddSubSectionSize(tempTar, (byte)(tempTar.Count / lStatus_SS1));
                // Appended only once complete, so a failure anywhere above leaves SecTariff
                // without this subsection.
                SecTariff.AddRange(tempTar);
            }
            catch (Exception ac_Exe)
            {
                Logger.Log(" IEC61850StructToTar", "SaveFirstSubSection - On Exe: " + ac_Exe.Message);
            }
        }

        /// <summary>
        /// Subsection 2 is 18 bytes of time-sync data, the SNTP address, twelve zero bytes and a
        /// two-byte interval, plus three more bytes when server IP settings are configured.
        /// </summary>
        private void SaveSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> tempTar = new List<byte>();
                if (AObjCfgData.FObjIEC61850Data.FIsTimeSyncConfigured)
                {
                    System.Net.IPAddress sntpip = null;
                    // An empty or invalid SNTP address is written as all ones, as when time sync
                    // is not configured.
                    System.Net.IPAddress.TryParse(AObjCfgData.FObjIEC61850Data.FSNTPIPAddress, out sntpip);
                    if (sntpip != null)
                    {
                        byte[] ipbytes = sntpip.GetAddressBytes();
                        tempTar.AddRange(ipbytes);
                    }
                    else
                    {
                        LibraryListOperations.AddFourByteData(tempTar, 0xffffffff);
                    }
                    LibraryListOperations.AddSixByteData(tempTar, 0);
                    LibraryListOperations.AddSixByteData(tempTar, 0);
                    // The interval is stored in units of five, so 60 is written as 12; a null
                    // FSyncInterval throws on Value and the subsection is dropped by the catch.
                    LibraryListOperations.AddTwoByteData(tempTar, AObjCfgData.FObjIEC61850Data.FSyncInterval.Value / 5);
                }
                else
                {
                    // Same 18-byte shape as the configured case, with the all-ones address and a
                    // zero interval.
                    LibraryListOperations.AddFourByteData(tempTar, 0xffffffff);
                    LibraryListOperations.AddSixByteData(tempTar, 0);
                    LibraryListOperations.AddSixByteData(tempTar, 0);
                    LibraryListOperations.AddTwoByteData(tempTar, (ushort)0);
                }

                // The UTC offset and time-source byte depend on the server IP flag, not on the
                // time-sync flag.
                if (AObjCfgData.FObjIEC61850Data.FIsServerIPSettingsConfigured)
                {
                    if (AObjCfgData.FObjIEC61850Data.FUTCTimeOffset.HasValue)
                    {
                        int lTimeOffset = AObjCfgData.FObjIEC61850Data.FUTCTimeOffset.Value;
                        if (lTimeOffset < 0)
                        {
                            // Negative offsets are stored as 16-bit two's complement: -60 becomes
                            // 0x10000 - 60 = 0xFFC4.
                            lTimeOffset = 0x010000 + lTimeOffset;
                        }
                        LibraryListOperations.AddTwoByteData(tempTar, lTimeOffset);
                    }
                    else
                    {
                        // With no offset the value 0x8000 is written; a stored offset of -32768
                        // produces the same two bytes.
                        LibraryListOperations.AddTwoByteData(tempTar, (ushort)0x8000);
                    }

                    // Convert.ToByte throws for values outside 0 to 255, which the catch logs and
                    // which drops this subsection.
                    LibraryListOperations.AddOneByteData(tempTar, LibraryListOperations.AddNibbles(Convert.ToByte(AObjCfgData.FObjIEC61850Data.FTimeSyncSourceLowest),
                        Convert.ToByte(AObjCfgData.FObjIEC61850Data.FTimeSyncSourceHighest)));
                }

                int lStatus_SS2;
                lStatus_SS2 = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjIEC61850Data.FObjSectionInfo.FStructSectionNumber][SS2];

                // Size byte computed as in subsection 1, from this subsection's own divisor.
                LibraryListOperations.AddSubSectionSize(tempTar, (byte)(tempTar.Count / lStatus_SS2));
                SecTariff.AddRange(tempTar);
            }
            catch (Exception ac_Exe)
            {
                Logger.Log(" IEC61850StructToTar", "SaveSecondSubSection - On Exe: " + ac_Exe.Message);
            }
        }
    }
}
