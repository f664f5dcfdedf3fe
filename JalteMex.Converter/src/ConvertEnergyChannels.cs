/*
 * Decodes the energy-channel section of a tariff byte image into selection flags and option names
 * on the shared configuration object. ConvertTariff splits the bytes into numbered subsections and
 * passes each one to ExtractSubSectionData. That method picks a loader by subsection number:
 * channel records, quadrant descriptions, billing bitmasks, limits, instantaneous parameters or
 * MDC settings. The loaders write straight into AObjCfgData.FObjEnergyData and read option flags
 * from it, and those flags decide which bytes get read. Most methods catch and log their own
 * exceptions, so a failing subsection keeps the writes made before the fault and the next
 * subsections still run.
 */
using VelriNex;
using PririNo;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace JalteMex.Converter
{
    /// <summary>
    /// Has no fields, so one instance can convert any number of configurations.
    /// </summary>
    public class ConvertEnergyChannels : IConvertTariff
    {
        /// <summary>
        /// Because this is an explicit interface implementation, it can only be called through an
        /// IConvertTariff reference.
        /// </summary>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Visited is set before parsing, so the section counts as visited even if
                // extraction throws.
                AObjCfgData.FObjEnergyData.FObjSectionInfo.FIsVisited = true;
                // Only LoadMDCConfigurationData sets this flag back to true, so a tariff without a
                // non-empty subsection 7 ends up with MDC unconfigured.
                AObjCfgData.FObjEnergyData.FObjOptions.FIsMDCConfigured = false;
                // The splitter uses the section's subsection-size table and returns pairs of
                // subsection number and hex-string data. An exception here skips all remaining
                // subsections, but a failure inside one subsection is caught below it and the loop
                // goes on.
                foreach (KeyValuePair<int, Collection<string>> LObjDicElement in LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1))
                {
                    ExtractSubSectionData(LObjDicElement.Key, LObjDicElement.Value, AObjCfgData);
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyChannels", "ConvertTariff - On Exe: " + LEx.Message);
            }
        }

        /// <summary>
        /// Treats AParamCode as a bitmask in which bit n-1 selects the billing parameter with code
        /// n. The normal call covers codes 1–32, and the extended call (AIsExtendedBitMask = 1)
        /// covers codes 33 and up from a second word. Entries outside the active range keep their
        /// previous selection.
        /// </summary>
        private void GetParameterValueByCode(Cfg_ConfigurationData AObjCfgData, Int64 AParamCode, int AIsExtendedBitMask = 0)
        {
            int loop1 = 0;
            int parameterCode = 0;
            try
            {
                for (loop1 = 0; loop1 < AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling.Count; loop1++)
                {
                    parameterCode = AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling[loop1].FParameterCode;

                    if (AIsExtendedBitMask == 1)
                    {
                        if (parameterCode > 32)
                        {
                            // Extended codes are rebased by 32. Example: code 35 tests bit 2, so a
                            // word of 0x4 selects it.
                            AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling[loop1].FIsSelected = ((AParamCode >> ((parameterCode - 32) - 1)) & 0x1) == 1 ? true : false;
                        }
                    }
                    else
                    {
                        if (parameterCode < 33)
                        {
                            // Example: code 5 tests bit 4, so AParamCode 0x10 selects it and 0x0F
                            // clears it.
                            AObjCfgData.FObjEnergyData.FObjListEnergyParamforBilling[loop1].FIsSelected = ((AParamCode >> (parameterCode - 1)) & 0x1) == 1 ? true : false;
                        }
                    }
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyChannels", "GetParameterValueByCode - On Exe: " + LEx.Message);
            }
        }

        /// <summary>
        /// Dispatches one subsection by its number. Empty data returns early, and for subsections 4
        /// and 5 it also clears the matching "selected" option. Subsection 3 and unknown numbers
        /// are ignored. Subsections 1 and 6 compare the decoded 64-bit values directly, while the
        /// others are flattened to bytes first.
        /// </summary>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                Collection<UInt64> LObjList;
                switch (Akey)
                {
                    case 1:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                            LObjList = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            LoadEnergyChannelSection(LObjList, AObjCfgData);
                        }
                        break;
                    case 2:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                            LObjList = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            Byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray(LObjList);
                            // Meter type 4 stores one byte per quadrant choice, and every other
                            // type uses the 32-bit word layout read by LoadQuadrantInfo.
                            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                            {
                                LoadQuadrantInfoProQByte(temp, AObjCfgData);
                            }
                            else
                            {
                                LoadQuadrantInfo(temp, AObjCfgData);
                            }
                        }
                        break;
                    case 3:
                        {
                            ////Not used in tariff size 59 word
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                        }
                        break;
                    case 4:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected = false;
                                return;
                            }
                            AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected = true;
                            LObjList = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            Byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray(LObjList);
                            // The word at byte 0 holds the bitmask for billing codes 1–32. When
                            // extended billing is supported, the word at byte 4 holds the mask for
                            // the higher codes.
                            Int64 AParameterCode = LibraryListOperations.ReadLongDataType(temp, 0);
                            GetParameterValueByCode(AObjCfgData, AParameterCode);
                            if (AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyBillingExtendedSupported == true)
                            {
                                AParameterCode = LibraryListOperations.ReadLongDataType(temp, 4);
                                GetParameterValueByCode(AObjCfgData, AParameterCode, 1);
                            }
                            // This clears every instantaneous selection after the billing masks
                            // are applied. Subsection 6 can set them again only if it is handled
                            // after this one.
                            FillTempInstantaneousData(AObjCfgData);
                        }
                        break;
                    case 5:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyLimitSelected = false;
                                return;
                            }
                            AObjCfgData.FObjEnergyData.FObjOptions.FIsEnergyLimitSelected = true;
                            LObjList = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            Byte[] temp = LibraryBitsNBytes.UInt64CollectionToByteArray(LObjList);
                            // Each byte of the flattened data becomes one limit value, in list
                            // order.
                            LoadEnergyLimitsData(AObjCfgData, temp);
                        }
                        break;
                    case 6:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                            LObjList = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            // Instantaneous parameters are matched by their full code against the
                            // decoded values rather than by bit position.
                            LoadEnergyInstantaneousData(AObjCfgData, LObjList);
                        }
                        break;
                    case 7:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                            LObjList = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                            LoadMDCConfigurationData(AObjCfgData, LibraryBitsNBytes.UInt64CollectionToByteArray(LObjList));
                        }
                        break;
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyChannels", "ExtractSubSectionData - On Exe: " + LEx.Message);
            }
        }

        /// <summary>
        /// Reads one byte per quadrant option and turns it into a description through the matching
        /// lookup list. Bytes 0 and 1 are always used. Bytes 2–5 are used only when the meter
        /// version id is above 602. A shorter array throws, and the exception is caught and logged,
        /// with the names set before the short byte kept.
        /// </summary>
        private void LoadQuadrantInfoProQByte(Byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjEnergyData.FActiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListActQuadrant, temp[0]);
                AObjCfgData.FObjEnergyData.FApparentSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListAppQuadrant, temp[1]);
                if (AObjCfgData.FObjHeaderData.FMeterVersionId > 602)
                {
                    AObjCfgData.FObjEnergyData.FNetActiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetActQuadrant, temp[2]);
                    AObjCfgData.FObjEnergyData.FNetReactiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactQuadrant, temp[3]);
                    AObjCfgData.FObjEnergyData.FNetReactiveHighSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactiveQuadrant, temp[4]);
                    AObjCfgData.FObjEnergyData.FNetReactiveLowSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactiveLowQuadrant, temp[5]);
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyChannels", "LoadQuadrantInfoProQByte - On Exe: " + LEx.Message);
            }
        }

        /// <summary>
        /// Maps a 3-bit apparent-energy code to its apparent description and, as a side effect,
        /// overwrites FActiveSelOptName. Codes 1 and 5 set active option 1, and codes 2 and 4 set
        /// active option 2. Any other code returns an empty string and leaves the active name
        /// unchanged.
        /// </summary>
        private string GenerateApparentEnergyInfo(Cfg_ConfigurationData AObjCfgData, int Code)
        {
            string strApparent = "";
            switch (Code)
            {
                case 1:
                    {
                        strApparent = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListAppQuadrant, 5133);
                        AObjCfgData.FObjEnergyData.FActiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListActQuadrant, 1);
                        break;
                    }
                case 2:
                    {
                        strApparent = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListAppQuadrant, 5133);
                        AObjCfgData.FObjEnergyData.FActiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListActQuadrant, 2);
                        break;
                    }
                case 4:
                    {
                        strApparent = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListAppQuadrant, 9261);
                        AObjCfgData.FObjEnergyData.FActiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListActQuadrant, 2);
                        break;
                    }
                case 5:
                    {
                        strApparent = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListAppQuadrant, 9261);
                        AObjCfgData.FObjEnergyData.FActiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListActQuadrant, 1);
                        break;
                    }
            }

            return strApparent;
        }
        /// <summary>
        /// Loading the Energy - Quadrant Information
        /// </summary>
        private void LoadQuadrantInfo(Byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            int loop = 0;
            loop += 4;
            // The first 32-bit word is skipped. The word at byte 4 carries the apparent-energy
            // codes: bits 3–5 hold the import code and bits 25–27 hold the export code.
            var quadrantDesc = (uint)LibraryListOperations.ReadLongDataType(temp, loop);
            int exportApparentCode = (int)(quadrantDesc >> 25) & 7;
            // Example: 0x0A000020 gives export code (0x0A000020 >> 25) & 7 = 5 and import code
            // (0x20 >> 3) & 7 = 4.
            int importApparentCode = (int)(quadrantDesc >> 3) & 7;
            try
            {
                AObjCfgData.FObjEnergyData.FApparentSelOptName = GenerateApparentEnergyInfo(AObjCfgData, importApparentCode);
                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported)
                {
                    // This second call overwrites FActiveSelOptName again, so with bifurcation the
                    // active name follows the export code rather than the import code.
                    AObjCfgData.FObjEnergyData.FApparentExportSelOptName = GenerateApparentEnergyInfo(AObjCfgData, exportApparentCode);
                }
                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetActiveOptionSupported)
                {
                    // The net-active word at byte 8 is read, and the offset advanced, only when
                    // the option is supported. Descriptor values not listed in the switch leave
                    // the previous name in place.
                    loop += 4;
                    quadrantDesc = (uint)LibraryListOperations.ReadLongDataType(temp, loop);
                    switch (quadrantDesc)
                    {
                        case 0xFFFF0081:
                        case 0xFFFF0283:
                            AObjCfgData.FObjEnergyData.FNetActiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetActQuadrant, 3);
                            break;
                        case 0xFFFF0180:
                        case 0xFFFF0382:
                            AObjCfgData.FObjEnergyData.FNetActiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetActQuadrant, 4);
                            break;
                    }
                }
                // The net-reactive slot always uses 4 bytes of offset, whether it is read or
                // skipped in the else branch.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported)
                {
                    loop += 4;
                    quadrantDesc = (uint)LibraryListOperations.ReadLongDataType(temp, loop);
                    switch (quadrantDesc)
                    {
                        case 0xFFFF0A8B:
                            AObjCfgData.FObjEnergyData.FNetReactiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactQuadrant, 1);
                            break;
                        case 0xFFFF0B8A:
                            AObjCfgData.FObjEnergyData.FNetReactiveSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactQuadrant, 2);
                            break;
                    }
                }
                else
                {
                    loop += 4;
                }
                // The high slot also advances the offset by 4 in both branches, so the following
                // block reads the word after it.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
                {
                    loop += 4;
                    quadrantDesc = (uint)LibraryListOperations.ReadLongDataType(temp, loop);
                    switch (quadrantDesc)
                    {
                        case 0xFFFF0C8D:
                            AObjCfgData.FObjEnergyData.FNetReactiveHighSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactiveQuadrant, 1);
                            break;
                        case 0xFFFF0D8C:
                            AObjCfgData.FObjEnergyData.FNetReactiveHighSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactiveQuadrant, 2);
                            break;
                    }
                }
                else
                {
                    loop += 4;
                }
                // This block reads the next word into the low net-reactive name, gated by the same
                // high-option flag used above.
                if (AObjCfgData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
                {
                    loop += 4;
                    quadrantDesc = (uint)LibraryListOperations.ReadLongDataType(temp, loop);
                    switch (quadrantDesc)
                    {
                        case 0xFFFF0E8F:
                            AObjCfgData.FObjEnergyData.FNetReactiveLowSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactiveLowQuadrant, 1);
                            break;
                        case 0xFFFF0F8E:
                            AObjCfgData.FObjEnergyData.FNetReactiveLowSelOptName = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjEnergyData.FObjListNetReactiveLowQuadrant, 2);
                            break;
                    }
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyChannels", "LoadQuadrantInfo - On Exe: " + LEx.Message);
            }
        }


        /// <summary>
        /// Marks each energy record as selected when its packed 32-bit code appears among the
        /// subsection's values, and deselects it otherwise. Every record in the list is
        /// overwritten.
        /// </summary>
        private void LoadEnergyChannelSection(Collection<UInt64> ACol, Cfg_ConfigurationData ACfgObjData)
        {
            uint ParameterCode = 0;
            try
            {
                for (int listCount = 0; listCount < ACfgObjData.FObjEnergyData.FObjListEnergyRecord.Count; listCount++)
                {
                    int LObjClass = ACfgObjData.FObjEnergyData.FObjListEnergyRecord[listCount].FEnergyClass;
                    int LObjIndex = ACfgObjData.FObjEnergyData.FObjListEnergyRecord[listCount].FEnergyIndex;
                    int LObjCode = ACfgObjData.FObjEnergyData.FObjListEnergyRecord[listCount].FEnergyCode;
                    // Packs the fields one byte each, from annunciator at the top down to class at
                    // the bottom. Example: annunciator 1, code 2, index 3, class 4 gives
                    // 0x01020304.
                    ParameterCode = (uint)((ACfgObjData.FObjEnergyData.FObjListEnergyRecord[listCount].FAnnunciator << 24) | (LObjCode << 16) | (LObjIndex << 8) | (LObjClass));
                    if (ACol.IndexOf(ParameterCode) >= 0)
                    {
                        ACfgObjData.FObjEnergyData.FObjListEnergyRecord[listCount].FIsSelected = true;
                    }
                    else
                    {
                        ACfgObjData.FObjEnergyData.FObjListEnergyRecord[listCount].FIsSelected = false;
                    }
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyChannels", "LoadEnergyChannelSection - On Exe: " + LEx.Message);
            }
        }

        /// <summary>
        /// Sets each instantaneous parameter's selection by whether its code is present in the
        /// subsection values. Every entry is overwritten, including any selections cleared earlier
        /// by FillTempInstantaneousData.
        /// </summary>
        private void LoadEnergyInstantaneousData(Cfg_ConfigurationData AObjCfgData, Collection<UInt64> ACol)
        {
            try
            {
                for (int loop = 0; loop < AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous.Count; loop++)
                {
                    if (ACol.IndexOf((UInt64)AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous[loop].FParameterCode) >= 0)
                    {
                        AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous[loop].FIsSelected = true;
                    }
                    else
                    {
                        AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous[loop].FIsSelected = false;
                    }
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertLoadSurvey", "LoadEnergyInstantaneousData - On Exe: " + LEx.Message);
            }
        }

        /// <summary>
        /// Stores each limit in half-units, so byte 15 becomes 7.5. If the array is shorter than
        /// the list, the exception is logged and earlier limits keep their new values.
        /// </summary>
        private void LoadEnergyLimitsData(Cfg_ConfigurationData AObjCfgData, Byte[] temp)
        {
            try
            {
                for (int loop = 0; loop < AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef.Count; loop++)
                {
                    AObjCfgData.FObjEnergyData.FObjListEnergyLimitsDef[loop].FEnergyLimitValue = temp[loop] / 2f;
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyLimits", "LoadEnergyLimitsData - On Exe: " + LEx.Message);
            }
        }

        /// <summary>
        /// Deselects every instantaneous parameter. This runs only from billing subsection 4.
        /// </summary>
        private void FillTempInstantaneousData(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                for (int loop = 0; loop < AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous.Count; loop++)
                {
                    AObjCfgData.FObjEnergyData.FObjListEnergyParamforInstantaneous[loop].FIsSelected = false;
                }
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyChannels", "FillTempInstantaneousData - On Exe: " + LEx.Message);
            }
        }

        /// <summary>
        /// Byte 0 is the channel index stored plus one, so 0 becomes 1, and byte 1 is the limit.
        /// The configured flag is set only after both bytes were read.
        /// </summary>
        private void LoadMDCConfigurationData(Cfg_ConfigurationData AObjCfgData, byte[] temp)
        {
            try
            {
                int loop = 0;
                AObjCfgData.FObjEnergyData.FMDCEnergyChannelIndex = temp[loop++] + 1;
                AObjCfgData.FObjEnergyData.FMDCLimitValue = temp[loop];
                AObjCfgData.FObjEnergyData.FObjOptions.FIsMDCConfigured = true;
            }
            catch (Exception LEx)
            {
                Logger.Log("ConvertEnergyLimits", "LoadEnergyLimitsData - On Exe: " + LEx.Message);
            }
        }
    }
}
