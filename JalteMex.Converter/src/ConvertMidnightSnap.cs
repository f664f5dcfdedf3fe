/*
 * Decodes a midnight energy snapshot tariff section from raw bytes into the configuration object
 * passed in. ConvertTariff marks the section as visited, splits the bytes into keyed subsections,
 * and hands each one to ExtractSubSectionData. The parameter subsection yields a bit mask that
 * GetParameterValueByCode applies to the selection flag of each parameter in the snapshot list.
 * When the extended header is supported, a second mask covers parameter codes above 32. The snap
 * time subsection stores one byte, which is zeroed for some meter types. Each method logs
 * exceptions instead of rethrowing them.
 */
using System.Collections.Generic;
using VelriNex;
using ObteVan;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Spark.Extensions;

namespace JalteMex.Converter
{
    /// <summary>
    /// Holds no state of its own; all results are written into the Cfg_ConfigurationData argument.
    /// </summary>
    public class ConvertMidnightSnap : IConvertTariff
    {
        /// <summary>
        /// Update the configuration via parameter code
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="AParamCode"></param>
        private void GetParameterValueByCode(Cfg_ConfigurationData AObjCfgData, long AParamCode, int AIsExtendedBitMask = 0)
        {
            try
            {
                int lTempParamCode = 0;

                // Code n up to 32 reads bit n-1 of the common mask, so code 3 reads bit 2. In
                // extended mode, code n above 32 reads bit n-33, so code 34 reads bit 1.
                for (int lCount = 0; lCount < AObjCfgData.FObjEnergySnapData.FObjListParameters.Count; lCount++)
                {
                    lTempParamCode = AObjCfgData.FObjEnergySnapData.FObjListParameters[lCount].FParameterCode;

                    //Header Extended need to be loaded
                    if (AIsExtendedBitMask == 1)
                    {
                        // Extended mode leaves codes of 32 and below alone, so they keep the
                        // selection set by the common pass.
                        if (lTempParamCode > 32)
                        {
                            AObjCfgData.FObjEnergySnapData.FObjListParameters[lCount].FIsSelected =
                                ((AParamCode >> (lTempParamCode - 32 - 1)) & 1L) == 1L;
                        }
                        // Without this continue, the common branch would overwrite earlier flags
                        // with bits of the extended mask.
                        continue;
                    }

                    //Common Header
                    if (lTempParamCode <= 32)
                    {
                        AObjCfgData.FObjEnergySnapData.FObjListParameters[lCount].FIsSelected = 
                            ((AParamCode >> (lTempParamCode - 1)) & 1L) == 1L;
                    }
                }
            }
            catch (Exception lEx)
            {
                // An exception part way through leaves earlier parameters updated and later ones
                // unchanged.
                Logger.Log("ConvertMidnightSnap", "GetParameterValueByCode - On Exe: " + lEx.Message);
            }
        } //GetParameterValueByCode

        /// <summary>
        /// Group the config data
        /// </summary>
        /// <param name="ValueDataArray"></param>
        /// <param name="AObjCfgData"></param>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                switch (Akey)
                {
                    case (int)SEMMasterTariff.SnapShotSubSection.Parameter:
                        {
                            // An empty subsection changes nothing.
                            if (ValueDataArray.Count == 0) return;

                            // The hex strings are parsed into ulong values, which are then
                            // flattened into one byte array.
                            byte[] lByteArray = LibraryBitsNBytes.UInt64CollectionToByteArray(
                                LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                            
                            long lParamCode = 0;

                            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    {
                                        // For meter types 1 to 4, the first four bytes are
                                        // reversed before ReadLongDataType reads the mask, which
                                        // flips their stored order.
                                        byte[] lLocalByte = new byte[4];

                                        Array.Copy(lByteArray, lLocalByte, 4);
                                        lLocalByte = lLocalByte.Reverse().ToArray();
                                        lParamCode = LibraryListOperations.ReadLongDataType(lLocalByte, 0);
                                        break;
                                    }

                                default:
                                    {
                                        // Other meter types use two bytes, low byte first. Bytes
                                        // 0x05, 0x01 give 0x0105 = 261, setting bits 0, 2 and 8
                                        // and so selecting codes 1, 3 and 9.
                                        lParamCode = (uint)(lByteArray[1] << 8 | lByteArray[0]);
                                        break;
                                    }
                            }

                            // The common mask is applied first, so the extended pass below only
                            // touches codes above 32.
                            GetParameterValueByCode(AObjCfgData, lParamCode);

                            if (AObjCfgData.FObjEnergySnapData.FObjOptions.FIsHeaderExtendedSupported)
                            {
                                // With more than five bytes, bytes 4 to 7 form the extended mask
                                // in the same reversed way. Otherwise the single byte at index 4
                                // is used, and its bit 0 maps to code 33.
                                if (lByteArray.Length > 5)
                                {
                                    byte[] lLocalByte = new byte[4];

                                    Array.Copy(lByteArray, 4,
                                                lLocalByte, 0, 4);
                                    lLocalByte = lLocalByte.Reverse().ToArray();
                                    lParamCode = LibraryListOperations.ReadLongDataType(lLocalByte, 0);
                                }
                                else
                                {
                                    lParamCode = lByteArray[4];
                                }

                                GetParameterValueByCode(AObjCfgData, lParamCode, 1);
                            }
                            break;
                        }

                    case (int)SEMMasterTariff.SnapShotSubSection.SnapTime: //Snap Time
                        {
                            if (ValueDataArray.Count == 0) return;

                            Collection<ulong> lTempByteArray = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);

                            // Only the low byte of the first value is kept, so 0x1A3 becomes 0xA3
                            // = 163.
                            AObjCfgData.FObjEnergySnapData.FSnapTime = (int)(byte)lTempByteArray[0];

                            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                            {
                                case 1:
                                case 4:
                                    {
                                        // For meter types 1 and 4, the snap time survives only
                                        // when FFamilyTypeID is 2. Other meter types keep the byte
                                        // as read.
                                        if (AObjCfgData.FObjHeaderData.FFamilyTypeID != 2)
                                        {
                                            AObjCfgData.FObjEnergySnapData.FSnapTime = 0;
                                        }
                                        break;
                                    }
                            }

                            break;
                        }
                }
            }
            catch (Exception lEx)
            {
                Logger.Log("ConvertMidnightSnap", " ExtractSubSectionData - On Exe: " + lEx.Message);
            }
        } //ExtractSubSectionData

        #region == IConvertTariff region ==

        /// <summary>
        /// IConvertTariff Method Decl.
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="AObjCfgData"></param>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The flag is set before parsing, so it stays true even if parsing fails.
                AObjCfgData.FObjEnergySnapData.FObjSectionInfo.FIsVisited = true;

                // Subsections are read from offset 0, using the section and subsection sizes in
                // FDicSecNodicSSNoSize.
                var lLstKeyVal = LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize);

                foreach (KeyValuePair<int, Collection<string>> lItemKeyVal in lLstKeyVal)
                {
                    // Keys matching neither subsection case fall through the switch and are
                    // ignored.
                    ExtractSubSectionData(lItemKeyVal.Key, lItemKeyVal.Value, AObjCfgData);
                }
            }
            catch (Exception lEx)
            {
                // After an exception, any subsections already processed keep their changes.
                Logger.Log("ConvertMidnightSnap", "ConvertTariff - On Exe: " + lEx.Message);
            }
        } //ConvertTariff

        #endregion
    } //ConvertMidnightSnap
} //JalteMex.Converter
