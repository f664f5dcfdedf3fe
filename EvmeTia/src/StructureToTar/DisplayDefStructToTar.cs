using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;
using ObteVan;

using VelriNex;
using VelriNex.ConfigurationData;
using EvmeTia.Interface;
using PririNo;

namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// Encodes the display section (9, or 40 for DLMS meter types 1 to 4): the section number
    /// byte, the time-outs, the display lists, the lists the model does not hold, the page
    /// separator names and the section size. The layout is the reverse of 049's
    /// ConvertDisplayData: meter types 1 to 3 write 4-byte display codes and nine sub-sections
    /// before the names, the others 16-bit codes and three.
    /// </summary>
    public class DisplayDefStructToTar : IConfigurationToTar
    {
        List<byte> SecTariff = new List<byte>();
        int SecNo;
        private const int SS1 = 1;
        private const int SS2 = 2;
        // A display code of 1037 (0x040D) ends one page's list; the next codes belong to the next page.
        private const uint DISPLAY_LIST_END = 1037;
        // The password of meter type 4 is 6 characters, followed by the vector view byte.
        private const int PROQ_PASSWORD_LENGTH = 6;

        private bool IsExtendedDisplay(Cfg_ConfigurationData AObjCfgData)
        {
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Byte layout: 0 normal time-out, 1 auto scroll time-out, 2 reserved, 3 start auto
        /// scrolling, 4-5 reserved, 6-7 display off time-out, 8-9 number of displays in the auto
        /// scroll list (page 0), 10-11 reserved, 12 features, 13 language, then the password.
        /// The reserved bytes are 0 (049 skips them).
        /// </summary>
        private void SaveTimeOut(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> LtrTemp = new List<byte>();
            try
            {
                Cfg_DisplayData LObjDisplay = AObjCfgData.FObjDisplayData;
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)LObjDisplay.FSelNormalTimeOut);
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)LObjDisplay.FSelAutoScrollTimeOut);
                LibraryListOperations.AddOneByteData(LtrTemp, 0);
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)LObjDisplay.FSelStartAutoScrollingIndex);
                LibraryListOperations.AddTwoByteData(LtrTemp, (ushort)0);
                LibraryListOperations.AddTwoByteData(LtrTemp, (ushort)LObjDisplay.FSelDisplayOffTimeOut);
                LibraryListOperations.AddTwoByteData(LtrTemp, (ushort)(LObjDisplay.FDicOfDisplayList.ContainsKey(0) ? LObjDisplay.FDicOfDisplayList[0].Count : 0));
                LibraryListOperations.AddTwoByteData(LtrTemp, (ushort)0);

                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    // Meter type 4 keeps its one feature in bit 1.
                    LibraryListOperations.AddOneByteData(LtrTemp, (byte)((LObjDisplay.FDisplayFeaturesSS1 & 0x01) << 1));
                }
                else
                {
                    LibraryListOperations.AddOneByteData(LtrTemp, (byte)LObjDisplay.FDisplayFeaturesSS1);
                }
                LibraryListOperations.AddOneByteData(LtrTemp, (byte)ConfigurationUtility.GetParameterCodeByDescription(LObjDisplay.FObjLanguageList, LObjDisplay.FSelDisplayLanguage));

                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    LtrTemp.AddRange(CommonLibrary.getAsciiByteArrayFromString(LObjDisplay.FSelDisplayConfigPagePassword.PadRight(PROQ_PASSWORD_LENGTH).Substring(0, PROQ_PASSWORD_LENGTH)));
                    LibraryListOperations.AddOneByteData(LtrTemp, (byte)LObjDisplay.FVectorViewProQ);
                }
                else
                {
                    LtrTemp.AddRange(CommonLibrary.getAsciiByteArrayFromString(LObjDisplay.FSelDisplayConfigPagePassword));
                }

                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)(LtrTemp.Count / AObjCfgData.FDicSecNodicSSNoSize[SecNo][SS1]));
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("DisplayDefStructToTar", "SaveTimeOut - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// The pages' displays in page order, the end code between two pages. Each code takes the
        /// entry width of the section size table.
        /// </summary>
        private void SaveDisplayList(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> LtrTemp = new List<byte>();
            try
            {
                int LitemSize = AObjCfgData.FDicSecNodicSSNoSize[SecNo][SS2];
                bool LbExtended = IsExtendedDisplay(AObjCfgData);
                foreach (KeyValuePair<int, List<Display>> LObjPage in AObjCfgData.FObjDisplayData.FDicOfDisplayList.OrderBy(p => p.Key))
                {
                    if (LObjPage.Key > 0)
                    {
                        AddDisplayCode(LtrTemp, DISPLAY_LIST_END, LitemSize);
                    }
                    foreach (Display LObjDisplay in LObjPage.Value)
                    {
                        AddDisplayCode(LtrTemp, LbExtended ? GetDisplayCodeIn4ByteFormat(LObjDisplay) : GetDisplayCode(LObjDisplay), LitemSize);
                    }
                }
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)(LtrTemp.Count / LitemSize));
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("DisplayDefStructToTar", "SaveDisplayList - On Exe: " + ex.Message);
            }
        }

        private void AddDisplayCode(List<byte> ATemp, uint ACode, int AItemSize)
        {
            if (AItemSize == 4)
            {
                LibraryListOperations.AddFourByteData(ATemp, ACode);
            }
            else
            {
                LibraryListOperations.AddTwoByteData(ATemp, (ushort)ACode);
            }
        }

        /// <summary>
        /// 16-bit code: the group number minus one in the top 4 bits, then the group's fields.
        /// For example group 3, item 5, type codes 3 and 1 give 0x2531.
        /// </summary>
        private uint GetDisplayCode(Display ADisplay)
        {
            uint LuiType = (uint)(ADisplay.FGroupNo - 1) << 12;
            switch (ADisplay.FGroupNo)
            {
                case 1:
                    return (uint)(ADisplay.FItemCode & 0xFFF);
                case 2:
                    return LuiType | (uint)((ADisplay.FItemCode & 0x3F) << 5) | (uint)(ADisplay.FType1Code & 0x1F);
                case 3:
                    return LuiType | (uint)((ADisplay.FItemCode & 0xF) << 8) | (uint)((ADisplay.FType1Code & 0xF) << 4) | (uint)(ADisplay.FType2Code & 0xF);
                case 10:
                    return LuiType | (uint)((ADisplay.FType1Code & 0xF) << 8) | (uint)(ADisplay.FItemCode & 0xFF);
                default:
                    return LuiType | (uint)((ADisplay.FType1Code & 0xF) << 8) | (uint)((ADisplay.FType2Code & 0xF) << 4) | (uint)(ADisplay.FType3Code & 0xF);
            }
        }

        /// <summary>
        /// 32-bit code: the group number minus one in the top byte, then the group's fields a
        /// byte each. For example group 3, item 5, type codes 3 and 1 give 0x02050301.
        /// </summary>
        private uint GetDisplayCodeIn4ByteFormat(Display ADisplay)
        {
            uint LuiType = (uint)(ADisplay.FGroupNo - 1) << 24;
            switch (ADisplay.FGroupNo)
            {
                case 1:
                    return (uint)(ADisplay.FItemCode & 0xFFF);
                case 2:
                    return LuiType | (uint)((ADisplay.FItemCode & 0xFF) << 8) | (uint)(ADisplay.FType1Code & 0xFF);
                case 3:
                case 12:
                case 13:
                    return LuiType | (uint)((ADisplay.FItemCode & 0xFF) << 16) | (uint)((ADisplay.FType1Code & 0xFF) << 8) | (uint)(ADisplay.FType2Code & 0xFF);
                case 10:
                    return LuiType | (uint)((ADisplay.FType1Code & 0xFF) << 16) | (uint)(ADisplay.FItemCode & 0xFF);
                default:
                    return LuiType | (uint)((ADisplay.FType1Code & 0xFF) << 16) | (uint)((ADisplay.FType2Code & 0xFF) << 8) | (uint)(ADisplay.FType3Code & 0xFF);
            }
        }

        /// <summary>
        /// Each name as its length byte and its characters, in page separator order; the
        /// sub-section counts bytes.
        /// </summary>
        private void SavePageSeparatorNames(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> LtrTemp = new List<byte>();
            try
            {
                foreach (KeyValuePair<int, string> LObjName in AObjCfgData.FObjDisplayData.FdicPageSeparatorNoAndName.OrderBy(p => p.Key))
                {
                    byte[] LbtName = CommonLibrary.getAsciiByteArrayFromString(LObjName.Value);
                    LibraryListOperations.AddOneByteData(LtrTemp, (byte)LbtName.Length);
                    LtrTemp.AddRange(LbtName);
                }
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)LtrTemp.Count);
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("DisplayDefStructToTar", "SavePageSeparatorNames - On Exe: " + ex.Message);
            }
        }

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                SecTariff = new List<byte>();
                SecNo = AObjCfgData.FObjDisplayData.FObjSectionInfo.FStructSectionNumber;
                LibraryListOperations.AddOneByteData(SecTariff, (byte)SecNo);

                this.SaveTimeOut(AObjCfgData);
                this.SaveDisplayList(AObjCfgData);

                // The scroll list, and on meter types 1 to 3 the power off scroll list, monitoring
                // blocks, auxiliary, contactor relay control, emergency credit handling and
                // auxiliary condition sub-sections: nothing in the model holds them and 049 reads
                // nothing from them, so each is written without entries.
                int LiEmptySubSections = IsExtendedDisplay(AObjCfgData) ? 7 : 1;
                for (int i = 0; i < LiEmptySubSections; i++)
                {
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                }

                this.SavePageSeparatorNames(AObjCfgData);

                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                Logger.Log("DisplayDefStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }
            return SecTariff;
        }
    }
}
