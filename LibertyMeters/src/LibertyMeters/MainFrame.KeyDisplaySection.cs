/*
 * Builds the per-key display table of a configuration file as two parallel outputs: a list of text
 * lines, each a hex table address followed by its data, and a matching series of Config elements
 * on a caller-supplied XML writer. A base address and a line size come from the shared parameter
 * dictionary, and every address is the base plus the line size times a table line number. The
 * first part writes eleven index entries, one for auto display and one for each of keys 0 to 9,
 * each holding the table line where that group's count line sits. The second part writes each
 * group's count line and its display entries at those lines. Both parts derive their line numbers
 * from the same running sums of the display counts, so they must be changed together.
 */
using JalnoDor;
using Spark.Extensions;
using ObteVan;
using System.Xml;
using System.Collections.Generic;
using VelriNex;
using LibertyMeters.Common;
using System;
using System.Security.Cryptography;

namespace LibertyMeters
{
    public partial class MainFrame : BaseListboxFrame
    {
        /// <summary>
        /// Returns the text lines in write order and, alongside, appends a Config element with
        /// TagName, Address and Data attributes to xmlTextWriter for every data line. addressTag
        /// and sizeTag name the dictionary entries for the base address and the line size. The
        /// table lines of the index entries come from fixed dsiCfg keys. Heading lines starting
        /// with ";(" go only into the text list and have no XML counterpart.
        /// </summary>
        private List<string> WriteFileSection_DisplayOnEachKey(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            // Holds the counts and display values for auto display and keys 0 to 9. Every section
            // size and every table line number below follows from the counts in displayOneachKey.
            ConfigurationData.Display display = globalData.DisplayConfig;
            // Reused for every two-byte data value, index values and counts alike. Each write puts
            // a full 16-bit value at offset index, so no byte from an earlier line carries over.
            byte[] lengthBuf = new byte[2]; // length - 2 bytes
            // Collects the text output in the same order as the XML elements, and is returned to
            // the caller.
            List<string> outputStrList = new List<string>();
            // Stays 0 throughout, so every two-byte value lands at the start of lengthBuf. This is
            // distinct from Index in upper case, which is the running table line number.
            int index = 0;
            int address = 0;
            // Always filled big-endian, whatever IsLittleEndean says, so the address text reads
            // most significant byte first.
            byte[] addressBuf = new byte[4]; // Address - 4 bytes
            // Each parameter is stored as hex text. It is turned into bytes, read as a big-endian
            // unsigned 32-bit value from offset 0, then cast to int. For example, bytes 00 00 10
            // 00 give 4096.
            int AutoDisplayFileAddr = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0));
            // The line size multiplies every table line number below. Each entry loop also
            // advances address by exactly this amount, so consecutive table lines are this many
            // bytes apart.
            int AutoDisplayLinesize = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[sizeTag]), 0));
            // This and the ten key values after it are table line numbers, not addresses. Each one
            // says on which line that group's index entry is written, and each is read the same
            // way as the base address.
            int AutoDisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgAutoTbl"]), 0));
            // The text and XML for keys 0 to 9 always come out in key order, even if the table
            // line numbers read here are not ascending.
            int Key0DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey0Tbl"]), 0));
            int Key1DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey1Tbl"]), 0));
            int Key2DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey2Tbl"]), 0));
            int Key3DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey3Tbl"]), 0));
            int Key4DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey4Tbl"]), 0));
            int Key5DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey5Tbl"]), 0));
            int Key6DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey6Tbl"]), 0));
            int Key7displayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey7Tbl"]), 0));
            int Key8DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey8Tbl"]), 0));
            int Key9DisplayType = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["dsiCfgKey9Tbl"]), 0));

            // The auto index value is the constant 11, the table line where the auto count is
            // later written (AutoDisplayType is set to 11 there). IsLittleEndean of 0 selects
            // big-endian for this and every other two-byte data value; any other value selects
            // little-endian, giving bytes 00 0B or 0B 00.
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, 11);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, 11);

            // Each index group writes a heading into the text list, then one data line made of the
            // address text, a single space and the data text.
            outputStrList.Add(";(Auto Display Index)");
            // For example, base 0x1000, line size 0x10 and an auto table line of 1 give address
            // 0x1010.
            address = AutoDisplayFileAddr + (AutoDisplayLinesize * AutoDisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            // The address text is taken from addressBuf starting at offset 1. This leaves out the
            // first byte, which the big-endian write fills with the highest byte of the address.
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            // The XML Address attribute is the auto index line address, the same as in the text
            // line just written.
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            // Config elements are written as siblings inside whatever element the caller has open.
            // Each one is closed before the next starts.
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "AutoDisplayIndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Auto Display Index 

            outputStrList.Add(";(Key 0 Display Index)");
            ushort Index = Convert.ToUInt16(12 + display.displayOneachKey.AutokeyDispCount);
            // Only the data bytes follow the byte-order flag. The address written next is
            // big-endian either way.
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);

            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key0DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key0IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key 0 Display Index  

            // Index values are written for every key whatever its count, so an empty key still
            // gets an entry pointing at the count line reserved for it.
            outputStrList.Add(";(Key 1 Display Index)");
            // Each later key starts one line past the previous key's count line and its entries.
            // With 2 key 0 displays, key 1's value is 15 + 1 + 2 = 18.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K0DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);

            // The position of the entry comes from the table line number, but its data, Index,
            // does not depend on where the entry sits.
            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key1DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key1IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key 1 Display Index   

            outputStrList.Add(";(Key 2 Display Index)");
            // If key 1 has no displays, key 2 starts at 18 + 1 + 0 = 19. An empty key still takes
            // one line, the count line it would have used.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K1DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);
            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key2DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key2IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key 2 Display Index  

            outputStrList.Add(";(Key 3 Display Index)");
            // If key 2 has 4 displays, key 3's value is 19 + 1 + 4 = 24.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K2DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);

            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key3DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key3IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key 3 Display Index  

            outputStrList.Add(";(Key 4 Display Index)");
            // Index is carried forward, so a change in any earlier count shifts every later key's
            // index value by the same amount.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K3DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);

            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key4DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key4IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key 4 Display Index   

            outputStrList.Add(";(Key 5 Display Index)");
            // In general, key n's value is 12 + AutokeyDispCount + n + the counts of keys 0 to
            // n-1. For key 5 that is 12 + auto + 5 + K0 to K4.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K4DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);
            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key5DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key5IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key 5 Display Index  

            outputStrList.Add(";(Key 6 Display Index)");
            // Each step adds the count of the key before, never the key's own count. Key 6
            // therefore uses K5DispCount.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K5DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);

            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key6DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key6IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key6 Display Index   

            outputStrList.Add(";(Key 7 Display Index)");
            // If the running total ever needs more than 16 bits, this conversion throws. Every
            // earlier text line is then lost with the list, while every Config element before the
            // throw is already in the writer.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K6DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);

            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key7displayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key7IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key 7 Display Index   


            outputStrList.Add(";(Key 8 Display Index)");
            // Key 8's value is built from key 7's count, following the same step as the keys
            // before it.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K7DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);
            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key8DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key8IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key8 Display Index   


            outputStrList.Add(";(Key 9 Display Index)");
            // This is the last index value computed. Index is not read again after key 9's entry.
            Index = Convert.ToUInt16(Index + 1 + display.displayOneachKey.K8DispCount);
            if (globalData.IsLittleEndean == 0)
                BufferUtils.WriteUInt16_BE(lengthBuf, index, Index);
            else
                BufferUtils.WriteUInt16_LE(lengthBuf, index, Index);
            address = AutoDisplayFileAddr + (AutoDisplayLinesize * Key9DisplayType);
            BufferUtils.WriteInt32_BE(addressBuf, 0, address);
            outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "Key9IndexValue");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
            xmlTextWriter.WriteEndElement();    //End of TagName for Key 9 Display Index    

            // This heading is always added, even when the block below writes nothing. The key
            // headings are different, because they sit inside their count checks.
            outputStrList.Add(";(Auto display)");
            if (display.displayOneachKey.AutokeyDispCount > 0 && globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                // The data of a count line is the count itself, in the same byte order as the
                // index values.
                if (globalData.IsLittleEndean == 0)
                    BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.AutokeyDispCount);
                else
                    BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.AutokeyDispCount);
                // Replaces the table line number read at the top with 11, the line the auto index
                // value points to. AutoDisplayType is not read again after the next statement.
                AutoDisplayType = 11;
                // For example, base 0x1000 and line size 0x10 give address 0x10B0.
                address = AutoDisplayFileAddr + (AutoDisplayLinesize * AutoDisplayType);
                BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "AutoDisplayCount");
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                xmlTextWriter.WriteEndElement();    //End of TagName for  Auto display  
                for (int i = 0; i < display.displayOneachKey.AutokeyDispCount; i++)
                {
                    address = address + AutoDisplayLinesize;
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    // The entry data is the element's own string form, not ToHex output, and the
                    // same form goes into both the text line and the XML Data attribute.
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.AutoKeyDisplays[i]}");
                    xmlTextWriter.WriteStartElement("Config");
                    // Tag names count from 1, so entry 0 becomes AutoDisplay1.
                    xmlTextWriter.WriteAttributeString("TagName", "AutoDisplay" + (i + 1));
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.AutoKeyDisplays[i].ToString());
                    xmlTextWriter.WriteEndElement();    //End of TagName for  AutoDisplay
                }
            }
            // Tracks the line where the next key's list begins. It starts where key 0's index
            // value said it would, 12 + AutokeyDispCount, and advances as the index values do.
            int start = 12 + display.displayOneachKey.AutokeyDispCount;
            // A key with no displays writes nothing at all, not even its comment line, but start
            // still steps past the count line its index value keeps for it.
            if (display.displayOneachKey.K0DispCount > 0)
            {
                // The heading is inside the count check, so it appears only for keys that have
                // displays.
                outputStrList.Add(";(KEY 0 display)");
                // The address parameter check sits inside the heading's block. If the parameter is
                // absent, the heading is still written but no data lines follow it.
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K0DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K0DispCount);
                    // At this point start equals key 0's index value, so the pointer in the index
                    // section and the real count line agree. For example, start 15 gives 0x1000 +
                    // 0x10 * 15 = 0x10F0.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY0DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY0DisplayCount  
                    // Entries take the lines after the count line. With base 0x1000, line size
                    // 0x10 and start 15, two entries land at 0x1100 and 0x1110.
                    for (int i = 0; i < display.displayOneachKey.K0DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K0Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY0Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K0Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY0Display
                    }
                }
            }
            // This steps past the count line and the entries, the count line even when key 0 has
            // no displays, as key 1's index value does. Example: start 15 with 2 displays gives 18.
            start = start + 1 + display.displayOneachKey.K0DispCount;

            // Key 1's block has the same shape as key 0's: a heading, a count line at start, then
            // its entries.
            if (display.displayOneachKey.K1DispCount > 0)
            {
                outputStrList.Add(";(KEY 1 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K1DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K1DispCount);
                    // This uses start after stepping past key 0, which is the same sum that
                    // produced key 1's index value.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY1DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY1DisplayCount  

                    // K1Displays is read by position, so it needs at least K1DispCount elements.
                    for (int i = 0; i < display.displayOneachKey.K1DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K1Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY1Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K1Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY1Display
                    }
                }
            }
            // Advances past key 1 even when its block was skipped. With K1DispCount 0, this adds
            // just 1.
            start = start + 1 + display.displayOneachKey.K1DispCount;

            if (display.displayOneachKey.K2DispCount > 0)
            {
                outputStrList.Add(";(KEY 2 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K2DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K2DispCount);
                    // With the example counts above, start is 19 here, giving count address 0x1000
                    // + 0x10 * 19 = 0x1130.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY2DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY2DisplayCount  

                    // Each iteration adds the line size before writing, so the first entry is one
                    // line past the count line, never on it.
                    for (int i = 0; i < display.displayOneachKey.K2DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K2Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY2Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K2Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY2Display
                    }
                }
            }
            // Continuing the example, 19 + 1 + 4 = 24 is where key 3's count line goes.
            start = start + 1 + display.displayOneachKey.K2DispCount;

            if (display.displayOneachKey.K3DispCount > 0)
            {
                outputStrList.Add(";(KEY 3 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K3DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K3DispCount);
                    // The count address is computed afresh from start rather than carried on from
                    // key 2's last entry address. The two agree, because key 2's last entry is on
                    // table line start - 1.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY3DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY3DisplayCount  

                    for (int i = 0; i < display.displayOneachKey.K3DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K3Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY3Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K3Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY3Display
                    }
                }
            }
            // Each step of start mirrors the Index step for the next key in the index section.
            // Changing one without the other would leave index values pointing at the wrong lines.
            start = start + 1 + display.displayOneachKey.K3DispCount;

            if (display.displayOneachKey.K4DispCount > 0)
            {
                outputStrList.Add(";(KEY 4 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    // The count's bytes follow IsLittleEndean like the index values, while the
                    // entries below are written as text with no byte order applied.
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K4DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K4DispCount);
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY4DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY4DisplayCount  

                    // K4Displays is read by position, so it needs at least K4DispCount elements.
                    for (int i = 0; i < display.displayOneachKey.K4DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K4Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY4Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K4Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY4Display
                    }
                }
            }
            // Advances past key 4, the count line included, whether or not its block wrote
            // anything.
            start = start + 1 + display.displayOneachKey.K4DispCount;

            if (display.displayOneachKey.K5DispCount > 0)
            {
                outputStrList.Add(";(KEY 5 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K5DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K5DispCount);
                    // Key 5's count line sits at the table line its index value named.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY5DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY5DisplayCount  

                    // Entries for key 5 take table lines start + 1 through start + K5DispCount.
                    for (int i = 0; i < display.displayOneachKey.K5DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K5Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY5Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K5Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY5Display
                    }
                }
            }
            // Advances past key 5 in the same way as its index step.
            start = start + 1 + display.displayOneachKey.K5DispCount;

            if (display.displayOneachKey.K6DispCount > 0)
            {
                outputStrList.Add(";(KEY 6 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K6DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K6DispCount);
                    // Here start equals 12 + AutokeyDispCount + 6 + the counts of keys 0 to 5, the
                    // same formula that gave key 6's index value.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY6DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY6DisplayCount  

                    // The address keeps growing from the count line. Nothing here limits it to the
                    // size of the table.
                    for (int i = 0; i < display.displayOneachKey.K6DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K6Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY6Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K6Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY6Display
                    }
                }
            }
            // Advances past key 6 so that key 7 starts where its index value points.
            start = start + 1 + display.displayOneachKey.K6DispCount;

            if (display.displayOneachKey.K7DispCount > 0)
            {
                outputStrList.Add(";(KEY 7 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K7DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K7DispCount);
                    // Key 7's count line, at base plus line size times start.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY7DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY7DisplayCount  

                    // K7Displays is read by position, so it needs at least K7DispCount elements.
                    for (int i = 0; i < display.displayOneachKey.K7DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K7Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY7Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K7Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY7Display
                    }
                }
            }
            // Advances past key 7, the count line included.
            start = start + 1 + display.displayOneachKey.K7DispCount;

            if (display.displayOneachKey.K8DispCount > 0)
            {
                outputStrList.Add(";(KEY 8 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K8DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K8DispCount);
                    // Key 8's count line sits at the table line its index value named.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY8DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY8DisplayCount  

                    // Tag names for key 8 run from KEY8Display1 to KEY8Display plus K8DispCount.
                    for (int i = 0; i < display.displayOneachKey.K8DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K8Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY8Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K8Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY8Display
                    }
                }
            }
            // Advances past key 8 so that key 9 lines up with its index value.
            start = start + 1 + display.displayOneachKey.K8DispCount;

            if (display.displayOneachKey.K9DispCount > 0)
            {
                // Key 9 is the last group. No further text line or XML element follows its
                // entries.
                outputStrList.Add(";(KEY 9 display)");
                if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
                {
                    if (globalData.IsLittleEndean == 0)
                        BufferUtils.WriteUInt16_BE(lengthBuf, index, display.displayOneachKey.K9DispCount);
                    else
                        BufferUtils.WriteUInt16_LE(lengthBuf, index, display.displayOneachKey.K9DispCount);
                    // Key 9's count line, at base plus line size times start.
                    address = AutoDisplayFileAddr + (AutoDisplayLinesize * start);
                    BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                    outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {BufferUtils.ToHex(lengthBuf)}");
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "KEY9DisplayCount");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(lengthBuf));
                    xmlTextWriter.WriteEndElement();    //End of TagName for  KEY9DisplayCount  

                    // K9Displays is read by position, so it needs at least K9DispCount elements.
                    for (int i = 0; i < display.displayOneachKey.K9DispCount; i++)
                    {
                        address = address + AutoDisplayLinesize;
                        BufferUtils.WriteInt32_BE(addressBuf, 0, address);
                        outputStrList.Add($"{BufferUtils.ToHex(addressBuf, 1, 3)} {display.displayOneachKey.K9Displays[i]}");
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "KEY9Display" + (i + 1));
                        xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBuf, 1, 3));
                        xmlTextWriter.WriteAttributeString("Data", display.displayOneachKey.K9Displays[i].ToString());
                        xmlTextWriter.WriteEndElement();    //End of TagName for  KEY9Display
                    }
                }
                start = start + 1 + display.displayOneachKey.K9DispCount;
            }
            // The caller gets back the text lines. The XML elements have already gone to the
            // writer it passed in, and that writer is neither flushed nor closed here.
            return outputStrList;
        }

    }
}
