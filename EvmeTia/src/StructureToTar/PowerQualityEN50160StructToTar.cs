/*
 * Turns the power-quality report settings in AObjCfgData.FObjEN50160 into one byte section: a
 * section number byte, eight sub sections in a fixed order, then a section size.
 * ConvertConfigurationToTariff creates the shared SecTariff list and calls the eight Save methods
 * in turn. Each one builds its bytes in a local list, records a size through AddSubSectionSize and
 * appends the list to SecTariff. Sub sections two to eight carry values only when PQReportEnable
 * is 1 and a report type whose parameter name fits its position (LV, MV, HV, Custom) is selected;
 * when reporting is off, each is a single 0 byte.
 */
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using EvmeTia.Interface;
using ObteVan;
using System;
using System.Collections.Generic;
using System.Linq;


namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// Implements IConfigurationToTar for the power-quality settings. Its output lives in a field
    /// that every Save method appends to, so one instance should run only one conversion at a time.
    /// </summary>
    public class PowerQualityEN50160StructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Null until ConvertConfigurationToTariff creates it, so a Save method run before that
        /// throws. Each conversion makes a new list, which leaves lists returned by earlier calls
        /// unchanged.
        /// </summary>
        List<byte> SecTariff = null;

        #region "Save Report Type"
        /// <summary>
        /// Function to save first sub section 
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveReportType(Cfg_ConfigurationData AObjCfgData)
        {
            // Any exception is logged and then passed on to the caller, so the conversion fails
            // rather than producing output with this sub section missing.
            try
            {
                // Filled locally first, so its byte count can be measured before the bytes are
                // appended to SecTariff.
                List<byte> lst_ReportType = new List<byte>();

                //save 1 byte for report type
                if (AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                {
                    // The first selected entry among indexes 0 to 3 decides the code, so when
                    // several are selected the lowest index wins; for example, entries 1 and 3
                    // both selected give 0x01. Later entries are read only when earlier ones are
                    // unselected, so the list needs four entries only when none of the first three
                    // is selected; otherwise the read throws.
                    LibraryListOperations.AddOneByteData(lst_ReportType, (byte)0x00);
                }
                else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                {
                    LibraryListOperations.AddOneByteData(lst_ReportType, (byte)0x01);
                }
                else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                {
                    LibraryListOperations.AddOneByteData(lst_ReportType, (byte)0x02);
                }
                else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                {
                    LibraryListOperations.AddOneByteData(lst_ReportType, (byte)0x03);
                }
                else
                {
                    // With none of the four selected the code is 0xFF. PQReportEnable is not
                    // consulted here, so a disabled report still carries its type code.
                    LibraryListOperations.AddOneByteData(lst_ReportType, (byte)0xFF);
                }

                //save report enable flag
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                    // Only the exact value 1 counts as enabled, here and in every later sub
                    // section; 0, 2 or any other value writes 0x00.
                    LibraryListOperations.AddOneByteData(lst_ReportType, 0x01);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(lst_ReportType, 0x00);
                }

                #region "Save Report Week Day"

                //Read selected report week day and convert it into byte
                ConfigurationData.WeekDay FObjReportSelectedDay = AObjCfgData.FObjEN50160.FObjReportWeekDay.Where(m => m.IsSelected == 1).FirstOrDefault();
                // The first week day with IsSelected equal to 1 wins. Its code is written only
                // while reporting is enabled; with reporting off, or with no day selected, the
                // byte is 0x00.
                if (FObjReportSelectedDay != null && AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                    LibraryListOperations.AddOneByteData(lst_ReportType, (byte)FObjReportSelectedDay.WeekDayCode);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(lst_ReportType, 0x00);
                }
                #endregion
                #region "Save Report Name"
                // PadRight stores the padded name back into the configuration object, so the
                // caller sees the change. A 7-character name becomes 20 characters, a 25-character
                // name stays 25 because PadRight never shortens, and a null name throws, which is
                // logged and rethrown below.
                AObjCfgData.FObjEN50160.ReportName = AObjCfgData.FObjEN50160.ReportName.PadRight(20,' ');
                byte[] bytReportName = CommonLibrary.getAsciiByteArrayFromString(AObjCfgData.FObjEN50160.ReportName);
                // Every byte the helper returns is copied, so the length of the name field follows
                // that array rather than a fixed 20.
                for (int intIndex = 0; intIndex < bytReportName.Length; intIndex++)
                {
                    LibraryListOperations.AddOneByteData(lst_ReportType, bytReportName[intIndex]);
                }


                #endregion
                //Add sub section size for each subsection 
                int intSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber][1];

                // The size comes from the bytes actually written. With a 20-character name and one
                // byte per character it is 1 + 1 + 1 + 20 = 23. The cast to byte leaves no room
                // for a total above 255, which a very long name could reach.
                LibraryListOperations.AddSubSectionSize(lst_ReportType, (byte)(lst_ReportType.Count));



                //Add report values into main section list
                SecTariff.AddRange(lst_ReportType);

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PowerQualityEN50160StructToTar", "SaveReportType - On Exe: " + ex.Message);
                throw;
            }
        }
        #endregion


        #region "Save Supply Charateristics"
        /// <summary>
        /// Function to save second sub section
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void SaveSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            // Writes the two power frequency entries, indexes 0 and 1 of the characteristics list
            // for the selected report type, as three floats each: LimitFirst, LimitSecond, then
            // Acceptance.
            try
            {
                // Collects the values first; its Count later becomes the size record for this sub
                // section.
                List<byte> lst_SecondSubSection = new List<byte>();

                // When reporting is enabled, a size record is always made, even if no type branch
                // below matches; in that case the list is empty and the recorded size is 0.
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                    //save 4 bytes for supply characteristics
                    if (AObjCfgData.FObjEN50160.FObjListReportType[0].FParameterName == "EN50160LV" && AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                    {
                        // A branch is taken only when the entry at that index is selected and its
                        // FParameterName also matches. A selected entry with a different name
                        // falls through, so SaveReportType can write a type code while this sub
                        // section stays empty. Inside a branch, each entry is written only when
                        // its Feature string matches the name expected at its index; a mismatch
                        // skips that entry's 12 bytes without any error.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[0].Feature == "PowerFrequency1")
                        {
                            // Values are narrowed to float and written as 4-byte fields;
                            // LimitFirst, LimitSecond and Acceptance are nullable, so a missing
                            // value throws and the whole conversion fails.
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[0].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[0].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[0].Acceptance.Value);
                        }
                        // The second entry is checked independently of the first, so either, both
                        // or neither may be written, giving 0, 12 or 24 bytes.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[1].Feature == "PowerFrequency2")
                        {
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[1].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[1].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[1].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FParameterName == "EN50160MV" && AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                    {
                        // Has the same layout as the LV branch but reads
                        // FObjListSupplyCharateristicsMV. It is reached only when the LV report
                        // type is not both named EN50160LV and selected.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[0].Feature == "PowerFrequency1")
                        {
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[0].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[0].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[0].Acceptance.Value);
                        }
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[1].Feature == "PowerFrequency2")
                        {
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[1].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[1].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[1].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FParameterName == "EN50160HV" && AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                    {
                        // Reached only when neither the LV nor the MV branch matched; reads
                        // indexes 0 and 1 of FObjListSupplyCharateristicsHV.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[0].Feature == "PowerFrequency1")
                        {
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[0].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[0].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[0].Acceptance.Value);
                        }
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[1].Feature == "PowerFrequency2")
                        {
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[1].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[1].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[1].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FParameterName == "Custom" && AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                    {
                        // The last candidate. If it also fails to match, nothing is written and
                        // the recorded size below is 0.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[0].Feature == "PowerFrequency1")
                        {
                            // Each value is read with .Value and converted to float, exactly as in
                            // the other three branches.
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[0].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[0].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[0].Acceptance.Value);
                        }
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[1].Feature == "PowerFrequency2")
                        {
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[1].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[1].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_SecondSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[1].Acceptance.Value);
                        }
                    }

                    //Add sub section size for each subsection 
                    int intSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber][2];

                    // The size is the byte count of the values just written, for example 24 when
                    // both entries match. The bytes reach SecTariff only after this point, so a
                    // throw on any earlier line leaves none of this sub section in SecTariff.
                    LibraryListOperations.AddSubSectionSize(lst_SecondSubSection, (byte)(lst_SecondSubSection.Count));

                    SecTariff.AddRange(lst_SecondSubSection);
                }
                else
                {
                    //enter only sub section size as 0
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }

                

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PowerQualityEN50160StructToTar", "SaveSecondSubSection - On Exe: " + ex.Message);
                throw;
            }
        }


        /// <summary>
        /// Writes the two supply voltage entries, indexes 2 and 3 of the selected type's list, as
        /// three floats each. It uses the same report-type and Feature checks as the second sub
        /// section.
        /// </summary>
        private void SaveThirdSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            // Unlike the first two sub sections, a failure here is logged but not rethrown, and
            // ConvertConfigurationToTariff goes on to the next sub section. Because the bytes are
            // added to SecTariff only at the end, a failure partway through leaves out this whole
            // sub section, including its size byte.
            try
            {
                // Local buffer; its Count becomes the size record.
                List<byte> lst_ThirdSubSection = new List<byte>();
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                    // Each branch reads its characteristics list at indexes 2 and 3, so the list
                    // for the chosen type must hold at least four entries or the read throws.
                    if (AObjCfgData.FObjEN50160.FObjListReportType[0].FParameterName == "EN50160LV" && AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                    {
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[2].Feature == "SupplyVoltage1")
                        {
                            // LimitFirst, LimitSecond and Acceptance are read with .Value, so a
                            // null one throws. Here that throw is only logged.
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[2].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[2].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[2].Acceptance.Value);
                        }
                        // Entries 2 and 3 are independent: a wrong Feature on one still leaves 12
                        // bytes from the other.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[3].Feature == "SupplyVoltage2")
                        {
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[3].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[3].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[3].Acceptance.Value);
                        }
                   }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FParameterName == "EN50160MV" && AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                    {
                        // MV branch, with the same two-entry layout as LV.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[2].Feature == "SupplyVoltage1")
                        {
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[2].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[2].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[2].Acceptance.Value);
                        }
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[3].Feature == "SupplyVoltage2")
                        {
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[3].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[3].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[3].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FParameterName == "EN50160HV" && AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                    {
                        // HV branch, reached only after the LV and MV checks fail.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[2].Feature == "SupplyVoltage1")
                        {
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[2].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[2].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[2].Acceptance.Value);
                        }
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[3].Feature == "SupplyVoltage2")
                        {
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[3].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[3].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[3].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FParameterName == "Custom" && AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                    {
                        // Custom branch; if it fails to match too, the sub section is empty.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[2].Feature == "SupplyVoltage1")
                        {
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[2].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[2].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[2].Acceptance.Value);
                        }
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[3].Feature == "SupplyVoltage2")
                        {
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[3].LimitFirst.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[3].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_ThirdSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[3].Acceptance.Value);
                        }
                    }

                    //Add sub section size for each subsection 
                    int intSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber][3];

                    // Records 0, 12 or 24, depending on how many of the two entries matched.
                    LibraryListOperations.AddSubSectionSize(lst_ThirdSubSection, (byte)(lst_ThirdSubSection.Count));

                    //Add report values into main section list
                    SecTariff.AddRange(lst_ThirdSubSection);
                }
                else
                {
                    //enter only sub section size as 0
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PowerQualityEN50160StructToTar", "SaveThirdSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the flicker entry at index 4 of the selected type's list as two floats,
        /// LimitSecond then Acceptance. LimitFirst is not written for this feature.
        /// </summary>
        private void SaveFourthSubsection(Cfg_ConfigurationData AObjCfgData)
        {
            // A failure is logged and not passed on, as in the third sub section.
            try
            {
                List<byte> lst_FourthSubSection = new List<byte>();

                // When reporting is disabled, no local bytes or size record are made; the else
                // branch adds one 0 byte straight to SecTariff without calling AddSubSectionSize.
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                    if (AObjCfgData.FObjEN50160.FObjListReportType[0].FParameterName == "EN50160LV" && AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                    {
                        // A Feature other than Flicker at index 4 leaves the list empty, so the
                        // recorded size is 0 instead of 8.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[4].Feature == "Flicker")
                        {
                            // LimitSecond and Acceptance must both hold values; a null one throws
                            // and the sub section is dropped.
                            LibraryListOperations.AddFourByteData(lst_FourthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[4].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_FourthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[4].Acceptance.Value);
                 
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FParameterName == "EN50160MV" && AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                    {
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[4].Feature == "Flicker")
                        {
                            LibraryListOperations.AddFourByteData(lst_FourthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[4].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_FourthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[4].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FParameterName == "EN50160HV" && AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                    {
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[4].Feature == "Flicker")
                        {
                            LibraryListOperations.AddFourByteData(lst_FourthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[4].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_FourthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[4].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FParameterName == "Custom" && AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                    {
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[4].Feature == "Flicker")
                        {
                            LibraryListOperations.AddFourByteData(lst_FourthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[4].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_FourthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[4].Acceptance.Value);
                        }
                    }

                    //Add sub section size for each subsection 
                    int intSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber][4];

                    // Records 8 when the flicker entry matched and 0 otherwise.
                    LibraryListOperations.AddSubSectionSize(lst_FourthSubSection, (byte)(lst_FourthSubSection.Count));
                    SecTariff.AddRange(lst_FourthSubSection);
                }
                else
                {
                    //enter only sub section size as 0
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PowerQualityEN50160StructToTar", "SaveFourthSubsection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the voltage unbalance entry at index 5 as LimitSecond then Acceptance, 8 bytes,
        /// under the same selection and Feature rules.
        /// </summary>
        private void SaveFifthSubsection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> lst_FifthSubSection = new List<byte>();

                // The same enable test as in the other sub sections decides between a real sub
                // section and a lone 0 byte.
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                    if (AObjCfgData.FObjEN50160.FObjListReportType[0].FParameterName == "EN50160LV" && AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                    {
                        // Entries are found by position: index 5 must carry the Feature name
                        // VoltageUnbalance. Reordering the characteristics list therefore skips
                        // these values or writes different ones.
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[5].Feature == "VoltageUnbalance")
                        {
                            LibraryListOperations.AddFourByteData(lst_FifthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[5].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_FifthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[5].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FParameterName == "EN50160MV" && AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                    {
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[5].Feature == "VoltageUnbalance")
                        {
                            LibraryListOperations.AddFourByteData(lst_FifthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[5].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_FifthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[5].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FParameterName == "EN50160HV" && AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                    {
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[5].Feature == "VoltageUnbalance")
                        {
                            LibraryListOperations.AddFourByteData(lst_FifthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[5].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_FifthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[5].Acceptance.Value);
                        }
                    }
                    else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FParameterName == "Custom" && AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                    {
                        if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[5].Feature == "VoltageUnbalance")
                        {
                            LibraryListOperations.AddFourByteData(lst_FifthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[5].LimitSecond.Value);
                            LibraryListOperations.AddFourByteData(lst_FifthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[5].Acceptance.Value);
                        }
                    }

                    //Add sub section size for each subsection 
                    int intSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber][5];

                    // Records 8 or 0.
                    LibraryListOperations.AddSubSectionSize(lst_FifthSubSection, (byte)(lst_FifthSubSection.Count));
                    SecTariff.AddRange(lst_FifthSubSection);
                }
                else
                {
                    //enter only sub section size as 0
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PowerQualityEN50160StructToTar", "SaveFifthSubsection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the THD voltage entry at index 6 as two floats. When the characteristics list has
        /// more than eight entries, it also writes a third float.
        /// </summary>
        private void SaveSixthSubsection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> lst_SixthSubSection = new List<byte>();
                // With reporting enabled but no type branch matching, the list stays empty and a
                // size of 0 is still recorded.
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {

                        if (AObjCfgData.FObjEN50160.FObjListReportType[0].FParameterName == "EN50160LV" && AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[6].Feature == "THDVoltage")
                            {
                                LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[6].LimitSecond.Value);
                                LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[6].Acceptance.Value);
                                // The Count > 8 test guards the read at index 8. With 9 or more
                                // entries the sub section is 12 bytes; with 7 or 8 entries it is 8
                                // bytes. Index 7 is not read here.
                                if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV.Count > 8)
                                    LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[8].Acceptance.Value);
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FParameterName == "EN50160MV" && AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                        {
                            // MV branch, with the same optional third value taken from entry 8.
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[6].Feature == "THDVoltage")
                            {
                                LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[6].LimitSecond.Value);
                                LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[6].Acceptance.Value);
                                if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV.Count > 8)
                                    LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[8].Acceptance.Value);
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FParameterName == "EN50160HV" && AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                        {
                            // HV branch, with the same optional third value taken from entry 8.
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[6].Feature == "THDVoltage")
                            {
                                LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[6].LimitSecond.Value);
                                LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[6].Acceptance.Value);
                                if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV.Count > 8)
                                    LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[8].Acceptance.Value);
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FParameterName == "Custom" && AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[6].Feature == "THDVoltage")
                            {
                                LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[6].LimitSecond.Value);
                                LibraryListOperations.AddFourByteData(lst_SixthSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[6].Acceptance.Value);
                                // The Custom branch uses the same Count > 8 condition, but its
                                // third value is FCustmAceptncHarmonicLimit from the report
                                // settings rather than the Acceptance of entry 8. It is passed
                                // without the float cast the other values get.
                                if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom.Count > 8)
                                    LibraryListOperations.AddFourByteData(lst_SixthSubSection, AObjCfgData.FObjEN50160.FCustmAceptncHarmonicLimit);
                            }
                        }

                        //Add sub section size for each subsection 
                        int intSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber][6];

                        // Records 12 with the third value, 8 without it, and 0 if index 6 is not
                        // THDVoltage or no type branch matched.
                        LibraryListOperations.AddSubSectionSize(lst_SixthSubSection, (byte)(lst_SixthSubSection.Count));

                        //Add report values into main section list
                        SecTariff.AddRange(lst_SixthSubSection);
                    
                }
                else
                {
                    //enter only sub section size as 0
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PowerQualityEN50160StructToTar", "SaveSixthSubsection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes every harmonic value of the selected type's harmonic record list as one float
        /// each. This happens only when index 6 of the characteristics list is THDVoltage, the same
        /// condition the sixth sub section uses, so the two sub sections are empty together when
        /// that Feature differs.
        /// </summary>
        private void SaveSeventhSubsection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Declared once and reused by whichever of the four loops runs.
                int intHarmIndex = 0;
                float fltHarmonicData = 0;
                List<byte> lst_SeventhSubSection = new List<byte>();

                // When disabled, only a 0 byte is added, as in every other sub section from the
                // second on.
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                        if (AObjCfgData.FObjEN50160.FObjListReportType[0].FParameterName == "EN50160LV" && AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[6].Feature == "THDVoltage")
                            {
                                // Values are written in list order with no count prefix of their
                                // own, so the size record below is the only length information. An
                                // empty harmonic list writes nothing.
                                for (intHarmIndex = 0; intHarmIndex < AObjCfgData.FObjEN50160.FObjListHarmonicRecordLV.Count; intHarmIndex++)
                                {
                                    fltHarmonicData = AObjCfgData.FObjEN50160.FObjListHarmonicRecordLV[intHarmIndex].Harmonic_Value;
                                    LibraryListOperations.AddFourByteData(lst_SeventhSubSection, fltHarmonicData);
                                }
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FParameterName == "EN50160MV" && AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[6].Feature == "THDVoltage")
                            {
                                for (intHarmIndex = 0; intHarmIndex < AObjCfgData.FObjEN50160.FObjListHarmonicRecordMV.Count; intHarmIndex++)
                                {
                                    fltHarmonicData = AObjCfgData.FObjEN50160.FObjListHarmonicRecordMV[intHarmIndex].Harmonic_Value;
                                    LibraryListOperations.AddFourByteData(lst_SeventhSubSection, fltHarmonicData);
                                }
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FParameterName == "EN50160HV" && AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[6].Feature == "THDVoltage")
                            {
                                for (intHarmIndex = 0; intHarmIndex < AObjCfgData.FObjEN50160.FObjListHarmonicRecordHV.Count; intHarmIndex++)
                                {
                                    fltHarmonicData = AObjCfgData.FObjEN50160.FObjListHarmonicRecordHV[intHarmIndex].Harmonic_Value;
                                    LibraryListOperations.AddFourByteData(lst_SeventhSubSection, fltHarmonicData);
                                }
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FParameterName == "Custom" && AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[6].Feature == "THDVoltage")
                            {
                                for (intHarmIndex = 0; intHarmIndex < AObjCfgData.FObjEN50160.FObjListHarmonicRecordCustom.Count; intHarmIndex++)
                                {
                                    fltHarmonicData = AObjCfgData.FObjEN50160.FObjListHarmonicRecordCustom[intHarmIndex].Harmonic_Value;
                                    LibraryListOperations.AddFourByteData(lst_SeventhSubSection, fltHarmonicData);
                                }
                            }
                        }

                        // Unlike the other sub sections, this table entry is used here: it becomes
                        // the divisor for the recorded size. A missing entry throws, and the throw
                        // is logged below.
                        int intSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber][7];

                        // The recorded size is the byte count divided by the table entry for sub
                        // section 7, not the byte count itself. For example, 25 harmonic values
                        // give 100 bytes, and with an entry of 4 the record is 25. Integer
                        // division drops any remainder. An entry of 0 throws
                        // DivideByZeroException, which is logged, and this sub section is then
                        // missing from SecTariff.
                        LibraryListOperations.AddSubSectionSize(lst_SeventhSubSection, (byte)(lst_SeventhSubSection.Count / intSubSecSize));

                        //Add report values into main section list
                        SecTariff.AddRange(lst_SeventhSubSection);
                }
                else
                {
                    //enter only sub section size as 0
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PowerQualityEN50160StructToTar", "SaveSeventhSubsection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the mains signalling voltage entry at index 7 as LimitSecond then Acceptance, 8
        /// bytes, under the same report-type and Feature checks.
        /// </summary>
        private void SaveEightSubsection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> lst_EightSubSection = new List<byte>();
                if (AObjCfgData.FObjEN50160.PQReportEnable == 1)
                {
                       if (AObjCfgData.FObjEN50160.FObjListReportType[0].FParameterName == "EN50160LV" && AObjCfgData.FObjEN50160.FObjListReportType[0].FIsSelected)
                        {
                            // Index 7 belongs to this sub section; the sixth sub section reads
                            // index 8 instead, so the two never read the same entry.
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[7].Feature == "MainSignalingVoltage")
                            {
                                LibraryListOperations.AddFourByteData(lst_EightSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[7].LimitSecond.Value);
                                LibraryListOperations.AddFourByteData(lst_EightSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsLV[7].Acceptance.Value);
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[1].FParameterName == "EN50160MV" && AObjCfgData.FObjEN50160.FObjListReportType[1].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[7].Feature == "MainSignalingVoltage")
                            {
                                LibraryListOperations.AddFourByteData(lst_EightSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[7].LimitSecond.Value);
                                LibraryListOperations.AddFourByteData(lst_EightSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsMV[7].Acceptance.Value);
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[2].FParameterName == "EN50160HV" && AObjCfgData.FObjEN50160.FObjListReportType[2].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[7].Feature == "MainSignalingVoltage")
                            {
                                LibraryListOperations.AddFourByteData(lst_EightSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[7].LimitSecond.Value);
                                LibraryListOperations.AddFourByteData(lst_EightSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsHV[7].Acceptance.Value);
                            }
                        }
                        else if (AObjCfgData.FObjEN50160.FObjListReportType[3].FParameterName == "Custom" && AObjCfgData.FObjEN50160.FObjListReportType[3].FIsSelected)
                        {
                            if (AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[7].Feature == "MainSignalingVoltage")
                            {
                                LibraryListOperations.AddFourByteData(lst_EightSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[7].LimitSecond.Value);
                                LibraryListOperations.AddFourByteData(lst_EightSubSection, (float)AObjCfgData.FObjEN50160.FObjListSupplyCharateristicsCustom[7].Acceptance.Value);
                            }
                        }

                        //Add sub section size for each subsection 
                        int intSubSecSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber][8];

                        // Records 8 or 0. This is the last sub section before
                        // ConvertConfigurationToTariff adds the section size.
                        LibraryListOperations.AddSubSectionSize(lst_EightSubSection, (byte)(lst_EightSubSection.Count));

                        //Add report values into main section list
                        SecTariff.AddRange(lst_EightSubSection);
                }
                else
                {
                    //enter only sub section size as 0
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PowerQualityEN50160StructToTar", "SaveEightSubsection - On Exe: " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// The sub sections must be written in this fixed order, because the reader finds each one
        /// by position and uses its trailing size byte. Any failure is logged and then passed on
        /// to the caller, so no partial section is returned.
        /// </summary>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // A new list for each call drops any bytes from an earlier conversion and gives
                // every Save method the buffer it appends to. It must be created before any of
                // them runs.
                SecTariff = new List<byte>();

                //Add section number in main section
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber);

                //save first sub section - Report Type 
                SaveReportType(AObjCfgData);

                //save second subsection 
                SaveSecondSubSection(AObjCfgData);

                //save third sub section 
                SaveThirdSubSection(AObjCfgData);

                // From this call on, a failing sub section is logged inside its own method and the
                // sequence continues, so the returned list can lack one or more of sub sections
                // three to eight.
                SaveFourthSubsection(AObjCfgData);

                SaveFifthSubsection(AObjCfgData);

                // The sixth and seventh sub sections both depend on index 6 being THDVoltage.
                SaveSixthSubsection(AObjCfgData);

                SaveSeventhSubsection(AObjCfgData);

                // The eighth sub section is the last one; after it, the section size is taken from
                // SecTariff.Count. That count includes the section number byte and every sub
                // section, but not the size field added by that same call.
                SaveEightSubsection(AObjCfgData);

                ////add the section size 
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("EnergyStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
                throw;
            }

            // The list is returned only when every part of the section, including the section
            // size, was written.
            return SecTariff;

        }
    }
}
