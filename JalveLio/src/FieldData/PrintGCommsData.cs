/*
 * Writes a meter's general communication settings into a MigraDoc section as two-column
 * label/value tables, each under a shaded one-cell heading. PrintData loads the dictionary of
 * print labels. It then sends four DLMS meter types to the detailed global layout and every other
 * type to a single flat table. The global layout adds its blocks in a fixed order: optical port,
 * two serial channel blocks, Ethernet with time sync, then hardware security. A block is skipped
 * when its module code is zero, its protocol equals the disable text, or an option flag is off.
 * Exceptions are logged rather than thrown, so whatever was already added stays in the section.
 */
#region NameSpace

using System;
using System.Collections.Generic;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Reflection;
using MigraDocCore.DocumentObjectModel;
using Spark.Extensions;
using VelriNex;
using PririNo;
using System.Linq;
using JalveLio.Interface;
using VelriNex.ConfigurationData;
using ConfigurationData = VelriNex.ConfigurationData;

#endregion

namespace JalveLio.FieldData
{
    /// <summary>
    /// PrintData is implemented explicitly, so it can only be called through IPrintConfiguration.
    /// The class keeps no state between calls; every method works only on the section and data it
    /// is given.
    /// </summary>
    public class PrintGCommsData : IPrintConfiguration
    {  
        /// <summary>
        /// Create table for print Gcomms
        /// </summary>
        /// <param name="section"></param>
        private Table CreateTableForGComms(Section section)
        {
            // The table is added to the section before the try block, so an empty table is still
            // placed and returned even if the column setup fails.
            Table table = section.AddTable();
            try
            {
                
                table.Borders.Width = 0.75;
                // The first column holds the label and the second holds the value. MakeDataRow
                // writes to cells 0 and 1, so every table it fills must have at least these two
                // columns.
                Column column = table.AddColumn(Unit.FromCentimeter(3.5));
                column.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;
               
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintGCommsData", "CreateTableForGComms " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Create Subheading table for print Gcomms
        /// </summary>
        /// <param name="section"></param>
        /// <param name="Astr"></param>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            // Each subheading is a separate one-column, 5 cm table with a single light-gray bold
            // row. It is not returned, so callers add a paragraph and a new data table after it.
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.50;
                table.AddColumn(Unit.FromCentimeter(5)).Format.Alignment = ParagraphAlignment.Left;
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightGray;
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph(Astr);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintGCommsData", "CreateSubHeaderTable " + ex.Message);
            }
        }

        /// <summary>
        /// Insert records in a table row
        /// </summary>
        /// <param name="table"></param>
        /// <param name="Akey"></param>
        /// <param name="AValue"></param>
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {  
                // The row takes its cell count from the table's columns. With a one-column table,
                // the write to cell 1 fails and is only logged, leaving a row holding just the
                // key.
                Row row = table.AddRow();  
                row.Cells[0].AddParagraph(Akey);
                row.Cells[1].AddParagraph(AValue);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintLoadSurveyData", "MakeDataRow" + ex.Message);
            }
        }

        /// <summary>
        /// Print Gcomms table for common family
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="section"></param>
        /// <param name="commondicAttribute"></param>

