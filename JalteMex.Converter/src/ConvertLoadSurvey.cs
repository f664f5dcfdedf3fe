/*
 * Turns the load-survey section of a tariff byte image into selection flags and header values on a
 * Cfg_ConfigurationData object. ConvertTariff splits the bytes into numbered subsections and
 * passes each one to ExtractSubSectionData. That method decodes the hex strings and, based on
 * subsection number and meter type, routes them to one of the Fill methods. The FillTemp methods
 * clear the FIsSelected flags of a parameter list, while the others set flags for codes found in
 * the data, so a list's clear must run before its marking. FillLoadSurveyHeader walks a byte
 * cursor through a fixed layout whose later offsets depend on option flags. Every method catches
 * and logs its own exceptions instead of throwing.
 */
namespace JalteMex.Converter
{
    #region USING DIRECTIVES

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using VelriNex;
    using VelriNex.ConfigurationData;

    using ObteVan;

    using Spark.Extensions;

    #endregion

    /// <summary>
    /// API for convert tar to configuration for load survey
    /// </summary>
    public class ConvertLoadSurvey : IConvertTariff
    {
        #region CONSTANTS

        /// <summary>
        /// Family type identifier of the ProQ series.
        /// </summary>
        private const int FamilyTypeProQ = 2;

        #endregion

        #region METHODS

