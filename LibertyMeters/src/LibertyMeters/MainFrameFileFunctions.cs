/*
 * Saves the meter configuration held in one GlobalData entry, chosen by key, to disk. The main
 * save packs each configuration block into a shared 5120-byte scratch buffer and copies each
 * result out. It then passes those copies to section writers, each of which emits an XML Config
 * element and a matching address/data text line, and writes the lines as a .crd text file. The XML
 * is finished with minimum-charge, fixed-charge, tariff-code and config-type elements, stamped
 * with a CRC and saved as .xml; a stamped prepayment tariff XML follows when one is present. The
 * field save packs DIP/SIP and billing-date blocks into separate binary files next to the given
 * name.
 */
#region System Includes
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Collections.Generic;
#endregion

namespace LibertyMeters
{
    #region Framework Includes
    using JalnoDor;
    using ESL.Hawk;
    using global::LibertyMeters.Common;
    using global::LibertyMeters.DataOperation;
    using global::LibertyMeters.ConfigurationData;
    using global::RalleRex.Common.Contracts;
    using global::RalleRex.Common.UTRN;
    using Spark.Extensions;
    using ObteVan;
    using PrepaymentInfo = global::LibertyMeters.ConfigurationData.PrepaymentInfo;
    using CommonLibrary = global::LibertyMeters.Common.CommonLibrary;
#endregion

    public partial class MainFrame : BaseListboxFrame
    {
        #region  configuration and field save operations

        /// <summary>
        /// Save the Configuration file.
        /// </summary>
        /// <param name="AFileName">Name of the file.</param>
        /// <returns>0- if completed, otherwise 1.</returns>
        public int SaveConfigurationFile(string AFileName, string key)
        {
            // Stays 0 unless an exception inside the try is caught, which sets it to 1; files
            // already written before the failure stay on disk, so the .crd can exist without its
            // .xml partner.
            int result = 0;
            
            // The writer fields are replaced on every call, and the XML builds up in memory so the
            // finished text can be run through the CRC before anything is saved.
            stringwriter = new StringWriter();
            xmlTextWriter = new XmlTextWriter(stringwriter);
            ObjDataFilter = new DataFilter(); 
            // This lookup sits before the try block, so any exception it raises reaches the caller
            // instead of turning into a result of 1.
            GlobalData tempGlobalData = GlobalDataInfo.GlobalDataDic[key];
            try
            {
                // One scratch buffer serves every Pack call: each packs from offset 0 and returns
                // its byte count, so its block has to be copied out before the next Pack
                // overwrites it.
                byte[] Data = new byte[5120];
                int data_Bytes = 0;

                // Most blocks are packed with the entry's IsLittleEndean flag, so the byte order
                // of these blocks follows that setting.
                data_Bytes = EnergyChannels.Pack(Data, 0, tempGlobalData.EnergyChannelConfig, tempGlobalData.IsLittleEndean);
                byte[] dataAERABuffer = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, dataAERABuffer, 0, data_Bytes);

                data_Bytes = MetrologicalLED.Pack(Data, 0, tempGlobalData.MetrLEDConfig, tempGlobalData.IsLittleEndean);
                byte[] dataAMLCBuffer = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, dataAMLCBuffer, 0, data_Bytes);

                data_Bytes = LoadSurvey.Pack(Data, 0, tempGlobalData.LoadSurveyConfig, tempGlobalData.IsLittleEndean);
                byte[] AEventArigne = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, AEventArigne, 0, data_Bytes);

