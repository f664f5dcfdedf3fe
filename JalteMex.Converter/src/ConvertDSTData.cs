/*
 * Turns the raw bytes of the DST section of a tariff image into DST date records on the
 * configuration object. ConvertTariff marks the section visited, splits the bytes into subsections
 * keyed by ID and passes each to ExtractSubSectionData. That method turns the strings into 64-bit
 * words and hands the date subsection to LoadDSTData. LoadDSTData decodes the words in start/end
 * pairs, shifts each end date by its end offset through AddOffsetInDSTEndDate, and trims the list
 * to the configured maximum. Each level logs and swallows its own exceptions, so partial results
 * stay on the configuration object.
 */
using VelriNex;
using PririNo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ConfigurationData = VelriNex.ConfigurationData;


namespace JalteMex.Converter
{
    public class ConvertDSTData : IConvertTariff
    {
        #region Implementation of IConvertTariff

        void IConvertTariff.ConvertTariff(Byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Set before parsing, so the section counts as visited even when the extraction
                // below throws and is logged.
                AObjCfgData.FObjDSTDates.FObjSectionInfo.FIsVisited = true;
                // The split starts at offset 0 and follows the per-section size table. Each entry
                // holds one subsection's data as strings that are later parsed by
                // HexStringFormatToArray.
                Dictionary<Int32, Collection<string>> dicSubSecData = ObteVan.LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize);
                foreach (KeyValuePair<Int32, Collection<string>> item in dicSubSecData)
                {
                    ExtractSubSectionData(item.Key, item.Value, AObjCfgData);
                }
            }
            catch (Exception e)
            {
                Spark.Extensions.Logger.Log("ConvertDSTData", "ConvertTariff - On Exe: " + e.Message);
            }
        }
        private void ExtractSubSectionData(Int32 Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // Set for every subsection key passed in, including keys that match no case below.
                ACfgObjData.FObjDSTDates.FIsSelDSTLoggerEvnt = true;
                Collection<UInt64> ACol;
                switch (Akey)
                {
                    case (Int32)EnumDST.DSTDates:
                        // The list is replaced before the empty check, so an empty date subsection
                        // leaves an empty list rather than earlier records. LoadDSTData adds to
                        // this list and needs it to exist.
                        ACfgObjData.FObjDSTDates.FObjListDSTDateRecord = new List<ConfigurationData.DSTDateRecord>();
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        ACol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        LoadDSTData(ACol, ACfgObjData);
                        break;
                    case (Int32)EnumDST.Section2AfterDates:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        ACol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        LoadSecondSubSectionDSTData(ACol, ACfgObjData);
                        break;
                }
            }
            catch (Exception e)
            {
                Spark.Extensions.Logger.Log("ConvertDSTData", "ExtractSubSectionData - On Exe: " + e.Message);
            }
        }
        private void LoadSecondSubSectionDSTData(Collection<UInt64> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
        }
        /// <summary>
        /// Each record takes two consecutive words, start then end, so AIndex advances twice per
        /// pass. In each word bits 0-15 hold a day count, bits 20-23 the offset code and bits 24-31
        /// the base-time code. Bits 16-19 are not read.
        /// </summary>
        private void LoadDSTData(Collection<UInt64> ACol, Cfg_ConfigurationData AObjCfgData)
        {
            ConfigurationData.DSTDateRecord AObjDSTDateRecord;
            Int32 Aint32 = 0;
            Int32 ADSTDateIndex = 0;
            Int32 ADSTDays = 0;
            try
            {
                for (Int32 AIndex = 0; AIndex < ACol.Count; AIndex++)
                {
                    UInt64 AInt64 = ACol[AIndex];
                    // For word 0x02301234 this gives days = 0x1234 (4660), base-time code 0x02 and
                    // offset code 0x3. The cast keeps only the low 32 bits of the word.
                    ADSTDays = (Int32)AInt64 & 0x0000FFFF;
                    ADSTDateIndex = ((Int32)(AInt64 >> 24) & 0xFF);
                    Aint32 = ((Int32)(AInt64 >> 20) & 0x0F);
                    AObjDSTDateRecord = new ConfigurationData.DSTDateRecord();
                    // The base-time description is split on ':', and its first two parts are added
                    // as hours and minutes to the date built from the day count.
                    String[] time = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjDSTDates.FObjListBaseTime, ADSTDateIndex).Split(':');
                    AObjDSTDateRecord.FStartOffset = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjDSTDates.FObjListOffSetTime, Aint32);
                    AObjDSTDateRecord.FDSTStartDate = ObteVan.CommonLibrary.GetPactDateByNoOfDays(ADSTDays).AddHours(Convert.ToDouble(time[0])).AddMinutes(Convert.ToDouble(time[1]));
                    // With an odd word count this read runs past the end. The exception is caught
                    // below, the records already added stay, and the trim step is skipped.
                    AIndex++;
                    AInt64 = ACol[AIndex];
                    ADSTDays = (Int32)AInt64 & 0x0000FFFF;
                    ADSTDateIndex = ((Int32)(AInt64 >> 24) & 0xFF);
                    Aint32 = ((Int32)(AInt64 >> 20) & 0x0F);
                    time = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjDSTDates.FObjListBaseTime, ADSTDateIndex).Split(':');
                    AObjDSTDateRecord.FEndOffset = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjDSTDates.FObjListOffSetTime, Aint32);
                    AObjDSTDateRecord.FDSTEndDate = ObteVan.CommonLibrary.GetPactDateByNoOfDays(ADSTDays).AddHours(Convert.ToDouble(time[0])).AddMinutes(Convert.ToDouble(time[1]));
                    // Only the end date is shifted by its offset. The start offset is stored as
                    // text and leaves FDSTStartDate unchanged.
                    AObjDSTDateRecord.FDSTEndDate = AddOffsetInDSTEndDate(AObjDSTDateRecord.FDSTEndDate, AObjDSTDateRecord.FEndOffset);
                    AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Add(AObjDSTDateRecord);
                }
                // Keeps the first FMax records by removing from the end down to index FMax. For
                // example, FMax 3 with 5 records removes indices 4 and 3.
                if (AObjCfgData.FObjDSTDates.FObjDSTDatesNoodDatesLimit.FMax < AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Count)
                {
                    //remove the DST Dates as per Meter.
                    for (Int32 i = AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.Count - 1; i >= AObjCfgData.FObjDSTDates.FObjDSTDatesNoodDatesLimit.FMax; i--)
                    {
                        AObjCfgData.FObjDSTDates.FObjListDSTDateRecord.RemoveAt(i);
                    }
                }
            }
            catch (Exception Ex)
            {
                Spark.Extensions.Logger.Log("ConvertDSTData", "LoadDSTData - On Exe: " + Ex.Message);
            }
        }

        /// <summary>
        /// Expects an offset of the form hh:mm, optionally with a leading '-'. The sign comes from
        /// the text rather than the parsed hour, so '-00:30' gives 0*60+30 = 30 minutes subtracted,
        /// and '-01:30' gives 90 minutes subtracted. Text without ':' throws, and LoadDSTData
        /// catches it.
        /// </summary>
        private DateTime AddOffsetInDSTEndDate(DateTime ADSTDate, String ADSTOffset)
        {
            String[] Aoffset = ADSTOffset.Split(':');
            Int32 offset = (Math.Abs(Convert.ToInt32(Aoffset[0])) * 60) + Convert.ToInt32(Aoffset[1]);
            if (Aoffset[0].Contains("-"))
            {
                return ADSTDate.AddMinutes(-offset);
            }
            return ADSTDate.AddMinutes(offset);
        }
        #endregion

    }
}
