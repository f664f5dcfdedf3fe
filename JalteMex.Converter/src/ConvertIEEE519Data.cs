using VelriNex;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalteMex.Converter
{
    /// <summary>
    /// IEEE519 Data Convertion Class
    /// </summary>
    public class ConvertIEEE519Data : IConvertTariff
    {
        #region IConvertTariff Members

        /// <summary>
        /// Mehtod to extract byte data 
        /// and convert into configuration data
        /// </summary>
        /// <param name="temp">Byte array</param>
        /// <param name="AObjCfgData">Configuration data</param>
        void IConvertTariff.ConvertTariff(byte[] temp, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // A missing section info means this section is not in use, so nothing is marked
                // visited or filled.
                if (AObjCfgData.FObjIEEE519Data.FObjSectionInfo == null)
                    return;
                
                //Setting visited flag
                AObjCfgData.FObjIEEE519Data.FObjSectionInfo.FIsVisited = true;

                IDictionary<int, System.Collections.ObjectModel.Collection<string>> DicOfSubSecNoDataValue = LibraryTariff.ExtractSubSectionsIDWithData(
                    temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1);

                //Iterate through Dictionary of int, Collection of string
                foreach (var xKey in DicOfSubSecNoDataValue)
                {
                    
                    ExtractSubSectionData(xKey.Key, xKey.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                //Logger
                Logger.Log("ConvertIEEE519Data",
                    "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to extract subsection from section
        /// </summary>
        /// <param name="Akey">SSID</param>
        /// <param name="ValueDataArray">Data</param>
        /// <param name="ACfgObjData">Configuration data</param>
        private void ExtractSubSectionData(int Akey, System.Collections.ObjectModel.Collection<string> ValueDataArray, VelriNex.Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                switch (Akey)
                {
                    case 1:
                        {
                            if (ValueDataArray.Count == 0)
                                return;
                            byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray
                                (LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                            Fill_IEEE519SubSection1Data(ACfgObjData, temp);
                        }
                        break;

                }
                

            }
            catch (Exception ex)
            {

                //Log exception using Custom Loging module(Spark)
                Logger.Log("CConvertConfigurationName",
                    "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to fill IEEE519 subsection 1 data
        /// </summary>
        /// <param name="AObjCfgData">Configuration data</param>
        /// <param name="temp">byte data</param>
        private void Fill_IEEE519SubSection1Data(VelriNex.Cfg_ConfigurationData AObjCfgData, byte[] temp)
        {
            int index = 0;
            try
            {
                if (index < temp.Length)
                    AObjCfgData.FObjIEEE519Data.FIsIEEE519_Enable = (temp[index++] == 1 ? true : false);

                // When disabled, the remaining fields are not read and keep their previous values.
                if (AObjCfgData.FObjIEEE519Data.FIsIEEE519_Enable)
                {
                    if (index < temp.Length)
                    {
                        // Assigning Total weekday + 1
                        int weekDayCode = temp[index++];
                        // This selects exactly one weekday by code. If no entry has this code,
                        // no weekday is selected and the remaining fields are still read.
                        var selectedWeekDay = AObjCfgData.FObjIEEE519Data.FObjPQWeekDay.Where(x => x.WeekDayCode == weekDayCode).
                            FirstOrDefault();
                        if (selectedWeekDay != null)
                            selectedWeekDay.IsSelected = 1;

                        AObjCfgData.FObjIEEE519Data.FObjPQWeekDay.Where(c => c.WeekDayCode != weekDayCode).ToList().
                            ForEach(cc => cc.IsSelected = 0);
                    }
                    if (index < temp.Length)
                        AObjCfgData.FObjIEEE519Data.FEnergyFlow = 
                            (VelriNex.ConfigurationData.EnergyFlow_Direction)(int)temp[index++];
                    if (index < temp.Length)
                        AObjCfgData.FObjIEEE519Data.FIL_ComputationMethod = 
                            (VelriNex.ConfigurationData.IL_ComputationMethod)(int)temp[index++];
                    if (index < temp.Length)
                        AObjCfgData.FObjIEEE519Data.FIsc = BitConverter.ToSingle(temp, index);
                    // The index advances even when the read was skipped, keeping the later offsets
                    // fixed: flag 0, weekday 1, direction 2, method 3, short-circuit current 4..7,
                    // load current 8..11.
                    index += 4;
                    if (index < temp.Length)
                        AObjCfgData.FObjIEEE519Data.FIL = BitConverter.ToSingle(temp, index);
                    index += 4;
                }
            }
            catch (Exception ex)
            {
                //Log exception using Custom Loging module(Spark)
                Logger.Log("CConvertConfigurationName",
                    "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }

        #endregion
    }

}