                // Unlike the blocks around it, the event list is packed without the endianness
                // flag.
                data_Bytes = ConfigurationData.Events.Pack(Data, 0, tempGlobalData.EventConfig);
                byte[] Event = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, Event, 0, data_Bytes);

                // The bitmask block is later cut into seven 4-byte masks at offsets 0 through 24,
                // so it needs at least 28 bytes or the slicing throws and the save returns 1.
                data_Bytes = ConfigurationData.Events.PackEventsBitMask(Data, 0, tempGlobalData.EventConfig, tempGlobalData.IsLittleEndean);
                byte[] EventBitMask = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, EventBitMask, 0, data_Bytes);

                data_Bytes = Display.Pack(Data, 0, tempGlobalData.DisplayConfig, tempGlobalData.IsLittleEndean);
                byte[] displayBuffer = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, displayBuffer, 0, data_Bytes);

                data_Bytes = TimeAdjustment.Pack(Data, 0, tempGlobalData.TimeAdjConfig, tempGlobalData.IsLittleEndean);
                byte[] TimeAdjust = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, TimeAdjust, 0, data_Bytes);

                data_Bytes = SwitchControl.Pack(Data, 0, tempGlobalData.SwitchControlConfig, tempGlobalData.IsLittleEndean);
                byte[] acswitch = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, acswitch, 0, data_Bytes);

                data_Bytes = Alarms.Pack(Data, 0, tempGlobalData.AlarmConfig, tempGlobalData.IsLittleEndean);
                byte[] alarm = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, alarm, 0, data_Bytes);

                data_Bytes = TokenEntry.Pack(Data, 0, tempGlobalData.TokenConfig, tempGlobalData.IsLittleEndean);
                byte[] tokenEntry = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, tokenEntry, 0, data_Bytes);

                data_Bytes = ABCCodeGeneration.Pack(Data, 0, tempGlobalData.ABCCodeGenerationConfig, tempGlobalData.IsLittleEndean);
                byte[] abcCodeGeneration = new byte[data_Bytes];
                System.Buffer.BlockCopy(Data, 0, abcCodeGeneration, 0, data_Bytes);

                //Used to create the .crd file

                List<string> toStoreInCrdFile = new List<string>();
                // Indented output only changes whitespace, but that whitespace is part of the text
                // the CRC is taken over.
                xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Configuration");
                // In the .crd list, lines starting with ';' carry labels and header details, and
                // the other lines are address/data pairs; header lines come first.
                toStoreInCrdFile.Add(";Cleminfo:" + tempGlobalData.clemvarfile);
                //Added the HashInformation line in the .crd file
                toStoreInCrdFile.Add(tempGlobalData.HashInformation);
                toStoreInCrdFile.Add(";File Created By: " + Environment.UserName);
                xmlTextWriter.WriteStartElement("FileCreationInfo");
                xmlTextWriter.WriteAttributeString("CreatedBy", Environment.UserName);
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteStartElement("Productinformation");
                xmlTextWriter.WriteAttributeString("productinfo", tempGlobalData.selectedproductname);
                xmlTextWriter.WriteAttributeString("cleminfo", tempGlobalData.clemvarfile);
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("HashInformation");
                xmlTextWriter.WriteAttributeString("Hashinfo", tempGlobalData.HashInformation);
                xmlTextWriter.WriteEndElement();

                // Names shorter than the length taken from gGlobalData are padded with '0'
                // characters, and the padded name is stored back into the entry. For example, "AB"
                // with length 6 becomes "AB0000"; names that are already long enough are left as
                // they are.
                if (tempGlobalData.ConfigurationNameConfig.configname.Length < GlobalDataInfo.gGlobalData.ConfigNamelength)
                {
                    string strconfigname = string.Empty;
                    strconfigname = tempGlobalData.ConfigurationNameConfig.configname.PadRight(GlobalDataInfo.gGlobalData.ConfigNamelength, '0');
                    tempGlobalData.ConfigurationNameConfig.configname = strconfigname;
                }
                byte[] config = new byte[tempGlobalData.ConfigurationNameConfig.configname.Length];
                // ASCII encoding turns any non-ASCII character into '?', so the byte count always
                // equals the character count of the name.
                config = System.Text.ASCIIEncoding.ASCII.GetBytes(tempGlobalData.ConfigurationNameConfig.configname);
                // Sections are appended in a fixed order, and each writer emits its XML element
                // and its text lines together, so both outputs list the sections in the same
                // order.
                toStoreInCrdFile.AddRange(WriteFileSectionConfigName(config, xmlTextWriter, tempGlobalData));

                toStoreInCrdFile.AddRange(WriteFileSection_EnergyChannels("aerChanDefs", "eerChanDefs", xmlTextWriter, tempGlobalData,
                    dataAERABuffer));

                toStoreInCrdFile.AddRange(WriteFileSection_Metrology("aglConfig", "eglConfig", xmlTextWriter, tempGlobalData, dataAMLCBuffer));

                toStoreInCrdFile.AddRange(WriteFileSection_LoadSurvey("alsParamTyp", "elsParamTyp", xmlTextWriter, tempGlobalData,
                    AEventArigne));

                toStoreInCrdFile.AddRange(WriteFileSection_Events("aelAEvtConf", "eelAEvtConf", xmlTextWriter, tempGlobalData));

                toStoreInCrdFile.Add(";(EventBitMask)");
                // One 4-byte array is reused for all seven masks; this works because each writer
                // formats the bytes into hex before the next copy overwrites them.
                byte[] EventBits = new byte[4];

                Buffer.BlockCopy(EventBitMask, 0, EventBits, 0, 4);

                // Each tag names the slot whose index sets where its mask lands in the event
                // table; see WriteFileSectionEventBitMask for the address arithmetic.
                toStoreInCrdFile.AddRange(WriteFileSectionEventBitMask("eliEvent", EventBits, xmlTextWriter, tempGlobalData));

                Buffer.BlockCopy(EventBitMask, 4, EventBits, 0, 4);

                toStoreInCrdFile.AddRange(WriteFileSectionEventBitMask("eliTmpDsp", EventBits, xmlTextWriter, tempGlobalData));

                Buffer.BlockCopy(EventBitMask, 8, EventBits, 0, 4);

                toStoreInCrdFile.AddRange(WriteFileSectionEventBitMask("eliFraud", EventBits, xmlTextWriter, tempGlobalData));

                Buffer.BlockCopy(EventBitMask, 12, EventBits, 0, 4);

                toStoreInCrdFile.AddRange(WriteFileSectionEventBitMask("eliDefcncy", EventBits, xmlTextWriter, tempGlobalData));

                Buffer.BlockCopy(EventBitMask, 16, EventBits, 0, 4);

                toStoreInCrdFile.AddRange(WriteFileSectionEventBitMask("eliLEDInd", EventBits, xmlTextWriter, tempGlobalData));

                Buffer.BlockCopy(EventBitMask, 20, EventBits, 0, 4);

                toStoreInCrdFile.AddRange(WriteFileSectionEventBitMask("eliAlarm", EventBits, xmlTextWriter, tempGlobalData));

                Buffer.BlockCopy(EventBitMask, 24, EventBits, 0, 4);

                toStoreInCrdFile.AddRange(WriteFileSectionEventBitMask("eliSW", EventBits, xmlTextWriter, tempGlobalData));

                toStoreInCrdFile.AddRange(WriteFileSection_PTime("aflPTime", "eflPTime", xmlTextWriter, tempGlobalData));

                toStoreInCrdFile.AddRange(WriteFileSection_ThresholdLimits("aflLimits", "eflLimits", xmlTextWriter, tempGlobalData));

                toStoreInCrdFile.AddRange(WriteFileSection_DisplayTimeOuts("adsDispTOut", "edsDispTOut", xmlTextWriter, tempGlobalData));

                // The aglConfig/eglConfig pair is passed again here, after Metrology, and again
                // for test-mode validity, so these sections share that tag pair.
                toStoreInCrdFile.AddRange(WriteFileSection_OtherDisplayDetails("aglConfig", "eglConfig",
                            "gliEnrgyFrmt", "gliFrdmDsFrmt", "gliTmpOnFrdm", xmlTextWriter, tempGlobalData));

                toStoreInCrdFile.AddRange(WriteFileSection_DisplayOnEachKey("adsCfgCycles", "edsCfgCycles", xmlTextWriter, tempGlobalData));

                toStoreInCrdFile.AddRange(WriteFileSection_TestModeValidity("aglConfig", "eglConfig", xmlTextWriter, tempGlobalData));

                toStoreInCrdFile.AddRange(WriteFileSection_ABCConfig("aacConfig", "eacConfig", xmlTextWriter, tempGlobalData));


                // Prepayment blocks are written only when both the prepayment data and the
                // configuration bitmask exist; if either is null the section is skipped entirely.
                if (tempGlobalData.PrepayConfig != null && tempGlobalData.ConfigurationBitMask != null)
                {
                    int[] totalbytes = new int[6];
                    int curByte = 0;
                    // PrepaymentInfo.Pack returns six lengths, one per block, and packs the blocks
                    // back to back from offset 0. curByte walks them in order: lengths 4, 8 and 2
                    // give offsets 0, 4 and 12.
                    totalbytes = PrepaymentInfo.Pack(Data, 0, tempGlobalData.PrepayConfig);

                    byte[] aclimFw = new byte[totalbytes[0]];
                    Buffer.BlockCopy(Data, curByte, aclimFw, 0, totalbytes[0]);

                    curByte += totalbytes[0];

                    byte[] aspcFilta = new byte[totalbytes[1]];
                    Buffer.BlockCopy(Data, curByte, aspcFilta, 0, totalbytes[1]);

                    curByte += totalbytes[1];

                    byte[] arevTk = new byte[totalbytes[2]];
                    Buffer.BlockCopy(Data, curByte, arevTk, 0, totalbytes[2]);

                    curByte += totalbytes[2];

                    byte[] atmpRat = new byte[totalbytes[3]];
                    Buffer.BlockCopy(Data, curByte, atmpRat, 0, totalbytes[3]);

                    curByte += totalbytes[3];

                    byte[] adlsFavB = new byte[totalbytes[4]];
                    Buffer.BlockCopy(Data, curByte, adlsFavB, 0, totalbytes[4]);

                    curByte += totalbytes[4];

                    byte[] aprcAFactB = new byte[totalbytes[5]];
                    Buffer.BlockCopy(Data, curByte, aprcAFactB, 0, totalbytes[5]);

                    //New Prepayment tags 
                    toStoreInCrdFile.AddRange(WriteFileSection_Prepay(xmlTextWriter, tempGlobalData,
                    aclimFw,
                    aspcFilta,
                    arevTk,
                    atmpRat,
                    adlsFavB,
                    aprcAFactB));
                }

                System.Array.Resize(ref Data, 2);
                System.Buffer.BlockCopy(displayBuffer, 8, Data, 0, 2);
                toStoreInCrdFile.AddRange(WriteFileSection_GeneralPmtConfig("aacConfig", "eacConfig", xmlTextWriter, tempGlobalData));

                // Without a configuration bitmask, a ".j2D" name is switched to ".crd"; the
                // replacement is case-sensitive, so ".J2D" is left as it is, and any other name is
                // written unchanged.
                if (tempGlobalData.ConfigurationBitMask == null)
                {
                    AFileName = AFileName.Replace(".j2D", ".crd");
                }

                // The .crd text is written, replacing any existing file, before the remaining XML
                // sections are built.
                File.WriteAllLines(AFileName, toStoreInCrdFile.ToArray());
                xmlTextWriter.WriteStartElement("MinimumCharge");
                // Up to six minimum-charge sets are written as Set1..Set6, and null slots are
                // skipped. A non-null LMCh needs at least six entries, or the indexing throws.
                for (int MinChargKey = 0; MinChargKey < 6; MinChargKey++)
                {
                    string MiniSlabvalues = "";
                    string MiniLimitsvalues = "";
                    string MiniValues_Type = "";
                    if (tempGlobalData.LMCh != null && tempGlobalData.LMCh[MinChargKey] != null)
                    {
                        xmlTextWriter.WriteStartElement("Set" + (MinChargKey + 1));
                        // The first entry seeds the three comma lists and each later entry appends
                        // to them. A later Slab of 0 is left out of the slab list only, so slabs
                        // 0,100,0 with values 5,6,7 give Slabs "0,100" and SlabValues "5,6,7".
                        for (int LimitKey = 0; LimitKey < tempGlobalData.LMCh[MinChargKey].LMC.Count(); LimitKey++)
                        {
                            if (LimitKey == 0)
                            {
                                MiniSlabvalues = tempGlobalData.LMCh[MinChargKey].LMC[LimitKey].Slab.ToString();
                                MiniLimitsvalues = tempGlobalData.LMCh[MinChargKey].LMC[LimitKey].MinChValue.ToString();
                                MiniValues_Type = tempGlobalData.LMCh[MinChargKey].LMC[LimitKey].MinimumChargeValueType.ToString();
                            }
                            else
                            {
                                if (tempGlobalData.LMCh[MinChargKey].LMC[LimitKey].Slab != 0)
                                    MiniSlabvalues = MiniSlabvalues + "," + tempGlobalData.LMCh[MinChargKey].LMC[LimitKey].Slab.ToString();
                                MiniLimitsvalues = MiniLimitsvalues + "," + tempGlobalData.LMCh[MinChargKey].LMC[LimitKey].MinChValue.ToString();
                                MiniValues_Type = MiniValues_Type + "," + tempGlobalData.LMCh[MinChargKey].LMC[LimitKey].MinimumChargeValueType.ToString();
                            }
                        }

                        // A Slabs element is written only when the set has more than one entry; a
                        // single-entry set carries just its value and type.
                        if (tempGlobalData.LMCh[MinChargKey].LMC.Count() > 1)
                        {
                            xmlTextWriter.WriteElementString("Slabs", MiniSlabvalues.ToString());
                        }
                        
                        xmlTextWriter.WriteElementString("SlabValues", MiniLimitsvalues.ToString());
                        xmlTextWriter.WriteElementString("SlabValuesType", MiniValues_Type.ToString());
                        xmlTextWriter.WriteElementString("IsApplicableOnFixedCharge", tempGlobalData.LMCh[MinChargKey].IsApplicableOnFixedCharge ? "true" : "false");
                        // FlatMinCharge is optional and is written only when it has a value.
                        if (tempGlobalData.LMCh[MinChargKey].FlatMinCharge != null)
                        {
                            xmlTextWriter.WriteElementString("FlatMinCharge", tempGlobalData.LMCh[MinChargKey].FlatMinCharge.ToString());
                        }
                        xmlTextWriter.WriteEndElement();
                    }
                }
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("FixedCharge");
                // Fixed-charge sets follow the same six-slot layout, Set1..Set6, with null slots
                // skipped.
                for (int FixChargeKey = 0; FixChargeKey < 6; FixChargeKey++)
                {
                    string MiniTypes = "";
                    string MiniRates = "";
                    string MiniPrepayType = "";
                    string Slabs = "";
                    string Telscopic = "";
                    if (tempGlobalData.LFixCh != null && tempGlobalData.LFixCh[FixChargeKey] != null)
                    {
                        xmlTextWriter.WriteStartElement("Set" + (FixChargeKey + 1));
                        xmlTextWriter.WriteElementString("SlabDefType", tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabDefType.ToString());
                        // Max and min limits are written only for non-flat slab definitions.
                        if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabDefType != FixedChargeSlabType.Flat)
                        {
                            xmlTextWriter.WriteElementString("MaxFixedCharge", tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.MaxFixedCharge.ToString());
                            xmlTextWriter.WriteElementString("MinFixedCharge", tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.MinFixedCharge.ToString());
                        }
                        string strTmpMiniPrepayType = "";
                        // With a single ChargeUnit, its code is repeated once per slab; otherwise
                        // each SlabValueType entry gives its own code. The codes are Energy 0,
                        // Power 1, Time 2 and Duration 3, so Power with three slabs gives "1,1,1".
                        // A value outside these four repeats the previous code, or an empty string
                        // at the start.
                        if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.ChargeUnit != null)
                        {
                            for (int i = 0; i < tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.Slabs.Count(); i++)
                            {
                                if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.ChargeUnit == FixedChargeUnit.Energy)
                                {
                                    strTmpMiniPrepayType = "0";
                                }
                                else if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.ChargeUnit == FixedChargeUnit.Power)
                                {
                                    strTmpMiniPrepayType = "1";
                                }
                                else if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.ChargeUnit == FixedChargeUnit.Time)
                                {
                                    strTmpMiniPrepayType = "2";
                                }
                                else if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.ChargeUnit == FixedChargeUnit.Duration)
                                {
                                    strTmpMiniPrepayType = "3";
                                }
                                if (i == 0)
                                    MiniTypes = strTmpMiniPrepayType;
                                else
                                    MiniTypes = MiniTypes + "," + strTmpMiniPrepayType;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabValueType.Count(); i++)
                            {
                                if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.Energy)
                                {
                                    strTmpMiniPrepayType = "0";
                                }
                                else if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.Power)
                                {
                                    strTmpMiniPrepayType = "1";
                                }
                                else if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.Time)
                                {
                                    strTmpMiniPrepayType = "2";
                                }
                                else if (tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.Duration)
                                {
                                    strTmpMiniPrepayType = "3";
                                }
                                if (i == 0)
                                    MiniTypes = strTmpMiniPrepayType;
                                else
                                    MiniTypes = MiniTypes + "," + strTmpMiniPrepayType;
                            }

                        }

                        // Slabs, prices and non-telescopic flags become comma-separated lists in
                        // item order; an empty collection yields an empty element.
                        for (int i = 0; i < tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.Slabs.Count(); i++)
                        {
                            if (i == 0)
                                Slabs = tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.Slabs[0].ToString();
                            else
                                Slabs = Slabs + "," + tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.Slabs[i].ToString();
                        }
                        for (int i = 0; i < tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabValues.Count(); i++)
                        {
                            if (i == 0)
                                MiniRates = tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabValues[0].ToString();
                            else
                                MiniRates = MiniRates + "," + tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.SlabValues[i].ToString();
                        }
                        for (int i = 0; i < tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.NonTelescopicFlags.Count(); i++)
                        {
                            if (i == 0)
                                Telscopic = tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.NonTelescopicFlags[0].ToString();
                            else
                                Telscopic = Telscopic + "," + tempGlobalData.LFixCh[FixChargeKey].LFixedChargeInfo.NonTelescopicFlags[i].ToString();
                        }

                        xmlTextWriter.WriteElementString("Slabs", Slabs.ToString());
                        xmlTextWriter.WriteElementString("Prices", MiniRates.ToString());
                        xmlTextWriter.WriteElementString("Units", MiniTypes.ToString());
                        xmlTextWriter.WriteElementString("Telescopic", Telscopic.ToString());

                        xmlTextWriter.WriteEndElement();

                    }
                }
                xmlTextWriter.WriteEndElement();

                // The tariff code group is written only when a group code was loaded, and each of
                // the six TariffSetNames slots adds a SetN only when it is non-null.
                if (tempGlobalData.PrepayGrpCodefromxml != null)
                {
                    xmlTextWriter.WriteStartElement("GroupTariffCode");
                    xmlTextWriter.WriteElementString("GroupCode", tempGlobalData.PrepayGrpCodefromxml);
                    for (int j = 0; j < 6; j++)
                    {
                        if (tempGlobalData.TariffSetNames[j] != null)
                        {
                            xmlTextWriter.WriteStartElement("Set" + (j + 1));
                            xmlTextWriter.WriteElementString("TariffCode", tempGlobalData.TariffSetNames[j]);
                            xmlTextWriter.WriteEndElement();
                        }
                    }
                    xmlTextWriter.WriteEndElement();
                }
                
                xmlTextWriter.WriteStartElement("ConfigType");
                // Both flags are written as "1" or "0" instead of true/false.
                xmlTextWriter.WriteElementString("Is560Config", tempGlobalData.bln560HashInfo ? "1" : "0");
                xmlTextWriter.WriteElementString("IsBISConfig", tempGlobalData.blnDLMSConfig ? "1" : "0");
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();

                // The CRC is taken over the whole serialized document before the CRC element
                // exists, so the check value never covers itself.
                UInt16 crc = 0;
                LibertyMeters.Common.CommonLibrary.GetByteCrc(stringwriter.ToString(), ref crc);

                // The text is parsed again so the CRC can be appended as the root's last child.
                // The saved file is therefore this document serialized again, not the hashed text
                // byte for byte.
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(stringwriter.ToString());
                XmlNode newNode = xmldoc.CreateNode(XmlNodeType.Element, "CRC", null);
                newNode.InnerText = crc.ToString();
                xmldoc.DocumentElement.AppendChild(newNode);

                // Every known extension is stripped before ".xml" is added, so "C:\cfg\A.j2D" and
                // "C:\cfg\A.crd" both save as "C:\cfg\A.xml".
                AFileName = AFileName.Replace(".j2D", "");
                AFileName = AFileName.Replace(".J2D", "");
                AFileName = AFileName.Replace(".crd", "");
                xmldoc.Save(AFileName + ".xml");

                // The prepayment tariff export is written only when its XML string is neither null
                // nor empty.
                if (tempGlobalData.StrPrepayxmlDoc != string.Empty && tempGlobalData.StrPrepayxmlDoc != null)
                {
                    XmlDocument cTariffdoc = new XmlDocument();
                    cTariffdoc.LoadXml(tempGlobalData.StrPrepayxmlDoc);

                    // Meter range and accounting energies are appended only if MeterRangeFrom is
                    // missing, so a document that already carries them keeps its own values.
                    if (cTariffdoc.SelectSingleNode("/TariffExportDataSet/MeterRangeFrom") == null)
                    {
                        XmlElement newFieldElement;
                        newFieldElement = cTariffdoc.CreateElement("MeterRangeFrom");
                        newFieldElement.InnerText = tempGlobalData.MeterRangeFrom;
                        cTariffdoc.SelectSingleNode("TariffExportDataSet").AppendChild(newFieldElement);
                        newFieldElement = cTariffdoc.CreateElement("MeterRangeTo");
                        newFieldElement.InnerText = tempGlobalData.MeterRangeTo;
                        cTariffdoc.SelectSingleNode("TariffExportDataSet").AppendChild(newFieldElement);
                        newFieldElement = cTariffdoc.CreateElement("AccountingEnergies");
                        newFieldElement.InnerText = tempGlobalData.PrepayAccEngy;
                        cTariffdoc.SelectSingleNode("TariffExportDataSet").AppendChild(newFieldElement);
                    }

                    //CRC Changes
                    string strPrepayxmlDoc = cTariffdoc.InnerXml.ToString();
                    UInt16 crcpp = 0;
                    // Here the return value of GetByteCrc is written, while the main XML writes
                    // the value left in the ref parameter.
                    uint prepayCrc = CommonLibrary.GetByteCrc(strPrepayxmlDoc, ref crcpp);
                    XmlElement newElement = cTariffdoc.CreateElement("CRC");
                    newElement.InnerText = prepayCrc.ToString();
                    cTariffdoc.SelectSingleNode("TariffExportDataSet").AppendChild(newElement);
                    // The tariff file goes into the same folder with a "Prepayment_" prefix, so
                    // "C:\cfg\A" becomes "C:\cfg\Prepayment_A.xml".
                    cTariffdoc.Save(Path.Combine(Path.GetDirectoryName(AFileName), "Prepayment_" + Path.GetFileName(AFileName) + ".xml"));
                }
            }
            catch (Exception err)
            {
                // Only the message text is logged, and the caller sees just the result 1.
                Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + err.Message);
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Save the Field Configuration file.
        /// </summary>
        /// <param name="AFileName">Name of the file.</param>
        /// <returns>0- if completed, otherwise 1.</returns>
        public int SaveFieldConfigurationFile(string AFileName, string key)
        {
            // Returns 0 when the flagged files are written, or when neither flag is set, and 1
            // when any step throws, including the lookup by key.
            int result = 0;
            try
            {
                GlobalData tempGlobalData = GlobalDataInfo.GlobalDataDic[key];
                // Each output file is controlled by its own flag, so either file, both or neither
                // may be written.
                if (tempGlobalData.blnSaveDipSip)
                {
                    byte[] Data = new byte[5120];
                    int data_Bytes = 0;
                    data_Bytes = DipSip.Pack(Data, 0, tempGlobalData.DipSipConfig);
                    byte[] DipSipbytebuffer_array = new byte[data_Bytes];
                    System.Buffer.BlockCopy(Data, 0, DipSipbytebuffer_array, 0, data_Bytes);
                    // The output name is the input cut at its last '.', plus a suffix, so
                    // "D:\x\Site.cfg" gives "D:\x\Site_Energy.edd". A name with no '.' makes
                    // Substring throw and returns 1. The packed bytes pass through hex text and
                    // back before writing.
                    File.WriteAllBytes(AFileName.Substring(0, AFileName.LastIndexOf(".")) + "_Energy.edd", LibertyMeters.MainFrame.StringToByteArray(BufferUtils.ToHex(BufferUtils.ReadArray(DipSipbytebuffer_array, 0, DipSipbytebuffer_array.Length))));
                }
                if (tempGlobalData.blnSaveBilling)
                {
                    byte[] Data = new byte[5120];
                    int data_Bytes = 0;
                    data_Bytes = BillingDates.Pack(Data, 0, tempGlobalData.BillingDatesConfig);
                    byte[] BillingDates_bytebuffer_array = new byte[data_Bytes];
                    System.Buffer.BlockCopy(Data, 0, BillingDates_bytebuffer_array, 0, data_Bytes);
                    // Billing dates use the same naming, so "D:\x\Site.cfg" gives
                    // "D:\x\Site_Bill.bpd"; an existing file is overwritten.
                    File.WriteAllBytes(AFileName.Substring(0, AFileName.LastIndexOf(".")) + "_Bill.bpd", LibertyMeters.MainFrame.StringToByteArray(BufferUtils.ToHex(BufferUtils.ReadArray(BillingDates_bytebuffer_array, 0, BillingDates_bytebuffer_array.Length))));

                }

            }
            catch (Exception err)
            {
                Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + err.Message);
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Parses hex text two characters at a time at even offsets, so "0A1F" becomes {0x0A,
        /// 0x1F}. An odd length makes the last Substring throw, and a non-hex pair throws a
        /// FormatException.
        /// </summary>
        private static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                            .Where(x => x % 2 == 0)
                            .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                            .ToArray();
        }
        /// <summary>
        /// Takes the address stored as hex text under acfCfgName in the var-file parameters, reads
        /// it as a big-endian 32-bit value and writes it back into four bytes. Only the low three
        /// bytes become the address, so 0x00012340 is emitted from bytes 01 23 40. The same address
        /// and data go to both the XML element and the .crd line.
        /// </summary>
        private List<string> WriteFileSectionConfigName(byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<string> fileData = new List<string>();
            fileData.Add(";Configuration Name");

            int acfCfgName = 0;
            acfCfgName = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["acfCfgName"]), 0);

            if (globalData.mVarFileParametersdic.ContainsKey("acfCfgName"))
            {
                byte[] count = new byte[4];
                BufferUtils.WriteInt32_BE(count, 0, acfCfgName);
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "acfCfgName");
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(count, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
                xmlTextWriter.WriteEndElement();
                fileData.Add(String.Format("{0} {1}", BufferUtils.ToHex(count, 1, 3), BufferUtils.ToHex(data)));
            }
            return fileData;
        }
        /// <summary>
        /// Builds one mask's address as the aelBEvtConf start plus the eelBEvtConf value times the
        /// index stored under CurrIndexTag. For example, start 0x1000, multiplier 4 and index 2
        /// give 0x1008. As with the config name, only the low three bytes become the address, and
        /// the result is written both as an XML Config element and as a .crd line.
        /// </summary>
        private List<string> WriteFileSectionEventBitMask(string CurrIndexTag, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<string> fileData = new List<string>();
            int iTotal = 0;
            int totalIndex = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["eelBEvtConf"]), 0);
            int CurrIndex = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[CurrIndexTag]), 0);

            if (globalData.mVarFileParametersdic.ContainsKey("aelBEvtConf"))
            {

                uint startindex = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["aelBEvtConf"]), 0);
                byte[] count = new byte[4];
                // The sum is done in int, and its low three bytes are what end up in the output.
                iTotal = (int)startindex + (totalIndex * CurrIndex);
                BufferUtils.WriteInt32_BE(count, 0, iTotal);
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", CurrIndexTag);
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(count, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
                xmlTextWriter.WriteEndElement();
                fileData.Add(String.Format("{0} {1}", BufferUtils.ToHex(count, 1, 3), BufferUtils.ToHex(data)));
            }
            return fileData;

        }
        #endregion
    }
}
