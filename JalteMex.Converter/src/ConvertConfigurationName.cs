/*
 * Reads the configuration name from its tariff section. ConvertTariff marks the section visited,
 * splits it into sub-sections and passes each to ExtractSubSectionData. There, sub-section 1 is
 * parsed from hex strings into 64-bit values, flattened to bytes and turned into text by
 * GetConfigurationName.
 */
using VelriNex;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.ObjectModel;


namespace JalteMex.Converter
{
    public class ConvertConfigurationName : IConvertTariff
    {
        /// <summary>
        /// Each byte becomes the char with the same code (0–255), so no text encoding is applied
        /// and zero bytes stay in the string. On an exception, the text built so far is returned.
        /// </summary>
        private string GetConfigurationName(byte[] temp)
        {
            string strVersionNo = "";
            try
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    strVersionNo = strVersionNo + Convert.ToChar(temp[i]).ToString();
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("ConvertConfigurationName", "ExtractSubSectionData - On Exe: " + Ex.Message);
            }
            return strVersionNo;
        }

        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                if (Akey == 1)
                {
                    if (ValueDataArray.Count == 0)
                        return;

                    var lTempByteArray = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                    ACfgObjData.FObjConfigurationName.FConfigName = GetConfigurationName(lTempByteArray);
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("CConvertConfigurationName", "ExtractSubSectionData - On Exe: " + Ex.Message);
            }
        }

       void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Without section info the method returns before marking the section visited, and
                // the name stays unchanged.
                if (AObjCfgData.FObjConfigurationName.FObjSectionInfo == null)
                    return;
                AObjCfgData.FObjConfigurationName.FObjSectionInfo.FIsVisited = true;
                var SubSectionWisedata = ObteVan.LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize);
                foreach (var entry in SubSectionWisedata)
                {
                    ExtractSubSectionData(entry.Key, entry.Value, AObjCfgData);
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("ConvertConfigurationName", "ConvertTariff - On Exe: " + Ex.Message);
            }
        }
    }
}
