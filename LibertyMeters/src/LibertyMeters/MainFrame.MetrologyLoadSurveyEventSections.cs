/*
 * The three methods turn meter settings into configuration lines for the metrology LEDs, the load
 * survey tables and the event log counts. Each one returns a list of text lines and writes
 * matching XML to the caller's writer as it goes. In the list, lines that start with ';' are
 * section captions and every other line is "address data". Each line that has an address also
 * produces a Config element with TagName, Address and Data, in the same order as the lines.
 * Addresses are worked out as a base address plus entry size times an index. The base, size and
 * index are hex strings in globalData.mVarFileParametersdic, read as big-endian 32-bit numbers.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using JalnoDor;
using LibertyMeters;
using Spark.Extensions;
using LibertyMeters.Common;
using ObteVan;
using ESL.Hawk;

using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using System.Xml;
using MigraDocCore.DocumentObjectModel.Shapes.Charts;
using MigraDocCore.Rendering;
using RalleRex.Common.UTRN;
using RalleRex.Common.Contracts;

#endregion
namespace LibertyMeters
{
    public partial class MainFrame : BaseListboxFrame
    {

        /// <summary>
        /// Emits three LED settings from MetroLEDBuffer, which holds consecutive entries of size1
        /// bytes: primary, secondary function, then either secondary config or reset method. Each
        /// target address is addr1 + size1 * index, where the index comes from its own parameter
        /// key. For example, with addr1 0x1000, size1 2 and gliPrimLED 3, the primary entry goes to
        /// 0x1006 with buffer bytes 0 to 1.
        /// </summary>
        List<string> WriteFileSection_Metrology(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData, byte[] MetroLEDBuffer)
        {
            List<string> hexLines = new List<string>();
            int Pos = 0;
            byte[] ConfigbyteAddrs = new byte[2];
            // Only the address key is checked. Once it is present, sizeTag, gliPrimLED,
            // gliSecLEDFn, gliSecLED and gliLEDEvent must all exist, or the dictionary indexer
            // throws. When it is absent, nothing is written and the list comes back empty.
            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                int addr1 = (int)globalData.mVarFileParametersdic[addressTag].HexToByteArray().ReadUInt32_BE(0);
                int size1 = (int)globalData.mVarFileParametersdic[sizeTag].HexToByteArray().ReadUInt32_BE(0);

                int LocalDataLen = (int)globalData.mVarFileParametersdic["gliPrimLED"].HexToByteArray().ReadUInt32_BE(0);

                byte[] configbyteArray = new byte[4];

                // The four-byte big-endian buffer is filled from this sum. The Address text is
                // then taken with ToHex(1, 3), which starts at byte 1, so only the low three bytes
                // are shown.
                int PriAddress = addr1 + (size1 * LocalDataLen);

                configbyteArray.WriteInt32_BE(0, PriAddress);
                hexLines.Add(";(Primary LED)");
                // The same ReadArray slice is formatted twice, once for the text line and once for
                // the XML Data attribute. The two outputs must stay in step if either one changes.
                hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), MetroLEDBuffer.ReadArray(Pos, size1).ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "PrimaryLED");
                xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", MetroLEDBuffer.ReadArray(Pos, size1).ToHex());
                xmlTextWriter.WriteEndElement();

                int SecondDataLen = (int)globalData.mVarFileParametersdic["gliSecLEDFn"].HexToByteArray().ReadUInt32_BE(0);

                int SecondDataConLen = (int)globalData.mVarFileParametersdic["gliSecLED"].HexToByteArray().ReadUInt32_BE(0);

                int ResetMethodLen = (int)globalData.mVarFileParametersdic["gliLEDEvent"].HexToByteArray().ReadUInt32_BE(0);

                // Pos moves on by one entry, so the secondary-function data is the second size1
                // block of the buffer. Its address comes from a separate index and is not simply
                // the next slot.
                PriAddress = addr1 + (size1 * SecondDataLen);
                Pos += size1;

                configbyteArray.WriteInt32_BE(0, PriAddress);
                hexLines.Add(";(Secondary LED)");
                hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), MetroLEDBuffer.ReadArray(Pos, size1).ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "SecondaryLEDFun");
                xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", MetroLEDBuffer.ReadArray(Pos, size1).ToHex());
                xmlTextWriter.WriteEndElement();

                // Only one of the two options is written, and in both cases it uses the third
                // buffer block. A configtype of 0 picks the gliSecLED index; any other value picks
                // the gliLEDEvent index. Neither option adds a caption line.
                if (globalData.MetrLEDConfig.secLEDconfig.SecondaryLEDConfigtype == 0)
                {
                    PriAddress = addr1 + (size1 * SecondDataConLen);
                    Pos += size1;

                    configbyteArray.WriteInt32_BE(0, PriAddress);
                    hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), MetroLEDBuffer.ReadArray(Pos, size1).ToHex()));
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "SecondaryLEDConfig");
                    xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                    xmlTextWriter.WriteAttributeString("Data", MetroLEDBuffer.ReadArray(Pos, size1).ToHex());
                    xmlTextWriter.WriteEndElement();
                }
                else
                {
                    PriAddress = addr1 + (size1 * ResetMethodLen);
                    Pos += size1;

                    configbyteArray.WriteInt32_BE(0, PriAddress);
                    hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), MetroLEDBuffer.ReadArray(Pos, size1).ToHex()));
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "ResetMethod");
                    xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                    xmlTextWriter.WriteAttributeString("Data", MetroLEDBuffer.ReadArray(Pos, size1).ToHex());
                    xmlTextWriter.WriteEndElement();
                }
            }
            return hexLines;
        }


        /// <summary>
        /// Writes the load survey code table first, then a second table of counts. Entries in the
        /// code table are packed next to each other, starting at the addressTag base. IP codes come
        /// first, then energy codes, then filler entries up to MaxTotalLoadSurvey. The counts (IP
        /// count, energy count, SIP, days) sit at indexed slots of the alsSizes table.
        /// LoadSurveyBuffer is read in that same order: the codes, then the four count values.
        /// </summary>
        List<string> WriteFileSection_LoadSurvey(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData, byte[] LoadSurveyBuffer)
        {
            List<string> hexLines = new List<string>();
            byte[] ConfigbyteAddrs = new byte[2];
            byte[] configbyteArray = new byte[4];

            int Pos = 0;
            int PriAddress = 0;
            // Missing keys give 0 instead of throwing. If sizeTag is absent, size1 is 0, so every
            // code lands on the base address with empty data.
            uint lsAdd = globalData.mVarFileParametersdic.ContainsKey(addressTag) ? globalData.mVarFileParametersdic[addressTag].HexToByteArray().ReadUInt32_BE(0) : 0;
            int size1 = globalData.mVarFileParametersdic.ContainsKey(sizeTag) ? (int)globalData.mVarFileParametersdic[sizeTag].HexToByteArray().ReadUInt32_BE(0) : 0;

            PriAddress = (int)lsAdd;

            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                hexLines.Add(";(Instantaneous Parameter Codes)");
                // The address and the buffer position both move by size1 for each code. For
                // example, with base 0x200, size1 1 and IPcount 3, the IP codes go to 0x200, 0x201
                // and 0x202.
                for (int i = 0; i < globalData.LoadSurveyConfig.IPcount; i++)
                {
                    configbyteArray.WriteInt32_BE(0, PriAddress);
                    hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), LoadSurveyBuffer.ReadArray(Pos, size1).ToHex()));
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "IPCode " + i);
                    xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                    xmlTextWriter.WriteAttributeString("Data", LoadSurveyBuffer.ReadArray(Pos, size1).ToHex());
                    xmlTextWriter.WriteEndElement();
                    PriAddress += size1;
                    Pos += size1;
                }

                hexLines.Add(";(Energy Codes)");
                // Energy codes carry on from where the IP codes stopped, for both the address and
                // Pos. With the example above and LScount 5, they fill 0x203 to 0x207.
                for (int i = 0; i < globalData.LoadSurveyConfig.LScount; i++)
                {
                    configbyteArray.WriteInt32_BE(0, PriAddress);
                    hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), LoadSurveyBuffer.ReadArray(Pos, size1).ToHex()));
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", "ParamTyp " + i);
                    xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                    xmlTextWriter.WriteAttributeString("Data", LoadSurveyBuffer.ReadArray(Pos, size1).ToHex());
                    xmlTextWriter.WriteEndElement();
                    PriAddress += size1;
                    Pos += size1;
                }

                // Counts up the slots already used so the rest of the MaxTotalLoadSurvey slots can
                // be padded. With a maximum of 10 and the counts above, two filler entries go to
                // 0x208 and 0x209.
                int temp = (int)(globalData.LoadSurveyConfig.IPcount + globalData.LoadSurveyConfig.LScount);
                if ((globalData.MaxTotalLoadSurvey - temp) > 0)
                {
                    string data = "";
                    // Filler data is all-FF bytes for sizes 1 and 2. Any other size leaves the
                    // data text empty.
                    if (size1 == 1)
                    {
                        data = "FF";
                    }
                    else if (size1 == 2)
                    {
                        data = "FFFF";
                    }

                    for (int i = 0; i < globalData.MaxTotalLoadSurvey - temp; i++)
                    {
                        configbyteArray.WriteInt32_BE(0, PriAddress);
                        hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), data));
                        xmlTextWriter.WriteStartElement("Config");
                        xmlTextWriter.WriteAttributeString("TagName", "RParamTyp " + i);
                        xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                        xmlTextWriter.WriteAttributeString("Data", data);
                        xmlTextWriter.WriteEndElement();

                        // Only the address moves here. Pos is left alone because filler is not
                        // taken from the buffer, so the count values read next come straight after
                        // the energy codes.
                        PriAddress += size1;
                    }
                }
            }

            // This block runs whether or not the code table above was written. Once alsSizes
            // exists, elsSizes, lsiNiParams, lsiNeParams, lsiSIP and lsiNDays must all be present,
            // or an exception is thrown.
            if (globalData.mVarFileParametersdic.ContainsKey("alsSizes"))
            {


                uint List1 = globalData.mVarFileParametersdic["alsSizes"].HexToByteArray().ReadUInt32_BE(0);
                int List2Size = (int)globalData.mVarFileParametersdic["elsSizes"].HexToByteArray().ReadUInt32_BE(0);
                int IPCount = (int)globalData.mVarFileParametersdic["lsiNiParams"].HexToByteArray().ReadUInt32_BE(0);
                // Each count is stored at alsSizes + elsSizes * its own index, not at the next
                // address. For example, base 0x300, entry size 2 and lsiNiParams 4 give 0x308.
                PriAddress = (int)List1 + (List2Size * IPCount);


                configbyteArray.WriteInt32_BE(0, PriAddress);
                hexLines.Add(";(Instantaneous Parameter count)");
                hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), LoadSurveyBuffer.ReadArray(Pos, List2Size).ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "IPCount");
                xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", LoadSurveyBuffer.ReadArray(Pos, List2Size).ToHex());
                xmlTextWriter.WriteEndElement();


                hexLines.Add(";(Energy Count)");
                // Pos moves on by the entry size after each count, so the four count values are
                // read one after another from the buffer.
                Pos += List2Size;

                int EnergyCount = (int)globalData.mVarFileParametersdic["lsiNeParams"].HexToByteArray().ReadUInt32_BE(0);
                PriAddress = (int)List1 + (List2Size * EnergyCount);

                configbyteArray.WriteInt32_BE(0, PriAddress);
                hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), LoadSurveyBuffer.ReadArray(Pos, List2Size).ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "EnergyCount");
                xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", LoadSurveyBuffer.ReadArray(Pos, List2Size).ToHex());
                xmlTextWriter.WriteEndElement();


                hexLines.Add(";(SIP value)");
                Pos += List2Size;

                int Lsip = (int)globalData.mVarFileParametersdic["lsiSIP"].HexToByteArray().ReadUInt32_BE(0);
                PriAddress = (int)List1 + (List2Size * Lsip);

                configbyteArray.WriteInt32_BE(0, PriAddress);
                hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), LoadSurveyBuffer.ReadArray(Pos, List2Size).ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "SIP");
                xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", LoadSurveyBuffer.ReadArray(Pos, List2Size).ToHex());
                xmlTextWriter.WriteEndElement();

                hexLines.Add(";(No. Of Days)");
                Pos += List2Size;

                int NoOfDays = (int)globalData.mVarFileParametersdic["lsiNDays"].HexToByteArray().ReadUInt32_BE(0);
                PriAddress = (int)List1 + (List2Size * NoOfDays);

                configbyteArray.WriteInt32_BE(0, PriAddress);
                hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), LoadSurveyBuffer.ReadArray(Pos, List2Size).ToHex()));
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "DayCount");
                xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                xmlTextWriter.WriteAttributeString("Data", LoadSurveyBuffer.ReadArray(Pos, List2Size).ToHex());
                xmlTextWriter.WriteEndElement();




            }

            // Captions are added only for the parts that were written, so the list can be empty if
            // neither key is present.
            return hexLines;
        }


        /// <summary>
        /// Writes one count per event log or snapshot key to the table at addressTag, using entries
        /// of sizeTag bytes. Each key's value in the parameter dictionary is its slot index. Both
        /// tags are read with the indexer, so a missing key throws before anything is written.
        /// </summary>
        List<string> WriteFileSection_Events(string addressTag, string sizeTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            ConfigurationData.Events config = globalData.EventConfig;
            byte[] ConfigbyteAddrs = new byte[2];
            List<string> hexLines = new List<string>();
            int Pos = 0;
            int PriAddress = 0;
            byte[] configbyteArray = new byte[4];
            uint List1 = globalData.mVarFileParametersdic[addressTag].HexToByteArray().ReadUInt32_BE(0);
            int List2Size = (int)globalData.mVarFileParametersdic[sizeTag].HexToByteArray().ReadUInt32_BE(0);
            string[] LOGCount = new string[2];
            byte[] logcount = new byte[1];
            // The names array and the matching logcount array are both resized to 12 before they
            // are filled. The names and values pair up by position: the first three are snapshot
            // flags and the next nine are log counts.
            Array.Resize(ref LOGCount, 12);
            LOGCount[0] = "eliSnpLog1";
            LOGCount[1] = "eliSnpLog4";
            LOGCount[2] = "eliSnpLog7";
            LOGCount[3] = "elinLog1";
            LOGCount[4] = "elinLog2";
            LOGCount[5] = "elinLog3";
            LOGCount[6] = "elinLog4";
            LOGCount[7] = "elinLog5";
            LOGCount[8] = "elinLog6";
            LOGCount[9] = "elinLog7";
            LOGCount[10] = "elinLog8";
            LOGCount[11] = "elinLog9";
            Array.Resize(ref logcount, 12);

            byte value = 0;
            // An enabled snapshot is written as 0xFF only when entries are one byte. For any other
            // size, value stays 0, so the flag becomes 0 whether or not the snapshot is enabled.
            if (List2Size == 1)
            {
                value = 0xFF;
            }
            logcount[0] = config.ConfiguredSnapshots.blnSSCurrentRelated ? value : Convert.ToByte(0);
            logcount[1] = config.ConfiguredSnapshots.blnSSOthers ? value : Convert.ToByte(0);
            logcount[2] = config.ConfiguredSnapshots.blnSSManuSpSnapshot ? value : Convert.ToByte(0);
            logcount[3] = config.CurretRelatedEventLogCount;
            logcount[4] = config.PowerRelatedEventLogCount;
            logcount[5] = config.TransactionRelatedEventLogCount;
            logcount[6] = config.OthersEventLogCount;
            logcount[7] = config.NonRollOverEventLogCount;
            logcount[8] = config.ControlEventforConnDisConnCount;
            logcount[9] = config.ManuSpSnapsotEventLogCount;
            logcount[10] = config.ManuSpDiagnosticEventLogCount;
            logcount[11] = config.ManuSpTokenEventLogCount;

            for (int i = 0; i <= LOGCount.Length - 1; i++)
            {
                // Captions are added at positions 0 and 3 even when those keys are missing from
                // the dictionary. A caption can therefore appear with no entries under it.
                if (i == 0)
                {
                    hexLines.Add(";(Event Snapshot Config)");
                }
                if (i == 3)
                {
                    hexLines.Add(";(Event Log Config)");
                }
                if (globalData.mVarFileParametersdic.ContainsKey(LOGCount[i]))
                {
                    var List2 = (int)globalData.mVarFileParametersdic[LOGCount[i]].HexToByteArray().ReadUInt32_BE(0);
                    // Pos is always 0, so this two-byte scratch buffer is overwritten on every
                    // pass. IsLittleEndean equal to 0 picks big-endian order. For example, a count
                    // of 7 is stored as bytes 00 07, or 07 00 when little-endian.
                    if (globalData.IsLittleEndean == 0)
                        ConfigbyteAddrs.WriteUInt16_BE(Pos, logcount[i]);
                    else ConfigbyteAddrs.WriteUInt16_LE(Pos, logcount[i]);
                    // Two-byte entries take the endian-ordered scratch bytes. Other sizes read
                    // straight from logcount starting at index i, which gives this key's single
                    // byte when the size is 1.
                    byte[] entryData = List2Size == 2 ? ConfigbyteAddrs.ReadArray(Pos, List2Size) : logcount.ReadArray(i, List2Size);
                    // With base 0x4000, entry size 2 and a key index of 5, the count goes to
                    // 0x400A.
                    PriAddress = (int)List1 + (List2Size * List2);
                    configbyteArray.WriteInt32_BE(0, PriAddress);
                    hexLines.Add(string.Format("{0} {1}", configbyteArray.ToHex(1, 3), entryData.ToHex()));
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", LOGCount[i]);
                    xmlTextWriter.WriteAttributeString("Address", configbyteArray.ToHex(1, 3));
                    xmlTextWriter.WriteAttributeString("Data", entryData.ToHex());
                    xmlTextWriter.WriteEndElement();
                }
            }

            return hexLines;
        }



    }

}