        /// <summary>
        /// This method convert tariff file to configuration
        /// </summary>
        /// <param name="temp"> byte array.</param>
        /// <param name="AObjCfgData"> configuration data object.</param>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            // Any exception from splitting or from the loop is logged and swallowed, so the call
            // returns normally even if parsing stopped partway. Subsections handled before the
            // failure keep their changes.
            try
            {
                // The visited flag is set before any parsing, so it is true even when the bytes
                // yield no subsections or the split throws.
                AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FIsVisited = true;
                // Splitting starts at offset 0 and uses the configuration's section/subsection
                // size table. The result maps each subsection number to its data as hex strings.
                Dictionary<int, Collection<string>> diSSwithData = LibraryTariff.ExtractSubSectionsIDWithData(
                    temp, 0, AObjCfgData.FDicSecNodicSSNoSize);
                // Subsections are handled in the dictionary's enumeration order. This matters
                // because some subsections clear lists that other subsections later mark.
                foreach (KeyValuePair<int, Collection<string>> kvp in diSSwithData)
                {
                    // ExtractSubSectionData catches its own exceptions, so one bad subsection does
                    // not stop the remaining ones.
                    this.ExtractSubSectionData(kvp.Key, kvp.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "ConvertTariff - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method extracts subsection data.
        /// </summary>
        /// <param name="Akey"> sub-section number.</param>
        /// <param name="ValueDataArray"> collection of sub-sections.</param>
        /// <param name="AObjCfgData"> configuration data object.</param>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData AObjCfgData)
        {
            // Any failure ends only the current subsection and is logged, for example indexing a
            // logger key that dicLoggerData does not contain.
            try
            {
                // Subsection numbers not listed in this switch fall to the default case and are
                // ignored.
                switch (Akey)
                {
                    case (int)TarConstants.ESubSection.ESS01_Energy_Parameter:
                        {
                            // An empty energy subsection returns before the header is parsed and
                            // before any list is cleared, so earlier values stay as they were.
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            // Each hex string is parsed to a number, and the numbers are then
                            // flattened back into a byte array that FillLoadSurveyHeader walks by
                            // offset.
                            Collection<UInt64> paramCodeCollect1 = LibraryStringManipulation.HexStringFormatToArray(
                                ValueDataArray);

                            byte[] energyParameterArrayLogger1 = LibraryBitsNBytes.UInt64CollectionToByteArray(paramCodeCollect1);

                            this.FillLoadSurveyHeader(AObjCfgData, energyParameterArrayLogger1);

                            // After the header, the instantaneous list that ESS02 will fill for
                            // this meter type is cleared. These four types use logger 1's
                            // logger-wise list; all others use the plain FObjListInstParam list.
                            // If ESS02 is enumerated before ESS01, this clear wipes its
                            // selections.
                            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                            {
                                case (int)ApplicationConstants.EmeterType.Pentad:
                                case (int)ApplicationConstants.EmeterType.Xcubecs2:
                                case (int)ApplicationConstants.EmeterType.Xcubelv:
                                case (int)ApplicationConstants.EmeterType.Xcubemv:
                                    this.FillTempInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger);
                                    break;
                                default:
                                    this.FillTempInstantaneousData(AObjCfgData);
                                    break;
                            }
                        }
                        break;
                    case (int)TarConstants.ESubSection.ESS02_Instantaneous_Parameter:
                        {
                            // Nothing is cleared here. The logger-wise path only sets flags and
                            // relies on ESS01 having cleared them first.
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<UInt64> paramCodeCollect1 = LibraryStringManipulation.HexStringFormatToArray(
                               ValueDataArray);

                            // This branch picks the same list per meter type as ESS01 does. If the
                            // two disagreed, one list would be cleared and a different one marked.
                            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                            {
                                case (int)ApplicationConstants.EmeterType.Pentad:
                                case (int)ApplicationConstants.EmeterType.Xcubecs2:
                                case (int)ApplicationConstants.EmeterType.Xcubelv:
                                case (int)ApplicationConstants.EmeterType.Xcubemv:
                                    this.FillInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger, paramCodeCollect1);
                                    break;
                                default:
                                    this.FillInstantaneousData(AObjCfgData, paramCodeCollect1);
                                    break;
                            }
                        }
                        break;
                    case (int)TarConstants.ESubSection.ESS03_Non_Electrical_Type_Parameter_Logger1:
                        {
                            // Logger 1's non-electrical list is cleared before the empty check, so
                            // an empty subsection leaves every entry unselected.
                            this.FillTempInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger);

                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<UInt64> paramCodeCollect1 = LibraryStringManipulation.HexStringFormatToArray(
                                 ValueDataArray);

                            // When the header's family type is FamilyTypeProQ (2), entries are
                            // matched on parameter code alone. Other families must also match the
                            // instant type.
                            if (AObjCfgData.FObjHeaderData.FFamilyTypeID == FamilyTypeProQ)
                            {
                                this.FillInstantaneousDataLoggerWiseProQ(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger, paramCodeCollect1);
                            }
                            else
                            {
                                this.FillInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger, paramCodeCollect1);
                            }
                        }
                        break;
                    case (int)TarConstants.ESubSection.ESS04_Instantaneous_Value_Logger2:
                        {
                            // Logger-2 subsections do nothing, not even clearing, when
                            // dicLoggerData has no key 2.
                            if (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                            {
                                this.FillTempInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger);

                                if (ValueDataArray.Count == 0)
                                {
                                    return;
                                }

                                Collection<UInt64> paramCodeCollect2 = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);

                                this.FillInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, paramCodeCollect2);
                            }
                        }
                        break;
                    case (int)TarConstants.ESubSection.ESS05_Non_Electrical_Type_Parameter_Logger2:
                        {
                            if (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                            {
                                // As with ESS03, the clear comes before the empty check, so an
                                // empty logger-2 non-electrical subsection still deselects every
                                // entry.
                                this.FillTempInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger);

                                if (ValueDataArray.Count == 0)
                                {
                                    return;
                                }

                                Collection<UInt64> paramCodeCollect2 = LibraryStringManipulation.HexStringFormatToArray(
                                  ValueDataArray);

                                if (AObjCfgData.FObjHeaderData.FFamilyTypeID == FamilyTypeProQ)
                                {
                                    this.FillInstantaneousDataLoggerWiseProQ(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger, paramCodeCollect2);
                                }
                                else
                                {
                                    this.FillInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger, paramCodeCollect2);
                                }
                            }
                        }
                        break;
                    case (int)TarConstants.ESubSection.ESS06_Individual_Harmonics_type_Parameter_Logger1:
                        {
                            // Logger 1's harmonics list is cleared before the empty check. ESS08
                            // later marks entries in this same list, so ESS08 must be handled
                            // after this subsection.
                            this.FillTempInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger);
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<UInt64> paramCodeCollect1 = LibraryStringManipulation.HexStringFormatToArray(
                                ValueDataArray);

