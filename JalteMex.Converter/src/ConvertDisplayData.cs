/*
 * Turns the raw bytes of the display section of a tariff image into display settings, display
 * lists and page separator names on the configuration object. ConvertTariff splits the bytes into
 * subsections and uses GetPosOfSubSection4 to find where the page separator names begin by adding
 * up the lengths of the subsections before them. It then replaces the names entry with every byte
 * from that point on and sends each subsection to one of two extractors chosen by DLMSMeterType.
 * Meter types 1 to 3 use the EnumDisplaySS keys, whose display codes carry their fields in whole
 * bytes. Every other type uses the EnumDisplaySS4 keys, whose codes pack fields into nibbles and
 * bit groups. In both paths the display lists are cleared before loading, and the names are reset
 * to defaults before the decoded names overwrite them.
 */
using VelriNex;
using PririNo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ConfigurationData = VelriNex.ConfigurationData;

namespace JalteMex.Converter
{
    public class ConvertDisplayData : IConvertTariff
    {
        #region Implementation of IConvertTariff

        void IConvertTariff.ConvertTariff(Byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Set first, so the section counts as visited even when a later step throws and is
                // logged below.
                AObjCfgData.FObjDisplayData.FObjSectionInfo.FIsVisited = true;
                Dictionary<Int32, Collection<string>> dicSubSecData = ObteVan.LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize);

                // A subsection key missing from the dictionary makes this lookup throw. The catch
                // below then logs it, and nothing from this section is loaded.
                Int32 subSection4Pos = GetPosOfSubSection4(AObjCfgData, dicSubSecData);
                Collection<string> array = new Collection<string>();

                // The names run from the byte after the computed position to the end of the
                // buffer. Each byte becomes a two-digit uppercase hex string, so 0x4A becomes
                // "4A". This matches the string form the extractors expect.
                for (Int32 pos = subSection4Pos + 1; pos < temp.Length; pos++)
                {
                    array.Add(temp[pos].ToString("X2"));
                }


                // Cases 1 to 3 write the names under the EnumDisplaySS key and use the extended
                // extractor. Case 4 and default do the same work with EnumDisplaySS4 keys. The
                // indexer adds the names entry if the split did not produce one, or replaces it if
                // it did.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                        dicSubSecData[(Int32)EnumDisplaySS.PageSerperatorNames] = array;
                        foreach (KeyValuePair<Int32, Collection<string>> item in dicSubSecData)
                        {
                            ExtractSubSectionDataForExtendedDisplay(item.Key, item.Value, AObjCfgData);
                        }
                        break;
                    case 4:
                        dicSubSecData[(Int32)EnumDisplaySS4.PageSerperatorNames] = array;
                        foreach (KeyValuePair<Int32, Collection<string>> item in dicSubSecData)
                        {
                            ExtractSubSectionData(item.Key, item.Value, AObjCfgData);
                        }
                        break;
                    default:
                        dicSubSecData[(Int32)EnumDisplaySS4.PageSerperatorNames] = array;
                        foreach (KeyValuePair<Int32, Collection<string>> item in dicSubSecData)
                        {
                            ExtractSubSectionData(item.Key, item.Value, AObjCfgData);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Spark.Extensions.Logger.Log("ConvertDisplayData", "ConvertTariff - On Exe: " + e.Message);
            }
        }

