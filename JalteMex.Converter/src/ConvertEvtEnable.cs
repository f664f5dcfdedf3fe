/*
 * Reads the event-enable section of a tariff byte buffer and turns on event logging for each
 * configured event whose bit is set in the section's event mask. ConvertTariff marks the section
 * visited, splits the buffer into sub-sections and hands each id and its hex strings to
 * ExtractSubSectionData. For the mask sub-section, that method converts the strings to bytes and
 * passes them to LoadEventEnableSection. LoadEventEnableSection tests the rows of FObjListEventEnb
 * against two mask words and merges the matches into FObjListEventAlarmRecord by parameter code.
 * Each method catches and logs its own exceptions, so a failure returns normally to the caller
 * with whatever was merged before it.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using ObteVan;
using VelriNex;
using Spark.Extensions;
using VelriNex.ConfigurationData;
using System.Data;

namespace JalteMex.Converter
{
    /// <summary>
    /// Converts the event enable section of the tariff into the configuration data.
    /// Every event whose bit is set in the event bitmask gets its event logging enabled.
    /// </summary>
    public class ConvertEvtEnable : IConvertTariff
    {
        #region IConvertTariff implementation

        /// <summary>
        /// The Configuration data from the tariff will be converted to config file in this method. 
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="AObjCfgData"></param>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Set before parsing, so the section counts as visited even when extraction throws
                // or yields no sub-sections.
                AObjCfgData.FObjEventEnable.FObjSectionInfo.FIsVisited = true;

                // Parsing starts at offset 0, with sub-section sizes taken from
                // FDicSecNodicSSNoSize. Each pair is a sub-section id with its values as hex
                // strings.
                foreach (var SubSecData in LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1))
                {
                    ExtractSubSectionData(SubSecData.Key, SubSecData.Value, AObjCfgData);
                }
            }
            catch (System.Exception ex)
            {
                // Only the message is logged. Changes made by sub-sections processed before the
                // exception remain in AObjCfgData.
                Logger.Log("ConvertEvtEnable", "ConvertTariff - On Exe: " + ex.Message);
            }
        }

        #endregion

        #region Methods
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // Sub-section ids other than these two fall through the switch and change nothing.
                switch (Akey)
                {
                    case (int)TariffSubHeaderTypes.SectionSize:
                        {
                            // The size sub-section is accepted but produces no change here,
                            // whether or not it has values.
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                            //prepared while loading data
                        }
                        break;
                    case (int)TariffSubHeaderTypes.EventDLMask:
                        {
                            // An empty mask sub-section leaves every event record untouched.
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                            // The hex strings become 64-bit values, which are then flattened to a
                            // byte array. LoadEventEnableSection reads its two mask words from
                            // this array.
                            var ByteArr = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                            LoadEventEnableSection(ByteArr, ACfgObjData);
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log("ConvertEvtEnable", "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// The Eventenable section has the bitmask information. 
        /// If it has "1' then the event logging will be enabled.
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="AObjCfgData"></param>
        private void LoadEventEnableSection(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // This word serves event bits 0 to 31. For example, FEventCodeBit 5 with mask 0x20
                // gives (0x20 >> 5) & 1 == 1, so that event is selected.
                long EvtBitMsk = LibraryListOperations.ReadLongDataType(temp, 0);

                // The category must be "EVENTS" after upper-casing and trimming, or one of the two
                // localized names exactly after trimming. For the limit fields, the first detail
                // whose FLimitType trims to "Occurrence" or "Restoration" supplies the offset and
                // unit. Without such a detail, the field gets its type's default.
                var EvtList = AObjCfgData.FObjEventEnable.FObjListEventEnb
                    .Where(d => ((EvtBitMsk >> (d.FEventCodeBit)) & 1) == 1
                        && d.FEventCodeBit < 32
                        && d.FEventCodeBit != null
                        && (d.FCategory.ToUpper().Trim() == "EVENTS" || d.FCategory.Trim() == "evenemang" || d.FCategory.Trim() == "Veranstaltungen"))
                        .Select(c => new EventAlarmRecord
                        {
                            FMainParameterCode = c.FMainParameterCode,
                            FParameterCode = c.FParameterCode,
                            FEventAlarmName = c.FParameterName,
                            FCategory = c.FCategory,
                            FEventCodeBit = c.FEventCodeBit,
                            FAlarmOffset = c.FAlarmOffset,
                            FIsEventLogging = true,
                            FAlarmCodeBit = c.FAlarmCodeBit,
                            FIsBISEvent = c.FIsBISEvent,
                            FOccurrenceOffset = c.FEventAlarmLimitDetails.Where(e => e.FLimitType.Trim() == "Occurrence")
                                            .Select(e => e.FOffsetSection).FirstOrDefault(),
                            FRestorationOffset = c.FEventAlarmLimitDetails.Where(e => e.FLimitType.Trim() == "Restoration")
                                            .Select(e => e.FOffsetSection).FirstOrDefault(),
                            FUnitOcc = c.FEventAlarmLimitDetails.Where(e => e.FLimitType.Trim() == "Occurrence")
                                            .Select(e => e.FUnitValue).FirstOrDefault(),
                            FUnitRest = c.FEventAlarmLimitDetails.Where(e => e.FLimitType.Trim() == "Restoration")
                                            .Select(e => e.FUnitValue).FirstOrDefault()            })
                        .ToList();
                // Merges the selected events into the record list, keyed by FParameterCode.
                foreach (EventAlarmRecord item in EvtList)
                {
                    // SingleOrDefault throws if two records share the code. The catch then ends
                    // the method, skipping the rest of this pass and the whole second pass.
                    EventAlarmRecord row = AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Where(rec => rec.FParameterCode == item.FParameterCode).SingleOrDefault();

                    // The matched record is updated in place, keeping its position in the list.
                    // Logging is only ever switched on here, so records whose mask bits are clear
                    // keep their previous FIsEventLogging value.
                    if (row != null)
                    {
                        row.FMainParameterCode = item.FMainParameterCode;
                        row.FParameterCode = item.FParameterCode;
                        row.FEventAlarmName = item.FEventAlarmName;
                        row.FCategory = item.FCategory;
                        row.FEventCodeBit = item.FEventCodeBit;
                        row.FAlarmOffset = item.FAlarmOffset;
                        row.FIsEventLogging = true;
                        row.FAlarmCodeBit = item.FAlarmCodeBit;
                        row.FOccurrenceOffset = item.FOccurrenceOffset;
                        row.FRestorationOffset = item.FRestorationOffset;
                        row.FUnitOcc = item.FUnitOcc;
                        row.FUnitRest = item.FUnitRest;
                        row.FIsBISEvent = item.FIsBISEvent;
                    }
                    else
                    {
                        // An event with no record yet is appended as the new object built above.
                        AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Add(item);
                    }
                }


                // The second word is read at offset 4 of the same buffer and serves event bits 32
                // and above. The shift subtracts 32, so FEventCodeBit 35 tests bit 3 of this
                // value.
                long EvtBitMsk1 = LibraryListOperations.ReadLongDataType(temp, 4);
                // Same selection and projection as the first pass, restricted to bits above 31.
                // The two passes therefore never select the same row of FObjListEventEnb.
                EvtList = AObjCfgData.FObjEventEnable.FObjListEventEnb
                    .Where(d => ((EvtBitMsk1 >> (d.FEventCodeBit - 32)) & 1) == 1
                        && d.FEventCodeBit > 31
                        && d.FEventCodeBit != null
                        && (d.FCategory.ToUpper().Trim() == "EVENTS" || d.FCategory.Trim() == "evenemang" || d.FCategory.Trim() == "Veranstaltungen"))
                        .Select(c => new EventAlarmRecord
                        {
                            FMainParameterCode = c.FMainParameterCode,
                            FParameterCode = c.FParameterCode,
                            FEventAlarmName = c.FParameterName,
                            FCategory = c.FCategory,
                            FEventCodeBit = c.FEventCodeBit,
                            FAlarmOffset = c.FAlarmOffset,
                            FIsEventLogging = true,
                            FAlarmCodeBit = c.FAlarmCodeBit,
                            FIsBISEvent = c.FIsBISEvent,
                            FOccurrenceOffset = c.FEventAlarmLimitDetails.Where(e => e.FLimitType.Trim() == "Occurrence")
                                            .Select(e => e.FOffsetSection).FirstOrDefault(),
                            FRestorationOffset = c.FEventAlarmLimitDetails.Where(e => e.FLimitType.Trim() == "Restoration")
                                            .Select(e => e.FOffsetSection).FirstOrDefault(),
                            FUnitOcc = c.FEventAlarmLimitDetails.Where(e => e.FLimitType.Trim() == "Occurrence")
                                            .Select(e => e.FUnitValue).FirstOrDefault(),
                            FUnitRest = c.FEventAlarmLimitDetails.Where(e => e.FLimitType.Trim() == "Restoration")
                                            .Select(e => e.FUnitValue).FirstOrDefault()

                        })
                        .ToList();
                // Same merge as the first pass. A record appended in the first pass is found here
                // by its parameter code like any existing one.
                foreach (EventAlarmRecord item in EvtList)
                {
                    EventAlarmRecord row = AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Where(rec => rec.FParameterCode == item.FParameterCode).SingleOrDefault();

                    if (row != null)
                    {
                        row.FMainParameterCode = item.FMainParameterCode;
                        row.FParameterCode = item.FParameterCode;
                        row.FEventAlarmName = item.FEventAlarmName;
                        row.FCategory = item.FCategory;
                        row.FEventCodeBit = item.FEventCodeBit;
                        row.FAlarmOffset = item.FAlarmOffset;
                        row.FIsEventLogging = true;
                        row.FAlarmCodeBit = item.FAlarmCodeBit;
                        row.FOccurrenceOffset = item.FOccurrenceOffset;
                        row.FRestorationOffset = item.FRestorationOffset;
                        row.FUnitOcc = item.FUnitOcc;
                        row.FUnitRest = item.FUnitRest;
                        row.FIsBISEvent = item.FIsBISEvent;
                    }
                    else
                    {
                        AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Add(item);
                    }
                }



            }
            catch (System.Exception ex)
            {
                // Any exception ends both passes at the point reached. Records already updated or
                // appended stay changed.
                Logger.Log("ConvertEvtEnable", "LoadEventEnableSection - On Exe: " + ex.Message);
            }
        }

        #endregion

    }
}
