/*
 * Builds three sections of a meter configuration as two outputs in step: a list of text lines,
 * returned to the caller, and 'Config' elements written to the XmlTextWriter passed in. Each text
 * line is either a ';(...)' section header or a three-byte hex address followed by hex data, and
 * each element carries TagName, Address and Data attributes. Addresses come from hex strings in
 * globalData.mVarFileParametersdic; each is parsed as a big-endian 32-bit value and used as a
 * base, a record size, a record index or an offset. Data comes from a caller-supplied energy
 * buffer, from six prepay set buffers plus a bitmask built here, or from 16-bit values in
 * globalData.PTimeConfig. Elements go into whatever element the caller has open on the writer, so
 * the caller decides the surrounding structure and the order of sections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using Spark.Extensions;
using System.Xml;
using System.Xml.Serialization;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;
namespace LibertyMeters
{
    public partial class MainFrame : BaseListboxFrame
    {
        /// <summary>
        /// Create Energy Channel Tags
        /// </summary>
        /// <param name="addressTag"></param>
        /// <param name="sizeTag"></param>
        /// <param name="xmlTextWriter"></param>
        /// <param name="globalData"></param>
        /// <param name="EnergyDetailsBuff"></param>
        /// <returns></returns>
        private List<string> WriteFileSection_EnergyChannels(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData, byte[] EnergyDetailsBuff)
        {
            // Builds the energy section in up to four parts. First comes one record per configured
            // channel, then three supplementary accounting records, then an optional DIP record.
            // Last, when addressTag is in the parameter dictionary, come voltage range, fraud mode
            // and deficiency power-factor records. chIndex is the read position in
            // EnergyDetailsBuff and moves forward as records are consumed, so reordering the parts
            // changes which bytes each record receives.
            List<string> configString = new List<string>();
            byte[] temp16 = new byte[2];
            // Shared four-byte scratch for each target address. It is written big-endian and
            // printed from its second byte, so only the low 24 bits appear in the output.
            byte[] addrTemp = new byte[4];
            int addr = 0;
            int chIndex = 0;
            //start address of energychannelType
            int startAddressEnergyChannels = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0));
            //size of EnergyChannelType
            int entryRecLength = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[sizeTag]), 0));

            //erChanDef
            configString.Add(";(Energy Channels)");
            // There is one record per entry in EngyDefinition; the loop count comes from that
            // array's length, not from the buffer size.
            for (int index = 0; index < globalData.EnergyChannelConfig.EngyDefinition.Length; index++)
            {
                // Channel records are laid out back to back: with a start of 0x000100 and a record
                // size of 8, channel 2 lands at 0x000110.
                addr = startAddressEnergyChannels + (entryRecLength * index);

                addrTemp.WriteInt32_BE(0, addr);
                // The same address and bytes go to both the text list and the XML element, so any
                // change to one output should be mirrored in the other.
                configString.Add(String.Format("{0} {1}", BufferUtils.ToHex(addrTemp, 1, 3), BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, entryRecLength))));

                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "erChanDefs " + index);
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, entryRecLength)));
                xmlTextWriter.WriteEndElement();

                // The read position advances by a fixed 4 per channel whatever entryRecLength is,
                // so each channel's data begins four bytes after the previous channel's.
                chIndex += 4;
            }

            //First Active Accounting Energy
            int aacChAdd = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["aacChanDefs"]), 0));
            // eacChAdd serves twice below: as the byte length of each accounting record and as the
            // stride between their addresses.
            int eacChAdd = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["eacChanDefs"]), 0));
            int ofSupChan = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["oacSupChan"]), 0));
            var address = 0;
            // The first accounting record sits at the aacChanDefs base plus the oacSupChan offset,
            // and the next two follow at steps of eacChAdd. For example, base 0x0200, offset 0x10
            // and size 4 give 0x0210, 0x0214 and 0x0218.
            address = aacChAdd + ofSupChan;
            configString.Add(";(First Active Accounting Energy)");
            addrTemp.WriteInt32_BE(0, address);
            // The text line reads at chIndex without moving it. The XML read below uses chIndex++,
            // which reads at the same offset and only then advances.
            configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, eacChAdd))));

            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "SuppAccActive1");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            // The post-increment moves the read position by one byte, not by eacChAdd, so the
            // three accounting records are read from chIndex, chIndex+1 and chIndex+2.
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex++, eacChAdd)));
            xmlTextWriter.WriteEndElement();
            
            //Second Active Accounting Energy
            configString.Add(";(Second Active Accounting Energy)");
            address += eacChAdd;

            addrTemp.WriteInt32_BE(0, address);
            configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, eacChAdd))));

            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "SuppAccActive2");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex++, eacChAdd)));
            xmlTextWriter.WriteEndElement();
            
            //Apparent Accounting Energy
            configString.Add(";(Apparent Accounting Energy)");
            address += eacChAdd;
            
            addrTemp.WriteInt32_BE(0, address);
            configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, eacChAdd))));
            
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "SuppAccApp");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex++, eacChAdd)));
            xmlTextWriter.WriteEndElement();
            
            //DIP values
            int admDIPAdd = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["admDIP"]), 0));
            int edmDIPAdd = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["edmDIP"]), 0));
            // The DIP record goes at the absolute admDIP address, not at an offset from a base.
            // edmDIP gives both its byte length and how far the read position advances afterwards.
            if (globalData.mVarFileParametersdic.ContainsKey("admDIP"))
            {
                configString.Add(";(DIP value)");
                addr = admDIPAdd;
                addrTemp.WriteInt32_BE(0, addr);
                configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, edmDIPAdd))));

                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "admDIP");
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, edmDIPAdd)));
                xmlTextWriter.WriteEndElement();

                chIndex += edmDIPAdd;
            }

            // Voltage range, fraud mode and deficiency power factor share one table. aglConfig is
            // its base, eglConfig the size of an entry, and gliVnom, gliFrLimit and gliDefPF the
            // entry indices.
            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                
                //Voltage Range Mode
                int aglAdd = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["aglConfig"]), 0));
                int eglAdd=(int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["eglConfig"]), 0));
                int gliVnomSer = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["gliVnom"]), 0));
                int gliFrLimitSer = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["gliFrLimit"]), 0));
                int gliDefPFSer = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["gliDefPF"]), 0));
               

                // For example, a base of 0x0400, entry size 2 and index 3 give 0x0406.
                addr = aglAdd + (eglAdd * gliVnomSer);
                configString.Add(";(Voltage Range)");
                addrTemp.WriteInt32_BE(0, addr);
                configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp,1,3)), BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, eglAdd))));
                
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "VoltageRange");
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, eglAdd)));
                xmlTextWriter.WriteEndElement();

                // Only the voltage range advances the read position; the fraud mode record reads
                // from the new position and leaves it where it is.
                chIndex += eglAdd;
                // Fraud mode is emitted only when FraudMetering is positive; a zero or negative
                // value leaves the record out of both outputs.
                if (globalData.EnergyChannelConfig.fraudmode.FraudMetering > 0)
                {   
                    addr = aglAdd + (eglAdd * gliFrLimitSer);
                    configString.Add(";(Fraud Mode)");
                    addrTemp.WriteInt32_BE(0, addr);
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, eglAdd))));
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "FraudMode");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(chIndex, eglAdd)));
                    xmlTextWriter.WriteEndElement();
                }

                // Any PowerFactor other than 9 emits this record. Its data is read from the
                // buffer's last two bytes onward rather than from chIndex, so it does not depend
                // on how many records came before.
                if (globalData.EnergyChannelConfig.deficiencymetering.PowerFactor!=9)
                {
                    addr = aglAdd + (eglAdd * gliDefPFSer);
                    configString.Add(";(PF for Deficiency)");
                    addrTemp.WriteInt32_BE(0, addr);
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp,1,3)), BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(EnergyDetailsBuff.Length - 2, eglAdd))));
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "PFDeficiency");
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(EnergyDetailsBuff.ReadArray(EnergyDetailsBuff.Length - 2, eglAdd)));
                    xmlTextWriter.WriteEndElement();
                }
            }

            // The returned lines begin with the ';(Energy Channels)' header. The XML elements are
            // already written, so the caller has both outputs once this returns.
            return configString;
        }

        /// <summary>
        /// Looks up the product's GlobalData under ProductInfoKey and passes prepayData to
        /// ObjDataFilter.InsertPrepayInfo, keyed by that configuration's name.
        /// </summary>
        public void SavePrepayInfoInDB(string prepayData)
        {
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            ObjDataFilter.InsertPrepayInfo(globalData.ConfigurationNameConfig.configname, prepayData);
        }

        /// <summary>
        /// Write Prepayment Tags
        /// </summary>
        /// <param name="xmlTextWriter"></param>
        /// <param name="globalData"></param>
        /// <param name="set1buff"></param>
        /// <param name="set2buff"></param>
        /// <param name="set3buff"></param>
        /// <param name="set4buff"></param>
        /// <param name="set5buff"></param>
        /// <param name="set6buff"></param>
        /// <returns></returns>
        private List<string> WriteFileSection_Prepay(XmlTextWriter xmlTextWriter, GlobalData globalData, byte[] set1buff, byte[] set2buff, byte[] set3buff, byte[] set4buff, byte[] set5buff, byte[] set6buff)
        {
            // Emits a two-byte prepay configuration record followed by six utility sets. Each set
            // is split into text lines of at most 64 bytes whose addresses step by 64 from that
            // set's own oacTariff offset. Every address is the aacTariff base plus an offset from
            // the parameter dictionary. chIndex stays 0 throughout, so each ReadArray call covers
            // a buffer from its start.
            List<string> configString = new List<string>();
            byte[] temp16 = new byte[2];
            byte[] addrTemp = new byte[4];
            int addr = 0;
            int chIndex = 0;
            string StringToWrite = "";
            // This is the base of the tariff area; each of the seven offsets read below is added
            // to it.
            int aacTariffConfig = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["aacTariff"]), 0));
            int oacTariffInfoConfig = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["oacTariffInfo"]), 0));
            int oacTariff0Config = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["oacTariff0"]), 0));
            int oacTariff1Config = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["oacTariff1"]), 0));
            int oacTariff2Config = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["oacTariff2"]), 0));
            int oacTariff3Config = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["oacTariff3"]), 0));
            int oacTariff4Config = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["oacTariff4"]), 0));
            int oacTariff5Config = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["oacTariff5"]), 0));

            Dictionary<string, object> TariffConfigDict = new Dictionary<string, object>();
            byte[] PrepayConfigBuffer = new byte[6];
            // Byte 0 carries the default tariff index and byte 1 the set mask built below. Bytes 2
            // to 5 stay zero and are never output, since only two bytes are read from this buffer.
            PrepayConfigBuffer[0] = Convert.ToByte(globalData.DfTarIndex);
            //PrePay BitMask Config String
            switch (globalData.ConfigurationBitMask)
            {
                // A string of n ones becomes a mask with the low n bits set; for example, "111"
                // gives 0x07. Any other string, including one with more than six ones or with any
                // zero, leaves byte 1 at 0.
                case "1":
                    PrepayConfigBuffer[1] = 0x01;
                    break;

                case "11":
                    PrepayConfigBuffer[1] = 0x03;
                    break;

                case "111":
                    PrepayConfigBuffer[1] = 0x07;
                    break;

                case "1111":
                    PrepayConfigBuffer[1] = 0x0f;
                    break;

                case "11111":
                    PrepayConfigBuffer[1] = 0x1f;
                    break;

                case "111111":
                    PrepayConfigBuffer[1] = 0x3f;
                    break;
            }

           
            configString.Add(";(Prepay Configuration BitMask)");
            // The configuration record goes at aacTariff plus oacTariffInfo and is written as a
            // single two-byte entry.
            addr = aacTariffConfig + oacTariffInfoConfig ;
            addrTemp.WriteInt32_BE(0, addr);
            configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), BufferUtils.ToHex(PrepayConfigBuffer.ReadArray(chIndex, 2))));
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "oacTariffInfo");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(PrepayConfigBuffer.ReadArray(chIndex, 2)));
            xmlTextWriter.WriteEndElement();


            //Prepay Utility Set #1
            string buffer = BufferUtils.ToHex(set1buff.ReadArray(chIndex, set1buff.Length));
            // count is measured in hex characters and count1 in bytes. Since 128 characters encode
            // 64 bytes, each chunk's address advances by exactly the bytes that chunk printed.
            int count = 128;
            int count1 = 64;
            configString.Add(";(Prepay Set1)");
            // i advances in the loop body rather than in the header. A set of 150 bytes gives 300
            // hex characters, printed as chunks of 128, 128 and 44 characters at offsets +0, +64
            // and +128 from oacTariff0.
            for (int i = 0; i < buffer.Length; )
            {
                addr = aacTariffConfig + oacTariff0Config;
                addrTemp.WriteInt32_BE(0, addr);
                if (buffer.Length - i >= count)
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer.Substring(i, count)));
                }
                else
                {
                    // The final chunk takes whatever remains, so it may be shorter than 64 bytes.
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer.Substring(i, (buffer.Length - i))));
                }

                // Only this set's local offset is advanced, so the starting offsets of the other
                // sets are unaffected.
                oacTariff0Config = oacTariff0Config + count1;
                
                i = i + count;
            }
            // The XML element is written once per set, with the whole buffer as its data and the
            // address addrTemp holds after the loop, which is that of the last chunk. For a set of
            // 64 bytes or fewer, that is the set's start address. If the set is empty, the loop
            // never runs and the element carries whatever address addrTemp last held.
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "oacTariff0");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(set1buff.ReadArray(chIndex, set1buff.Length)));
            xmlTextWriter.WriteEndElement();

            StringToWrite = StringToWrite + BufferUtils.ToHex(set1buff.ReadArray(chIndex, set1buff.Length));


            //Prepay Utility Set #2
            string buffer1 = BufferUtils.ToHex(set2buff.ReadArray(chIndex, set2buff.Length));
            configString.Add(";(Prepay Set2)");
            // Sets 2 to 6 repeat set 1's chunking exactly, each with its own oacTariff offset and
            // its own XML TagName.
            for (int i = 0; i < buffer1.Length; )
            {
                addr = aacTariffConfig + oacTariff1Config;
                addrTemp.WriteInt32_BE(0, addr);
                if (buffer1.Length - i >= count)
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer1.Substring(i, count)));
                }
                else
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer1.Substring(i, (buffer1.Length - i))));
                }

                oacTariff1Config = oacTariff1Config + count1;
                i = i + count;
            }
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "oacTariff1");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(set2buff.ReadArray(chIndex, set2buff.Length)));
            xmlTextWriter.WriteEndElement();

            StringToWrite = StringToWrite + " || " + BufferUtils.ToHex(set2buff.ReadArray(chIndex, set2buff.Length));


            //Prepay Utility Set #3
            string buffer2 = BufferUtils.ToHex(set3buff.ReadArray(chIndex, set3buff.Length));
            configString.Add(";(Prepay Set3)");
            for (int i = 0; i < buffer2.Length; )
            {
                addr = aacTariffConfig + oacTariff2Config;
                addrTemp.WriteInt32_BE(0, addr);
                if (buffer2.Length - i >= count)
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer2.Substring(i, count)));
                }
                else
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer2.Substring(i, (buffer2.Length - i))));
                }

                oacTariff2Config = oacTariff2Config + count1;
                i = i + count;
            }
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "oacTariff2");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(set3buff.ReadArray(chIndex, set3buff.Length)));
            xmlTextWriter.WriteEndElement();

            StringToWrite = StringToWrite + " || " + BufferUtils.ToHex(set3buff.ReadArray(chIndex, set3buff.Length));


            //Prepay Utility Set #4
            string buffer3 = BufferUtils.ToHex(set4buff.ReadArray(chIndex, set4buff.Length));
            configString.Add(";(Prepay Set4)");
            for (int i = 0; i < buffer3.Length; )
            {
                addr = aacTariffConfig + oacTariff3Config;
                addrTemp.WriteInt32_BE(0, addr);
                if (buffer3.Length - i >= count)
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer3.Substring(i, count)));
                }
                else
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer3.Substring(i, (buffer3.Length - i))));
                }

                oacTariff3Config = oacTariff3Config + count1;
                i = i + count;
            }
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "oacTariff3");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(set4buff.ReadArray(chIndex, set4buff.Length)));
            xmlTextWriter.WriteEndElement();

            StringToWrite = StringToWrite + " || " + BufferUtils.ToHex(set4buff.ReadArray(chIndex, set4buff.Length));


            //Prepay Utility Set #5
            string buffer4 = BufferUtils.ToHex(set5buff.ReadArray(chIndex, set5buff.Length));
            configString.Add(";(Prepay Set5)");
            for (int i = 0; i < buffer4.Length; )
            {
                addr = aacTariffConfig + oacTariff4Config;
                addrTemp.WriteInt32_BE(0, addr);
                if (buffer4.Length - i >= count)
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer4.Substring(i, count)));
                }
                else
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer4.Substring(i, (buffer4.Length - i))));
                }

                oacTariff4Config = oacTariff4Config + count1;
                i = i + count;
            }
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "oacTariff4");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(set5buff.ReadArray(chIndex, set5buff.Length)));
            xmlTextWriter.WriteEndElement();

            StringToWrite = StringToWrite + " || " + BufferUtils.ToHex(set5buff.ReadArray(chIndex, set5buff.Length));


            //Prepay Utility Set #6
            string buffer5 = BufferUtils.ToHex(set6buff.ReadArray(chIndex, set6buff.Length));
            configString.Add(";(Prepay Set6)");
            // The sixth set is the last; its lines close the returned list, and its element is the
            // last one this method writes.
            for (int i = 0; i < buffer5.Length; )
            {
                addr = aacTariffConfig + oacTariff5Config;
                addrTemp.WriteInt32_BE(0, addr);
                if (buffer5.Length - i >= count)
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer5.Substring(i, count)));
                }
                else
                {
                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), buffer5.Substring(i, (buffer5.Length - i))));
                }

                oacTariff5Config = oacTariff5Config + count1;
                i = i + count;
            }
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", "oacTariff5");
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addrTemp, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(set6buff.ReadArray(chIndex, set6buff.Length)));
            xmlTextWriter.WriteEndElement();

            StringToWrite = StringToWrite + " || " + BufferUtils.ToHex(set6buff.ReadArray(chIndex, set6buff.Length));

            
            return configString;
        }

        /// <summary>
        /// Write Persistence Time Tags
        /// </summary>
        /// <param name="addressTag"></param>
        /// <param name="sizeTag"></param>
        /// <param name="xmlTextWriter"></param>
        /// <param name="globalData"></param>
        /// <returns></returns>
        private List<string> WriteFileSection_PTime(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            // Writes two 16-bit values for each entry of keys found in the parameter dictionary.
            // The occurrence value goes in one block of records, and the restoration value goes in
            // a second block that starts maxEventLog records later. Each key's dictionary entry
            // gives the record index, addressTag the block base and sizeTag the record size.
            PersistenceTime pTimeConfig = globalData.PTimeConfig;
            var temp16 = new byte[2];
            List<string> configString = new List<string>();
            int temp16i = 0;
            int addr = 0;
            byte[] addrTemp = new byte[4];


            int startAddressEnergyChannels = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0));
            int entryRecLength = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[sizeTag]), 0));

            // flMaxEvt is the number of records between the occurrence block and the restoration
            // block.
            int maxEventLog = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["flMaxEvt"]), 0));

            // Be sure to always update the 2 arrays
            string[] keys = new string[6] {

                        "fliCurImbTim",
                        "fliCurRevTim",
                        "fliPFailTim",
                        "fliMagTim",
                        "fliHiVTim",
                        "fliLoVTim"
                };

            // Position i holds the occurrence value for keys[i]; for example, index 3 pairs
            // fliMagTim with MagnetOcc.
            var occurrenceArray = new ushort[2];

            Array.Resize(ref occurrenceArray, 6);
            occurrenceArray[0] = pTimeConfig.EarthLoadOcc;
            occurrenceArray[1] = pTimeConfig.CTReversalOcc;
            occurrenceArray[2] = pTimeConfig.PowerFailOcc;
            occurrenceArray[3] = pTimeConfig.MagnetOcc;
            occurrenceArray[4] = pTimeConfig.HVOcc;
            occurrenceArray[5] = pTimeConfig.LVOcc;

            // Restoration values are matched to keys by position in the same way; the resize
            // leaves any slot not assigned below at zero.
            var uintArray = new ushort[2];

            Array.Resize(ref uintArray, 6);
            uintArray[0] = pTimeConfig.EarthLoadRes;
            uintArray[1] = pTimeConfig.CTReversalRes;
            uintArray[3] = pTimeConfig.MagnetRes;
            uintArray[4] = pTimeConfig.HVRes;
            uintArray[5] = pTimeConfig.LVRes;

            string addrHex = "";

            //write occurance
            configString.Add(";(Persistence Time Occurrence)");
            // Keys missing from the dictionary are skipped in both loops, so they produce no line
            // and no XML element.
            for (int i = 0; i <= keys.Length - 1; i++)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(keys[i]))
                {
                    temp16i = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[keys[i]]), 0));

                    // An IsLittleEndean of 0 selects big-endian order for the 16-bit value, and
                    // any other value selects little-endian. The address itself is always printed
                    // big-endian.
                    if (globalData.IsLittleEndean == 0)
                    {
                        temp16.WriteUInt16_BE(0, occurrenceArray[i]);
                    }
                    else
                    {
                        temp16.WriteUInt16_LE(0, occurrenceArray[i]);
                    }

                    // For example, a base of 0x0300, record size 2 and index 4 give 0x0308.
                    addr = startAddressEnergyChannels + (entryRecLength * temp16i);

                    addrTemp.WriteInt32_BE(0, addr);

                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), BufferUtils.ToHex(temp16)));
                    // The address text is captured before addrTemp is reset to the block base,
                    // because the XML element below needs this record's address.
                    addrHex = BufferUtils.ToHex(addrTemp, 1, 3);
                    addrTemp.WriteInt32_BE(0, startAddressEnergyChannels);

                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", keys[i]);
                    xmlTextWriter.WriteAttributeString("Address", addrHex);
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(temp16));
                    xmlTextWriter.WriteEndElement();

                }
            }

            //write restoration
            configString.Add(";(Persistence Time Restoration)");

            for (int i = 0; i <= keys.Length - 1; i++)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(keys[i]))
                {
                    temp16i = (int)(BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[keys[i]]), 0));

                    if (globalData.IsLittleEndean == 0)
                    {
                        temp16.WriteUInt16_BE(0, occurrenceArray[i]);
                    }
                    else
                    {
                        temp16.WriteUInt16_LE(0, occurrenceArray[i]);
                    }

                    addr = startAddressEnergyChannels + (entryRecLength * temp16i);
                    // Restoration records sit maxEventLog records past their occurrence record.
                    // With the values above and an flMaxEvt of 16, 0x0308 plus 32 gives 0x0328.
                    addr = addr + (maxEventLog * entryRecLength);
                    if (globalData.IsLittleEndean == 0)
                    {
                        // The value output for this record is the restoration value from
                        // uintArray, since it is the last one written into temp16.
                        temp16.WriteUInt16_BE(0, uintArray[i]);
                    }
                    else
                    {
                        temp16.WriteUInt16_LE(0, uintArray[i]);
                    }

                    addrTemp.WriteInt32_BE(0, addr);

                    configString.Add(String.Format("{0} {1}", (BufferUtils.ToHex(addrTemp, 1, 3)), BufferUtils.ToHex(temp16)));
                    addrHex = BufferUtils.ToHex(addrTemp, 1, 3);
                    addrTemp.WriteInt32_BE(0, startAddressEnergyChannels);

                    xmlTextWriter.WriteStartElement("Config");
                    // The _Res suffix keeps restoration tag names distinct from the occurrence tag
                    // for the same key.
                    xmlTextWriter.WriteAttributeString("TagName", keys[i] + "_Res");
                    xmlTextWriter.WriteAttributeString("Address", addrHex);
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(temp16));
                    xmlTextWriter.WriteEndElement();

                }
            }

            // The returned lines hold the occurrence section followed by the restoration section,
            // each under its own header.
            return configString;
        }
    }
}