        /// <summary>
        /// Starts at 2 and, for each subsection before the names, adds its entry count plus one.
        /// The display list entries are each Field wide. For example, with meter type 4, 16 timeout
        /// entries, 10 display entries of width 4 and 5 scroll entries: 2+17 = 19, 19+41 = 60, 60+6
        /// = 66, and the final increment returns 67. ConvertTariff then reads names from index 68.
        /// </summary>
        private Int32 GetPosOfSubSection4(Cfg_ConfigurationData AObjCfgData, Dictionary<Int32, Collection<string>> dicSubSecData)
        {
            Int32 FieldPos = 0;
            // Per-entry size of the display list, read from index 2 of this section's size table.
            Int32 Field = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjDisplayData.FObjSectionInfo.FStructSectionNumber][2];
            FieldPos = 2;
            FieldPos = FieldPos + dicSubSecData[(Int32)EnumDisplaySS.TimeOut].Count + 1;
            {
                FieldPos = FieldPos + (dicSubSecData[(Int32)EnumDisplaySS.DisplayListParameters].Count) * Field + 1;
                FieldPos = FieldPos + dicSubSecData[(Int32)EnumDisplaySS.scrollListParameters].Count + 1;
                // Only types 1 to 3 carry these extra subsections before the names; other types
                // skip straight to the final increment.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                        // For types 1 to 3 these six subsections also lie before the names, each
                        // adding its count plus one.
                        FieldPos = FieldPos + dicSubSecData[(Int32)EnumDisplaySS.PowerOffScrollListParameters].Count + 1;
                        FieldPos = FieldPos + dicSubSecData[(Int32)EnumDisplaySS.MonitoringBlocks].Count + 1;
                        FieldPos = FieldPos + dicSubSecData[(Int32)EnumDisplaySS.Auxilary].Count + 1;
                        FieldPos = FieldPos + dicSubSecData[(Int32)EnumDisplaySS.ContactorRelayCntrlSec].Count + 1;
                        FieldPos = FieldPos + dicSubSecData[(Int32)EnumDisplaySS.EmergencyCreditHandlingSec].Count + 1;
                        FieldPos = FieldPos + dicSubSecData[(Int32)EnumDisplaySS.AuxilaryCondition].Count + 1;
                        break;
                }
                FieldPos++;
            }
            return FieldPos;
        }

        /// <summary>
        /// Handles the EnumDisplaySS4 layout used by meter types other than 1 to 3. An empty
        /// subsection returns early and leaves the earlier values unchanged. Keys that match no
        /// case are ignored. Exceptions are logged here, so one bad subsection does not stop the
        /// loop in ConvertTariff.
        /// </summary>
        private void ExtractSubSectionData(Int32 Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                Collection<UInt64> ACol;
                Byte[] temp;
                switch (Akey)
                {
                    case (Int32)EnumDisplaySS4.TimeOut:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        ACol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = ObteVan.LibraryBitsNBytes.UInt64CollectionToByteArray(ACol);
                        LoadDisplayTimeOutData(temp, ACfgObjData);
                        break;
                    case (Int32)EnumDisplaySS4.DisplayListParameters:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        ACol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // The existing lists are emptied first, so indices the new data does not
                        // reach are left holding empty lists instead of old entries.
                        ClearDisplayList(ACfgObjData);
                        LoadDisplayParameters(ACol, ACfgObjData);
                        break;
                    case (Int32)EnumDisplaySS4.scrollListParameters:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        break;
                    case (Int32)EnumDisplaySS4.PageSerperatorNames:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        ACol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = ObteVan.LibraryBitsNBytes.UInt64CollectionToByteArray(ACol);
                        // Defaults go in first, so separators with no decoded name keep a
                        // generated label.
                        resetPageSeparatorNames(ACfgObjData);
                        LoadDisplayPageSeparatorNames(temp, ACfgObjData);
                        break;
                }
            }
            catch (Exception e)
            {
                Spark.Extensions.Logger.Log("ConvertDisplayData", "ExtractSubSectionData - On Exe: " + e.Message);
            }
        }
        /// <summary>
        /// Handles the EnumDisplaySS layout for meter types 1 to 3. It mirrors
        /// ExtractSubSectionData, but decodes the display list with the wider four-byte code
        /// format.
        /// </summary>
        private void ExtractSubSectionDataForExtendedDisplay(Int32 Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                Collection<UInt64> ACol;
                Byte[] temp;
                switch (Akey)
                {
                    case (Int32)EnumDisplaySS.TimeOut:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        ACol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = ObteVan.LibraryBitsNBytes.UInt64CollectionToByteArray(ACol);
                        LoadDisplayTimeOutData(temp, ACfgObjData);
                        break;
                    case (Int32)EnumDisplaySS.DisplayListParameters:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        ACol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        ClearDisplayList(ACfgObjData);
                        LoadDisplayParametersIn4ByteFormat(ACol, ACfgObjData);
                        break;
                    case (Int32)EnumDisplaySS.scrollListParameters:
                    case (Int32)EnumDisplaySS.ContactorRelayCntrlSec:
                    case (Int32)EnumDisplaySS.PowerOffScrollListParameters:
                    case (Int32)EnumDisplaySS.MonitoringBlocks:
                    case (Int32)EnumDisplaySS.Auxilary:
                    case (Int32)EnumDisplaySS.StatusList:
                    case (Int32)EnumDisplaySS.EmergencyCreditHandlingSec:
                    case (Int32)EnumDisplaySS.AuxilaryCondition:
                    case (Int32)EnumDisplaySS.PushButton:
                    case (Int32)EnumDisplaySS.BillingDispData:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        break;
                    case (Int32)EnumDisplaySS.PageSerperatorNames:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        ACol = ObteVan.LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        temp = ObteVan.LibraryBitsNBytes.UInt64CollectionToByteArray(ACol);
                        resetPageSeparatorNames(ACfgObjData);
                        LoadDisplayPageSeparatorNames(temp, ACfgObjData);
                        break;
                }
            }
            catch (Exception e)
            {
                Spark.Extensions.Logger.Log("ConvertDSTData", "ExtractSubSectionDataForExtendedDisplay - On Exe: " + e.Message);
            }
        }

        /// <summary>
        /// Decodes the display list of the EnumDisplaySS4 layout. The code type is the value above
        /// bit 12 plus one, and the other fields sit in nibbles or bit groups below it. Each
        /// decoded Display is passed through GetDisplayObject, and a null result drops that entry
        /// without error. The word 1037 closes the current list: the list is stored under the next
        /// index and a new one begins.
        /// </summary>
        private void LoadDisplayParameters(Collection<UInt64> ACol, Cfg_ConfigurationData AObjCfgData)
        {
            Int32 AIntDispConfig;
            Int32 ADataInt;
            Int32 ACodeType;
            Int32 indexOfDisplay = 0;
            Int32 Aa;
            Int32 Ac;
            Int32 Ae;
            List<ConfigurationData.Display> objDispList = new List<ConfigurationData.Display>();
            for (Int32 AIndex = 0; AIndex < ACol.Count; AIndex++)
            {
                AIntDispConfig = (Int32)ACol[AIndex];
                // For example, 0x2512 gives (0x2512 >> 12) + 1 = 3, then sub-code 5, Ae 1 and Ac 2
                // in the case 3 branch.
                ACodeType = (AIntDispConfig >> 12) + 1;
                switch (ACodeType)
                {
                    case 1:
                        // Compared on the whole word, which can only match here because 1037 is
                        // below 0x1000 and so falls in code type 1.
                        if (AIntDispConfig == 1037)
                        {
                            AObjCfgData.FObjDisplayData.FDicOfDisplayList[indexOfDisplay++] = objDispList;
                            objDispList = new List<ConfigurationData.Display>();
                            continue;
                        }
                        ADataInt = AIntDispConfig & 0xFFF;
                        ConfigurationData.Display objDisp = new ConfigurationData.Display(1, ADataInt, -1, -1, -1);
                        objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                        if (objDisp == null)
                        {
                            continue;
                        }
                        objDispList.Add(objDisp);
                        break;
                    case 2:
                        // Bits 5 to 10 hold the data and bits 0 to 4 hold Ae, and bit 11 is not
                        // read. For example, 0x1065 gives data 3 and Ae 5.
                        ADataInt = (AIntDispConfig >> 5) & 0x3F;
                        Ae = AIntDispConfig & 0x1F;
                        objDisp = new ConfigurationData.Display(ACodeType, ADataInt, Ae, -1, -1);
                        objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                        if (objDisp == null)
                        {
                            continue;
                        }
                        objDispList.Add(objDisp);
                        break;
                    case 3:
                        ADataInt = ((AIntDispConfig >> 8) & 0xF);
                        // Sub-codes other than 0, 4, 5 and 6 add nothing.
                        switch (ADataInt)
                        {
                            case 0:
                            case 5:
                            case 6:
                                Ae = (AIntDispConfig >> 4) & 0xF;
                                Ac = (AIntDispConfig) & 0xF;
                                objDisp = new ConfigurationData.Display(ACodeType, ADataInt, Ae, Ac, -1);
                                objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                                if (objDisp == null)
                                {
                                    continue;
                                }
                                objDispList.Add(objDisp);
                                break;
                            case 4:
                                Ac = (AIntDispConfig) & 0xF;
                                objDisp = new ConfigurationData.Display(ACodeType, ADataInt, 0, Ac, -1);
                                objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                                if (objDisp == null)
                                {
                                    continue;
                                }
                                objDispList.Add(objDisp);
                                break;
                        }
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        // Types 4 to 8 split the low 12 bits into three nibbles for Ae, Ac and Aa,
                        // and pass -1 as the data value.
                        Ae = (AIntDispConfig >> 8) & 0xF;
                        Ac = (AIntDispConfig >> 4) & 0xF;
                        Aa = (AIntDispConfig) & 0xF;
                        objDisp = new ConfigurationData.Display(ACodeType, -1, Ae, Ac, Aa);
                        objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                        if (objDisp == null)
                        {
                            continue;
                        }
                        objDispList.Add(objDisp);
                        break;
                    case 10:
                        ADataInt = (AIntDispConfig) & 0xFF;
                        Ae = (AIntDispConfig >> 8) & 0xF;
                        objDisp = new ConfigurationData.Display(ACodeType, ADataInt, Ae, -1, -1);
                        objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                        if (objDisp == null)
                        {
                            continue;
                        }
                        objDispList.Add(objDisp);
                        break;
                    // Code types 9 and 11 to 16 are skipped.
                    default:
                        continue;
                }
            }
            // Stores the list still open when the words run out, so a list without a trailing
            // separator is kept. Data that ends with 1037 stores an empty list at the next index.
            AObjCfgData.FObjDisplayData.FDicOfDisplayList[indexOfDisplay] = objDispList;
        }
        /// <summary>
        /// Decodes the four-byte display code format of the extended layout. The code type is the
        /// top byte plus one, and the other fields are whole bytes. The separator rule, the null
        /// filtering and the final store work the same way as in LoadDisplayParameters.
        /// </summary>
        private void LoadDisplayParametersIn4ByteFormat(Collection<UInt64> ACol, Cfg_ConfigurationData AObjCfgData)
        {
            Int32 AIntDispConfig;
            Int32 ADataInt;
            Int32 ACodeType;
            Int32 indexOfDisplay = 0;
            Int32 Aa;
            Int32 Ac;
            Int32 Ae;
            List<ConfigurationData.Display> objDispList = new List<ConfigurationData.Display>();
            for (Int32 AIndex = 0; AIndex < ACol.Count; AIndex++)
            {
                AIntDispConfig = (Int32)ACol[AIndex];
                // For example, 0x02050301 gives type 3, sub-code 5, Ae 3 and Ac 1. A word with bit
                // 31 set becomes negative after the cast, the arithmetic shift keeps it negative,
                // and the default case skips it.
                ACodeType = (AIntDispConfig >> 24) + 1;
                switch (ACodeType)
                {
                    case 1:
                        ADataInt = AIntDispConfig & 0xFFF;
                        // Since the whole word is compared, a separator needs the upper bytes to
                        // be zero, not just the low 12 bits to equal 1037.
                        if (AIntDispConfig == 1037)
                        {
                            AObjCfgData.FObjDisplayData.FDicOfDisplayList[indexOfDisplay++] = objDispList;
                            objDispList = new List<ConfigurationData.Display>();
                            continue;
                        }
                        ConfigurationData.Display objDisp = new ConfigurationData.Display(1, ADataInt, -1, -1, -1);
                        objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                        if (objDisp == null)
                        {
                            continue;
                        }
                        objDispList.Add(objDisp);
                        break;
                    case 2:
                        ADataInt = (AIntDispConfig >> 8) & 0xFF;
                        Ae = AIntDispConfig & 0xFF;
                        objDisp = new ConfigurationData.Display(ACodeType, ADataInt, Ae, -1, -1);
                        objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                        if (objDisp == null)
                        {
                            continue;
                        }
                        objDispList.Add(objDisp);
                        break;
                    case 3:
                        // Byte 2 picks the sub-code. Besides 0, 5 and 6, this format also accepts
                        // 9 and 10, and sub-code 4 reads only Ac, with Ae set to 0.
                        ADataInt = ((AIntDispConfig >> 16) & 0xFF);
                        switch (ADataInt)
                        {
                            case 0:
                            case 5:
                            case 6:
                            case 9:
                            case 10:
                                Ae = (AIntDispConfig >> 8) & 0xFF;
                                Ac = (AIntDispConfig) & 0xFF;
                                objDisp = new ConfigurationData.Display(ACodeType, ADataInt, Ae, Ac, -1);
                                objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                                if (objDisp == null)
                                {
                                    continue;
                                }
                                objDispList.Add(objDisp);
                                break;
                            case 4:
                                Ac = (AIntDispConfig) & 0xFF;
                                objDisp = new ConfigurationData.Display(ACodeType, ADataInt, 0, Ac, -1);
                                objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                                if (objDisp == null)
                                {
                                    continue;
                                }
                                objDispList.Add(objDisp);
                                break;
                        }
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        Ae = (AIntDispConfig >> 16) & 0xFF;
                        Ac = (AIntDispConfig >> 8) & 0xFF;
                        Aa = (AIntDispConfig) & 0xFF;
                        objDisp = new ConfigurationData.Display(ACodeType, -1, Ae, Ac, Aa);
                        objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                        if (objDisp == null)
                        {
                            continue;
                        }
                        objDispList.Add(objDisp);
                        break;
                    case 10:
                        ADataInt = (AIntDispConfig) & 0xFF;
                        Ae = (AIntDispConfig >> 16) & 0xFF;
                        objDisp = new ConfigurationData.Display(ACodeType, ADataInt, Ae, -1, -1);
                        objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                        if (objDisp == null)
                        {
                            continue;
                        }
                        objDispList.Add(objDisp);
                        break;
                    case 12:
                        // In type 12, sub-codes 0, 1 and 4 take Ac from the low byte, sub-codes 2
                        // and 3 use 0 for Ac, and other sub-codes add nothing.
                        ADataInt = ((AIntDispConfig >> 16) & 0xFF);
                        switch (ADataInt)
                        {
                            case 0:
                            case 1:
                            case 4:
                                Ac = (AIntDispConfig) & 0xFF;
                                objDisp = new ConfigurationData.Display(ACodeType, ADataInt, 0, Ac, -1);
                                objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                                if (objDisp == null)
                                {
                                    continue;
                                }
                                objDispList.Add(objDisp);
                                break;
                            case 2:
                            case 3:
                                objDisp = new ConfigurationData.Display(ACodeType, ADataInt, 0, 0, -1);
                                objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                                if (objDisp == null)
                                {
                                    continue;
                                }
                                objDispList.Add(objDisp);
                                break;
                        }
                        break;
                    case 13:
                        ADataInt = ((AIntDispConfig >> 16) & 0xFF);
                        // Type 13 keeps only sub-codes 0 and 2.
                        if (ADataInt == 0 || ADataInt == 2)
                        {
                            Ac = (AIntDispConfig) & 0xFF;
                            objDisp = new ConfigurationData.Display(ACodeType, ADataInt, 0, Ac, -1);
                            objDisp = ConfigurationUtility.GetDisplayObject(AObjCfgData, objDisp);
                            if (objDisp == null)
                            {
                                continue;
                            }
                            objDispList.Add(objDisp);
                        }
                        break;
                    default:
                        continue;
                }
            }
            AObjCfgData.FObjDisplayData.FDicOfDisplayList[indexOfDisplay] = objDispList;
        }
        /// <summary>
        /// Clears each list in place rather than removing entries, reading keys 0 to Count-1. It
        /// therefore needs the keys to run consecutively from 0, as the loaders write them.
        /// </summary>
        private void ClearDisplayList(Cfg_ConfigurationData AObjCfgData)
        {
            for (Int32 i = 0; i < AObjCfgData.FObjDisplayData.FDicOfDisplayList.Count; i++)
            {
                AObjCfgData.FObjDisplayData.FDicOfDisplayList[i].Clear();
            }
        }

        /// <summary>
        /// For meter types 1 to 4, separators 1 to N-1 are named "Display Sequence i" and the last
        /// one, key N, "Sealed Button Display". With N = 4 that gives three sequences and the
        /// sealed entry under key 4. Other types get "Page Separator i" for keys 1 to N. If N is 0
        /// on types 1 to 4, the loop adds nothing and the sealed entry goes under key 0.
        /// </summary>
        private void resetPageSeparatorNames(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName.Clear();

            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    for (int ii = 1; ii <= AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep - 1; ii++)
                    {
                        AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName.Add(ii, "Display Sequence " + ii.ToString());
                    }
                    AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName.Add(AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep, "Sealed Button Display");
                    break;
                default:
                    for (int ii = 1; ii <= AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep; ii++)
                    {
                        AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName.Add(ii, "Page Separator " + ii.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Holds the word read at offset 8 by the most recent LoadDisplayTimeOutData call.
        /// </summary>
        Int32 AutoDisplayCount;
        /// <summary>
        /// Reads fixed offsets: byte 0 normal timeout, byte 1 auto-scroll timeout, byte 3
        /// start-auto-scroll flag, word at 6 display-off timeout, word at 8 auto display count,
        /// byte 12 features, byte 13 language, then the password text from byte 14. Bytes 2, 4, 5,
        /// 10 and 11 are skipped. A buffer too short for the fixed reads throws, and the catch
        /// keeps the fields set so far.
        /// </summary>
        private void LoadDisplayTimeOutData(Byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int indexExtract = 0;
                AObjCfgData.FObjDisplayData.FSelNormalTimeOut = temp[indexExtract++];
                AObjCfgData.FObjDisplayData.FSelAutoScrollTimeOut = temp[indexExtract++];
                indexExtract++;
                // Any nonzero value gives 1, so only zero leaves the index at 0.
                if (temp[indexExtract] == 0x00)
                {
                    AObjCfgData.FObjDisplayData.FSelStartAutoScrollingIndex = 0;
                }
                else
                {
                    AObjCfgData.FObjDisplayData.FSelStartAutoScrollingIndex = 1;
                }
                indexExtract = 6;
                AObjCfgData.FObjDisplayData.FSelDisplayOffTimeOut = ObteVan.LibraryListOperations.ReadWordDataType(temp, indexExtract);
                indexExtract = indexExtract + 2;
                AutoDisplayCount = ObteVan.LibraryListOperations.ReadWordDataType(temp, indexExtract);
                indexExtract = indexExtract + 2;
                indexExtract = indexExtract + 2;
                // Meter type 4 keeps only bit 1 of byte 12, and reads it without the length check
                // the other types get.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = (temp[indexExtract] >> 1) & 0x01;
                }
                else if (indexExtract < temp.Length)
                {
                    AObjCfgData.FObjDisplayData.FDisplayFeaturesSS1 = temp[indexExtract];
                }
                indexExtract++;
                if (indexExtract < temp.Length)
                {
                    AObjCfgData.FObjDisplayData.FSelDisplayLanguage = ConfigurationUtility.GetLanguageDescription(AObjCfgData, temp[indexExtract]);
                }
                indexExtract++;
                if (indexExtract < temp.Length)
                {
                    String data = "";
                    int indexTo;
                    // For meter type 4 the last byte is left out of the password. Each byte
                    // becomes the char with the same code, and trailing whitespace is trimmed.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        indexTo = temp.Length - 1;
                    }
                    else
                    {
                        indexTo = temp.Length;
                    }
                    for (int AIndex = indexExtract; AIndex < indexTo; AIndex++)
                    {
                        data = data + Convert.ToChar(temp[AIndex]).ToString();
                    }
                    AObjCfgData.FObjDisplayData.FSelDisplayConfigPagePassword = data.TrimEnd();
                }
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    // After the previous increment the index is 14, so this reads byte 20.
                    indexExtract = indexExtract + 6;
                    if (indexExtract < temp.Length)
                    {
                        AObjCfgData.FObjDisplayData.FVectorViewProQ = (Int32)temp[indexExtract];
                    }
                }
            }
            catch (Exception exp)
            {
                Spark.Extensions.Logger.Log("CovertDisplayData", "LoadDisplayTimeOutData :" + exp.Message);
            }
        }

        /// <summary>
        /// Decodes length-prefixed names: each record is a length byte followed by that many
        /// characters, and the names are stored under separator numbers 1, 2 and so on. For
        /// example, bytes 03 41 42 43 02 58 59 give "ABC" under 1 and "XY" under 2. A zero length
        /// stores an empty name and moves on one byte. A length that runs past the end throws, and
        /// the caller catches it, keeping the names already written.
        /// </summary>
        private void LoadDisplayPageSeparatorNames(Byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            int indexExtract = 0;
            int seqNo = 1;
            string str = "";
            int len = 0;
            List<Int32> arrayLength = new List<Int32>();
            while (indexExtract < temp.Length)
            {
                arrayLength.Add(temp[indexExtract]);

                for (int AIndex = indexExtract + 1; AIndex <= indexExtract + temp[indexExtract]; AIndex++)
                {
                    str = str + Convert.ToChar(temp[AIndex]).ToString();
                }
                // The indexer overwrites the defaults set by resetPageSeparatorNames, or adds a
                // key when there are more names than separators.
                ACfgObjData.FObjDisplayData.FdicPageSeparatorNoAndName[seqNo++] = str;
                str = "";
                len = temp[indexExtract];
                indexExtract = indexExtract + len + 1;
            }
        }

        #endregion
    }
}
