/*
 * Loads data-communication settings from its tariff section. ConvertTariff marks the section
 * visited and routes each sub-section to ExtractSubSectionData. Sub-section 1 is parsed from hex
 * strings, flattened to bytes and read by LoadDataCommunicationSection, which sets selection flags
 * on the existing parameter list and sets the lockout time. Each level logs and swallows its own
 * exceptions.
 */
using ObteVan;
using VelriNex;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Spark.Extensions;

namespace JalteMex.Converter
{
    public class COnvertDataCommunication : IConvertTariff
    {
       void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjDataCOmmunication.FObjSectionInfo.FIsVisited = true;
                var SubSectionWisedata = ObteVan.LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize);
                foreach (var entry in SubSectionWisedata)
                {
                    ExtractSubSectionData(entry.Key, entry.Value, AObjCfgData);
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("COnvertDataCommunication", "ConvertTariff - On Exe: " + Ex.Message);
            }
        }


        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                if (Akey == 1)
                {
                    if (ValueDataArray.Count == 0)
                        return;
                    var lTempByteArray = LibraryBitsNBytes.UInt64CollectionToByteArray(ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray)); ;
                    LoadDataCommunicationSection(lTempByteArray, ACfgObjData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("COnvertDataCommunication", "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }

        private void LoadDataCommunicationSection(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int lIndexer = 0;

                lIndexer++;
                // Byte 0 is skipped, and the word at offset 1 is a bit mask: bit n selects the
                // parameter whose FParameterCode is n, and every other parameter is cleared. With
                // mask 0x0005, codes 0 and 2 end up selected.
                var EvtBitMsk = LibraryListOperations.ReadWordDataType(temp, 1);
                (from d in AObjCfgData.FObjDataCOmmunication.FObjListParameters
                 where ((EvtBitMsk >> d.FParameterCode) & 0x01) == 1
                 select d).AsEnumerable().ToList().ForEach(e => { e.FIsSelected = true; });
                (from d in AObjCfgData.FObjDataCOmmunication.FObjListParameters
                 where ((EvtBitMsk >> d.FParameterCode) & 0x01) != 1
                 select d).AsEnumerable().ToList().ForEach(e => { e.FIsSelected = false; });
                // The offset moves past the two-byte mask to 3. The lockout time is read there
                // only when the array reaches that offset; otherwise the previous value stays.
                lIndexer = lIndexer + 2;
                if (lIndexer < temp.Length)
                    AObjCfgData.FObjDataCOmmunication.FSelLockoutTime = LibraryListOperations.ReadWordDataType(temp, lIndexer);
            }
            catch (Exception ex)
            {
                Logger.Log("COnvertDataCommunication", "LoadDataCommunicationSection- On Exe: " + ex.Message);
            }
        }
    }
}
