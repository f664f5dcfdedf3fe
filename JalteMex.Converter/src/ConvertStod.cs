/*
 * Decodes the STOD tariff section of a binary tariff image into the STOD data of a configuration
 * object. ConvertTariff splits the section into numbered subsections and hands each one, in
 * ascending id order, to ExtractSubSectionData, which parses the hex strings and routes them to
 * one loader per id. The loaders fill the header registers, season dates, weekday day types per
 * season, record counts per day type, time-of-day records and MD trigger parameters. Order
 * matters: season day types write into records created from the dates, and the time records depend
 * on the DaytypeOffset counts left by the day-type subsection. Each method except
 * GetTempEnergyList catches and logs its exceptions instead of rethrowing them.
 */
using Secure.Configuration.Commissioning;
using VelriNex;
using VelriNex.ConfigurationData;
using PririNo;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JalteMex.Converter
{
    public class ConvertStod : IConvertTariff
    {
        /// <summary>
        /// Number of time-of-day records for each day type, with index 0 for day type 1.
        /// LoadDayTypesRecord sets it and LoadStartEndTimeOfDayTypeRecord reads it, so it carries
        /// state between subsections on the same instance.
        /// </summary>
        private Byte[] DaytypeOffset;
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The section is marked before parsing, so it stays marked even when parsing later
                // fails and the failure is only logged.
                AObjCfgData.FObjStodData.FObjSectionInfo.FIsVisited = true;
                // The SortedDictionary enumerates ids in ascending order, which puts subsection 2
                // before 3 and 4 before 5, as the loaders require.
                SortedDictionary<int, Collection<string>> Subsections = new SortedDictionary<int, Collection<string>>(LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1));
                foreach (KeyValuePair<int, Collection<string>> section in Subsections)
                {
                    ExtractSubSectionData(section.Key, section.Value, AObjCfgData);
                }
            }
            catch (Exception e)
            {
                // A failure here is only logged, and the configuration keeps whatever subsections
                // were already loaded.
                Logger.Log("ConvertStod", "ConvertTariff - On Exe: " + e.Message);
            }
        }

        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // Ids 1, 4 and 6 are byte oriented and are flattened with
                // UInt64CollectionToByteArray, while ids 2, 3 and 5 keep one value per hex word;
                // any other id is ignored.
                switch (Akey)
                {
                    case 1:
                        {
                            // An empty subsection leaves the configuration's existing data for
                            // that part untouched.
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<ulong> hexValueArray = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            Byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray(hexValueArray);
                            LoadStodHeader(temp, ACfgObjData);
                            break;
                        }
                    case 2:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<ulong> hexValueArray = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            LoadStodSeasonDates(hexValueArray, ACfgObjData);

                            break;
                        }
                    case 3:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<ulong> hexValueArray = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            LoadStodSeasonDayTypes(hexValueArray, ACfgObjData);
                            break;
                        }
                    case 4:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<ulong> hexValueArray = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            Byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray(hexValueArray);
                            LoadDayTypesRecord(temp, ACfgObjData);
                            break;
                        }
                    case 5:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<ulong> hexValueArray = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            LoadStartEndTimeOfDayTypeRecord(hexValueArray, ACfgObjData);
                            break;
                        }
                    case 6:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                            Collection<ulong> hexValueArray = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            Byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray(hexValueArray);
                            LoadMDTriggerRecord(temp, ACfgObjData);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                Logger.Log("ConvertStod", "ExtractSubSectionData - On Exe: " + e.Message);
            }
        }

        /// <summary>
        /// Each byte is a parameter code, and the matching entry of FObjListMDTriggerParameters
        /// supplies the code and name for the record at the same index. First throws when a code
        /// has no match, so the loop stops there, the error is logged and later records keep their
        /// old values. The record list must already hold at least one entry per byte.
        /// </summary>
        private void LoadMDTriggerRecord(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    Cfg_Parameters obj = AObjCfgData.FObjStodData.FObjListMDTriggerParameters.Where(row => row.FParameterCode == temp[i]).AsEnumerable().First();
                    AObjCfgData.FObjStodData.FObjListMDTriggerRecord[i].FParameterCode = obj.FParameterCode;
                    AObjCfgData.FObjStodData.FObjListMDTriggerRecord[i].FParameterName = obj.FParameterName;
                }
            }
            catch (Exception e)
            {
                Logger.Log("ConvertStod", "LoadMDTriggerRecord - On Exe: " + e.Message);
            }
        }

        /// <summary>
        /// Each 32-bit value carries an MD storage register mask in bits 16-31, a zero-based rate
        /// register in bits 12-15 and an end time in minutes in bits 0-11. For example, 0x00025168
        /// gives mask 0x2, rate register 5 + 1 = 6 and end time 0x168 = 360. DaytypeOffset from
        /// subsection 4 must already be set.
        /// </summary>
        private void LoadStartEndTimeOfDayTypeRecord(Collection<ulong> ACol, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                ACfgObjData.FObjStodData.FObjListDayTypeRecord.Clear();
                DayTypeRecord tempRecord = null;
                uint tempValue = 0;
                uint mdStorageReg = 0;
                uint rateReg = 0;
                uint endTime = 0;

                // Adjust the DayTypeOffset for the last Daytype
                DaytypeOffset[DaytypeOffset.Length - 1] = (Byte)(ACol.Count - DaytypeOffset[DaytypeOffset.Length - 1]);

                // Create the records of each DayType
                for (int i = 0; i < DaytypeOffset.Length; i++)
                {
                    // Adds DaytypeOffset[i] placeholder records tagged with day type i + 1, so the
                    // list is grouped by day type in order; the second loop then fills them by
                    // position, replacing the placeholder FMDReg.
                    for (int j = 0; j < DaytypeOffset[i]; j++)
                    {
                        tempRecord = new DayTypeRecord();
                        tempRecord.FDayType = i + 1;
                        tempRecord.FMDReg = new List<int>();
                        tempRecord.FMDReg.Add(1);
                        ACfgObjData.FObjStodData.FObjListDayTypeRecord.Add(tempRecord);
                    }
                }

                // Records are taken by position, so the list needs at least ACol.Count entries.
                for (int i = 0; i < ACol.Count; i++)
                {
                    tempRecord = ACfgObjData.FObjStodData.FObjListDayTypeRecord[i];
                    // The cast keeps only the low 32 bits of the word.
                    tempValue = (uint)ACol[i];
                    mdStorageReg = tempValue >> 16;
                    rateReg = (tempValue >> 12) & 0x000F;
                    endTime = tempValue & 0x0FFF;

                    // Assign the MD Storage Register                    
                    tempRecord.FMDReg = LibraryBitsNBytes.GetBitsPositionOfOne(mdStorageReg);
                    tempRecord.FRateReg = (int)rateReg + 1;
                    tempRecord.FEndTimeMins = (int)endTime;

                    // Need to Find the Start Time
                    if (i == 0 || ACfgObjData.FObjStodData.FObjListDayTypeRecord[i - 1].FDayType != tempRecord.FDayType)
                    {
                        // The first record of each day type starts at 0 minutes, and each later
                        // one starts where the previous record of the same day type ended; for
                        // example, end times of 360 and 1440 give the slots 0-360 and 360-1440.
                        tempRecord.FStartTimeMins = 0;
                    }
                    else
                    {
                        tempRecord.FStartTimeMins = ACfgObjData.FObjStodData.FObjListDayTypeRecord[i - 1].FEndTimeMins;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log("ConvertStod", "LoadStartEndTimeOfDayTypeRecord - On Exe: " + e.Message);
            }
        }

        /// <summary>
        /// Reads the bytes as record start positions and stores the difference between each pair of
        /// neighbours as that day type's count. The last slot keeps the raw last position, which
        /// LoadStartEndTimeOfDayTypeRecord later replaces with the total minus that position. For
        /// example, {0, 3, 5, 9} gives {3, 2, 4, 9}, and with 12 time records the last slot becomes
        /// 12 - 9 = 3.
        /// </summary>
        private void LoadDayTypesRecord(Byte[] Atemp, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                DaytypeOffset = new byte[Atemp.Length];
                int j = 0;

                for (int i = 1; i < Atemp.Length; i++)
                {
                    DaytypeOffset[j++] = (byte)(Atemp[i] - Atemp[i - 1]);
                }

                DaytypeOffset[Atemp.Length - 1] = Atemp[Atemp.Length - 1];
            }
            catch (Exception e)
            {
                Logger.Log("ConvertStod", "LoadDayTypesRecord - On Exe: " + e.Message);
            }

        }

        /// <summary>
        /// Decodes each word into seven 4-bit day-type numbers, from Monday in the lowest nibble to
        /// Sunday in bits 24-27, each stored one-based. For example, 0x01100000 gives day type 1 on
        /// weekdays and day type 2 on Saturday and Sunday. The values are written into records
        /// created by LoadStodSeasonDates.
        /// </summary>
        private void LoadStodSeasonDayTypes(Collection<ulong> ACol, Cfg_ConfigurationData AObjCfgData)
        {
            uint hValue = 0;
            try
            {
                // Word i fills season record i - 1, and word 0 goes to the last index below, so
                // the words are rotated by one position.
                for (int i = 1; i < ACol.Count; i++)
                {
                    hValue = (uint)ACol[i];
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[i - 1].FMonDayType = (int)(hValue & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[i - 1].FTueDayType = (int)((hValue >> 4) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[i - 1].FWedDayType = (int)((hValue >> 8) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[i - 1].FThuDayType = (int)((hValue >> 12) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[i - 1].FFriDayType = (int)((hValue >> 16) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[i - 1].FSatDayType = (int)((hValue >> 20) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[i - 1].FSunDayType = (int)((hValue >> 24) & 0x0F) + 1;
                }

                int AColLastIndex = ACol.Count - 1;

                // Guards the empty case, where AColLastIndex would be -1.
                if (ACol.Count > 0)
                {
                    hValue = (uint)ACol[0];
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[AColLastIndex].FMonDayType = (int)(hValue & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[AColLastIndex].FTueDayType = (int)((hValue >> 4) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[AColLastIndex].FWedDayType = (int)((hValue >> 8) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[AColLastIndex].FThuDayType = (int)((hValue >> 12) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[AColLastIndex].FFriDayType = (int)((hValue >> 16) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[AColLastIndex].FSatDayType = (int)((hValue >> 20) & 0x0F) + 1;
                    AObjCfgData.FObjStodData.FObjListSeasonRecord[AColLastIndex].FSunDayType = (int)((hValue >> 24) & 0x0F) + 1;
                }
            }
            catch (Exception e)
            {
                Logger.Log("ConvertStod", "LoadStodSeasonDayTypes - On Exe: " + e.Message);
            }
        }

        /// <summary>
        /// Rebuilds the season list from scratch. In each word the upper 16 bits are a code looked
        /// up in FObjListSeasonStart, and the lower 16 bits are a date converted by
        /// CommonLibrary.GetPactFormatDate. A single word yields an empty list.
        /// </summary>
        private void LoadStodSeasonDates(Collection<ulong> ACol, Cfg_ConfigurationData ACfgObjData)
        {
            uint hValue = 0;
            try
            {
                // Clear the Season List
                ACfgObjData.FObjStodData.FObjListSeasonRecord.Clear();

                SeasonRecord obj = null;
                // The Last item will contain the FF FFFF should not be considered while saving the configuration.
                for (int i = 0; i < ACol.Count - 1; i++)
                {
                    hValue = (uint)ACol[i];
                    uint DOWCode = hValue >> 16;

                    obj = new SeasonRecord();
                    obj.FDOWType = ConfigurationUtility.GetParameterDescriptionByCode(ACfgObjData.FObjStodData.FObjListSeasonStart, (int)DOWCode);
                    int HighLowValue = (int)(hValue & 0xFFFF);
                    obj.FSeasonDate = CommonLibrary.GetPactFormatDate(HighLowValue);
                    ACfgObjData.FObjStodData.FObjListSeasonRecord.Add(obj);
                }
            }
            catch (Exception e)
            {
                Logger.Log("ConvertStod", "LoadStodSeasonDates - On Exe: " + e.Message);
            }
        }

        /// <summary>
        /// Words at byte offsets 2 and 4 are the primary MD and rate register masks, optional words
        /// at offsets 16 and 18 are the secondary ones, byte 6 is the demand sampling period, byte
        /// 7 is the DIP value code and byte 8 is the STOD offset.
        /// </summary>
        private void LoadStodHeader(Byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            int tempIndex = 2;
            try
            {
                int mdReg = LibraryListOperations.ReadWordDataType(temp, tempIndex);
                int rateReg = LibraryListOperations.ReadWordDataType(temp, tempIndex + 2);

                ConfigurationUtility.AssignSelectedParameterByMask(AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg, (uint)mdReg);
                ConfigurationUtility.AssignSelectedParameterByMask(AObjCfgData.FObjStodData.FObjListPrimaryChnRateReg, (uint)rateReg);                

                // Secondary masks are read only when the header is longer than 16 bytes.
                if (temp.Length > 16)
                {
                    int secMDReg = LibraryListOperations.ReadWordDataType(temp, tempIndex + 14);
                    int secRateReg = LibraryListOperations.ReadWordDataType(temp, tempIndex + 16);
                    // The copies keep GetTempEnergyList's removal from shortening the primary
                    // lists.
                    List<Cfg_Parameters> tempSecMDReg = new List<Cfg_Parameters>(AObjCfgData.FObjStodData.FObjListPrimaryChnMDReg);
                    List<Cfg_Parameters> tempSecRateReg = new List<Cfg_Parameters>(AObjCfgData.FObjStodData.FObjListPrimaryChnRateReg);
                    // The renumbering in GetTempEnergyList is only for reading these masks: the
                    // entries get their own codes back afterwards, as StodStructToTar does.
                    var savedCodes = tempSecMDReg.Concat(tempSecRateReg).Select(x => new { P = x, C = x.FParameterCode }).ToList();
                    
                    tempSecMDReg = GetTempEnergyList(tempSecMDReg);
                    tempSecRateReg = GetTempEnergyList(tempSecRateReg);

                    ConfigurationUtility.AssignSelectedParameterByMask(tempSecMDReg, (uint)secMDReg);
                    ConfigurationUtility.AssignSelectedParameterByMask(tempSecRateReg, (uint)secRateReg);
                    foreach (var saved in savedCodes)
                    {
                        saved.P.FParameterCode = saved.C;
                    }
                }

                tempIndex = 6;
                // When demand sampling period is not supported, the current value stays.
                if (AObjCfgData.FObjStodData.FObjOptions.FIsDSPPeriodSup)
                {
                    AObjCfgData.FObjStodData.FDemandSamplingPeriod = temp[tempIndex];
                }
                tempIndex = 7;
                AObjCfgData.FObjStodData.FDIPValue = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjStodData.FObjListDIPValue, temp[tempIndex]);

                tempIndex = 8;
                int tempValue = temp[8];
                int tempReg = 0;
                // Zero selects offset code 0 with time code 1, values 1 to 24 select offset code 2
                // with the value itself as the time code, and values above 24 select offset code 1
                // with 256 minus the value.
                if (tempValue == 0)
                {
                    AObjCfgData.FObjStodData.FStodOffset = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjStodData.FObjListSTODOffset, 0);
                    tempReg = 1;
                }
                else if (tempValue <= 24)
                {
                    tempReg = tempValue;
                    AObjCfgData.FObjStodData.FStodOffset = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjStodData.FObjListSTODOffset, 2);
                }
                else
                {
                    // For example, 250 gives 256 - 250 = 6 as the time code.
                    tempReg = 256 - tempValue;
                    AObjCfgData.FObjStodData.FStodOffset = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjStodData.FObjListSTODOffset, 1);
                }

                AObjCfgData.FObjStodData.FStodOffsetTime = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjStodData.FObjListTime, tempReg);
            }
            catch (Exception e)
            {
                Logger.Log("ConvertStod", "LoadStodHeader - On Exe: " + e.Message);
            }
        }
        /// <summary>
        /// Changes and returns the list it is given. A list with more than 16 entries keeps only
        /// its last four, whose codes are renumbered 0 to 3 in the order the dictionary enumerates
        /// them; for example, 20 entries lose their first 16. Lists of 16 or fewer come back
        /// unchanged. Duplicate codes make ToDictionary throw, and LoadStodHeader logs that
        /// exception.
        /// </summary>
        private List<Cfg_Parameters> GetTempEnergyList(List<Cfg_Parameters> tempReg)
        {
            if (tempReg.Count > 16)
            {
                tempReg.RemoveRange(0, tempReg.Count - 4);

                Dictionary<int, Cfg_Parameters> configuration = tempReg.ToDictionary(x => x.FParameterCode);
                Cfg_Parameters item = null;
                
                short counter = 0;
                foreach (var entry in configuration.ToList())
                {
                    if (configuration.TryGetValue(entry.Key, out item))
                    {
                        item.FParameterCode = counter;
                    }
                    counter++;
                }
            }
            return tempReg;
        }
    }
}
