/*
 * Serializes the STOD part of a configuration into one flat byte list for a tariff section. The
 * explicit interface method resets the shared SecTariff field and writes the section number. It
 * then calls the Save methods in a fixed order: header, season dates, season day types, day-type
 * offsets, switch times with MD masks, and MD triggers when subsection 6 is listed as supported.
 * Each Save method builds its own buffer and appends it to SecTariff only once it is complete, so
 * a subsection that throws is logged and left out while the later ones are still written.
 * GetMDMask and GetRateMask record oversized register counts in two fields that the header method
 * reads right after calling them. Helpers log exceptions and return what they had computed so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex.ConfigurationData;
using Secure.Configuration.Commissioning;
using PririNo;
using Spark.Extensions;
using ObteVan;
using VelriNex;
using EvmeTia.Interface;

namespace EvmeTia.StructureToTar
{
    public class StodStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Output buffer for the whole section; recreated at the start of each conversion and
        /// appended to by every Save method, so one instance should run one conversion at a time.
        /// </summary>
        private List<byte> SecTariff;
        /// <summary>
        /// Holds the total number of primary-channel MD registers when there are more than 16,
        /// otherwise 0; set by GetMDMask and read by SaveStodHeaderSection after that call to
        /// decide on a second MD mask word.
        /// </summary>
        private int tempMDRegCount;
        /// <summary>
        /// Set by GetRateMask in the same way for rate registers; a value above 16 makes the header
        /// append the word from GetRateMaskForOffset18.
        /// </summary>
        private int tempRateRegCount;

        #region HelperMethods

       
        /// <summary>
        /// Returns the highest MD register number used by any day type record, or -1 if there are
        /// none. In the header, -1 is cast to a byte and becomes 255. A record whose FMDReg list is
        /// empty is skipped.
        /// </summary>
        private int GetMaxMDReg(Cfg_ConfigurationData AObjCfgData)
        {
            int AMaxMDReg = -1;

            try
            {
                for (int i = 0; i < AObjCfgData.FObjStodData.FObjListDayTypeRecord.Count; i++)
                {
                    if (AObjCfgData.FObjStodData.FObjListDayTypeRecord[i].FMDReg.DefaultIfEmpty(-1).Max() > AMaxMDReg)
                    {
                        AMaxMDReg = AObjCfgData.FObjStodData.FObjListDayTypeRecord[i].FMDReg.Max();
                    }
                }
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetMaxMDReg - On Exe: " + E.Message);
                return AMaxMDReg;
            }

            return AMaxMDReg;
        }

        /// <summary>
        /// Returns the largest FRateReg across day type records, or -1 when there are none, which
        /// the header's byte cast writes as 255.
        /// </summary>
        private int GetMaxRateReg(Cfg_ConfigurationData AObjCfgData)
        {
            int AMaxRateReg = -1;

            try
            {
                for (int i = 0; i < AObjCfgData.FObjStodData.FObjListDayTypeRecord.Count; i++)
                {
                    if (AObjCfgData.FObjStodData.FObjListDayTypeRecord[i].FRateReg > AMaxRateReg)
                    {
                        AMaxRateReg = AObjCfgData.FObjStodData.FObjListDayTypeRecord[i].FRateReg;
                    }
                }
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetMaxMDReg - On Exe: " + E.Message);
                return AMaxRateReg;
            }

            return AMaxRateReg;
        }

        private int GetMDMask(Cfg_ConfigurationData AObjCfgData)
        {
            int AMaskVal = 0;
            // Reset on every call so a count left from an earlier configuration cannot add the
            // extra header word.
            tempMDRegCount = 0;
            try
            {
                List<int> AList;
                // Copying the list lets the truncation below leave the configuration's own list
                // intact; the Cfg_Parameters elements themselves are shared references.
                var clone = new 
                    List<Cfg_Parameters>(AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg);

                // Only the first 16 registers go into this mask; when there are more, the total is
                // kept for the header, and the last four are masked separately by
                // GetMDMaskForOffset16.
                if (clone.Count > 16)
                {
                    tempMDRegCount = clone.Count;
                    clone.RemoveRange(16, clone.Count - 16);
                    AList = ConfigurationUtility.GetSelectedParameterCodeList(clone);
                }
                else
                {
                    AList= ConfigurationUtility.GetSelectedParameterCodeList(
                        AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg);
                }
                // The mask is the plain sum of the codes returned by ConfigurationUtility, later
                // cast to ushort by the header.
                AMaskVal = AList.Sum();
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetMDMask - On Exe: " + E.Message);
                return AMaskVal;
            }

            return AMaskVal;
        }

        /// <summary>
        /// Builds the second MD mask word for the case of more than 16 MD registers:
        /// GetTempEnergyList keeps the last four entries and renumbers their codes 0 to 3 before
        /// they are summed.
        /// </summary>
        private int GetMDMaskForOffset16(Cfg_ConfigurationData AObjCfgData)
        {
            int AMaskVal = 0;
            try
            {
                List<int> AList;
                List<Cfg_Parameters> clone = new List<Cfg_Parameters>(
                    AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg);
                // Original codes are saved because the copied list shares its Cfg_Parameters
                // objects with the configuration, and GetTempEnergyList overwrites FParameterCode
                // on them.
                var ASaved = clone.Select(x => new { P = x, C = x.FParameterCode }).ToList();
                try
                {
                    clone = GetTempEnergyList(clone);
                    AList = ConfigurationUtility.GetSelectedParameterCodeList(clone);
                }
                finally
                {
                    foreach (var s in ASaved)
                    {
                        s.P.FParameterCode = s.C;
                    }
                }
                AMaskVal = AList.Sum();
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetMDMask2 - On Exe: " + E.Message);
                return AMaskVal;
            }

            return AMaskVal;
        }

        private int GetRateMask(Cfg_ConfigurationData AObjCfgData)
        {
            int AMaskVal = 0;
            // Reset on every call, as in GetMDMask, so only this configuration's rate register
            // count is seen by the header.
            tempRateRegCount = 0;
            try
            {
                List<int> AList;
                var clone = new List<Cfg_Parameters>(
                    AObjCfgData.FObjStodData.FObjListPrimaryChnRateReg);
                
                if(clone.Count>16)
                {
                    tempRateRegCount = clone.Count;
                    clone.RemoveRange(16, clone.Count-16);
                    AList = ConfigurationUtility.GetSelectedParameterCodeList(clone);
                }
                else
                {
                    AList = ConfigurationUtility.GetSelectedParameterCodeList(
                        AObjCfgData.FObjStodData.FObjListPrimaryChnRateReg);
                }

                AMaskVal = AList.Sum();
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetRateMask - On Exe: " + E.Message);
                return AMaskVal;
            }

            return AMaskVal;
        }

        /// <summary>
        /// Rate-register counterpart of GetMDMaskForOffset16: keeps the last four rate registers,
        /// renumbers them 0 to 3, sums their codes and then restores the original codes.
        /// </summary>
        private int GetRateMaskForOffset18(Cfg_ConfigurationData AObjCfgData)
        {
            int AMaskVal = 0;
            try
            {
                List<int> AList;
                List<Cfg_Parameters> clone = new List<Cfg_Parameters>(
                    AObjCfgData.FObjStodData.FObjListPrimaryChnRateReg);
                var ASaved = clone.Select(x => new { P = x, C = x.FParameterCode }).ToList();
                try
                {
                    clone = GetTempEnergyList(clone);
                    AList = ConfigurationUtility.GetSelectedParameterCodeList(clone);
                }
                finally
                {
                    foreach (var s in ASaved)
                    {
                        s.P.FParameterCode = s.C;
                    }
                }
                AMaskVal = AList.Sum();
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetRateMask - On Exe: " + E.Message);
                return AMaskVal;
            }

            return AMaskVal;
        }

        /// <summary>
        /// Changes the list it is given: with more than 16 entries, all but the last four are
        /// removed and those four get FParameterCode 0, 1, 2 and 3 in the dictionary's enumeration
        /// order. Lists of 16 or fewer come back untouched. Example: 20 entries keep entries 16 to
        /// 19.
        /// </summary>
        private List<Cfg_Parameters> GetTempEnergyList(List<Cfg_Parameters> tempReg)
        {
            if (tempReg.Count > 16)
            {
                tempReg.RemoveRange(0, tempReg.Count - 4);
                // ToDictionary throws if two of the four share a code; the caller then restores
                // codes, logs and returns 0.
                var ADictParam= tempReg.ToDictionary(x => x.FParameterCode);
                Cfg_Parameters lparam;
                short i = 0;
                foreach (var o in ADictParam.ToList())
                {
                    if (ADictParam.TryGetValue(o.Key, out lparam))
                    {
                        lparam.FParameterCode = i;
                    }

                    i++;
                }
            }

            return tempReg;
        }

        

        /// <summary>
        /// Maps the offset choice to a byte: index 0 gives 0, index 2 gives the time index t
        /// unchanged, and index 1 gives 255 - (t - 1) = 256 - t, the two's-complement byte of -t;
        /// for example t = 3 gives 253. Any other index leaves 0, and an exception also returns 0.
        /// </summary>
        private int GetStodOffset(Cfg_ConfigurationData AObjCfgData)
        {
            int AStodOffset;

            try
            {
                int lStodOffsetIndex;
                int lStodOffsetTimeIndex;

                lStodOffsetIndex = ConfigurationUtility.GetParameterCodeByDescription(
                    AObjCfgData.FObjStodData.FObjListSTODOffset, AObjCfgData.FObjStodData.FStodOffset);

                AStodOffset = 0;
                lStodOffsetTimeIndex = 0;

                switch (lStodOffsetIndex)
                {
                    case 0:
                        AStodOffset = 0;
                        break;
                    case 1:
                        lStodOffsetTimeIndex = ConfigurationUtility.GetParameterCodeByDescription(
                                AObjCfgData.FObjStodData.FObjListTime, AObjCfgData.FObjStodData.FStodOffsetTime);
                        AStodOffset = (255 - (lStodOffsetTimeIndex - 1));
                        break;
                    case 2:
                        AStodOffset = ConfigurationUtility.GetParameterCodeByDescription(
                                AObjCfgData.FObjStodData.FObjListTime, AObjCfgData.FObjStodData.FStodOffsetTime);
                        break;
                }
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetStodOffset - On Exe: " + E.Message);
                return 0;
            }

            return AStodOffset;
        }

        #endregion HelperMethods

        #region SaveStodSectionInformation

        /// <summary>
        /// Writes a 16-byte base block: max MD register, max rate register, MD mask word, rate mask
        /// word, demand sampling period or 0, DIP code, STOD offset or 0, then seven zero bytes.
        /// Optional extra mask words follow it.
        /// </summary>
        private void SaveStodHeaderSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> LData = new List<byte>();

                LibraryListOperations.AddOneByteData(LData, (byte)GetMaxMDReg(AObjCfgData));

                LibraryListOperations.AddOneByteData(LData, (byte)GetMaxRateReg(AObjCfgData));

                // GetMDMask must run before the tempMDRegCount test below, since this call is what
                // sets the count for the current configuration; the same holds for GetRateMask and
                // tempRateRegCount.
                LibraryListOperations.AddTwoByteData(LData, (ushort)GetMDMask(AObjCfgData));

                LibraryListOperations.AddTwoByteData(LData, (ushort)GetRateMask(AObjCfgData));

                if (AObjCfgData.FObjStodData.FObjOptions.FIsDSPPeriodSup)
                {
                    LibraryListOperations.AddOneByteData(LData, (byte)AObjCfgData.FObjStodData.FDemandSamplingPeriod);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(LData, (byte)0);
                }

                LibraryListOperations.AddOneByteData(LData, (byte)ConfigurationUtility.GetParameterCodeByDescription(
                    AObjCfgData.FObjStodData.FObjListDIPValue, AObjCfgData.FObjStodData.FDIPValue));

                if (AObjCfgData.FObjStodData.FObjOptions.FIsSTODOffSetSup)
                {
                    LibraryListOperations.AddOneByteData(LData, (byte)GetStodOffset(AObjCfgData));
                }
                else
                {
                    LibraryListOperations.AddOneByteData(LData, (byte)0);
                }

                LibraryListOperations.AddOneByteData(LData, (byte)0); //Fixed Zero
                LibraryListOperations.AddOneByteData(LData, (byte)0); //Fixed Zero

                LibraryListOperations.AddTwoByteData(LData, (ushort)0);
                LibraryListOperations.AddTwoByteData(LData, (ushort)0);

                LibraryListOperations.AddOneByteData(LData, (byte)0);

                // The base block ends at offset 16, so with both counts above 16 the MD word lands
                // at 16 and the rate word at 18; with only the rate count above 16 the rate word
                // lands at 16.
                if (tempMDRegCount > 16)
                {
                    LibraryListOperations.AddTwoByteData(LData, (ushort)GetMDMaskForOffset16(AObjCfgData));
                }

                if (tempRateRegCount > 16)
                {
                    LibraryListOperations.AddTwoByteData(LData, (ushort)GetRateMaskForOffset18(AObjCfgData));
                }

                // AddSubSectionSize receives LData.Count divided by the entry at index 1 of this
                // section's size list, using integer division; for example 16 bytes with an entry
                // of 16 gives 1. An entry of 0 throws, is logged, and the header is left out.
                int ADataSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjStodData.FObjSectionInfo.FStructSectionNumber][1];
                LibraryListOperations.AddSubSectionSize(LData, (byte)(LData.Count / ADataSize));

                // Appended only after the whole block is built, so a failure above leaves
                // SecTariff without any header bytes.
                SecTariff.AddRange(LData);
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "SaveStodHeaderSection - On Exe: " + E.Message);
            }
        }

        /// <summary>
        /// Writes three bytes per season: the low 9 bits of the value from
        /// CommonLibrary.GetPactDateFormat, with the season start code shifted to bit 16 and up.
        /// For example, code 2 with low bits 0x0A5 gives 0x0200A5.
        /// </summary>
        private void SaveStodSeasonDates(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> LData = new List<byte>();
                

                for (int i = 0; i < AObjCfgData.FObjStodData.FObjListSeasonRecord.Count; i++)
                {
                    int month = (CommonLibrary.GetPactDateFormat(
                            AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FSeasonDate) & 0x1FF);
                    uint monthReg = (((uint)ConfigurationUtility.GetParameterCodeByDescription(
                        AObjCfgData.FObjStodData.FObjListSeasonStart,
                        AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FDOWType))<<16 | 
                        (uint)month);
                    LibraryListOperations.AddThreeByteData(LData, monthReg);
                }
                // Closing entry written even when there are no seasons, so an empty season list
                // yields just this one entry.
                LibraryListOperations.AddThreeByteData(LData, (uint)0x1FF);

                int ADataSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjStodData.FObjSectionInfo.FStructSectionNumber][2];
                LibraryListOperations.AddSubSectionSize(LData, (byte)(LData.Count / ADataSize));

                SecTariff.AddRange(LData);
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "SaveStodSeasonDates - On Exe: " + E.Message);
            }
        }

        /// <summary>
        /// Writes one four-byte word per season, with each day type reduced by one into a nibble:
        /// Mon in bits 0-3, Tue 4-7, Wed 8-11, Thu 12-15, Fri 16-19, Sat 20-23 and Sun from bit 24.
        /// Day types must be 1 to 16 to stay inside their nibble.
        /// </summary>
        private void SaveStodSeasonDayTypes(Cfg_ConfigurationData AObjCfgData)
        {
            int i = 0;
            try
            {
                List<byte> LData = new List<byte>();
                i = (AObjCfgData.FObjStodData.FObjListSeasonRecord.Count - 1);

                // With no seasons nothing at all is appended, not even a subsection size.
                if (i < 0)
                {
                    return;
                }
                
                // The last season record is written first, followed by the others from index 0
                // upward; seasons A, B, C give C, A, B. Example: Mon 1 and Tue 2 give a low byte
                // of (1 << 4) | 0 = 0x10.
                uint daytypeLSB = (uint)(((AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FTueDayType - 1) << 4) |
                    (AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FMonDayType - 1));
                uint daytypeByte2 = (uint)(((AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FThuDayType - 1) << 4) |
                    (AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FWedDayType - 1));
                uint daytypeByte3 = (uint)(((AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FSatDayType - 1) << 4) |
                    (AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FFriDayType - 1));
                uint daytypeMSB = (uint)(AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FSunDayType - 1);

                uint daytype = ((daytypeMSB<<24) | (daytypeByte3<<16) | (daytypeByte2<<8) | daytypeLSB);

                LibraryListOperations.AddFourByteData(LData, daytype);

                for (i = 0; i < AObjCfgData.FObjStodData.FObjListSeasonRecord.Count - 1; i++)
                {
                    daytypeLSB = (uint)(((AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FTueDayType - 1) << 4) |
                    (AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FMonDayType - 1));
                    daytypeByte2 = (uint)(((AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FThuDayType - 1) << 4) |
                        (AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FWedDayType - 1));
                    daytypeByte3 = (uint)(((AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FSatDayType - 1) << 4) |
                        (AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FFriDayType - 1));
                    daytypeMSB = (uint)(AObjCfgData.FObjStodData.FObjListSeasonRecord[i].FSunDayType - 1);

                    daytype = ((daytypeMSB << 24) | (daytypeByte3 << 16) | (daytypeByte2 << 8) | daytypeLSB);

                    LibraryListOperations.AddFourByteData(LData, daytype);
                }

                int ADataSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjStodData.FObjSectionInfo.FStructSectionNumber][3];
                LibraryListOperations.AddSubSectionSize(LData, (byte)(LData.Count / ADataSize));

                SecTariff.AddRange(LData);
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "SaveStodSeasonDayTypes - On Exe: " + E.Message);
            }
        }

        /// <summary>
        /// Returns the index of the first day type record with the given day type, truncated to a
        /// byte; a day type with no record also yields 0, the same as a match at index 0.
        /// </summary>
        private byte GetDayTypeOffsetIndex(Cfg_ConfigurationData AObjCfgData, int ADayType)
        {
            byte AIndex=0;

            try
            {
                for (int i = 0; i < AObjCfgData.FObjStodData.FObjListDayTypeRecord.Count; i++)
                {
                    if (AObjCfgData.FObjStodData.FObjListDayTypeRecord[i].FDayType == ADayType)
                    {
                        AIndex = (byte)i;
                        break;
                    }
                }
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetDayTypeOffsetIndex - On Exe: " + E.Message);
                return AIndex;
            }

            return AIndex;
        }

        /// <summary>
        /// Writes one byte per day type from 1 up to the FDayType of the last record, each holding
        /// the index of that day type's first switch record; day types 1, 1, 2, 3, 3 give 0, 2, 3.
        /// An empty list throws on the index, and the subsection is left out.
        /// </summary>
        private void SaveStodDayTypeOffset(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> LData = new List<byte>();
                byte lDayTypeOffsetVal = 0;
                for (int i = 1; 
                    i <= AObjCfgData.FObjStodData.FObjListDayTypeRecord[
                        AObjCfgData.FObjStodData.FObjListDayTypeRecord.Count-1].FDayType;
                    i++)
                {
                    lDayTypeOffsetVal = GetDayTypeOffsetIndex(AObjCfgData, i);
                    LibraryListOperations.AddOneByteData(LData, lDayTypeOffsetVal);
                }

                int ADataSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjStodData.FObjSectionInfo.FStructSectionNumber][4];
                LibraryListOperations.AddSubSectionSize(LData, (byte)(LData.Count / ADataSize));

                SecTariff.AddRange(LData);
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "SaveStodDayTypeOffset - On Exe: " + E.Message);
            }
        }

        /// <summary>
        /// Sets bit n-1 for each register number n, since minus binds tighter than &lt;&lt;;
        /// registers 1 and 3 give 0b101 = 5. The shift count uses only its low five bits, so
        /// register numbers must be 1 to 32.
        /// </summary>
        private uint GetMDRegisterSelMask(List<int> AMDRegisters)
        {
            uint AMask = 0;

            try
            {
                for (int i = 0; i < AMDRegisters.Count; i++)
                {
                    AMask = (uint)(AMask | (1 << AMDRegisters[i] - 1));
                }
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "GetMDRegisterSelMask - On Exe: " + E.Message);
                return AMask;
            }

            return AMask;
        }

        /// <summary>
        /// Writes one four-byte word per day type record: MD register bits from bit 16 up, rate
        /// register minus one in bits 12 to 15, and FEndTimeMins in bits 0 to 11. Example: end 360,
        /// rate 2 and MD register 1 give 0x00011168. The fields are ORed without masking, so an end
        /// time over 4095 or a rate above 16 spills into the next field, and MD registers above 16
        /// are shifted out.
        /// </summary>
        private void SaveStodSwitchTimeAndMDMask(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> LData = new List<byte>();
                uint LStartTime = 0;
                uint LRateSel = 0;
                uint LMDSel = 0;
                
                for (int i = 0; i < AObjCfgData.FObjStodData.FObjListDayTypeRecord.Count; i++)
                {
                     LStartTime = (uint)(AObjCfgData.FObjStodData.FObjListDayTypeRecord[i].FEndTimeMins);
                     LRateSel = (uint)(AObjCfgData.FObjStodData.FObjListDayTypeRecord[i].FRateReg - 1);
                     LMDSel = 
                         (uint)((GetMDRegisterSelMask(AObjCfgData.FObjStodData.FObjListDayTypeRecord[i].FMDReg)
                         << 16) | (LRateSel << 12) | LStartTime);
                     LibraryListOperations.AddFourByteData(LData, LMDSel);
                 }
               
                int ADataSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjStodData.FObjSectionInfo.FStructSectionNumber][5];
                LibraryListOperations.AddSubSectionSize(LData, (byte)(LData.Count / ADataSize));
               
                SecTariff.AddRange(LData);
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "SaveStodSwitchTimeAndMDMask - On Exe: " + E.Message);
            }
            
        }

        /// <summary>
        /// Writes one byte per MD trigger record, its FParameterCode truncated to a byte, and takes
        /// the divisor from entry 6 of the section's size list.
        /// </summary>
        private void SaveStodMDTriggerInfo(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> LData = new List<byte>();
                
                for (int i = 0; i < AObjCfgData.FObjStodData.FObjListMDTriggerRecord.Count; i++)
                {
                        LibraryListOperations.AddOneByteData(LData, (byte)AObjCfgData.FObjStodData.FObjListMDTriggerRecord[i].FParameterCode);
                }

                int ADataSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjStodData.FObjSectionInfo.FStructSectionNumber][6];
                LibraryListOperations.AddSubSectionSize(LData, (byte)(LData.Count / ADataSize));

                SecTariff.AddRange(LData);
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "SaveStodMDTriggerInfo" + E.Message);
            }
        }
        #endregion SaveStodInformation

        #region ISTodToTar Method

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            SecTariff = new List<byte>();
            try
            {
                // The section number comes first and is included in the byte count passed to
                // AddSectionSize at the end.
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjStodData.FObjSectionInfo.FStructSectionNumber);

                SaveStodHeaderSection(AObjCfgData);

                SaveStodSeasonDates(AObjCfgData);

                SaveStodSeasonDayTypes(AObjCfgData);

                SaveStodDayTypeOffset(AObjCfgData);

                SaveStodSwitchTimeAndMDMask(AObjCfgData);

                // The MD trigger subsection is written only when 6 appears in FlistSubSecSupp; all
                // the other subsections are always attempted.
                if (AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(6) != -1)
                {
                    SaveStodMDTriggerInfo(AObjCfgData);
                }

                // The count covers every byte appended so far, including the leading section
                // number, and is cast to ushort.
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception E)
            {
                Logger.Log("StodStructToTar", "ConvertConfigurationToTariff - On Exe: " + E.Message);
                // On an exception the bytes collected up to that point are returned, without the
                // section size.
                return SecTariff;
            }

            return SecTariff;
        }

        #endregion ISTodToTar Method
    }
}