                            // This test compares DLMSMeterType with the ProQ series value, whereas
                            // ESS03 and ESS05 test the header's family type.
                            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)ApplicationConstants.Series.ProQ)
                            {
                                this.FillIndvHarmonicsDataLoggerWiseProQ(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger, paramCodeCollect1);
                            }
                            else
                            {
                                this.FillIndvHarmonicsDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger, paramCodeCollect1);
                            }
                        }
                        break;
                    case (int)TarConstants.ESubSection.ESS07_Individual_Harmonics_type_Parameter_Logger2:
                        {
                            if (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                            {
                                this.FillTempInstantaneousDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger);

                                if (ValueDataArray.Count == 0)
                                {
                                    return;
                                }
                                Collection<UInt64> paramCodeCollect2 = LibraryStringManipulation.HexStringFormatToArray(
                                  ValueDataArray);

                                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == (int)ApplicationConstants.Series.ProQ)
                                {
                                    this.FillIndvHarmonicsDataLoggerWiseProQ(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, paramCodeCollect2);
                                }
                                else
                                {
                                    this.FillIndvHarmonicsDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, paramCodeCollect2);
                                }
                            }
                        }
                        break;

                    case (int)TarConstants.ESubSection.ESS08_InterHarmonicsType_InstntParameter_Logger1:
                        {
                            // Nothing is cleared here. Inter-harmonic codes are marked in logger
                            // 1's individual-harmonics list, where
                            // FillInterHarmonicsDataLoggerWise only accepts entries with
                            // FSubsectionNo 960.
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }

                            Collection<UInt64> paramCodeCollect1 = LibraryStringManipulation.HexStringFormatToArray(
                                ValueDataArray);

                            this.FillInterHarmonicsDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger, paramCodeCollect1);
                        }

                        break;
                    case (int)TarConstants.ESubSection.ESS09_InterHarmonicsType_InstntParameter_Logger2:
                        {
                            if (ValueDataArray.Count == 0)
                            {
                                return;
                            }
                            Collection<UInt64> paramCodeCollect2 = LibraryStringManipulation.HexStringFormatToArray(
                                ValueDataArray);

                            this.FillInterHarmonicsDataLoggerWise(AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, paramCodeCollect2);
                        }

                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills instantaneous data 
        /// </summary>
        /// <param name="AObjCfgData"> configuration data object.</param>
        /// <param name="ACol"> insta param collection.</param>
        private void FillInstantaneousData(Cfg_ConfigurationData AObjCfgData, Collection<UInt64> ACol)
        {
            try
            {

                // This method both sets and clears: each entry of logger 1's FObjListInstParam is
                // selected exactly when its FParameterCode appears in ACol. Example: ACol {5, 9}
                // with entries coded 5 and 7 gives true and false. Codes in ACol with no matching
                // entry are ignored, and a code listed twice changes nothing.
                for (int i = 0; i < AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam.Count;
                    i++)
                {
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[i].FIsSelected = 
                        ACol.IndexOf((UInt64)AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[i].FParameterCode) >= 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillInstantaneousData - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills instantaneous data loggerwise
        /// Do not change to read as LE 16 bit
        /// </summary>
        /// <param name="AInstParamList"> Instantaneous parameter list.</param>
        /// <param name="ACol"> insta param collection.</param>
        private void FillInstantaneousDataLoggerWise
(List<InstParamGlobalRecord> AInstParamList, Collection<UInt64> ACol)
        {
            try
            {
                List<byte> tempTar;
                // Each code is split into two bytes. The first byte must equal the entry's
                // FInstantTypeValue and the second its FParameterCode. Example: a code yielding
                // bytes [3, 17] selects the entry with instant type 3 and parameter code 17.
                for (int i = 0; i < ACol.Count; i++)
                {
                    // A fresh list per code ensures that indexes 0 and 1 refer to the bytes of the
                    // current code rather than an earlier one.
                    tempTar = new List<byte>();
                    LibraryListOperations.AddTwoByteData(tempTar, ACol[i]);

                    // FindIndex returns only the first match, so if two entries share both values,
                    // only the first is selected.
                    int index = AInstParamList.FindIndex(paramCode =>
                        (paramCode.FParameterCode == tempTar[1]
                        && paramCode.FInstantTypeValue == tempTar[0]));

                    // Unmatched codes are skipped, and flags are only ever set to true here.
                    // Clearing is left to FillTempInstantaneousDataLoggerWise.
                    if (index >= 0)
                    {
                        AInstParamList[index].FIsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillInstantaneousDataLoggerWise - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills instantaneous data loggerwise proQ
        /// </summary> 
        /// <param name="AInstParamList"> Instantaneous parameter list.</param>
        /// <param name="ACol"> insta param collection.</param>
        private void FillInstantaneousDataLoggerWiseProQ(List<InstParamGlobalRecord> AInstParamList, Collection<UInt64> ACol)
        {
            try
            {
                List<byte> tempTar;

                for (int i = 0; i < ACol.Count; i++)
                {
                    tempTar = new List<byte>();
                    LibraryListOperations.AddTwoByteData(tempTar, ACol[i]);

                    // The first byte is ignored, and the first entry whose FParameterCode equals
                    // the second byte is selected regardless of instant type. Example: bytes [3,
                    // 17] and [0, 17] both select the first entry coded 17.
                    int index = AInstParamList.FindIndex(paramCode =>
                        (paramCode.FParameterCode == tempTar[1]));

                    if (index >= 0)
                    {
                        AInstParamList[index].FIsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillInstantaneousDataLoggerWise - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills instantaneous data loggerwise
        /// </summary>
        /// <param name="AInstParamList"> Instantaneous parameter list.</param>
        /// <param name="ACol"> insta param collection.</param>
        private void FillIndvHarmonicsDataLoggerWise
(List<InstParamGlobalRecord> AInstParamList, Collection<UInt64> ACol)
        {
            try
            {
                List<byte> tempTar;
                int iParamCode;
                int iInstantType;

                for (int i = 0; i < ACol.Count; i++)
                {
                    tempTar = new List<byte>();
                    
                    LibraryListOperations.AddTwoByteData(tempTar, ACol[i]); // 16 bits

                    // The second byte packs two values, separated with extractNibbles: the call
                    // with false yields the parameter code and the call with true yields the
                    // instant type. The first byte is the harmonic number.
                    iParamCode = CommonLibrary.extractNibbles(tempTar[1], false);
                    iInstantType = CommonLibrary.extractNibbles(tempTar[1], true);

                    // An entry must match all three values. FSubsectionNo is not checked in this
                    // variant, unlike the ProQ and inter-harmonic variants.
                    int index = AInstParamList.FindIndex(paramCode =>
                    (paramCode.FParameterCode == iParamCode
                    && paramCode.FInstantTypeValue == iInstantType
                    && paramCode.FHarmonicNo == tempTar[0]));

                    if (index >= 0)
                    {
                        AInstParamList[index].FIsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillInstantaneousDataLoggerWise - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills instantaneous data loggerwise proq
        /// </summary>
        /// <param name="AInstParamList"> Instantaneous parameter list.</param>
        /// <param name="ACol"> insta param collection.</param>
        private void FillIndvHarmonicsDataLoggerWiseProQ(List<InstParamGlobalRecord> AInstParamList, Collection<UInt64> ACol)
        {
            try
            {
                List<byte> tempTar;
                int iParamCode;
                int iInstantType;

                for (int i = 0; i < ACol.Count; i++)
                {
                    tempTar = new List<byte>();

                    LibraryListOperations.AddTwoByteData(tempTar, ACol[i]);

                    iParamCode = CommonLibrary.extractNibbles(tempTar[1], false);
                    iInstantType = CommonLibrary.extractNibbles(tempTar[1], true);

                    // This is the same three-way match plus FSubsectionNo 192, so entries
                    // belonging to other subsections in the shared list are never selected by this
                    // path.
                    int index = AInstParamList.FindIndex(paramCode =>
                    (paramCode.FParameterCode == iParamCode
                    && paramCode.FInstantTypeValue == iInstantType
                    && paramCode.FHarmonicNo == tempTar[0]
                    && paramCode.FSubsectionNo == 192));

                    if (index >= 0)
                    {
                        AInstParamList[index].FIsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillInstantaneousDataLoggerWise - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills instantaneous data loggerwise
        /// </summary>
        /// <param name="AInstParamList"> Instantaneous parameter list.</param>
        /// <param name="ACol"> insta param collection.</param>
        private void FillInterHarmonicsDataLoggerWise(List<InstParamGlobalRecord> AInstParamList, Collection<UInt64> ACol)
        {
            try
            {
                List<byte> tempTar;
                int iParamCode;
                int iInstantType;

                for (int i = 0; i < ACol.Count; i++)
                {
                    tempTar = new List<byte>();

                    LibraryListOperations.AddTwoByteData(tempTar, ACol[i]); // 16 bits

                    iParamCode = CommonLibrary.extractNibbles(tempTar[1], false);
                    iInstantType = CommonLibrary.extractNibbles(tempTar[1], true);

                    // Requiring FSubsectionNo 960 stops inter-harmonic codes from selecting
                    // individual-harmonic entries in the same list that share parameter code,
                    // instant type and harmonic number.
                    int index = AInstParamList.FindIndex(paramCode =>
                    (paramCode.FParameterCode == iParamCode
                    && paramCode.FInstantTypeValue == iInstantType
                    && paramCode.FHarmonicNo == tempTar[0]
                    && paramCode.FSubsectionNo == 960));

                    if (index >= 0)
                    {
                        AInstParamList[index].FIsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillInstantaneousDataLoggerWise - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills Load survey header. 
        /// </summary>
        /// <param name="temp"> byte array.</param>
        /// <param name="AObjCfgData"> configuration data object.</param>
        private void FillLoadSurveyHeader(Cfg_ConfigurationData AObjCfgData, byte[] temp)
        {
            // Index is a cursor into the header. Each read up to the compression byte is guarded
            // by Index < temp.Length, so a short header stops filling fields rather than reading
            // past the end. With all guards passing, the layout is: byte 0 logger 1 SIP value,
            // bytes 1 to 3 skipped, byte 4 logger 1 sampling period, and a logger 1 energy mask
            // from byte 5. The same block for logger 2 starts at byte 9.
            int Index = 0;
            try
            {
                if (Index < temp.Length)
                {
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue = temp[Index++];
                }

                if (Index < temp.Length)
                {
                    // Skipped bytes still advance Index so that the fields after them stay at
                    // their expected offsets.
                    Index++; // stWAccount for Logger1
                }

                if (Index < temp.Length)
                {
                    Index++; // stVAccount for Logger1
                }

                if (Index < temp.Length)
                {
                    Index++; // stVArAccount for Logger1
                }

                // When sampling periods are not supported, the byte is still consumed; without
                // this, every later offset would shift by one.
                if (Index < temp.Length)
                {
                    if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSSPparamSupported)
                    {
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FSurveySamplingPeriod = temp[Index++]; 
                    }
                    else
                    {
                        Index++;
                    }
                }

                // The energy mask is read at Index without advancing it; the Index += 4 below
                // moves past it. Each energy parameter is selected exactly when its FParameterCode
                // is among the set-bit positions returned by GetBitsPositionOfOne, so codes
                // outside the mask are cleared. Example: positions {2, 5} select entries coded 2
                // and 5 and deselect the rest.
                if (Index < temp.Length)
                {
                    long AEngStatus = LibraryListOperations.ReadLongDataType(temp, Index);
                    List<int> energyPosition = new List<int>();
                    energyPosition = LibraryBitsNBytes.GetBitsPositionOfOne(AEngStatus);
                    for (int i = 0; i <
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam.Count; i++)
                    {
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FIsSelected = (energyPosition.IndexOf(
                            AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FParameterCode) >= 0);
                    }
                }

                // This moves past the four-byte logger 1 mask. It runs even if the mask was not
                // read, so offsets from here on assume the full field.
                Index = Index + 4;
                if (Index < temp.Length)
                {
                    // Without logger 2, the SIP byte is consumed but not stored, which keeps the
                    // logger-2 fields aligned.
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                    {
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FSIPSelValue = temp[Index++];
                    }
                    else
                    {
                        Index++;
                    }                    
                }

                if (Index < temp.Length)
                {
                    Index++; // stWAccount for Logger2
                }

                if (Index < temp.Length)
                {
                    Index++;// stVAccount for Logger2
                }

                if (Index < temp.Length)
                {
                    Index++;// stVArAccount for Logger2
                }

                if (Index < temp.Length)
                {
                    if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSSPparamSupported
                        && AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                    {
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FSurveySamplingPeriod = temp[Index++];
                    }
                    else
                    {
                        Index++;
                    }
                }

                if (Index < temp.Length)
                {
                    long AEngStatusLogger2 = LibraryListOperations.ReadLongDataType(temp, Index);
                    List<int> energyPosition = new List<int>();
                    energyPosition = LibraryBitsNBytes.GetBitsPositionOfOne(AEngStatusLogger2);
                    // The logger 2 mask is decoded even when logger 2 is absent, but it is only
                    // applied when key 2 exists.
                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                    {
                        for (int i = 0;
                            i < AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam.Count; i++)
                        {
                            AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FIsSelected = (energyPosition.IndexOf(
                                AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FParameterCode) >= 0);
                        }
                    }
                }

                // The settings byte sits at offset 18 when every earlier guard passed. Each flag
                // below is one bit of it, read with GetBit at an EloggerSetting position.
                Index = Index + 4;
                if (Index < temp.Length)
                {
                    // The disable flag is the inverse of its bit: a cleared bit marks the logger
                    // disabled and a set bit marks it enabled.
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger
                        = (LibraryListOperations.GetBit(temp[Index], (int)ApplicationConstants.EloggerSetting.DisableLogger1Recording) == false);

                    if (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                    {
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FIsDisableLogger
                            = (LibraryListOperations.GetBit(temp[Index], (int)ApplicationConstants.EloggerSetting.DisableLogger2Recording) == false);
                    }

                    // Cumulative-energy flags are copied directly from their bits, but only when
                    // that logger's option is supported; otherwise the current value is kept.
                    if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2)
                    {
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FIsLogCumulativeEnergy
                            = LibraryListOperations.GetBit(temp[Index], (int)ApplicationConstants.EloggerSetting.CumulativeEnergyLogger2);
                    }

                    if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger1)
                    {
                        AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FIsLogCumulativeEnergy
                            = LibraryListOperations.GetBit(temp[Index], (int)ApplicationConstants.EloggerSetting.CumulativeEnergyLogger1);
                    }
                }

                // Extended masks cover energy codes above 32. The cursor skips 5 bytes from the
                // settings byte to logger 1's extended mask (offset 23 in a full header), then 4
                // more bytes to logger 2's mask.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsExtendedEnergyBitMaskSupported)
                {
                    List<int> energyPosition = new List<int>();
                    Index = Index + 5;
                    if (Index < temp.Length)
                    {
                        energyPosition = LibraryBitsNBytes.GetBitsPositionOfOne(
                            LibraryListOperations.ReadLongDataType(temp, Index));

                        for (int i = 0; i < AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam.Count; i++)
                        {   
                            // Only codes above 32 are touched, shifted down by 32 before lookup,
                            // so the first mask still decides codes up to 32. Example: code 35 is
                            // selected when position 3 is set in the extended mask.
                            if ((AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FParameterCode) > 32)
                            {
                                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FIsSelected = energyPosition.IndexOf(
                                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FParameterCode - 32) >= 0;
                            }
                        }
                    }

                    Index = Index + 4;

                    if (Index < temp.Length)
                    {
                        energyPosition = LibraryBitsNBytes.GetBitsPositionOfOne(
                           LibraryListOperations.ReadLongDataType(temp, Index));

                        if (AObjCfgData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                        {
                            for (int i = 0; i < AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam.Count; i++)
                            {
                                if ((AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FParameterCode) > 32)
                                {
                                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FIsSelected = energyPosition.IndexOf(
                                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FParameterCode - 32) >= 0;
                                }
                            }
                        }
                    }
                }
                
                // The compression byte lies 4 bytes past the current cursor, or 13 for Xcubecs2
                // and Xcubelv. Its position therefore depends on whether the extended block moved
                // the cursor first. Both the edited and the as-read compression fields receive the
                // same value.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionSupported)
                {
                    Index = Index + 4;

                    int deviceType = AObjCfgData.FObjMasterConfig.DLMSMeterType;

                    if (deviceType == (int)ApplicationConstants.Series.Xcubecs2 || (deviceType == (int)ApplicationConstants.Series.Xcubelv))
                    {
                        Index = Index + 9;
                    }

                    if (Index < temp.Length)
                    {
                        AObjCfgData.FObjLoadSurveyData.FDataCompressionMethod = temp[Index];
                        AObjCfgData.FObjLoadSurveyData.FReadDataCompressionMethod = temp[Index];
                    }                    
                }

                // Parameter days are 16-bit words. Logger 1's word sits 14 bytes past the cursor
                // and logger 2's immediately after it. If only the logger 2 option is on, its word
                // is read at the cursor itself without the 14-byte skip.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger1)
                {
                    Index = Index + 14; 
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FLoggerParameterDay = LibraryListOperations.ReadWordDataType(temp, Index);
                    Index = Index + 2;
                }

                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger2)
                {
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[2].FLoggerParameterDay = LibraryListOperations.ReadWordDataType(temp, Index);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillLoadSurveyHeader - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills temporary instantaneous data. 
        /// </summary> 
        /// <param name="AObjCfgData"> configuration data object.</param>
        private void FillTempInstantaneousData(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // This clears every selection in logger 1's FObjListInstParam. ESS01 calls it for
                // meter types outside the logger-wise group, before ESS02 marks codes.
                for (int i = 0; i < AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam.Count;
                    i++)
                {
                    AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[i].FIsSelected = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillTempInstantaneousData - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// This method fills temporary instantaneous data loggerwise
        /// </summary>
        /// <param name="AInstparamList"> Instantaneous parameter list.</param>
        private void FillTempInstantaneousDataLoggerWise(List<InstParamGlobalRecord> AInstparamList)
        {
            try
            {
                // A null list is treated as having nothing to clear.
                if (AInstparamList == null)
                {
                    return;
                }
                // Resets every entry to unselected. The logger-wise fill methods only set flags,
                // so this reset is what removes selections left over from a previous
                // configuration.
                for (int i = 0; i < AInstparamList.Count;
                    i++)
                {
                    AInstparamList[i].FIsSelected = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertLoadSurvey", "FillTempInstantaneousDataLoggerWise - On Exe: " + ex.Message);
            }
        }
        #endregion
    }
}
