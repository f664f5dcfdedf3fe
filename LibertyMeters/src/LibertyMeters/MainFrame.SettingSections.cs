/*
 * Builds the configuration-file sections for meter settings: each WriteFileSection_ method turns
 * values held in GlobalData into text lines of the form "address data" and, in the same pass,
 * matching Config elements on an XmlTextWriter it shares with the caller. Every method first reads
 * a base address and a slot size from mVarFileParametersdic. It then finds where each setting
 * goes, in most sections by looking up the setting's own tag in that dictionary to get a slot
 * index, and places the 16-bit value at base + size × index. The value's byte order follows
 * globalData.IsLittleEndean, while the address buffer is always filled big-endian. Each method
 * returns its own list, with ';'-prefixed section headers, and its XML elements are appended to
 * the writer in the order the methods are called.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics;
using LibertyMeters.ConfigurationData;
using JalnoDor;
using LibertyMeters.Common;
using System.Xml;
using Spark.Extensions;

namespace LibertyMeters
{
    public partial class MainFrame : JalnoDor.BaseListboxFrame
    {
        /// <summary>
        /// Writes the eight threshold limits from ThresholdConfig. Any tag missing from
        /// mVarFileParametersdic is skipped with no error, so the returned list may hold only the
        /// header line. Otherwise it holds the header and then one line per written tag, in the
        /// order of the tags array.
        /// </summary>
        private List<string> WriteFileSection_ThresholdLimits(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            ThresholdLimits thresholdLimitsData = globalData.ThresholdConfig;
            byte[] varBytes = new byte[2];
            List<string> output = new List<string>();
            // i is the offset into varBytes where the 16-bit value is written and stays 0. j
            // receives the computed target address for each entry.
            int i = 0;
            int j = 0;
            // Four-byte scratch buffer that holds the target address so it can be rendered as hex.
            byte[] inthexVal = new byte[4];
            // Base address and slot size are stored as hex strings, decoded to bytes and read as a
            // big-endian unsigned 32-bit number at offset 0, then cast to int. Unlike the per-tag
            // reads below, these two lookups have no ContainsKey guard, so both tags must be in
            // the dictionary before the call.
            int address = (int)(globalData.mVarFileParametersdic[addressTag]).HexToByteArray().ReadUInt32_BE(0);
            int size = (int)(globalData.mVarFileParametersdic[sizeTag]).HexToByteArray().ReadUInt32_BE(0);
            // tags and values are parallel arrays: the tag at index k is written with the value at
            // index k, so adding, removing or reordering an entry in one array must be mirrored in
            // the other.
            string[] tags = { "fliHiVOLim", "fliHiVRLim", "fliLoVOLim", "fliLoVRLim", "fliCTRLim", "fliCrImbOLim", "fliHiLdWrn", "fliHiCurWrn" };
            ushort[] values = {thresholdLimitsData.HVOcc,
                            thresholdLimitsData.HVRes,
                            thresholdLimitsData.LVOcc,
                            thresholdLimitsData.LVRes,
                            thresholdLimitsData.CTReversal,
                            thresholdLimitsData.EarthLoad,
                            thresholdLimitsData.HLWarning,
                            thresholdLimitsData.HCWarning
                            };
            int _curval;
            string _csvmodifiedAddress = "";
            output.Add(";(Limit Threshold)");
            for (int k = 0; k <= tags.Length - 1; k++)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(tags[k]))
                {
                    // The tag's own dictionary value is its slot index within the block that
                    // starts at address.
                    _curval = (int)(globalData.mVarFileParametersdic[tags[k]]).HexToByteArray().ReadUInt32_BE(0);
                    // An IsLittleEndean of exactly 0 selects big-endian, and any other value
                    // selects little-endian. For example, the value 0x0102 becomes bytes 01 02 in
                    // the first case and 02 01 in the second. varBytes is overwritten in full on
                    // each pass, so no bytes carry over from the previous tag.
                    if (globalData.IsLittleEndean == 0)
                    {
                        varBytes.WriteUInt16_BE(i, values[k]);
                    }
                    else
                    {
                        varBytes.WriteUInt16_LE(i, values[k]);
                    }
                    // Worked example: with address 0x2000, size 2 and a slot index of 5, j =
                    // 0x2000 + 2 × 5 = 0x200A.
                    j = address + (size) * (_curval);
                    inthexVal.WriteInt32_BE(0, j);
                    // The address text comes from ToHex(1, 3) on the big-endian buffer. The same
                    // text is kept in _csvmodifiedAddress so that the XML Address attribute
                    // matches the text line exactly.
                    output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
                    _csvmodifiedAddress = inthexVal.ToHex(1, 3);
                    inthexVal.WriteInt32_BE(0, address);
                    // Each written tag also becomes one Config element carrying TagName, Address
                    // and Data. It goes at the writer's current position, so the caller controls
                    // where it sits in the XML document.
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", tags[k]);
                    xmlTextWriter.WriteAttributeString("Address", _csvmodifiedAddress);
                    xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
                    xmlTextWriter.WriteEndElement();
                }
            }
            return output;
        }


        /// <summary>
        /// Writes the five display timeouts from DisplayConfig.displaytimeouts. It uses the same
        /// tag-indexed layout as the threshold section: a missing tag is skipped, and each present
        /// tag lands at address + size × its dictionary value.
        /// </summary>
        private List<string> WriteFileSection_DisplayTimeOuts(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            byte[] varBytes = new byte[2];
            Display display = globalData.DisplayConfig;
            List<string> output = new List<string>();
            int i = 0;
            int j = 0;
            byte[] inthexVal = new byte[4];
            int address = (int)(globalData.mVarFileParametersdic[addressTag]).HexToByteArray().ReadUInt32_BE(0);
            int size = (int)(globalData.mVarFileParametersdic[sizeTag]).HexToByteArray().ReadUInt32_BE(0);
            // The five tags pair by position with the five timeout values.
            string[] tags = { "dsiAutoTOut", "dsiManTOut", "dsiHdrTOut", "dsiOffTOutMtr", "dsiOffTOutIhd"};
            ushort[] values = {display.displaytimeouts.AutoTimeOut,
                            display.displaytimeouts.ManualTimeOut,
                            display.displaytimeouts.HeaderTimeOut,
                            display.displaytimeouts.OffTimeOut,
                            display.displaytimeouts.FreedomOffTimeOut};
            int _curval;
            string _csvmodifiedAddress = "";
            output.Add(";(Display TimeOuts)");
            for (int k = 0; k <= tags.Length - 1; k++)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(tags[k]))
                {
                    // The slot index for each timeout is read from the dictionary under that
                    // timeout's tag.
                    _curval = (int)(globalData.mVarFileParametersdic[tags[k]]).HexToByteArray().ReadUInt32_BE(0);
                    if (globalData.IsLittleEndean == 0)
                    {
                        varBytes.WriteUInt16_BE(i, values[k]);
                    }
                    else
                    {
                        varBytes.WriteUInt16_LE(i,values[k]);
                    }
                    // For example, a base of 0x1000, a size of 2 and an index of 3 place the
                    // timeout at 0x1006.
                    j = address + (size) * (_curval);
                    inthexVal.WriteInt32_BE(0, j);
                    output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
                    _csvmodifiedAddress = inthexVal.ToHex(1, 3);
                    inthexVal.WriteInt32_BE(0, address);
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", tags[k]);
                    xmlTextWriter.WriteAttributeString("Address", _csvmodifiedAddress);
                    xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
                    xmlTextWriter.WriteEndElement();
                }
            }
            return output;
        }

        /// <summary>
        /// Writes the single time-adjustment value. There is no loop here and no ContainsKey check,
        /// so "gliTimAdj" must be in the dictionary along with the address and size tags.
        /// </summary>
        private List<string> WriteFileSection_TimeAdjustment(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            byte[] varBytes = new byte[2];
            List<string> output = new List<string>();
            int i = 0;
            int j = 0;
            byte[] inthexVal = new byte[4];
            int address = (int)(globalData.mVarFileParametersdic[addressTag]).HexToByteArray().ReadUInt32_BE(0);
            int size = (int)(globalData.mVarFileParametersdic[sizeTag]).HexToByteArray().ReadUInt32_BE(0);
            int _curval;
            string _csvmodifiedAddress = "";
            output.Add(";(Time Adjustment)");
            // The gliTimAdj entry gives the slot index that TimeAdjValue is written to.
            _curval = (int)(globalData.mVarFileParametersdic["gliTimAdj"]).HexToByteArray().ReadUInt32_BE(0);
            if (globalData.IsLittleEndean == 0)
            {
                varBytes.WriteUInt16_BE(i, globalData.TimeAdjConfig.TimeAdjValue);
            }
            else
            {
                varBytes.WriteUInt16_LE(i, globalData.TimeAdjConfig.TimeAdjValue);
            }
            // Same placement rule as the other sections: the base plus the slot size times the
            // slot index.
            j = address + (size) * (_curval);
            inthexVal.WriteInt32_BE(0, j);
            output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
            _csvmodifiedAddress = inthexVal.ToHex(1, 3);
            inthexVal.WriteInt32_BE(0, address);
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "gliTimAdj");
            xmlTextWriter.WriteAttributeString("Address", _csvmodifiedAddress);
            xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
            xmlTextWriter.WriteEndElement();
            return output;
        }

        /// <summary>
        /// Writes the single test-mode validity value, ValidityInDays. As in the time-adjustment
        /// section, "gliTestMdValidity" is read without a presence check.
        /// </summary>
        private List<string> WriteFileSection_TestModeValidity(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            byte[] varBytes = new byte[2];
            List<string> output = new List<string>();
            int i = 0;
            int j = 0;
            byte[] inthexVal = new byte[4];
            int address = (int)(globalData.mVarFileParametersdic[addressTag]).HexToByteArray().ReadUInt32_BE(0);
            int size = (int)(globalData.mVarFileParametersdic[sizeTag]).HexToByteArray().ReadUInt32_BE(0);
            int _curval;
            string _csvmodifiedAddress = "";
            output.Add(";(Test Mode Validity)");
            // The dictionary value of gliTestMdValidity selects the slot inside the block given by
            // addressTag and sizeTag.
            _curval = (int)(globalData.mVarFileParametersdic["gliTestMdValidity"]).HexToByteArray().ReadUInt32_BE(0);
            if (globalData.IsLittleEndean == 0)
            {
                varBytes.WriteUInt16_BE(i, globalData.TestModeConfig.ValidityInDays);
            }
            else
            {
                varBytes.WriteUInt16_LE(i, globalData.TestModeConfig.ValidityInDays);
            }
            j = address + (size) * (_curval);
            inthexVal.WriteInt32_BE(0, j);
            output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
            _csvmodifiedAddress = inthexVal.ToHex(1, 3);
            inthexVal.WriteInt32_BE(0, address);
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "gliTestMdValidity");
            xmlTextWriter.WriteAttributeString("Address", _csvmodifiedAddress);
            xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
            xmlTextWriter.WriteEndElement();
            return output;
        }

        /// <summary>
        /// Emits two entries, the ABC parameter and billing-code support, each under its own
        /// header. Both use the one base address and slot size read from addressTag and sizeTag.
        /// The keys "aciABCPara" and "aciBCSupport" are read without ContainsKey, so both must
        /// exist.
        /// </summary>
        private List<string> WriteFileSection_ABCConfig(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            var abcCodeGenData = globalData.ABCCodeGenerationConfig;

            // This two-byte buffer is reused for both entries. Each write fills both bytes before
            // the buffer is rendered, so the second entry never shows bytes from the first.
            byte[] abcConfigValues = new byte[2];
            List<string> output = new List<string>();
            int i = 0;
            int j = 0;
            byte[] inthexVal = new byte[4];
            int address = (int)(globalData.mVarFileParametersdic[addressTag]).HexToByteArray().ReadUInt32_BE(0);
            int size = (int)(globalData.mVarFileParametersdic[sizeTag]).HexToByteArray().ReadUInt32_BE(0);
            output.Add(";(ABC Configuration)");
            int _curval = (int)(globalData.mVarFileParametersdic["aciABCPara"]).HexToByteArray().ReadUInt32_BE(0);
            if (globalData.IsLittleEndean == 0)
            {
                abcConfigValues.WriteUInt16_BE(i, globalData.ABCCodeGenerationConfig.ABCParameter);
            }
            else
            {
                abcConfigValues.WriteUInt16_LE(i, globalData.ABCCodeGenerationConfig.ABCParameter);
            }
            // For example, with base 0x3000, size 2 and aciABCPara index 1, ABCParameter goes to
            // 0x3002.
            j = address + (size) * (_curval);
            inthexVal.WriteInt32_BE(0, j);
            output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), abcConfigValues.ToHex()));
            string _csvmodifiedAddress = inthexVal.ToHex(1, 3);
            inthexVal.WriteInt32_BE(0, address);
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "aciABCPara");
            xmlTextWriter.WriteAttributeString("Address", _csvmodifiedAddress);
            xmlTextWriter.WriteAttributeString("Data", abcConfigValues.ToHex());
            xmlTextWriter.WriteEndElement();
            // The second header goes into the same list, so the returned lines hold both sections
            // one after the other.
            output.Add(";(Billing Code Configuration)");
            _curval = (int)(globalData.mVarFileParametersdic["aciBCSupport"]).HexToByteArray().ReadUInt32_BE(0);
            if (globalData.IsLittleEndean == 0)
            {
                abcConfigValues.WriteUInt16_BE(i, globalData.ABCCodeGenerationConfig.BCSupport);
            }
            else
            {
                abcConfigValues.WriteUInt16_LE(i, globalData.ABCCodeGenerationConfig.BCSupport);
            }
            // BCSupport is placed using its own slot index from aciBCSupport, but in the same
            // block as ABCParameter.
            j = address + (size) * (_curval);
            inthexVal.WriteInt32_BE(0, j);
            output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), abcConfigValues.ToHex()));
            _csvmodifiedAddress = inthexVal.ToHex(1, 3);
            inthexVal.WriteInt32_BE(0, address);
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "aciBCSupport");
            xmlTextWriter.WriteAttributeString("Address", _csvmodifiedAddress);
            xmlTextWriter.WriteAttributeString("Data", abcConfigValues.ToHex());
            xmlTextWriter.WriteEndElement();
            return output;
        }

        /// <summary>
        /// Writes the switch, token-entry, default-tariff and alarm settings, taking each value
        /// from a different part of GlobalData. Which tags are attempted depends on
        /// AlarmConfig.alarmsupport, and the default-tariff entry also depends on two other
        /// GlobalData fields.
        /// </summary>
        private List<string> WriteFileSection_GeneralPmtConfig(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            SwitchControl switchControlData = globalData.SwitchControlConfig;
            byte[] varBytes = new byte[2];
            List<string> output = new List<string>();
            int i = 0;
            int j = 0;
            byte[] inthexVal = new byte[4];
            int address = (int)(globalData.mVarFileParametersdic[addressTag]).HexToByteArray().ReadUInt32_BE(0);
            int size = (int)(globalData.mVarFileParametersdic[sizeTag]).HexToByteArray().ReadUInt32_BE(0);
            string[] tags;
            ushort[] values;
            // When alarmsupport is 0, the two quiet-time tags are appended. Otherwise only the
            // first five entries are written. tags and values are chosen by the same test, so
            // their lengths always match.
            if (globalData.AlarmConfig.alarmsupport == 0)
            {
                tags = new string[] { "aciSwtchOp", "aciSwtchState", "aciTknEntryTOut", "aciDefTarIdx", "aciAlarmEn", "aciQuitEndTm", "aciQuitStTm" };
            }
            else
            {
                tags = new string[] { "aciSwtchOp", "aciSwtchState", "aciTknEntryTOut", "aciDefTarIdx", "aciAlarmEn" };
            }
            if (globalData.AlarmConfig.alarmsupport == 0)
            {
                values = new ushort[] { switchControlData.SwitchCount,
                switchControlData.SwitchState,
                globalData.TokenConfig.KeyPadTimeOut,
                globalData.DefaultTarIndexConfig.DefTarIndex,
                globalData.AlarmConfig.alarmsupport,
                globalData.AlarmConfig.alarmQuiteEndTime,
                globalData.AlarmConfig.alarmQuiteStartTime};

            }
            else
            {
                values = new ushort[] { switchControlData.SwitchCount,
                switchControlData.SwitchState,
                globalData.TokenConfig.KeyPadTimeOut,
                globalData.DefaultTarIndexConfig.DefTarIndex,
                globalData.AlarmConfig.alarmsupport};
            }
            int _curval;
            string _csvmodifiedAddress = "";
            // Each index k ties one tag to one value and, for some indexes, to the header printed
            // before it. Any tag missing from the dictionary yields neither a line nor a header.
            for (int k = 0; k <= tags.Length - 1; k++)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(tags[k]))
                {
                    // Headers are chosen by position. Index 1 (switch state) falls under the
                    // Switch Config header from index 0, and indexes 5 and 6 (the quiet times)
                    // fall under Alarm Config from index 4. Because the header sits inside the
                    // ContainsKey check, a missing aciSwtchOp leaves aciSwtchState written with no
                    // header above it.
                    switch (k)
                    {                        
                        case 0:
                            output.Add(";(Switch Config)");
                            break;                            
                        case 2:
                            output.Add(";(Token Entry)");
                            break;
                        case 3:
                            // The Default Tariff header is printed only under the same null test
                            // that guards the entry at index 3. As a result, the header and its
                            // line always appear together or not at all.
                            if(globalData.prepayFilename != null || globalData.ConfigurationBitMask != null)
                            {
                                output.Add(";(Default Tariff Index)");
                            }
                            break;
                        case 4:
                            output.Add(";(Alarm Config)");
                            break;
                    }
                    // The default tariff index is written only when prepayFilename or
                    // ConfigurationBitMask is non-null. When both are null, index 3 is skipped
                    // even if aciDefTarIdx is in the dictionary.
                    if (k == 3)
                    {
                        if (globalData.prepayFilename != null || globalData.ConfigurationBitMask != null)
                        {
                            _curval = (int)(globalData.mVarFileParametersdic[tags[k]]).HexToByteArray().ReadUInt32_BE(0);
                            if (globalData.IsLittleEndean == 0)
                            {
                                varBytes.WriteUInt16_BE(i, values[k]);
                            }
                            else
                            {
                                varBytes.WriteUInt16_LE(i, values[k]);
                            }
                            // Worked example: with base 0x4000, size 2 and an aciDefTarIdx slot
                            // index of 4, the default tariff index goes to 0x4008.
                            j = address + (size) * (_curval);
                            inthexVal.WriteInt32_BE(0, j);
                            output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
                            _csvmodifiedAddress = inthexVal.ToHex(1, 3);
                            inthexVal.WriteInt32_BE(0, address);
                            xmlTextWriter.WriteStartElement("Config");
                            xmlTextWriter.WriteAttributeString("TagName", tags[k]);
                            xmlTextWriter.WriteAttributeString("Address", _csvmodifiedAddress);
                            xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
                            xmlTextWriter.WriteEndElement();
                        }
                    }
                    else
                    {
                        // All other indexes follow the common path. The tag's dictionary value is
                        // the slot index, and the value at that position in values is encoded in
                        // the configured byte order.
                        _curval = (int)(globalData.mVarFileParametersdic[tags[k]]).HexToByteArray().ReadUInt32_BE(0);
                        if (globalData.IsLittleEndean == 0)
                        {
                            varBytes.WriteUInt16_BE(i, values[k]);
                        }
                        else
                        {
                            varBytes.WriteUInt16_LE(i, values[k]);
                        }
                        // For example, with base 0x4000, size 2 and an aciAlarmEn slot index of 7,
                        // alarmsupport is written to 0x400E.
                        j = address + (size) * (_curval);
                        inthexVal.WriteInt32_BE(0, j);
                        output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
                        _csvmodifiedAddress = inthexVal.ToHex(1, 3);
                        inthexVal.WriteInt32_BE(0, address);
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", tags[k]);
                        xmlTextWriter.WriteAttributeString("Address", _csvmodifiedAddress);
                        xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
                        xmlTextWriter.WriteEndElement();
                    }
                }
            }
            return output;
        }
        /// <summary>
        /// Writes four display-format settings from DisplayConfig. The energy, IHD and tamper
        /// entries take their slot index from the value stored under the extra tag named by
        /// DispFormatSizeTag, FreedomSizeTag or TamperSizeTag. The tamper-message entry takes its
        /// slot index from gliTmpMsgOnDisp.
        /// </summary>
        private List<string> WriteFileSection_OtherDisplayDetails(string addressTag, string sizeTag, String DispFormatSizeTag, String FreedomSizeTag, String TamperSizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            var display = globalData.DisplayConfig;
            byte[] varBytes = new byte[2];
            List<string> output = new List<string>();
            int i = 0;
            int j = 0;
            byte[] inthexVal = new byte[4];
            int address = (int)(globalData.mVarFileParametersdic[addressTag]).HexToByteArray().ReadUInt32_BE(0);
            int size = (int)(globalData.mVarFileParametersdic[sizeTag]).HexToByteArray().ReadUInt32_BE(0);
            // The three extra tags passed in must all be present, because these reads are
            // unguarded. Their decoded values serve as slot indexes further down.
            int energySize = (int)(globalData.mVarFileParametersdic[DispFormatSizeTag]).HexToByteArray().ReadUInt32_BE(0);
            int freedomSize = (int)(globalData.mVarFileParametersdic[FreedomSizeTag]).HexToByteArray().ReadUInt32_BE(0);
            int tamperSize = (int)(globalData.mVarFileParametersdic[TamperSizeTag]).HexToByteArray().ReadUInt32_BE(0);
            // The tamper message address uses the dictionary value of "gliTmpMsgOnDisp" directly.
            // That key is read only when present; otherwise its entry below is skipped.
            int tamperMessage = globalData.mVarFileParametersdic.ContainsKey("gliTmpMsgOnDisp") ? (int)(globalData.mVarFileParametersdic["gliTmpMsgOnDisp"]).HexToByteArray().ReadUInt32_BE(0) : 0;

            // Unlike the general settings section, every header here is added whether or not its
            // tag exists. A missing tag therefore leaves a header with no data line under it.
            output.Add(";(Display Energy Format)");
            if (globalData.mVarFileParametersdic.ContainsKey("gliEnrgyFrmt"))
            {
                int _curval = (int)(globalData.mVarFileParametersdic["gliEnrgyFrmt"]).HexToByteArray().ReadUInt32_BE(0);
                if (globalData.IsLittleEndean == 0)
                {
                    varBytes.WriteUInt16_BE(i, display.DisplayFormat);
                }
                else
                {
                    varBytes.WriteUInt16_LE(i, display.DisplayFormat);
                }
                // The slot index is energySize, the value read under DispFormatSizeTag. For
                // example, base 0x5000, size 2 and energySize 6 give 0x500C.
                j = address + (size) * (energySize);
                inthexVal.WriteInt32_BE(0, j);
                output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "gliEnrgyFrmt");
                // The Address attribute is rendered straight from the buffer just filled, so it
                // matches the text line.
                xmlTextWriter.WriteAttributeString("Address", inthexVal.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
                xmlTextWriter.WriteEndElement();
            }
            output.Add(";(IHD Display Format)");
            if (globalData.mVarFileParametersdic.ContainsKey("gliFrdmDsFrmt"))
            {
                int _curval = (int)(globalData.mVarFileParametersdic["gliFrdmDsFrmt"]).HexToByteArray().ReadUInt32_BE(0);
                if (globalData.IsLittleEndean == 0)
                {
                    varBytes.WriteUInt16_BE(i, display.FreedomDisplay);
                }
                else
                {
                    varBytes.WriteUInt16_LE(i, display.FreedomDisplay);
                }
                // The IHD format is placed with the value read under FreedomSizeTag as its index.
                // For example, base 0x5000, size 2 and index 8 give 0x5010.
                j = address + (size) * (freedomSize);
                inthexVal.WriteInt32_BE(0, j);
                output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "gliFrdmDsFrmt");
                xmlTextWriter.WriteAttributeString("Address", inthexVal.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
                xmlTextWriter.WriteEndElement();
            }
            output.Add(";(Tamper Display Format)");
            if (globalData.mVarFileParametersdic.ContainsKey("gliTmpOnFrdm"))
            {
                int _curval = (int)(globalData.mVarFileParametersdic["gliTmpOnFrdm"]).HexToByteArray().ReadUInt32_BE(0);
                if (globalData.IsLittleEndean == 0)
                {
                    varBytes.WriteUInt16_BE(i, display.Tamper);
                }
                else
                {
                    varBytes.WriteUInt16_LE(i, display.Tamper);
                }
                // The tamper display format uses the value read under TamperSizeTag as its slot
                // index, inside the same block.
                j = address + (size) * (tamperSize);
                inthexVal.WriteInt32_BE(0, j);
                output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "gliTmpOnFrdm");
                xmlTextWriter.WriteAttributeString("Address", inthexVal.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
                xmlTextWriter.WriteEndElement();
            }
            output.Add(";(Tamper Message On Display)");
            if (globalData.mVarFileParametersdic.ContainsKey("gliTmpMsgOnDisp"))
            {
                int _curval = (int)(globalData.mVarFileParametersdic["gliTmpMsgOnDisp"]).HexToByteArray().ReadUInt32_BE(0);
                if (globalData.IsLittleEndean == 0)
                {
                    varBytes.WriteUInt16_BE(i, display.TamperSticky);
                }
                else
                {
                    varBytes.WriteUInt16_LE(i, display.TamperSticky);
                }
                // The tamper-message slot comes from tamperMessage, which was computed before the
                // sections began. It is non-zero only when gliTmpMsgOnDisp exists, and this branch
                // runs only in that case.
                j = address + (size) * (tamperMessage);
                inthexVal.WriteInt32_BE(0, j);
                output.Add(string.Format("{0} {1}", inthexVal.ToHex(1, 3), varBytes.ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "gliTmpMsgOnDisp");
                xmlTextWriter.WriteAttributeString("Address", inthexVal.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", varBytes.ToHex());
                xmlTextWriter.WriteEndElement();
            }
            // The list holds four headers and up to four data lines, in a fixed order: energy,
            // IHD, tamper format, then tamper message.
            return output;
        }
    }
}
