/*
 * Serialises the midnight energy-snapshot settings into one byte section.
 * ConvertConfigurationToTariff writes the section number. SetSnapHeader then adds the parameter
 * selection and SetSnapTime the snapshot time, each appending to the shared SecTariff list, before
 * the section size is added. GetParameterCode turns the selected parameters into a 32-bit mask,
 * either for codes 1 to 32 or, in extended mode, for codes 33 and up. Errors inside each step are
 * logged, and that step's bytes may be missing.
 */
using System;
using System.Collections.Generic;
using EvmeTia.Interface;
using Spark.Extensions;
using ObteVan;
using VelriNex;

namespace EvmeTia.StructureToTar
{
    public class MidnightSnapStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Output buffer created once in the constructor and filled by every step.
        /// ConvertConfigurationToTariff does not clear it, so repeated calls on one instance keep
        /// appending to the same list.
        /// </summary>
        private List<byte> SecTariff;

        public MidnightSnapStructToTar()
        {
            SecTariff = new List<byte>();
        }

        /// <summary>
        /// Sets one bit per selected parameter. In normal mode a code from 1 to 32 sets bit code-1
        /// and larger codes are ignored. With AIsExtendedBitMask equal to 1 only codes above 32
        /// count, and code 33 sets bit 0. For selected codes 1, 3 and 34 the normal mask is 5 and
        /// the extended mask is 2. Unselected entries add nothing, and an empty list gives 0.
        /// </summary>
        private uint GetParameterCode(Cfg_ConfigurationData AObjCfgData, int AIsExtendedBitMask = 0)
        {
            uint result;
            int xOneLineParamCode = 0;
            result = 0;
            try
            {
                for (int i = 0; i < AObjCfgData.FObjEnergySnapData.FObjListParameters.Count; i++)
                {
                    if (AObjCfgData.FObjEnergySnapData.FObjListParameters[i].FIsSelected)
                    {
                        xOneLineParamCode = AObjCfgData.FObjEnergySnapData.FObjListParameters[i].FParameterCode;
                        if (AIsExtendedBitMask == 1)
                        {
                            if (xOneLineParamCode > 32)
                            {
                                int temp = (int)result | (1 << ((xOneLineParamCode - 32) - 1));
                                result = (uint)temp;
                            }
                        }
                        else
                        {
                            if (xOneLineParamCode < 33)
                            {
                                int temp = (int)result | (1 << (xOneLineParamCode - 1));
                                result = (uint)temp;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(" MidnightSnapStructToTar", "GetParameterCode - On Exe: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// When FIsHeaderSupported is false the header is the single byte 0x00; otherwise its
        /// layout depends on the meter type.
        /// </summary>
        private void SetSnapHeader(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                if (AObjCfgData.FObjEnergySnapData.FObjOptions.FIsHeaderSupported)
                {
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)E_DLMSMeterType.AM100_P:
                        case (int)E_DLMSMeterType.AM100_Q:
                        case (int)E_DLMSMeterType.AM200_HP:
                        case (int)E_DLMSMeterType.AM200_QHP:
                            List<byte> lObjTByteSnapHeader = new List<byte>();
                            uint lTmpParameterCode = GetParameterCode(AObjCfgData);
                            uint lNew2B, lNew4B, lOldLOctet, lOldHOctet;
                            // The mask is written as two 16-bit halves, each low byte first, so
                            // the four bytes come out least significant first: mask 0x00012305
                            // gives 05 23 01 00.
                            lOldLOctet = lTmpParameterCode & 0x0000ffff;
                            lOldHOctet = (lTmpParameterCode >> 16) & 0x0000ffff;
                            lNew2B = lOldLOctet;
                            LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)(lNew2B & 0x00ff));
                            LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)(lNew2B >> 8));
                            lNew4B = lOldHOctet;
                            LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)(lNew4B & 0x00ff));
                            LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)(lNew4B >> 8));

                            if (AObjCfgData.FObjEnergySnapData.FObjOptions.FIsHeaderExtendedSupported)
                            {
                                lTmpParameterCode = GetParameterCode(AObjCfgData, 1);
                                // An extended mask above 255 gets the same four-byte form, while
                                // one of 255 or less is written as a single byte. The header is
                                // therefore 4 bytes, or 5 or 8 when the extended header is
                                // supported.
                                if (lTmpParameterCode > 255)
                                {
                                    lOldLOctet = lTmpParameterCode & 0x0000ffff;
                                    lOldHOctet = (lTmpParameterCode >> 16) & 0x0000ffff;
                                    lNew2B = lOldLOctet;
                                    LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)(lNew2B & 0x00ff));
                                    LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)(lNew2B >> 8));
                                    lNew4B = lOldHOctet;
                                    LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)(lNew4B & 0x00ff));
                                    LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)(lNew4B >> 8));
                                }
                                else
                                {
                                    LibraryListOperations.AddOneByteData(lObjTByteSnapHeader, (byte)lTmpParameterCode);
                                }
                            }
                            // The sub-section count is the header length divided by the unit size
                            // stored at index 1 for this section number, using integer division: 8
                            // header bytes and a size of 4 give 2. A zero size throws
                            // DivideByZeroException, which is logged, and the header is then not
                            // appended.
                            int SubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEnergySnapData.FObjSectionInfo.FStructSectionNumber][1];
                            LibraryListOperations.AddSubSectionSize(lObjTByteSnapHeader, (byte)(lObjTByteSnapHeader.Count / SubSecSize));
                            SecTariff.AddRange(lObjTByteSnapHeader);
                            break;
                        // Other meter types get the marker 0x02 and only the low 16 bits of the
                        // normal mask, low byte first, so parameters with codes 17 to 32 are
                        // dropped here.
                        default:
                            LibraryListOperations.AddOneByteData(SecTariff, (byte)0x02);
                            ushort lTmpParaCode = (ushort)GetParameterCode(AObjCfgData);
                            int lLowerByte = (lTmpParaCode & 0x00ff);
                            int lHigherByte = ((lTmpParaCode >> 8) & 0x00FF);
                            LibraryListOperations.AddOneByteData(SecTariff, (byte)lLowerByte);
                            LibraryListOperations.AddOneByteData(SecTariff, (byte)lHigherByte);                            
                            break;
                    }
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(" MidnightSnapStructToTar", "SetSnapHeader - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes 0x01 followed by FSnapTime truncated to one byte when snapshot time is supported;
        /// otherwise it writes only 0x00.
        /// </summary>
        private void SetSnapTime(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                if (AObjCfgData.FObjEnergySnapData.FObjOptions.FIsSnapTimeSupported)
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x01);
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjEnergySnapData.FSnapTime);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MidnightSnapStructToTar", "SetSnapTime - On Exe: " + ex.Message);
            }
        }

        #region IConfigurationToTar Members

        /// <summary>
        /// The steps must run in this order because each one appends to SecTariff. The section size
        /// is computed last from everything appended, and the same list is returned even after a
        /// logged exception.
        /// </summary>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjEnergySnapData.FObjSectionInfo.FStructSectionNumber);
                SetSnapHeader(AObjCfgData);
                SetSnapTime(AObjCfgData);
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                Logger.Log("MidnightSnapStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }
            return SecTariff;
        }

        #endregion
    }
}
