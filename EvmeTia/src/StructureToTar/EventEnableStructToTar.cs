using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;
using ObteVan;

using VelriNex;
using VelriNex.ConfigurationData;
using EvmeTia.Interface;

namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// Encodes the event enable section (36): the section number byte, an empty first sub-section,
    /// the event logging mask and the section size. The layout is the reverse of 049's
    /// ConvertEvtEnable.
    /// </summary>
    public class EventEnableStructToTar : IConfigurationToTar
    {
        List<byte> SecTariff = new List<byte>();
        private const int SS2 = 2;

        /// <summary>
        /// Bit FEventCodeBit is set for each event record with logging on; bits 0-31 go in the
        /// first four bytes and bits 32-63 in the next four, each most significant byte first.
        /// </summary>
        private void SaveEventLoggingMask(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> LtrTemp = new List<byte>();
            try
            {
                ulong LulMask = 0;
                foreach (EventAlarmRecord LObjRecord in AObjCfgData.FObjEventEnable.FObjListEventAlarmRecord.Where(c => c.FEventCodeBit != null && c.FIsEventLogging == true
                    && (c.FCategory.ToUpper().Trim() == "EVENTS" || c.FCategory.Trim() == "evenemang" || c.FCategory.Trim() == "Veranstaltungen")))
                {
                    LulMask |= 1UL << LObjRecord.FEventCodeBit.Value;
                }
                LibraryListOperations.AddFourByteData(LtrTemp, (uint)(LulMask & 0xFFFFFFFF));
                LibraryListOperations.AddFourByteData(LtrTemp, (uint)(LulMask >> 32));

                int LitemSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEventEnable.FObjSectionInfo.FStructSectionNumber][SS2];
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)(LtrTemp.Count / LitemSize));
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("EventEnableStructToTar", "SaveEventLoggingMask - On Exe: " + ex.Message);
            }
        }

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                SecTariff = new List<byte>();
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjEventEnable.FObjSectionInfo.FStructSectionNumber);

                // Sub-section 1 (the section size sub-header) carries no entries: 049 reads
                // nothing from it, and nothing in the model holds its content.
                LibraryListOperations.AddOneByteData(SecTariff, 0);

                this.SaveEventLoggingMask(AObjCfgData);

                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                Logger.Log("EventEnableStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }
            return SecTariff;
        }
    }
}
