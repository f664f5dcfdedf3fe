/*
 * Serialises the metrological LED settings of a configuration into a byte section for the tariff
 * output. ConvertConfigurationToTariff chooses a layout by DLMS meter type. AM200_QHP gets a
 * compact layout: single-byte LED codes, a meter-constant type, a four-byte pulse constant and a
 * pulse unit. Every other type gets two four-byte LED words from GetParameterCodeForLED1 and
 * GetParameterCodeForLED2, plus an optional metering-constant byte. Size fields are then added,
 * and for AM100_P and AM100_Q one byte at index 8 may be overwritten with 0x30. Errors are logged,
 * not thrown, so callers may receive a partial list.
 */
using Spark.Extensions;
using VelriNex;
using VelriNex.ConfigurationData;
using EvmeTia.Interface;
using System;
using System.Collections.Generic;
using ObteVan;

namespace EvmeTia.StructureToTar
{
    public class MetrologicalLEDStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Builds the four-byte LED1 word from the entry that FSelectedIndexLED1 picks in FObjLED1.
        /// A code of -1 becomes 0xFFFFFFFF. Any other code is moved up one byte, so code 4 gives
        /// 0x00000400 and the low byte stays zero. If the lookup throws, the error is logged and 0
        /// is returned.
        /// </summary>
        public uint GetParameterCodeForLED1(Cfg_MetrologicalLED AObjMetLED)
        {
            uint lParameterCode = 0;
            try
            {
                if (AObjMetLED.FObjLED1[AObjMetLED.FSelectedIndexLED1].FParameterCode == -1)
                {
                    lParameterCode = 0xFFFFFFFF;
                }
                else
                {
                    lParameterCode = (uint)AObjMetLED.FObjLED1[AObjMetLED.FSelectedIndexLED1].FParameterCode;
                    lParameterCode = lParameterCode << 8;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDStructToTar", "GetParameterCodeForLED1 - On Exe: " + ex.Message);
            }
            return lParameterCode;
        }

        /// <summary>
        /// Builds the four-byte LED2 word from the selected FObjLED2 entry, keeping the code in the
        /// low bits and filling the top bits. Here the sentinel is -2, not -1, and it yields
        /// 0xFFFFFFFF. Otherwise the top two bits are set (0xC0000000) without flashing-rate
        /// support, or the whole top byte is set (0xFF000000) with it. Failures are logged and 0 is
        /// returned.
        /// </summary>
        public uint GetParameterCodeForLED2(Cfg_MetrologicalLED AObjMetLED, Cfg_ConfigurationData AObjCfgData)
        {
            uint lParameterCode = 0;
            try
            {
                if (AObjMetLED.FObjLED2[AObjMetLED.FSelectedIndexLED2].FParameterCode == -2)
                {
                    lParameterCode = 0xFFFFFFFF;
                }
                else
                {
                    lParameterCode = (uint)AObjMetLED.FObjLED2[AObjMetLED.FSelectedIndexLED2].FParameterCode;
                    if (!AObjMetLED.FObjOptions.FFlashingRateSupport)
                    {
                        lParameterCode = ((uint)3 << 30) | lParameterCode;
                    }
                    else
                    {
                        lParameterCode = ((uint)255 << 24) | lParameterCode;
                    }

                    // For the four listed meter types the top byte is forced to 255, whatever the
                    // flashing-rate branch chose. For example, code 2 without flashing-rate
                    // support goes from 0x00000002 to 0xC0000002, then to 0xFF000002. Other meter
                    // types keep the earlier result.
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)E_DLMSMeterType.AM100_P:
                        case (int)E_DLMSMeterType.AM100_Q:
                        case (int)E_DLMSMeterType.AM200_HP:
                        case (int)E_DLMSMeterType.AM200_QHP:
                            {
                                lParameterCode = ((uint)255 << 24) | lParameterCode;
                                // 13-02-2015: LED2 flashing rate value is not used in meters. Now we should maintain 255.
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDStructToTar", "GetParameterCodeForLED2 - On Exe: " + ex.Message);
            }
            return lParameterCode;
        }

        #region IConfigurationToTar Members


        /// <summary>
        /// Returns the LED section. On an exception the message is logged and the list built so far
        /// is returned as it is, without size fields if the failure came before they were added.
        /// </summary>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> lSecTemsparentTariff = new List<byte>();
            try
            {
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    // In the compact layout each field is written only when its value matches one
                    // of the listed cases. An LED1 code other than -1, 1 or 4, an LED2 code other
                    // than -1, 2 or 3, or a pulse unit above 2 leaves that byte out and shortens
                    // the section. The LED2 sentinel checked here is -1, not the -2 used by
                    // GetParameterCodeForLED2.
                    case (int)E_DLMSMeterType.AM200_QHP:
                        if (AObjCfgData.FObjMetrologicalLED.FObjLED1[AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1].FParameterCode == -1)
                        {
                            //255 is set for not applicable items.
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, 0xFF);
                        }
                        else if (AObjCfgData.FObjMetrologicalLED.FObjLED1[AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1].FParameterCode == 1)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, 0x01);
                        }
                        else if (AObjCfgData.FObjMetrologicalLED.FObjLED1[AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED1].FParameterCode == 4)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, 0x04);
                        }

                        if (AObjCfgData.FObjMetrologicalLED.FObjLED2[AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2].FParameterCode == -1)
                        {
                            //255 is set for not applicable items.
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, 0xFF);
                        }
                        else if (AObjCfgData.FObjMetrologicalLED.FObjLED2[AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2].FParameterCode == 2)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, 0x02);
                        }
                        else if (AObjCfgData.FObjMetrologicalLED.FObjLED2[AObjCfgData.FObjMetrologicalLED.FSelectedIndexLED2].FParameterCode == 3)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, 0x03);
                        }

                        // Any non-zero meter constant type is written as 1.
                        if (AObjCfgData.FObjMetrologicalLED.MeterConstantTypeProQ == 0)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, (byte)0);
                        }
                        else
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, (byte)1);
                        }
                          
                        //Write Pulse flashratio for ProQ
                        if (AObjCfgData.FObjMetrologicalLED.PulseconstantFlashProQ>0)
                        {
                            LibraryListOperations.AddFourByteData(lSecTemsparentTariff, AObjCfgData.FObjMetrologicalLED.PulseconstantFlashProQ);
                        }
                        else
                        {
                            LibraryListOperations.AddFourByteData(lSecTemsparentTariff, 0);
                        }
                        //Write Pulse Unit for ProQ

                        if (AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ == 0)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, (byte)0);
                        }
                        else if (AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ == 1)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, (byte)1);
                        }
                        else if (AObjCfgData.FObjMetrologicalLED.FPulseUnitFlashProQ == 2)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, (byte)2);
                        }
                        break;
                    // The default layout has eight bytes of LED words, plus one metering-constant
                    // byte only when FMeteringConstantSupport is set, giving 8 or 9 payload bytes.
                    default:
                        LibraryListOperations.AddFourByteData(lSecTemsparentTariff, GetParameterCodeForLED1(AObjCfgData.FObjMetrologicalLED));
                        LibraryListOperations.AddFourByteData(lSecTemsparentTariff, GetParameterCodeForLED2(AObjCfgData.FObjMetrologicalLED, AObjCfgData));
                        if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FMeteringConstantSupport)
                        {
                            LibraryListOperations.AddOneByteData(lSecTemsparentTariff, (byte)AObjCfgData.FObjMetrologicalLED.FSelectedMeterConstant);
                        }
                        break;
                }
                // Size fields are added only once the payload is complete. First comes the payload
                // byte count (8 or 9 in the default layout), then the fixed value 17, then the
                // section size. The section size is read from the list count at that point, which
                // already includes whatever the two sub-section calls added, so changing this
                // order changes the sizes written.
                LibraryListOperations.AddSubSectionSize(lSecTemsparentTariff, (byte)lSecTemsparentTariff.Count);
                LibraryListOperations.AddSubSectionSize(lSecTemsparentTariff, 17);
                LibraryListOperations.AddSectionSize(lSecTemsparentTariff, (ushort)lSecTemsparentTariff.Count);

                // Index 8 is counted in the finished list after the size fields were added, so it
                // depends on where those helpers place them. Any change to the payload or size
                // layout moves the byte this edit hits. AM100_P needs metering-constant support
                // with constant 1 selected, while AM100_Q needs only
                // FUseMeterConstantInOfflineFile.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)E_DLMSMeterType.AM100_P:
                        if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FMeteringConstantSupport &&
                            AObjCfgData.FObjMetrologicalLED.FSelectedMeterConstant == 1)
                            {
                                lSecTemsparentTariff[8] = 0x30;                                
                            }
                        break;

                    case (int)E_DLMSMeterType.AM100_Q:
                        if (AObjCfgData.FObjMetrologicalLED.FObjOptions.FUseMeterConstantInOfflineFile)
                        {
                            lSecTemsparentTariff[8] = 0x30;
                        }
                        break;
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log("MetrologicalLEDStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
                return lSecTemsparentTariff;
            }
            return lSecTemsparentTariff;
        }

        #endregion
    }
}
