/*
 * Reads the metrological LED subsection of a tariff byte image into the FObjMetrologicalLED
 * settings of a Cfg_ConfigurationData object. ConvertTariff splits the bytes into subsections and
 * passes each to ExtractSubSectionData, which acts only on ESS01. For the ProQ series it decodes
 * fixed byte positions in AllLEDConvertProQ. For other series it reads two four-byte codes and
 * maps them to list positions through GetLED1Code and GetLED2Code. Each method logs and swallows
 * its own exceptions.
 */
namespace JalteMex.Converter
{
    #region USING DIRECTIVES

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using VelriNex;

    using ObteVan;

    using Spark.Extensions;

 
    #endregion


    /// <summary>
    /// Covert the Metrological LED data bytes which is taken from TAR file into Configuration data
    /// </summary>
    public class ConvertMetrologicalLED : IConvertTariff
    {
        /// <summary>
        /// Initializes a new instance of the ConvertMetrologicalLED class.
        /// </summary>
        public ConvertMetrologicalLED()
        {
        }

        /// <summary>
        /// This method converts ProQ metrological LED.
        /// </summary>
        /// <param name="temp">Byte array</param>
        /// <param name="AObjCfgData">Configuration data object</param>
        private void AllLEDConvertProQ(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            // An array shorter than eight bytes throws partway through, and the fields already set
            // keep their new values.
            try
            {
                // Bytes 0 and 1 choose list positions for LED 1 and LED 2 from fixed values, and
                // any other value leaves the previous selection unchanged. Example: byte 0 of 4
                // selects LED 1 position 1, and 255 selects position 2.
                if (temp[0] == 255)
                {
                    AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 = 2; 
                }

                if (temp[0] == 1)
                {
                    AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 = 0; 
                }

                if (temp[0] == 4)
                {
                    AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1 = 1; 
                }

                if (temp[1] == 255)
                {
                    AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 = 2;
                }

                if (temp[1] == 3)
                {
                    AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 = 1;
                }

                if (temp[1] == 2)
                {
                    AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2 = 0;
                }

                // Any nonzero byte 2 gives meter constant type 1.
                if (temp[2] == 0)
                {
                    AObjCfgData.FObjMetrologicalLED.MeterConstantTypeProQ = 0; 
                }
                else
                {
                    AObjCfgData.FObjMetrologicalLED.MeterConstantTypeProQ = 1;
                }

                // BitConverter.ToSingle reads bytes 3 to 6 as a float in the platform's byte
                // order.
                AObjCfgData.FObjMetrologicalLED.PulseconstantFlashProQ = BitConverter.ToSingle(temp, 3);

                // Byte 7 values 0 to 2 are copied as the pulse unit; any other value leaves the
                // previous unit unchanged.
                if(temp[7] == 0)
                {
                    AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ = 0;
                }
                else if (temp[7] == 1)
                {
                    AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ = 1;
                }
                else if(temp[7]==2)
                {
                    AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ = 2;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertMetrologicalLED", "AllLEDConvertProQ - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Get Led1 Code.
        /// </summary>
        /// <param name="ACfgObjData">Configuration object data</param>
        /// <param name="AParamCode">parameter code</param>
        private void GetLED1Code(Cfg_ConfigurationData ACfgObjData, long AParamCode)
        {
            try
            {
                int iParamCode;

                // 0xFFFFFFFF maps to -1, which matches whichever FObjLED1 entry has parameter code
                // -1. Other values use bits 8 to 10. Example: 0x305 gives (0x305 >> 8) & 7 = 3.
                if (AParamCode == 0xFFFFFFFF)
                {
                    iParamCode = -1;
                }
                else
                {
                    iParamCode = (int)((AParamCode >> 8) & 0x07); 
                }

                // There is no break, so if several entries match, the last one wins. If none
                // matches, the previous selection stays.
                for (int i = 0; i < ACfgObjData.FObjMetrologicalLED.FObjLED1.Count; i++)
                {   
                    if (ACfgObjData.FObjMetrologicalLED.FObjLED1[i].FParameterCode == iParamCode)
                    {                        
                        ACfgObjData.FObjMetrologicalLED.FSelectedIndexLED1 = i; 
                    }
                }   
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertMetrologicalLED", "GetLED1Code - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Get Led2 code.
        /// </summary>
        /// <param name="ACfgObjData">Configuration object data</param>
        /// <param name="AParamCode">Parameter code</param>
        private void GetLED2Code(Cfg_ConfigurationData ACfgObjData, long AParamCode)
        {
            try
            {
                int iParamCode;

                // Either all-ones form maps to -2; otherwise the low byte is the code. Example:
                // 0x112 gives 0x12, which is 18.
                if (AParamCode == 0x30FFFFFF || AParamCode == 0xFFFFFFFF)
                {
                    iParamCode = -2;
                }
                else
                {
                    iParamCode = (int)(AParamCode & 0xFF);
                }

                // As with LED 1, the last matching entry wins, and no match leaves
                // FSelectedIndexLED2 unchanged.
                for (int i = 0; i < ACfgObjData.FObjMetrologicalLED.FObjLED2.Count; i++)
                {
                    if (ACfgObjData.FObjMetrologicalLED.FObjLED2[i].FParameterCode == iParamCode)
                    {                       
                        ACfgObjData.FObjMetrologicalLED.FSelectedIndexLED2 = i;                        
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertMetrologicalLED", "GetLED2Code - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Extract SubSection Data method.
        /// </summary>
        /// <param name="Akey">Subsection number</param>
        /// <param name="ValueDataArray">List of collections</param>
        /// <param name="AObjCfgData">Configuration object data</param>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // All other subsection numbers are ignored.
                if (Akey == (int)TarConstants.ESubSection.ESS01_Metrological_LED_Settings)
                {
                    if (ValueDataArray.Count == 0)
                    {
                        return;
                    }

                    Collection<UInt64> paramCodeCollect = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);

                    byte[] metrologicalLEDSettingArray = LibraryBitsNBytes.UInt64CollectionToByteArray(paramCodeCollect);

                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)ApplicationConstants.Series.ProQ)
                    {
                        this.AllLEDConvertProQ(metrologicalLEDSettingArray, AObjCfgData);
                    }
                    else
                    {
                        // In the non-ProQ layout, the LED 1 code is four bytes at offset 0 and the
                        // LED 2 code starts at offset 4. The flashing rate is taken from byte 4,
                        // the first byte of the LED 2 code. The metering constant comes from byte
                        // 8, only when supported and present.
                        long LED1Code = LibraryListOperations.ReadLongDataType(metrologicalLEDSettingArray, 0);
                        this.GetLED1Code(AObjCfgData, LED1Code);

                        LED1Code = LibraryListOperations.ReadLongDataType(metrologicalLEDSettingArray, 4);
                        this.GetLED2Code(AObjCfgData, LED1Code);

                        AObjCfgData.FObjMetrologicalLED.FFlashingRate = (int)metrologicalLEDSettingArray[4];

                        if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FMeteringConstantSupport == true && metrologicalLEDSettingArray.Length > 8)
                        {
                            AObjCfgData.FObjMetrologicalLED.FSelectedMeterConstant = (int)metrologicalLEDSettingArray[8];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertMetrologicalLED", "ExtractSubSectionData - On Exe: " + ex.Message); 
            }
        }

        /// <summary>
        /// Method to convert metrological LED tariff files into configuration
        /// </summary>
        /// <param name="temp">Byte array</param>
        /// <param name="AObjCfgData">Configuration object data</param>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The visited flag is set before parsing, so it stays true even if splitting
                // fails.
                AObjCfgData.FObjMetrologicalLED.FObjSectionInfo.FIsVisited = true;

                // Splitting starts at offset 0 and uses the configuration's section/subsection
                // size table to find each subsection's data.
                Dictionary<int, Collection<string>> diSSwithData = LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize);
                
                foreach (KeyValuePair<int, Collection<string>> kvp in diSSwithData)
                {
                    this.ExtractSubSectionData(kvp.Key, kvp.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertMetrologicalLED", "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }
    }
}
