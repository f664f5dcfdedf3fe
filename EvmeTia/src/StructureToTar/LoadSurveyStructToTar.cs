/*
 * Serialises a meter's load survey configuration into one byte section: a section number byte, a
 * header of per-logger counts, bit masks and flags, and then the selected parameter lists, each
 * closed with a size taken from a per-section record-length table. ConvertConfigurationToTariff is
 * the entry point. It resets the shared SecTariff buffer and SecNo, then calls SetLoadSurveyHeader
 * and the parameter-list writers in a fixed order; each writer builds its bytes locally and
 * appends them to SecTariff. The header fields come from counting and bit-mask helpers that read
 * the same logger lists the writers later emit. Unsupported fields are filled with zero bytes so
 * positions stay fixed, and logger 2 and harmonics data are added only for the L1000, L1000E,
 * I210PLUSC and NX meter types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Spark.Extensions;
using ObteVan;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using MeterTypes = ZalviLin.MeterTypes;
using VelriNex.ConfigurationData;
using EvmeTia.StructureToTar;
using EvmeTia.Interface;

namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// Instances carry per-conversion state in SecTariff and SecNo, so two conversions running at
    /// once on one instance would append into the same buffer.
    /// </summary>
    public class LoadSurveyStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Holds 1, the same subsection index from which SetLoadSurveyHeader reads its record
        /// length through a literal.
        /// </summary>
        const int SUBSECTIONID = 1;
        /// <summary>
        /// Output buffer for the section being built. ConvertConfigurationToTariff replaces it with
        /// a new list on each call, and every Set method appends its finished subsection to it, so
        /// those methods only work once that call has started.
        /// </summary>
        List<byte> SecTariff;
        /// <summary>
        /// Section number read from the configuration at the start of each conversion; it selects
        /// the row of FDicSecNodicSSNoSize that gives every subsection's record length.
        /// </summary>
        int SecNo;

        /// <summary>
        /// Function to get number of survey channel selected
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        private int GetNoOfSurveyChannelSelected(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            // Counts the energy parameters of the given logger whose FIsSelected flag is set;
            // SetLoadSurveyHeader writes the result as the survey channel count byte. For a list
            // of selected, unselected, selected the result is 2.
            int lSelect = 0;
            try
            {
                for (int iAddress = 0; iAddress < AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam.Count; iAddress++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[iAddress].FIsSelected)
                    {
                        lSelect++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception while reading the logger's list is logged, and the count reached
                // so far is returned, so the header gets a partial or zero count instead of
                // failing.
                Logger.Log(" LoadSurveyStructToTar", "GetNoOfSurveyChannelSelected - On Exe: " + ex.Message);
                return lSelect;
            }
            return lSelect;
        }

        /// <summary>
        /// Function to get number of instantenous channel selected
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        private int GetNoOfInstChannelSelected(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            // Counts the selected entries in the logger's shared FObjListInstParam list. The
            // header uses this count only when the logger 1 specific instantaneous option is off,
            // which matches SetInstantaneousParameters, the writer that emits this same list.
            int lSelect = 0;
            try
            {
                for (int iAddress = 0; iAddress < AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParam.Count; iAddress++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParam[iAddress].FIsSelected)
                    {
                        lSelect++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The fallback is the same as in the other counting helpers: log the error and
                // return the count so far.
                Logger.Log(" LoadSurveyStructToTar", "GetNoOfSurveyChannelSelected - On Exe: " + ex.Message);
            }
            return lSelect;
        }

        /// <summary>
        /// Function to get number of Indvharmonics Logger 1 channel selected
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        private int GetNoOfIndvharmonicsParamSelected(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            // Counts every selected entry of the logger's harmonics list whatever its
            // FSubsectionNo, so for meter types other than PROTECTIONIEC the header count covers
            // the whole selected list.
            int lSelect = 0;
            try
            {
                for (int iAddress = 0; iAddress < AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger.Count; iAddress++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger[iAddress].FIsSelected)
                    {
                        lSelect++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "GetNoOfIndvharmonicsChannelSelected - On Exe: " + ex.Message);
            }
            return lSelect;
        }

        /// <summary>
        /// For meter type ProQ GetNoOfIndvharmonicsParamSelected
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="ALoggerNo"></param>
        /// <returns></returns>
        private int GetNoOfIndvharmonicsParamSelectedProQ(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            // Counts harmonics entries that are both selected and carry FSubsectionNo 192.
            // SetLoadSurveyHeader uses this instead of the unfiltered count when the meter type is
            // PROTECTIONIEC.
            int lSelect = 0;
            try
            {
                for (int iAddress = 0; iAddress < AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger.Count; iAddress++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger[iAddress].FIsSelected &&
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger[iAddress].FSubsectionNo == 192)
                    {
                        lSelect++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "GetNoOfIndvharmonicsChannelSelected - On Exe: " + ex.Message);
            }
            return lSelect;
        }

        /// <summary>
        /// Function to get number of inter harmonics parameters selected
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="ALoggerNo"></param>
        /// <returns></returns>
        private int GetNoOfInterharmonicsParamSelected(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            // Reads the same harmonics list as the individual-harmonics counters but counts only
            // selected entries with FSubsectionNo 960. An entry has one FSubsectionNo, so it is
            // counted by at most one of the two filtered helpers. The header writes this as the
            // interharmonics count for PROTECTIONIEC meters.
            int lSelect = 0;
            try
            {
                for (int iAddress = 0; iAddress < AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger.Count; iAddress++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger[iAddress].FIsSelected &&
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger[iAddress].FSubsectionNo == 960)
                    {
                        lSelect++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "GetNoOfIndvharmonicsChannelSelected - On Exe: " + ex.Message);
            }
            return lSelect;
        }

        /// <summary>
        /// Function to get number of NonElec Parameters selected
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        private int GetNoOfNonElecParametersSelected(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            // Counts the selected entries of the logger's non-electrical list, which
            // ConvertConfigurationToTariff later emits through one of the logger-wise writers.
            int lSelect = 0;
            try
            {
                for (int iAddress = 0; iAddress < AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListNonElecParamLogger.Count; iAddress++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListNonElecParamLogger[iAddress].FIsSelected)
                    {
                        lSelect++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "GetNoOfNonElecParametersSelected - On Exe: " + ex.Message);
            }
            return lSelect;
        }

        /// <summary>
        /// Function to get number of instantenous channel selected
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        private int GetNoOfInstChannelLoggerWiseSelected(Cfg_ConfigurationData AObjCfgData, int ALoggerNo)
        {
            // Counts the selected entries of the logger-specific instantaneous list
            // FObjListInstParamLogger. The header uses this count when the per-logger
            // instantaneous option is supported.
            int lSelect = 0;
            try
            {
                for (int iAddress = 0; iAddress < AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParamLogger.Count; iAddress++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParamLogger[iAddress].FIsSelected)
                    {
                        lSelect++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "GetNoOfInstChannelLoggerWiseSelected - On Exe: " + ex.Message);
            }
            return lSelect;
        }

        /// <summary>
        /// Function to get bit mask of selected survey channels
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        private uint GetSelectedSurveyBitMask(Cfg_ConfigurationData AObjCfgData, int ALoggerNo, int AIsExtendedBitMask = 0)
        {
            // Builds a 32-bit mask from the parameter codes of the selected energy parameters.
            // With AIsExtendedBitMask 0, a code c from 1 to 32 sets bit c-1; with 1, codes above
            // 32 set bit c-33, so each code lands in exactly one of the two masks. Example:
            // selected codes 1, 3 and 34 give a normal mask of 5 and an extended mask of 2.
            int lSelect = 0;
            long lBitMask;
            uint lCombinedBitMask = 0;
            uint lResultBitMask = 0;
            lSelect = 0;
            lCombinedBitMask = 0;
            try
            {
                for (int iAddress = 0; iAddress < AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam.Count; iAddress++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[iAddress].FIsSelected)
                    {
                        lSelect = AObjCfgData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[iAddress].FParameterCode;
                        if (AIsExtendedBitMask == 1)
                        {
                            if (lSelect > 32)
                            {
                                // The shift is done on a long and then truncated to uint, so only
                                // bits 0 to 31 survive and the extended mask covers codes 33 to
                                // 64.
                                lBitMask = 1L << (lSelect - 32 - 1);
                                lCombinedBitMask = (uint)(lCombinedBitMask | lBitMask);
                            }
                        }
                        else
                        {
                            if (lSelect < 33)
                            {
                                lBitMask = 1L << (lSelect - 1);
                                lCombinedBitMask = (uint)(lCombinedBitMask | lBitMask);
                            }
                        }
                    }
                }
                // The mask is copied into the result only after the whole loop finishes. An
                // exception part way through therefore returns 0, not a partial mask, unlike the
                // counting helpers.
                lResultBitMask = lCombinedBitMask;
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "GetNoOfSurveyChannelSelected - On Exe: " + ex.Message);
            }
            return lResultBitMask;
        }

        /// <summary>
        /// Set DB setting into tariff
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SetLoadSurveyHeader(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The header is built in a local list and appended to SecTariff only at the end.
                // The catch logs and rethrows, so a failure here aborts the whole conversion
                // instead of dropping a subsection.
                List<byte> lLoadSurveyHeader = new List<byte>();
                int RecLen = 0;
                uint lCombinedBitMask = 0;

                #region SIP
                // The logger 1 block has six fields: SIP, survey channel count, instantaneous
                // count, non-electrical count, sampling period and energy mask, 9 bytes in total.
                // An unsupported field is written as zero of the same width so later offsets do
                // not move.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderSIPSupported)
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue);
                }
                else //if not support.
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                }
                #endregion

                #region SurveyChannel
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSurveyChannelSupported)
                {
                    // Each count is cast to byte, so more than 255 selected entries keep only the
                    // low 8 bits; the same holds for every count byte in this header.
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfSurveyChannelSelected(AObjCfgData, 1));
                }
                else //if not support.
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                }
                #endregion

                #region Total Size of Instantaneous channels
                // The logger 1 specific list takes priority over the shared instantaneous list.
                // ConvertConfigurationToTariff uses the same precedence when it emits the list, so
                // this count describes the records that follow.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupportedLogger1)
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfInstChannelLoggerWiseSelected(AObjCfgData, 1));
                }
                else if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupported)
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfInstChannelSelected(AObjCfgData, 1));
                }
                else //if not support.
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                }
                #endregion

                #region NonElecParameters
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsNEparamSupported)
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfNonElecParametersSelected(AObjCfgData, 1));
                }
                else //if not support.
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                }
                #endregion

                #region SSP Param
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSSPparamSupported)
                {
                    // Only the low 8 bits of the logger 1 sampling period reach the header.
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FSurveySamplingPeriod);
                }
                else //if not support.
                {
                    LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                }
                #endregion

                #region Security Specific
                // Four bytes holding the mask of the selected energy codes 1 to 32 for logger 1.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsEnergyBitMaskInHeaderSupported)
                {
                    lCombinedBitMask = GetSelectedSurveyBitMask(AObjCfgData, 1, 0);
                    LibraryListOperations.AddFourByteData(lLoadSurveyHeader, lCombinedBitMask);
                }
                else //if not support.
                {
                    LibraryListOperations.AddFourByteData(lLoadSurveyHeader,0);
                }
                #endregion

                #region Logger 2 Specific
                // Only these four meter types get the logger 2 block and the later optional
                // fields; any other type ends the header after the 9 logger 1 bytes.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)MeterTypes.L1000:
                    case (int)MeterTypes.L1000E:
                    case (int)MeterTypes.I210PLUSC:
                    case (int)MeterTypes.NX:
                        #region SIP
                        // The logger 2 fields repeat the logger 1 block in the same order and
                        // widths. Most of them also require a logger 2 entry to exist and write
                        // zero when it does not.
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderSIPSupported && (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2)))
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FSIPSelValue);
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                        }

                        #endregion

                        #region SurveyChannel
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSurveyChannelSupported && (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2)))
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfSurveyChannelSelected(AObjCfgData, 2));
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                        }
                        #endregion

                        #region Total Size of Instantaneous channels

                        // Only the option flag is checked here. If logger 2 has no entry, the
                        // count helper's catch logs the error and a 0 byte is written.
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupportedLogger2)
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfInstChannelLoggerWiseSelected(AObjCfgData, 2));
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                        }
                        #endregion

                        #region NonElecParameters
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsNEparamSupportedLogger2)
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfNonElecParametersSelected(AObjCfgData, 2));
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                        }
                        #endregion

                        #region SSP Param
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSSPparamSupported && (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2)))
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FSurveySamplingPeriod);
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                        }
                        #endregion

                        #region Security Specific
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsEnergyBitMaskInHeaderSupported && (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2)))
                        {
                            lCombinedBitMask = GetSelectedSurveyBitMask(AObjCfgData, 2, 0);
                            LibraryListOperations.AddFourByteData(lLoadSurveyHeader, lCombinedBitMask);
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddFourByteData(lLoadSurveyHeader,0);
                        }
                        #endregion

                        #region Individual Logger Control
                        // One byte of LoggerControl flags. Each logger that is not disabled sets
                        // its enable flag, and cumulative energy logging is flagged per logger
                        // when both the option and that logger's setting are on. The logger 1
                        // entry is read directly here, so it must be present.
                        uint lLoggerCntrl = 0x00;
                        if (!AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger)
                        {
                            lLoggerCntrl = (uint)(lLoggerCntrl | (uint)LoggerControl.Log1Enable);
                        }
                        if ((AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2)) && (!AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FIsDisableLogger))
                        {
                            lLoggerCntrl = (uint)(lLoggerCntrl | (uint)LoggerControl.Log2Enable);
                        }
                        // The logger 2 entry is read without a ContainsKey check when this option
                        // is set, so the option implies that a logger 2 entry exists.
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2 && AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FIsLogCumulativeEnergy)
                        {
                            lLoggerCntrl = (uint)(lLoggerCntrl | (uint)LoggerControl.IsLogCumulativeEnergy);
                        }
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger1 && AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FIsLogCumulativeEnergy)
                        {
                            lLoggerCntrl = (uint)(lLoggerCntrl | (uint)LoggerControl.IsLogCumulativeEnergyLoggerOne);
                        }
                        LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)lLoggerCntrl);
                        #endregion

                        #region IndvHarmonics and InterHarmonics
                        // Two individual-harmonics count bytes follow, logger 1 then logger 2.
                        // PROTECTIONIEC meters count only entries with FSubsectionNo 192; other
                        // types count every selected entry.
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger1)
                        {
                            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.PROTECTIONIEC)
                            {
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfIndvharmonicsParamSelectedProQ(AObjCfgData, 1));
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfIndvharmonicsParamSelected(AObjCfgData, 1));
                            }
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                        }

                        if ((AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger2) && (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2)))
                        {
                            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.PROTECTIONIEC)
                            {
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfIndvharmonicsParamSelectedProQ(AObjCfgData, 2));
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfIndvharmonicsParamSelected(AObjCfgData, 2));
                            }
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                        }

                        // The interharmonics counts, logger 1 then logger 2, are written only for
                        // PROTECTIONIEC. Other types get no bytes here at all, not zeros.
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.PROTECTIONIEC)
                        {
                            if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger1)
                            {
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfInterharmonicsParamSelected(AObjCfgData, 1));
                            }
                            else //if not support.
                            {
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                            }

                            if ((AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger2) && (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2)))
                            {
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)GetNoOfInterharmonicsParamSelected(AObjCfgData, 2));
                            }
                            else //if not support.
                            {
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader, 0);
                            }
                        }
                        #endregion

                        #region Extended Bit Mask
                        // The extended block is 10 bytes: two zero bytes, then the logger 1 and
                        // logger 2 masks for codes 33 to 64. Any exception while building the
                        // logger 2 mask is caught inside GetSelectedSurveyBitMask and yields 0.
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsExtendedEnergyBitMaskSupported)
                        {
                            LibraryListOperations.AddTwoByteData(lLoadSurveyHeader, (ushort)0);
                            lCombinedBitMask = GetSelectedSurveyBitMask(AObjCfgData, 1, 1);
                            LibraryListOperations.AddFourByteData(lLoadSurveyHeader, lCombinedBitMask);
                            lCombinedBitMask = GetSelectedSurveyBitMask(AObjCfgData, 2, 1);
                            LibraryListOperations.AddFourByteData(lLoadSurveyHeader, lCombinedBitMask);
                        }
                        #endregion

                        #region Data Compression
                        if ((AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionSupported))
                        {
                            // For I210PLUSC and L1000E, 10 zero bytes (2 + 4 + 4) come before the
                            // compression method byte; the other two types in this branch write
                            // only the method byte.
                            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                            {
                                case (int)MeterTypes.I210PLUSC:
                                case (int)MeterTypes.L1000E:
                                    LibraryListOperations.AddTwoByteData(lLoadSurveyHeader, (ushort)0);
                                    LibraryListOperations.AddFourByteData(lLoadSurveyHeader,0);
                                    LibraryListOperations.AddFourByteData(lLoadSurveyHeader,0);
                                    break;
                            }
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)AObjCfgData.FObjLoadSurveyData.FDataCompressionMethod);
                        }

                        // Backend-only compression adds 11 zero bytes in a 2, 4, 4, 1 shape. It
                        // does not depend on the compression flag above, so if both flags are set
                        // both blocks are written.
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionAtBackendOnly)
                        {
                            LibraryListOperations.AddTwoByteData(lLoadSurveyHeader, (ushort)0);
                            LibraryListOperations.AddFourByteData(lLoadSurveyHeader,0);
                            LibraryListOperations.AddFourByteData(lLoadSurveyHeader,0);
                            LibraryListOperations.AddOneByteData(lLoadSurveyHeader, (byte)0);
                        }
                        #endregion

                        // Parameter days for PROTECTIONIEC. With the logger 1 option, 9 zero bytes
                        // come first and then the logger 1 day value as two bytes; with the logger
                        // 2 option, its two-byte day follows. Each day value is converted to
                        // double to pass it to AddTwoByteData.
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.PROTECTIONIEC)
                        {
                            if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger1)
                            {
                                LibraryListOperations.AddFourByteData(lLoadSurveyHeader,0);
                                LibraryListOperations.AddFourByteData(lLoadSurveyHeader,0);
                                LibraryListOperations.AddOneByteData(lLoadSurveyHeader,0);
                                LibraryListOperations.AddTwoByteData(lLoadSurveyHeader, Convert.ToDouble(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FLoggerParameterDay));

                            }
                            if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger2)
                            {
                                LibraryListOperations.AddTwoByteData(lLoadSurveyHeader, Convert.ToDouble(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FLoggerParameterDay));

                            }

                        }
                        
                        break;
                }
                #endregion
                
                // The header's record length is the table entry for this section and subsection 1,
                // and the size byte is the number of whole records. Example: a 21-byte header (9
                // logger 1, 9 logger 2, 1 control, 2 harmonics counts) with record length 21 gives
                // 1. Integer division drops any remainder, and a record length of zero throws.
                RecLen = AObjCfgData.FDicSecNodicSSNoSize[SecNo][1];
                LibraryListOperations.AddSubSectionSize(lLoadSurveyHeader, (byte)(lLoadSurveyHeader.Count / RecLen));
                SecTariff.AddRange(lLoadSurveyHeader);

            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "SetLoadSurveyHeader - On Exe: " + ex.Message);
                throw;
            }
            return;
        }

        /// <summary>
        /// Set instantaneous parameter and SSP into tariff
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SetInstantaneousParameters(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Writes the parameter code of each selected entry in logger 1's shared
                // instantaneous list as two bytes, in list order, then the record count using
                // subsection 2's record length. Example: three selected codes with record length 2
                // give 6 bytes and a count of 3.
                List<byte> lParameterBytes = new List<byte>();
                int RecLen = 0;

                for (int ObjInstParam = 0; ObjInstParam < AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam.Count; ObjInstParam++)
                {
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[ObjInstParam].FIsSelected)
                    {
                        LibraryListOperations.AddTwoByteData(lParameterBytes, (ushort)AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[ObjInstParam].FParameterCode);
                    }
                }
                RecLen = AObjCfgData.FDicSecNodicSSNoSize[SecNo][2];

                LibraryListOperations.AddSubSectionSize(lParameterBytes, (byte)(lParameterBytes.Count / RecLen));
                SecTariff.AddRange(lParameterBytes);
            }
            catch (System.Exception ex)
            {
                // Unlike the header, errors here are logged and swallowed. The local bytes are
                // discarded, so this subsection is simply absent from the section and the
                // conversion goes on.
                Logger.Log(" LoadSurveyStructToTar", "SetInstantaneousParameters - On Exe: " + ex.Message);
            }
            return;
        }

        /// <summary>
        /// Set instantaneous parameter of logger wise into tariff
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SetInstantaneousParametersLoggerWise(Cfg_ConfigurationData AObjCfgData, List<ConfigurationData.InstParamGlobalRecord> AInstParamList, int ASUBSECNO)
        {
            try
            {
                List<byte> lParameterBytes = new List<byte>();
                // The record length comes from the caller's subsection number, so this one writer
                // serves the logger 1 and logger 2 instantaneous and non-electrical lists.
                int lRecLen = AObjCfgData.FDicSecNodicSSNoSize[SecNo][ASUBSECNO];

                for (int ObjInstParam = 0; ObjInstParam < AInstParamList.Count; ObjInstParam++)
                {
                    if (AInstParamList[ObjInstParam].FIsSelected)
                    {
                        LibraryListOperations.AddTwoByteData(lParameterBytes, (ushort)AInstParamList[ObjInstParam].FParameterCode);
                        // After the two code bytes are added, the byte lRecLen positions from the
                        // end is overwritten with the entry's FInstantTypeValue; with a record
                        // length of 2 that is the first of the two bytes just written. A record
                        // length above 2 makes the first index negative, which throws and drops
                        // this subsection through the catch.
                        lParameterBytes[lParameterBytes.Count - lRecLen] = (byte)AInstParamList[ObjInstParam].FInstantTypeValue;
                    }
                }

                LibraryListOperations.AddSubSectionSize(lParameterBytes, (byte)(lParameterBytes.Count / lRecLen));
                SecTariff.AddRange(lParameterBytes);
            }
            catch (System.Exception ex)
            {
                // As in SetInstantaneousParameters, a failure is logged and leaves this subsection
                // out of the section.
                Logger.Log(" LoadSurveyStructToTar", "SetInstantaneousParameters - On Exe: " + ex.Message);
            }
            return;
        }

        /// <summary>
        /// Set instantaneous parameter of logger wise into tariff For ProQ meter
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SetInstantaneousParametersLoggerWiseProQ(Cfg_ConfigurationData AObjCfgData, List<ConfigurationData.InstParamGlobalRecord> AInstParamList, int ASUBSECNO)
        {
            try
            {
                // The layout is the same as SetInstantaneousParametersLoggerWise, but the type
                // byte does not come from the entry. It is THDN when the parameter code equals the
                // THDN code and INSTANTMAX for every other code.
                List<byte> lParameterBytes = new List<byte>();
                int lRecLen = AObjCfgData.FDicSecNodicSSNoSize[SecNo][ASUBSECNO];

                for (int ObjInstParam = 0; ObjInstParam < AInstParamList.Count; ObjInstParam++)
                {
                    if (AInstParamList[ObjInstParam].FIsSelected)
                    {
                        LibraryListOperations.AddTwoByteData(lParameterBytes, (ushort)AInstParamList[ObjInstParam].FParameterCode);
                        if (AInstParamList[ObjInstParam].FParameterCode == (int)ModbusNkeu.InstParam.THDN)
                        {
                            lParameterBytes[lParameterBytes.Count - lRecLen] = (byte)InstParam.THDN; 
                        }
                        else
                        {
                            lParameterBytes[lParameterBytes.Count - lRecLen] = (byte)InstParam.INSTANTMAX;
                        }
                    }
                }

                LibraryListOperations.AddSubSectionSize(lParameterBytes, (byte)(lParameterBytes.Count / lRecLen));
                SecTariff.AddRange(lParameterBytes);
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "SetInstantaneousParameters - On Exe: " + ex.Message);
            }
            return;
        }


        /// <summary>
        /// Set indvidual harmonics parameter of logger wise into tariff
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SetIndvHarmonicsParameters(Cfg_ConfigurationData AObjCfgData, List<ConfigurationData.InstParamGlobalRecord> AInstParamList, int ASUBSECNO)
        {
            try
            {
                // Only selected entries whose FSubsectionNo equals INDIVIDUALMAX are written. Each
                // record starts as the two-byte result of AddNibbles over the parameter code and
                // instant type, then the byte lRecLen from the end is replaced by the harmonic
                // number, with the same record-length limit as the logger-wise writer.
                List<byte> lParameterBytes = new List<byte>();
                int lRecLen = AObjCfgData.FDicSecNodicSSNoSize[SecNo][ASUBSECNO];
                for (int ObjInstParam = 0; ObjInstParam < AInstParamList.Count; ObjInstParam++)
                {
                    if (AInstParamList[ObjInstParam].FIsSelected && AInstParamList[ObjInstParam].FSubsectionNo == (int)BillingResetDataLength.INDIVIDUALMAX)
                    {
                        LibraryListOperations.AddTwoByteData(lParameterBytes, (ushort)LibraryListOperations.AddNibbles((byte)AInstParamList[ObjInstParam].FParameterCode, (byte)AInstParamList[ObjInstParam].FInstantTypeValue));
                        lParameterBytes[lParameterBytes.Count - lRecLen] = (byte)AInstParamList[ObjInstParam].FHarmonicNo;
                    }
                }

                LibraryListOperations.AddSubSectionSize(lParameterBytes, (byte)(lParameterBytes.Count / lRecLen));
                SecTariff.AddRange(lParameterBytes);
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "SetInstantaneousParameters - On Exe: " + ex.Message);
            }
            return;
        }

        /// <summary>
        /// Set inter harmonics parameter of logger wise into tariff
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SetInterHarmonicsParameters(Cfg_ConfigurationData AObjCfgData, List<ConfigurationData.InstParamGlobalRecord> AInstParamList, int ASUBSECNO)
        {
            try
            {
                // This matches SetIndvHarmonicsParameters except that entries are chosen by
                // FSubsectionNo equal to INTERHARMONICSMAX, so both writers can take the same
                // harmonics list and split it between them.
                List<byte> lParameterBytes = new List<byte>();
                int lRecLen = AObjCfgData.FDicSecNodicSSNoSize[SecNo][ASUBSECNO];
                for (int ObjInstParam = 0; ObjInstParam < AInstParamList.Count; ObjInstParam++)
                {
                    if (AInstParamList[ObjInstParam].FIsSelected && AInstParamList[ObjInstParam].FSubsectionNo == (int)BillingResetDataLength.INTERHARMONICSMAX)
                    {
                        LibraryListOperations.AddTwoByteData(lParameterBytes, (ushort)LibraryListOperations.AddNibbles((byte)AInstParamList[ObjInstParam].FParameterCode, (byte)AInstParamList[ObjInstParam].FInstantTypeValue));
                        lParameterBytes[lParameterBytes.Count - lRecLen] = (byte)AInstParamList[ObjInstParam].FHarmonicNo;
                    }
                }

                LibraryListOperations.AddSubSectionSize(lParameterBytes, (byte)(lParameterBytes.Count / lRecLen));
                SecTariff.AddRange(lParameterBytes);
            }
            catch (System.Exception ex)
            {
                Logger.Log(" LoadSurveyStructToTar", "SetInstantaneousParameters - On Exe: " + ex.Message);
            }
            return;
        }

        #region IConfigurationToTar Member

        /// <summary>
        /// Convrt the load survey data into tariff format
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <returns></returns>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            // A new buffer is created on every call, so a list returned earlier is not changed by
            // later conversions; every writer below appends to this field.
            SecTariff = new List<byte>();
            try
            {
                SecNo = -1;
                // SecNo must be set before any writer runs, because each writer reads its record
                // length from FDicSecNodicSSNoSize[SecNo]. It is then written as the first byte,
                // truncated to 8 bits.
                SecNo = AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber;

                LibraryListOperations.AddOneByteData(SecTariff, (byte)SecNo);
                // The header comes first so its counts come before the lists they describe.
                SetLoadSurveyHeader(AObjCfgData);

                // The logger 1 list is checked before the shared instantaneous list here, in the
                // same order as the header, so counts and lists come from the same source.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupportedLogger1)
                {
                    SetInstantaneousParametersLoggerWise(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger, (int)LoadSurveyResetDataLength.INSTLOGGER1);
                }
                else if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupported)
                {
                    SetInstantaneousParameters(AObjCfgData);
                }
                else //if not support.
                {
                    // When neither instantaneous option is set, one zero byte stands in for the
                    // subsection so the later subsections stay in place.
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }

                // For PROTECTIONIEC the logger 1 non-electrical list goes through the ProQ writer,
                // which sets the type byte from the parameter code; other types use the generic
                // logger-wise writer.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsNEparamSupported)
                {
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.PROTECTIONIEC)
                    {
                        SetInstantaneousParametersLoggerWiseProQ(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger, (int)LoadSurveyResetDataLength.NONELEC);
                    }
                    else
                    {
                        SetInstantaneousParametersLoggerWise(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger, (int)LoadSurveyResetDataLength.NONELEC);
                    }
                }
                else //if not support.
                {
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }

                // Logger 2 and harmonics subsections are emitted only for the same four meter
                // types that got the logger 2 header block, in the same order as their counts
                // appear in the header.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)MeterTypes.L1000:
                    case (int)MeterTypes.L1000E:
                    case (int)MeterTypes.I210PLUSC:
                    case (int)MeterTypes.NX:
                        #region INSTANTANEOUS LOGGER 2
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupportedLogger2)
                        {
                            SetInstantaneousParametersLoggerWise(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, (int)LoadSurveyResetDataLength.INSTLOGGER2);
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, 0);
                        }
                        #endregion
                        #region NONELECTRICAL LOGGER 2
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsNEparamSupportedLogger2)
                        {
                            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.PROTECTIONIEC)
                            {
                                SetInstantaneousParametersLoggerWiseProQ(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger, (int)LoadSurveyResetDataLength.NONELECLOGGER2);
                            }
                            else
                            {
                                SetInstantaneousParametersLoggerWise(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger, (int)LoadSurveyResetDataLength.NONELECLOGGER2);
                            }
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, 0);
                        }
                        #endregion
                        #region INDVHARMONICS LOGGER1
                        // Each harmonics writer filters the list itself, so the full list is
                        // passed and only entries of the matching subsection kind are emitted.
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger1)
                        {
                            SetIndvHarmonicsParameters(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger, (int)LoadSurveyResetDataLength.INDVLOGGER1);
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, 0);
                        }
                        #endregion

                        #region INDVHARMONICS LOGGER2
                        if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger2)
                        { 
                            SetIndvHarmonicsParameters(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, (int)LoadSurveyResetDataLength.INDVLOGGER2);
                        }
                        else //if not support.
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, 0);
                        }
                        #endregion
                        #region INTERHARMONICS
                        // Interharmonics subsections are written only for PROTECTIONIEC, the only
                        // type whose header carries their counts.
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.PROTECTIONIEC)
                        {
                            if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger1)
                            {
                                SetInterHarmonicsParameters(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger, (int)LoadSurveyResetDataLength.INTERLOGGER1);
                            }
                            else //if not support.
                            {
                                LibraryListOperations.AddOneByteData(SecTariff, 0);
                            }

                            if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger2)
                            {
                                SetInterHarmonicsParameters(AObjCfgData, AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, (int)LoadSurveyResetDataLength.INTERLOGGER2);
                            }
                            else //if not support.
                            {
                                LibraryListOperations.AddOneByteData(SecTariff, 0);
                            }
                        }
                        #endregion
                        break;
                }

                // The section size is the total byte count so far, including the section number
                // byte and every subsection, cast to ushort so it wraps above 65535.
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (System.Exception ex)
            {
                // No partial section is returned in this case, although the field keeps whatever
                // was appended before the failure until the next call replaces it.
                Logger.Log(" LoadSurveyStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
                throw;
            }
            // On an exception the error is logged and passed on to the caller.
            return SecTariff;
        }
        #endregion
    }
}
