/*
 * Marks the holiday section as visited, splits the tariff bytes into numbered sub-sections and
 * decodes sub-section 1 into holiday records; other sub-section numbers are ignored. Each level
 * logs and swallows its own exceptions, so a failure keeps whatever was already written to the
 * configuration.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using VelriNex;
using ObteVan;
using VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;

namespace JalteMex.Converter
{
    /// <summary>
    /// Converts the holiday-dates section into a list of holiday records.
    /// </summary>
    public class ConvertHolidayDates : IConvertTariff 
    {
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Set before extraction, so the section counts as visited even if parsing then
                // throws.
                AObjCfgData.FObjHolidayDates.FObjSectionInfo.FIsVisited = true;
                int MinDataHexStrLength = 0;
                Dictionary<int, Collection<string>> DicSubSecData = LibraryTariff.ExtractSubSectionsIDWithData(temp, MinDataHexStrLength, AObjCfgData.FDicSecNodicSSNoSize); 
                foreach (KeyValuePair<int, Collection<string>> KVPSubSecData in DicSubSecData)
                {
                    ExtractSubSectionData(KVPSubSecData.Key, KVPSubSecData.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertHolidayDates", "ConvertTariff - On Exe: " + ex.Message);
            }
        }
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                switch (Akey)
                {
                    // Holiday records
                    case 1:
                        // An empty sub-section leaves the existing holiday list as it was, because
                        // the list is only replaced inside LoadHolidayData.
                        if (ValueDataArray.Count == 0)
                        {
                            break;
                        }

                        // Each hex string becomes one 64-bit value, and each value is decoded as
                        // one record.
                        Collection<ulong> ColOfInt64 = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        LoadHolidayData(ColOfInt64, ACfgObjData);
                        break;              
                    default:
                        break;


                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertHolidayDates", "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }

        private void LoadHolidayData(Collection<ulong> ACol, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                HolidayRecord holidayRecord;
                UInt64 holidayRecordData;

                int fieldData = 0;
                int dateField = 0;
                // The list is replaced, so any earlier holiday records are discarded.
                AObjCfgData.FObjHolidayDates.FObjListHolidayRecord = new List<HolidayRecord>();
                // The last value in the collection is never read as a record.
                for (int i = 0; i < ACol.Count - 1; i++)
                {
                    holidayRecord = new HolidayRecord();

                    // Worked example: a record of 0x350115 gives day type 3+1=4, day-of-week code
                    // 5 and a date field of 0x0115.
                    holidayRecordData = ACol[i];

                    // Bits 20-23 hold the day type, stored one-based; e.g. a field of 0 gives day
                    // type 1.
                    holidayRecord.FDayType = (int)((holidayRecordData >> 20) & 0x0F) + 1;

                    // Bits 16-19 select the day of week; bits 0-15 hold the date.
                    fieldData = (int)(holidayRecordData >> 16) & 0x0F;
                    holidayRecord.FDOW = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjHolidayDates.FObjListDOWType, fieldData);

                    dateField = (int)(holidayRecordData & 0xFFFF);
                    // Bits above bit 8 of the date decide the apply type: zero selects code 1,
                    // anything else code 2.
                    int applyData = (dateField >> 9);
                    
                    // The whole 16-bit date field, apply bits included, goes to the date
                    // formatter.
                    holidayRecord.Fdtholiday = CommonLibrary.GetPactFormatDate(dateField);

                    // For example, 0x0115 shifted right by 9 is 0, which gives apply code 1;
                    // 0x0215 shifted right by 9 is 1, which gives code 2.
                    if (applyData == 0)
                    {
                        holidayRecord.FApplyYr = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjHolidayDates.FObjListApplyType, 1);
                    }
                    else
                    {
                        holidayRecord.FApplyYr = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjHolidayDates.FObjListApplyType, 2);
                    }

                    // Records are added in collection order, so list order follows the order of
                    // the sub-section data.
                    AObjCfgData.FObjHolidayDates.FObjListHolidayRecord.Add(holidayRecord);
                }
            }
            catch (Exception ex)
            {
                // Because the list was replaced at the start, an exception part-way through leaves
                // only the records that were added before it.
                Logger.Log("ConvertHolidayDates", "LoadHolidayData - On Exe: " + ex.Message);
            }
        }
    }
}
