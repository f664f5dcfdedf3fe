/*
 * Reads a tariff block's numbered sub-sections and merges their timed-event settings into a shared
 * configuration object. ConvertTariff splits the bytes into sub-sections of hex strings, and
 * ExtractSubSectionData sends sub-section 1 to LoadPtimeEvents and sub-section 2 to
 * LoadPersistentAndRestorationTime. Sub-section 2 reads the ConfiguredEventList that sub-section 1
 * fills, so sub-section 1 must be handled first for any times to be set. Each method catches its
 * own exceptions and only logs them, and changes made before a failure stay in place.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JalteMex.Converter
{
    public class ConvertPtime : IConvertTariff
    {
        /// <summary>
        /// LoadPtimeEvents writes this list and LoadPersistentAndRestorationTime reads it. It
        /// starts empty, so sub-section 2 handled alone sets no times.
        /// </summary>
        List<VelriNex.ConfigurationData.EventAlarmRecord> ConfiguredEventList = new List<VelriNex.ConfigurationData.EventAlarmRecord>();
        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IConvertTariff reference.
        /// </summary>
        void IConvertTariff.ConvertTariff(byte[] temp, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The section is flagged as visited before parsing starts, so the flag stays set
                // even if extraction fails.
                AObjCfgData.FObjPtimeData.FObjSectionInfo.FIsVisited = true;
                // Each key is a sub-section number and each value is that sub-section's hex
                // strings. Reading starts at offset 0 and uses the configuration's table of
                // section and sub-section sizes.
                Dictionary<int, Collection<string>> tempSubSectionsWithData = ObteVan.LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1);
                foreach (KeyValuePair<int, Collection<string>> pair in tempSubSectionsWithData)
                {
                    ExtractSubSectionData(pair.Key, pair.Value, AObjCfgData);
                }
            }
            catch (Exception _e)
            {
                Logger.Log("ConvertPtime", "ConvertTariff - On Exe: " + _e.Message);
            }
        }

        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, VelriNex.Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // Keys other than 1 and 2 match no case and are ignored.
                switch (Akey)
                {
                    // Sub-section 1 holds an event bit mask. It is rebuilt into bytes so that
                    // LoadPtimeEvents can read it at a byte offset.
                    case 1:
                        if (ValueDataArray.Count == 0)
                            break;
                        Collection<ulong> _tempEvtCol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        Byte[] _temp = ObteVan.LibraryBitsNBytes.UInt64CollectionToByteArray(_tempEvtCol);
                        LoadPtimeEvents(_temp, ACfgObjData);

                        break;
                    // Sub-section 2 holds packed time values, one for each delay-applicable event,
                    // and they are used in order.
                    case 2:
                        if (ValueDataArray.Count == 0)
                            break;
                        Collection<ulong> _col = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        LoadPersistentAndRestorationTime(_col, ACfgObjData);
                        break;
                }
            }
            catch (Exception _e)
            {
                Logger.Log("ConvertPtime", "ExtractSubSectionData- On Exe: " + _e.Message);
            }
        }

        private void LoadPtimeEvents(byte[] temp, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            // The first six bytes are the event mask. An enable entry is kept when the mask bit at
            // its FEventCodeBit is set and its category is events. For example, mask 0x05 keeps
            // the entries with code bits 0 and 2. Each kept entry is copied into a new record. Its
            // offsets and units come from the first OCCURRENCE or RESTORATION limit detail, or
            // default when there is none.
            try
            {
                   //Read the event and alarm data
                ulong EvtBitMsk = ObteVan.LibraryListOperations.ReadSixByteData(temp, 0);
                  //Filter already configured events
                ConfiguredEventList = AObjCfgData.FObjEventEnable.FObjListEventEnb.Where(p => 
                    ((((EvtBitMsk >> p.FEventCodeBit) & 0x01) == 0x01) &&
                    p.FEventCodeBit != null && (p.FCategory.ToUpper().Trim() == "EVENTS" || p.FCategory.Trim() == "evenemang" || p.FCategory.Trim() == "Veranstaltungen")))
               .Select(row => new VelriNex.ConfigurationData.EventAlarmRecord()
               {
                   FMainParameterCode = row.FMainParameterCode,
                   FParameterCode = row.FParameterCode,
                   FEventAlarmName = row.FParameterName,
                   FCategory = row.FCategory,
                   FEventCodeBit = row.FEventCodeBit,
                   FAlarmOffset = row.FAlarmOffset,
                   FAlarmCodeBit = row.FAlarmCodeBit,
                   FIsBISEvent = row.FIsBISEvent,
                   FOccurrenceOffset = (from e in row.FEventAlarmLimitDetails where e.FLimitType.ToUpper().Trim() == "OCCURRENCE" select e.FOffsetSection).FirstOrDefault(),
                   FRestorationOffset = (from e in row.FEventAlarmLimitDetails where e.FLimitType.ToUpper().Trim() == "RESTORATION" select e.FOffsetSection).FirstOrDefault(),
                   FUnitOcc = (from e in row.FEventAlarmLimitDetails where e.FLimitType.ToUpper().Trim() == "OCCURRENCE" select e.FUnitValue).FirstOrDefault(),
                   FUnitRest = (from e in row.FEventAlarmLimitDetails where e.FLimitType.ToUpper().Trim() == "RESTORATION" select e.FUnitValue).FirstOrDefault()
               }).ToList();
                //Remove or replace
                foreach (var item in ConfiguredEventList)
                {
                    // If the list already holds two records with this FParameterCode,
                    // SingleOrDefault throws. The catch then logs it, and the remaining items are
                    // not merged.
                    var ev = AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Where(row => row.FParameterCode == item.FParameterCode).SingleOrDefault();
                    // An existing record is updated in place and keeps fields that are not copied
                    // here, such as earlier time values. Otherwise the new record itself is added
                    // to the list, so ConfiguredEventList and the configuration share that object.
                    if (ev != null)
                    {
                        ev.FMainParameterCode = item.FMainParameterCode;
                        ev.FParameterCode = item.FParameterCode;
                        ev.FEventAlarmName = item.FEventAlarmName;
                        ev.FCategory = item.FCategory;
                        ev.FEventCodeBit = item.FEventCodeBit;
                        ev.FAlarmOffset = item.FAlarmOffset;
                        ev.FAlarmCodeBit = item.FAlarmCodeBit;
                        ev.FOccurrenceOffset = item.FOccurrenceOffset;
                        ev.FRestorationOffset = item.FRestorationOffset;
                        ev.FUnitOcc = item.FUnitOcc;
                        ev.FUnitRest = item.FUnitRest;
                        ev.FIsBISEvent = item.FIsBISEvent;
                    }
                    else
                        AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Add(item);
                }
            }
            catch (Exception _e)
            {
                Logger.Log("ConvertPtime", "LoadPtimeEvents - On Exe: " + _e.Message);
            }
        }

        /// <summary>
        /// Sets each Ptime record's type description from a second mask at byte offset 6. If the
        /// bit positions of that mask include the event's FParameterCode plus one, the description
        /// for code 1 is used; otherwise the description for code 0 is used.
        /// </summary>
        private void LoadPtimeType(byte[] temp, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int _pos;
                List<int> _type;
                   //Read event bit mask of event which can be timed events
                ulong EvtBitMsk = ObteVan.LibraryListOperations.ReadSixByteData(temp, 6);
                   //Find the bit position of lit bits from above 64 bit variable
                _type = ObteVan.LibraryBitsNBytes.GetBitsPositionOfOne((long)EvtBitMsk);
                // FObjPtimeRecord shares the index i with FObjListPtimeEvts, so it must have at
                // least as many entries. Otherwise the loop throws and the exception is logged.
                for (int i = 0; i < AObjCfgData.FObjPtimeData.FObjListPtimeEvts.Count; i++)
                {
                    _pos = _type.IndexOf(AObjCfgData.FObjPtimeData.FObjListPtimeEvts[i].FParameterCode + 1);
                    if (_pos >= 0)
                        AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].FPtimetypeinfo = PririNo.ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjPtimeData.FObjListPtimeType, 1);
                    else
                        AObjCfgData.FObjPtimeData.FObjPtimeRecord[i].FPtimetypeinfo = PririNo.ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjPtimeData.FObjListPtimeType, 0);
                }
            }
            catch (Exception _e)
            {
                Logger.Log("ConvertPtime", "LoadPtimeType - On Exe: " + _e.Message);
            }
        }


        private void LoadPersistentAndRestorationTime(Collection<ulong> _Col, VelriNex.Cfg_ConfigurationData ACfgObjData)
        {
            int _restTime = 0, _occTime = 0, _i = 0; ;
            // Records are joined to ConfiguredEventList on FMainParameterCode and sorted by code
            // bit. Distinct drops the repeats that the join yields when several configured entries
            // share a main code.
            try
            {
                  //Pick the lower 2 bytes for Occurance and next 2 bytes for Restoration
                foreach (var item in ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord.Join(ConfiguredEventList, row => row.FMainParameterCode, temprows => temprows.FMainParameterCode, (row, temprows) => new { row, temprows })
                                                .Where(a => a.row.FEventCodeBit != null && (a.row.FCategory.ToUpper().Trim() == "EVENTS" || a.row.FCategory.Trim() == "evenemang" || a.row.FCategory.Trim() == "Veranstaltungen"))
                                                .OrderBy(a => a.row.FEventCodeBit)
                                                .Select(a => a.row)
                                                .Distinct()
                                                .ToList<VelriNex.ConfigurationData.EventAlarmRecord>())
                {
                    // Records with no delay-applicable enable entry use no value, so the values
                    // line up only with delay-applicable events.
                    if (ACfgObjData.FObjEventEnable.FObjListEventEnb.Where(e => e.FEventCodeBit == item.FEventCodeBit && e.FIsDelayApplicable > 0).Any())
                    {
                        _restTime = ((int)_Col[_i] >> 16);
                        _occTime = ((int)_Col[_i] & 0xffff);
                        _i++;
                        // The raw counts are multiplied by 5. For the value 0x000A0004, occurrence
                        // 4 becomes 20 and restoration 10 becomes 50.
                        item.FOccTimeValue = _occTime * 5;
                        // Both times are capped at the occurrence limit's FMax. With an FMax of
                        // 30, the restoration of 50 above is stored as 30.
                        if (item.FOccTimeValue > ACfgObjData.FObjEventEnable.FLimRecOccurrenceTime.FMax)
                            item.FOccTimeValue = ACfgObjData.FObjEventEnable.FLimRecOccurrenceTime.FMax;
                        item.FRestTimeValue = _restTime * 5;
                        if (item.FRestTimeValue > ACfgObjData.FObjEventEnable.FLimRecOccurrenceTime.FMax)
                            item.FRestTimeValue = ACfgObjData.FObjEventEnable.FLimRecOccurrenceTime.FMax;
                        // The loop stops once every value is used. Any further delay-applicable
                        // records keep their previous times instead of reading past the
                        // collection.
                        if (_i == _Col.Count)
                            break;
                    }
                }
            }
            catch (Exception _e)
            {
                Logger.Log("ConvertPtime", "LoadPersistentAndRestorationTime - On Exe: " + _e.Message);
            }
        }




    }
}
