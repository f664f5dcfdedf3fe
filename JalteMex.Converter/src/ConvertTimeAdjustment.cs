/*
 * Loads the time-adjustment settings from subsection 1 of a binary section into the configuration
 * object. ConvertTariff marks the section visited and walks the subsections. Only subsection 1 is
 * converted to bytes and read, and any other subsection number is ignored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VelriNex;
using ObteVan;

namespace JalteMex.Converter
{
    public class ConvertTimeAdjustment : IConvertTariff
    {
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjTimeAdjustment.FObjSectionInfo.FIsVisited = true;
                foreach (KeyValuePair<int, Collection<string>> data in
                    LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1))
                {
                    ExtractSubSectionData(data.Key, data.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertTimeAdjustment", "ConvertTariff - On Exe: " + ex.Message);
            }
        }

        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray,
            Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                if (Akey == 1)
                {
                    if (ValueDataArray.Count == 0)
                    {
                        // An empty subsection leaves both time-adjustment values unchanged.
                        return;
                    }
                    byte[] temp = ValueDataArray.HexStringFormatToArray().UInt64CollectionToByteArray();
                    LoadTimeAdjustmentSection(temp, ACfgObjData);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertTimeAdjustment", "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }

        private void LoadTimeAdjustmentSection(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Read from the start of the buffer by the ReadWordDataType extension.
                AObjCfgData.FObjTimeAdjustment.FTimeAdjustmentValue = temp.ReadWordDataType(0);

                // When the option is not supported, FTimeSetAtLevel1Value is left untouched rather
                // than reset.
                if (AObjCfgData.FObjTimeAdjustment.FObjOptions.FIsTimeSetAtLevel1OptionSupported)
                {
                    // The value is reset first, so a buffer of 5 bytes or fewer gives 0. It
                    // becomes 1 only when byte 5 exists and equals 0xFF, and any other byte gives
                    // 0.
                    AObjCfgData.FObjTimeAdjustment.FTimeSetAtLevel1Value = 0;
                    if (temp.Length > 5)
                    {
                        AObjCfgData.FObjTimeAdjustment.FTimeSetAtLevel1Value = (temp[5] == (byte)0xFF) ? 1 : 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here after the first read keeps the FTimeAdjustmentValue already
                // stored.
                Spark.Extensions.Logger.Log("ConvertTimeAdjustment", "LoadTimeAdjustmentSection - On Exe: " + ex.Message);
            }
        }
    }
}
