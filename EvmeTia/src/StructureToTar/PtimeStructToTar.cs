/*
 * Serialises the power-time event settings into one byte section. ConvertConfigurationToTariff
 * starts a fresh SecTariff holding the section number. SaveFirstSubSection then writes the event,
 * cumulative and alarm bit masks, SavePTimeAndRestoration writes packed occurrence and restoration
 * times, and finally the section size is added. GetBitMaskOfEventsSelected both computes the event
 * mask and refreshes the shared lstEventAlarmRecord list, which the time step reads after calling
 * it.
 */
using System;
using System.Collections.Generic;
using VelriNex.ConfigurationData;
using EvmeTia.Interface;
using System.Linq;
using Spark.Extensions;
using ObteVan;
using VelriNex;

namespace EvmeTia.StructureToTar
{
    public class PtimeStructToTar : IConfigurationToTar
    {
        private List<byte> SecTariff;

        /// <summary>
        /// Holds the filtered, sorted event records left by the last GetBitMaskOfEventsSelected
        /// call. SavePTimeAndRestoration reads it, so the time entries follow the same bit order as
        /// the event mask.
        /// </summary>
        private List<EventAlarmRecord> lstEventAlarmRecord;

        private long GetBitMaskOfCumulativeType(Cfg_ConfigurationData AObjCfgData)
        { 
            // Comment- Metallic meters doesn't support Activated meter ons and Deactivated meter ons   
            return 0;
        }

        /// <summary>
        /// Keeps records that have both an event code bit and an occurrence time, and whose
        /// category is EVENTS in any case, or exactly evenemang or Veranstaltungen after trimming.
        /// It orders them by bit and sets bit FEventCodeBit for each, so bits 0 and 3 give 9, and a
        /// duplicate bit is set only once. A null category throws inside the query, leaving
        /// lstEventAlarmRecord empty and the mask 0.
        /// </summary>
        private long GetBitMaskOfEventsSelected(Cfg_ConfigurationData AObjCfgData)
        {
            int lEventCodeBit = 0;
            long lEventCodeBitMask = 0;
            try
            {
                lstEventAlarmRecord = new List<EventAlarmRecord>();
                lstEventAlarmRecord = AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Where(c => (c.FEventCodeBit != null && c.FOccTimeValue != null && (c.FCategory.ToUpper().Trim().Equals("EVENTS") || c.FCategory.Trim().Equals("evenemang") || (c.FCategory.Trim().Equals("Veranstaltungen"))))).OrderBy(c => c.FEventCodeBit).ToList();
                for (int i = 0; i < lstEventAlarmRecord.Count; i++)
                {
                    lEventCodeBit = lstEventAlarmRecord[i].FEventCodeBit.Value;
                    lEventCodeBitMask |= 1L << lEventCodeBit;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(" PtimeStructToTar", "GetBitMaskOfEventsSelected - On Exe: " + ex.Message);
            }
            return lEventCodeBitMask;
        }

        private long GetBitMaskOfAlarmType(Cfg_ConfigurationData AObjCfgData)
        {
            // Comment- Metallic meters doesn't support Activated meter ons and Deactivated meter ons   
            return 0;
        }

        /// <summary>
        /// When sub-section 1 is listed as supported, writes three six-byte masks: selected events
        /// first, then the cumulative and alarm masks, which are 0 here. It then adds a sub-section
        /// count of 18 bytes divided by the unit size at index 1 for this section, e.g. 1 for a
        /// unit of 18.
        /// </summary>
        private void SaveFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> lObjTByteFirstSubSection = new List<byte>();
                if (AObjCfgData.FObjPtimeData.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                {
                    long lLongDetailedEventCode = GetBitMaskOfEventsSelected(AObjCfgData);
                    LibraryListOperations.AddSixByteData(lObjTByteFirstSubSection, lLongDetailedEventCode);
                    lLongDetailedEventCode = GetBitMaskOfCumulativeType(AObjCfgData);
                    LibraryListOperations.AddSixByteData(lObjTByteFirstSubSection, lLongDetailedEventCode);
                    lLongDetailedEventCode = GetBitMaskOfAlarmType(AObjCfgData);
                    LibraryListOperations.AddSixByteData(lObjTByteFirstSubSection, lLongDetailedEventCode);
                    int lSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjPtimeData.FObjSectionInfo.FStructSectionNumber][1];
                    LibraryListOperations.AddSubSectionSize(lObjTByteFirstSubSection, (byte)(lObjTByteFirstSubSection.Count / lSubSecSize));
                    SecTariff.AddRange(lObjTByteFirstSubSection);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(lObjTByteFirstSubSection, 0x00);
                }
            }
            catch (Exception e)
            {
                Logger.Log(" PtimeStructToTar", "GetBitMaskOfEventsSelected - On Exe: " + e.Message);
            }
        }

        /// <summary>
        /// When sub-section 2 is supported, writes one four-byte word per filtered record, in bit
        /// order; otherwise a single 0x00 byte is written. Either result is appended to SecTariff.
        /// </summary>
        private void SavePTimeAndRestoration(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> lObjTByteOccRestTime = new List<byte>();
                if (AObjCfgData.FObjPtimeData.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0)
                {
                    long lLongOccTime, lLongRestTiem, lLongFourByte;
                    // Called only to rebuild lstEventAlarmRecord; the mask it returns is
                    // discarded.
                    GetBitMaskOfEventsSelected(AObjCfgData);
                    for (int i = 0; i < lstEventAlarmRecord.Count; i++)
                    {
                        // Times are stored in units of 5 using integer division, with occurrence
                        // in the low 16 bits and restoration in the high 16 bits. A missing
                        // restoration time falls back to the occurrence time. For example, 50 and
                        // 100 give 10 and 20, packed as 0x0014000A.
                        lLongOccTime = lstEventAlarmRecord[i].FOccTimeValue.Value / 5;
                        lLongRestTiem = (lstEventAlarmRecord[i].FRestTimeValue == null) ? lLongOccTime : lstEventAlarmRecord[i].FRestTimeValue.Value / 5;
                        lLongFourByte = ((lLongRestTiem << 16) | lLongOccTime);
                        LibraryListOperations.AddFourByteData(lObjTByteOccRestTime, (uint)lLongFourByte);
                    }
                    // Unlike the first sub-section, the unit size here comes from index 2 of this
                    // section's entry.
                    int lSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjPtimeData.FObjSectionInfo.FStructSectionNumber][2];
                    LibraryListOperations.AddSubSectionSize(lObjTByteOccRestTime, (byte)(lObjTByteOccRestTime.Count / lSubSecSize));
                }
                else
                {
                    LibraryListOperations.AddOneByteData(lObjTByteOccRestTime, 0x00);
                }
                SecTariff.AddRange(lObjTByteOccRestTime);
            }
            catch (Exception e)
            {
                Logger.Log(" PtimeStructToTar", "SavePTimeAndRestoration - On Exe: " + e.Message);
            }
        }

        #region IConfigurationToTar Members

        /// <summary>
        /// SecTariff is recreated on each call, so repeated calls do not accumulate output. On an
        /// exception the message is logged and the partial list is returned.
        /// </summary>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                SecTariff = new List<byte>();
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjPtimeData.FObjSectionInfo.FStructSectionNumber);
                SaveFirstSubSection(AObjCfgData);
                SavePTimeAndRestoration(AObjCfgData);
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception e)
            {
                Logger.Log(" PtimeStructToTar", "ConvertConfigurationToTariff - On Exe: " + e.Message);
            }
            return SecTariff;
        }

        #endregion
    }
}