        private void PrintGCommsTable(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                // Flat layout: the three baud rates and the channel A protocol are always printed.
                // The protocols of B, C, TCP1 and TCP2 are printed only when they differ from the
                // disable text.
                Table PDFTable = CreateTableForGComms(section);                 
                // A missing resource key makes the indexer throw. The catch below logs it, and
                // every row after that point is lost.
                MakeDataRow(PDFTable, commondicAttribute["GenCommsChanelABaud"].ToString(), AObjCfgData.FObjGCommsData.FBaudRateChnA);
                MakeDataRow(PDFTable, commondicAttribute["GenCommsChanelBBaud"].ToString(), AObjCfgData.FObjGCommsData.FBaudRateChnB);
                MakeDataRow(PDFTable, commondicAttribute["GenCommsChanelCBaud"].ToString(), AObjCfgData.FObjGCommsData.FBaudRateChnC);
                MakeDataRow(PDFTable, commondicAttribute["GenCommsPrtclChanelA"].ToString(), AObjCfgData.FObjGCommsData.FProtocolChnA);
                
                // Only the protocol row is conditional. If FProtocolChnB equals the
                // GenCommsDisable text, that row is left out, but the channel B baud rate is
                // already printed above.
                if (AObjCfgData.FObjGCommsData.FProtocolChnB != (commondicAttribute["GenCommsDisable"].ToString()))  
                {
                    MakeDataRow(PDFTable, commondicAttribute["GenCommsPrtclChanelB"].ToString(), AObjCfgData.FObjGCommsData.FProtocolChnB);
                }

                if (AObjCfgData.FObjGCommsData.FProtocolChnC != (commondicAttribute["GenCommsDisable"].ToString()))
                {
                    MakeDataRow(PDFTable, commondicAttribute["GenCommsPrtclChanelC"], AObjCfgData.FObjGCommsData.FProtocolChnC);
                }                

                // A TCP protocol row needs two things: a protocol other than the disable text, and
                // the option flag saying the meter supports that channel.
                if (AObjCfgData.FObjGCommsData.FProtocolChnTCP1 != (commondicAttribute["GenCommsDisable"].ToString()) && AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP1Sup)
                {
                    MakeDataRow(PDFTable, commondicAttribute["GenCommsPrtclChanelTCP1"].ToString(), AObjCfgData.FObjGCommsData.FProtocolChnTCP1);
                }

                if (AObjCfgData.FObjGCommsData.FProtocolChnTCP2 != (commondicAttribute["GenCommsDisable"].ToString()) && AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP2Sup)
                {
                    MakeDataRow(PDFTable, commondicAttribute["GenCommsPrtclChanelTCP2"].ToString(), AObjCfgData.FObjGCommsData.FProtocolChnTCP2);
                }
            
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintLoadSurveyData", "PrintGCommsTable" + ex.Message);
            }
        }


        /// <summary>
        /// Builds the detailed layout for the meter types routed here by PrintData. It has no catch
        /// of its own, so an exception stops the remaining blocks and is logged by PrintData.
        /// </summary>
        private void PrintGCommsDataForGlobal(Cfg_ConfigurationData AObjCfgData, Section section, Dictionary<string, string> commondicAttribute)
        {
            // A bus address row is printed only when FlistSubSecSupp contains this value.
            int iAccessSetting = 4; //AS2 Key Access
            // This variable is reused for each block. Every block creates a new table, so rows
            // never land in the previous block's table.
            Table PDFTable = null;

            //SL7000
            if (AObjCfgData.FObjHeaderData.FFamilyTypeID != (int)ProductFamilyType.SL7000)
            {
                // The optical port block is printed for every family except SL7000.
                CreateSubHeadingTable(section, "Optical Port");
                section.AddParagraph();
                PDFTable = CreateTableForGComms(section);
                MakeDataRow(PDFTable, "Baud Rate", AObjCfgData.FObjGCommsData.FBaudRateChnA);
                MakeDataRow(PDFTable, "Protocol", AObjCfgData.FObjGCommsData.FProtocolChnA);
                // The battery row appears only when channel A supports it. A stored value of 1
                // prints "Enable" and any other value prints "Disable".
                if (AObjCfgData.FObjGCommsData.FObjOptions.FMeterRdngOnBatteryChnASup)
                {
                    MakeDataRow(PDFTable, "Replaceable battery for meter reading / display", AObjCfgData.FObjGCommsData.FMeterRdngOnBattery == 1 ? "Enable" : "Disable");
                }               
            }
            #region GenerateSerialPortConfig
            // Non-communicable variants skip the whole first serial block. The second serial
            // block, starting at the paragraph further down, has no such check.
            if (AObjCfgData.FObjHeaderData.FMeterVariantCode != ConfigurationData.MeterVariantCode.Non_Communicable)
            {
                section.AddParagraph();
                // On FIELD_STAR2_24X the first serial block shows channel C's settings and the
                // second block below channel B's, so each heading names that channel and module.
                // Heading and data must be changed together.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.FIELD_STAR2_24X)
                {
                    CreateSubHeadingTable(section, commondicAttribute["RS_ChannelC_IECProQ"].ToString() + ConfigurationUtility.GetGCommsModuleNameByCode((int)ModuleType.RS232, AObjCfgData.FObjGCommsData.FCommModuleChnC));
                }
                else
                {
                    CreateSubHeadingTable(section, commondicAttribute["RS_ChannelB_IEC"].ToString() + ConfigurationUtility.GetGCommsModuleNameByCode((int)ModuleType.RS232, AObjCfgData.FObjGCommsData.FCommModuleChnB));
                }
                // The heading above is printed whatever the module code. Only the data table below
                // depends on a non-zero module.
                if(AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.FIELD_STAR2_24X)
                {
                    if (AObjCfgData.FObjGCommsData.FCommModuleChnC != 0)
                    {
                        section.AddParagraph();
                        PDFTable = CreateTableForGComms(section);
                        MakeDataRow(PDFTable, commondicAttribute["RS_BaudRate"].ToString(), AObjCfgData.FObjGCommsData.FBaudRateChnC);

                        if (AObjCfgData.FObjGCommsData.FProtocolChnC != commondicAttribute["GenCommsDisable"].ToString())
                        {
                            MakeDataRow(PDFTable, commondicAttribute["GenCommsProtocol"].ToString(), AObjCfgData.FObjGCommsData.FProtocolChnC);

                            // IndexOf returns -1 when the access setting value is absent, so a
                            // result of 0 or more means the list contains it.
                            if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(iAccessSetting) >= 0)
                            {
                                if (!((AObjCfgData.FObjGCommsData.FProtocolChnC.ToUpper() == commondicAttribute["GenCommsDLMS"].ToString()) && AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.TL5800R3))
                                {
                                    // The label for the bus address row is looked up from the
                                    // protocol description, so the row's caption follows the
                                    // protocol configured on the channel.
                                    string sBusAddressName = ConfigurationUtility.GetGCommsBusAddressNameByProtocolDesc(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnC);
                                    MakeDataRow(PDFTable, sBusAddressName, AObjCfgData.FObjGCommsData.FBusAddressChnC);
                                }
                            }
                        }
                      
                    }
                }
                else
                {
                    if (AObjCfgData.FObjGCommsData.FCommModuleChnB != 0)
                    {
                        // FIELD_ST5800 gets only the channel B baud rate. There are no protocol or
                        // bus address rows for it in this block.
                        if ((AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.FIELD_ST5800))
                        {
                            section.AddParagraph();
                            PDFTable = CreateTableForGComms(section);
                            MakeDataRow(PDFTable, "Baud Rate", AObjCfgData.FObjGCommsData.FBaudRateChnB);
                        }
                        else
                        {
                            section.AddParagraph();
                            PDFTable = CreateTableForGComms(section);
                            MakeDataRow(PDFTable, "Baud Rate", AObjCfgData.FObjGCommsData.FBaudRateChnB);
                            // Protocol rows are printed unless a sub product is supported and its
                            // type is ST7510. For example, when FSubProductSupported is false, the
                            // rows print whatever the sub type ID is.
                            if ((!(AObjCfgData.FObjHeaderData.FSubProductSupported) || AObjCfgData.FObjHeaderData.FSubProductTypeID != (int)ProductSubType.ST7510))
                            {
                                // This branch compares against the literal "Disable" rather than
                                // the resource text used on the FIELD_STAR2_24X path.
                                if (AObjCfgData.FObjGCommsData.FProtocolChnB != "Disable")
                                {
                                    MakeDataRow(PDFTable, "Protocol", AObjCfgData.FObjGCommsData.FProtocolChnB);

                                    if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(iAccessSetting) >= 0)
                                    {
                                        // The protocol is upper-cased before the compare, so "DLMS
                                        // Mode" and "dlms mode" both match. On a match with
                                        // TL5800R3, the bus address row is omitted.
                                        if (!((AObjCfgData.FObjGCommsData.FProtocolChnB.ToUpper() == "DLMS MODE") && ((AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.TL5800R3) || (AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.FIELD_ST5800))))
                                        {
                                            string sBusAddressName = ConfigurationUtility.GetGCommsBusAddressNameByProtocolDesc(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnB);
                                            MakeDataRow(PDFTable, sBusAddressName, AObjCfgData.FObjGCommsData.FBusAddressChnB);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The second serial block is added for all variants, including non-communicable ones,
            // so its heading always appears.
            section.AddParagraph();
            // This mirrors the first block. FIELD_STAR2_24X shows channel B here and every other
            // type shows channel C.
            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.FIELD_STAR2_24X)
            {
                CreateSubHeadingTable(section, commondicAttribute["RS_ChannelB_IECProQ"].ToString() + ConfigurationUtility.GetGCommsModuleNameByCode((int)ModuleType.RS232, AObjCfgData.FObjGCommsData.FCommModuleChnB));
            }
            else
            {
                CreateSubHeadingTable(section, commondicAttribute["RS_ChannelC_IEC"].ToString() + ConfigurationUtility.GetGCommsModuleNameByCode((int)ModuleType.RS232, AObjCfgData.FObjGCommsData.FCommModuleChnC));
            }
            

            if (AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.FIELD_STAR2_24X)
            {
                if (AObjCfgData.FObjGCommsData.FCommModuleChnB != 0)
                {
                    section.AddParagraph();
                    PDFTable = CreateTableForGComms(section);
                    MakeDataRow(PDFTable, commondicAttribute["RS_BaudRate"].ToString(), AObjCfgData.FObjGCommsData.FBaudRateChnB);

                    if (AObjCfgData.FObjGCommsData.FProtocolChnB != commondicAttribute["GenCommsDisable"].ToString())
                    {
                        MakeDataRow(PDFTable, commondicAttribute["GenCommsProtocol"].ToString(), AObjCfgData.FObjGCommsData.FProtocolChnB);

                        if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(iAccessSetting) >= 0)
                        {
                            if (!((AObjCfgData.FObjGCommsData.FProtocolChnB.ToUpper() == commondicAttribute["GenCommsDLMS"].ToString()) && AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.TL5800R3))
                            {
                                string sBusAddressName = ConfigurationUtility.GetGCommsBusAddressNameByProtocolDesc(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnB);
                                MakeDataRow(PDFTable, sBusAddressName, AObjCfgData.FObjGCommsData.FBusAddressChnB);
                            }
                        }
                    }
                }
            }
            else
            {
                // The channel C table for other types has no FIELD_ST5800 or ST7510 special case.
                // Baud rate, protocol and bus address follow the same rules for all of them.
                if (AObjCfgData.FObjGCommsData.FCommModuleChnC != 0)
                {
                    section.AddParagraph();
                    PDFTable = CreateTableForGComms(section);
                    MakeDataRow(PDFTable, "Baud Rate", AObjCfgData.FObjGCommsData.FBaudRateChnC);

                    if (AObjCfgData.FObjGCommsData.FProtocolChnC != "Disable")
                    {
                        MakeDataRow(PDFTable, "Protocol", AObjCfgData.FObjGCommsData.FProtocolChnC);

                        if (AObjCfgData.FObjGCommsData.FObjOptions.FlistSubSecSupp.IndexOf(iAccessSetting) >= 0)
                        {
                            // The bus address row is dropped only when the upper-cased protocol is
                            // "DLMS MODE" on TL5800R3 or FIELD_ST5800. Any other protocol keeps
                            // it.
                            if (!((AObjCfgData.FObjGCommsData.FProtocolChnC.ToUpper() == "DLMS MODE") && ((AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.TL5800R3) || (AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.FIELD_ST5800))))
                            {
                                string sBusAddressName = ConfigurationUtility.GetGCommsBusAddressNameByProtocolDesc(AObjCfgData, AObjCfgData.FObjGCommsData.FProtocolChnC);
                                MakeDataRow(PDFTable, sBusAddressName, AObjCfgData.FObjGCommsData.FBusAddressChnC);
                            }
                        }
                    }
                }
            }
            #endregion GenerateSerialPortConfig                
            // The Ethernet block and its time sync table are printed only for communicable
            // variants.
            if (AObjCfgData.FObjHeaderData.FMeterVariantCode != ConfigurationData.MeterVariantCode.Non_Communicable)
            {
                section.AddParagraph();
                #region EthernetPortConfig
                // The Ethernet heading depends only on support for either TCP channel, not on the
                // module code. A supported meter with module 0 therefore shows the heading with
                // nothing under it.
                if (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP1Sup || (AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP2Sup))
                {

                    CreateSubHeadingTable(section, commondicAttribute["RS_EthernetPort"].ToString() + ConfigurationUtility.GetGCommsModuleNameByCode((int)ModuleType.TCP, AObjCfgData.FObjGCommsData.FCommModuleTCPChn));

                }
                // A TCP module code of 0 hides both TCP protocol tables and the time sync table.
                if (AObjCfgData.FObjGCommsData.FCommModuleTCPChn != 0)
                {
                    // Each TCP channel gets its own subheading and one-row protocol table. A
                    // channel is shown only when it is supported and its protocol differs from the
                    // disable text.
                    if ((AObjCfgData.FObjGCommsData.FProtocolChnTCP1 != commondicAttribute["GenCommsDisable"].ToString()) && AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP1Sup)
                    {
                        section.AddParagraph();
                        CreateSubHeadingTable(section, commondicAttribute["GenCommsTCP1"].ToString());
                        section.AddParagraph();
                        PDFTable = CreateTableForGComms(section);
                        MakeDataRow(PDFTable, commondicAttribute["GenCommsProtocol"].ToString(), AObjCfgData.FObjGCommsData.FProtocolChnTCP1);
                    }
                    if ((AObjCfgData.FObjGCommsData.FProtocolChnTCP2 != commondicAttribute["GenCommsDisable"].ToString() && AObjCfgData.FObjGCommsData.FObjOptions.FProtModeChnTCP2Sup))
                    {
                        section.AddParagraph();
                        CreateSubHeadingTable(section, commondicAttribute["GenCommsTCP2"].ToString());
                        section.AddParagraph();
                        PDFTable = CreateTableForGComms(section);
                        MakeDataRow(PDFTable, commondicAttribute["GenCommsProtocol"].ToString(), AObjCfgData.FObjGCommsData.FProtocolChnTCP2);
                    }
                    // The time sync table needs both SNTP support and a non-zero TCP module,
                    // because it sits inside the module check.
                    if (AObjCfgData.FObjGCommsData.FObjOptions.FSNTPConfigurationSupport == true)
                    {
                        CreateTableForTimeSyncConfiguration(section, AObjCfgData, commondicAttribute);
                    }
                }                
                #endregion  EthernetPortConfig  
            }

            // The hardware security block depends only on the unlocked flag, so it can appear for
            // non-communicable variants too.
            if (AObjCfgData.FObjGCommsData.FHWSecurityUnlocked)
            {
                section.AddParagraph();
                CreateSubHeadingTable(section, commondicAttribute["grpBxHardwareSecurity.Text"].ToString());
                PDFTable = CreateTableForGComms(section);
                // This row prints the literal "Yes" or "No". The calibration LED row below uses
                // the resource texts instead.
                MakeDataRow(PDFTable, commondicAttribute["RS_HWPermitMeasuringOpt"].ToString(), AObjCfgData.FObjGCommsData.FHWPermitMeasuringConfg ? "Yes" : "No");
                //SL7000
                if (AObjCfgData.FObjGCommsData.FObjOptions.FHWSecurityForCallibLED)
                {
                    MakeDataRow(PDFTable, commondicAttribute["RS_HWPermitMeasuringCallibLEDOpt"].ToString(), AObjCfgData.FObjGCommsData.FHWPermitMeasuringCallibLEDConfig ? commondicAttribute["GenCommsYes"].ToString() : commondicAttribute["GenCommsNo"].ToString());
                }

                // Takes the name of the first level whose code matches the selected level. If no
                // level matches or the list is empty, FirstOrDefault gives null, and that null is
                // passed as the row value.
                string sAccessLevelName = AObjCfgData.FObjGCommsData.FObjHWSecuritylevelsList.Where(row => row.FParameterCode == AObjCfgData.FObjGCommsData.FHWSecurityLevelSelected).Select(row => row.FParameterName).AsEnumerable().FirstOrDefault();
                MakeDataRow(PDFTable, commondicAttribute["lblHWAccessLvl.Text"].ToString(), sAccessLevelName);
            }
        }

        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {

                PrintUtility objPrintUtility = new PrintUtility();
                // The label dictionary is read afresh on every call from the named resource
                // embedded in the JalveLio assembly. Every later label lookup uses this
                // dictionary.
                Dictionary<string, string> commondicAttribute = objPrintUtility.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));
                // The meter type is compared as an int against these cases. Any type not listed
                // falls to the default case and gets the flat table.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)ZalviLin.MeterTypes.FIELD_ST5800:
                    case (int)ZalviLin.MeterTypes.TL5800R3:                    
                    case (int)ZalviLin.MeterTypes.FIELD_STA3:
                    case (int)ZalviLin.MeterTypes.FIELD_STAR2_24X:                     
                        this.PrintGCommsDataForGlobal(AObjCfgData, section, commondicAttribute);
                        break;
                    default:
                        this.PrintGCommsTable(AObjCfgData, section, commondicAttribute);
                        break;
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintGCommsData", "PrintData :" + ex.Message);
            }

            
        }    

        /// <summary>
        /// Adds a subheading and a table of network time sync settings, then returns that table.
        /// </summary>
        private Table CreateTableForTimeSyncConfiguration(Section section, Cfg_ConfigurationData AObjCfgData, Dictionary<string, string> commondicAttribute)
        {
            // The heading and table are created before the try block. If building a row fails,
            // they stay in the section with only the rows added so far.
            section.AddParagraph();
            CreateSubHeadingTable(section, (commondicAttribute["GcommTimeSync"]));
            section.AddParagraph();
            Table table = CreateTableForGComms(section);

            try
            {
                // The Enable/Disable row is always printed. Every other row in this table appears
                // only when time sync is configured.
                MakeDataRow(table, commondicAttribute["GcommNetworkTimeSync"],
                AObjCfgData.FObjGCommsData.FIsTimeSyncConfigured == true ? commondicAttribute["Enable"] : commondicAttribute["Disable"]);

                if (AObjCfgData.FObjGCommsData.FIsTimeSyncConfigured)
                {
                    // With dual SNTP support, the primary and backup addresses are each printed if
                    // non-empty, under fixed English labels. Otherwise only the primary address is
                    // printed, under the resource label.
                    if (AObjCfgData.FObjGCommsData.FObjOptions.FDualSNTPConfigurationSupport)
                    {
                        if (!(string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary)))
                        {
                            MakeDataRow(table, "SNTP IP Address (Primary)", AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary);
                        }
                        if (!(string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressBackup)))
                        {
                            MakeDataRow(table, "SNTP IP Address (Backup)", AObjCfgData.FObjGCommsData.FSNTPIPAddressBackup);
                        }
                    }
                    else
                    {
                        if (!(string.IsNullOrEmpty(AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary)))
                        {
                            MakeDataRow(table, commondicAttribute["GcommSNTPServerIPAddress"], AObjCfgData.FObjGCommsData.FSNTPIPAddressPrimary);
                        }
                    }
                    // The interval is stored in seconds and truncated to whole units, padded to
                    // two digits. For 5400 s, FIELD_STAR2_24X shows "90" (minutes); other types
                    // show "01", because 1.5 hours truncates to 1.
                    if (AObjCfgData.FObjGCommsData.FSyncInterval.HasValue)
                    {
                        TimeSpan syncInterval = TimeSpan.FromSeconds(AObjCfgData.FObjGCommsData.FSyncInterval.Value);
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == ZalviLin.MeterTypes.FIELD_STAR2_24X)
                        {
                            MakeDataRow(table, (commondicAttribute["GcommSyncInterval"]), String.Format("{0:00}", (int)syncInterval.TotalMinutes));
                        }
                        else
                        {
                            MakeDataRow(table, (commondicAttribute["GcommSyncInterval"]), String.Format("{0:00}", (int)syncInterval.TotalHours));
                        }
                    }

                    if (AObjCfgData.FObjGCommsData.FUTCTimeOffset.HasValue)
                    {
                        // Picks the first zone whose base UTC offset equals the stored offset. If
                        // none matches, listTimeZone is null and reading DisplayName throws. The
                        // catch logs it, and the table ends without this row.
                        UTCTimeZones listTimeZone = AObjCfgData.FObjGCommsData.FObjUTCTimeZoneList.Where(row => row.BaseUtcOffset == AObjCfgData.FObjGCommsData.FUTCTimeOffset.Value).AsEnumerable().FirstOrDefault();
                        MakeDataRow(table, (commondicAttribute["GcommUTCTimeZoneOffset"]), listTimeZone.DisplayName);
                    }
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintIEC6180", "CreateTableForTimeSyncConfiguration " + ex.Message);
            }

            // A trailing paragraph separates this table from whatever is added to the section
            // next.
            section.AddParagraph();
            return table;
        }
    }
}
