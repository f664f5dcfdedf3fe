/*
 * Manages the list frame that adds, loads, removes, saves and prints meter configurations. Each
 * meter's settings are looked up in GlobalDataInfo.GlobalDataDic by a key that
 * CommonLibrary.GetProductDictationaryKey derives from a tree node, and the shared values
 * ProductInfoKey, blnSetDefaultConfig and gGlobalData carry state from one handler to the next.
 * Adding or loading creates a GlobalData, publishes it in gGlobalData, shows AddMeterForm and
 * attaches a new PanelMeterFrame; loading then pushes the stored configuration into that frame's
 * sub-frames. Saving and printing first run ValidateConfiguredData, which copies the sub-frames
 * back into GlobalData and chooses between the full and the default layout. The save methods then
 * pack each section into bytes and write them as address-and-hex lines to a text file plus an XML
 * copy, and the CRC is appended only after a save returns 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JalnoDor;
using Spark.Extensions;
using iCredit450.Forms;
using iCredit450.Classes;
using iCredit450.Frames;
using NorriLiaMeters.Common.SharedFunctions;
using System.Globalization;
using System.Xml;
using System.Diagnostics;
using iCredit450.PrintConfiguration;
using NorriLiaMeters.Common.DataOperation;
using System.Reflection;
using System.Xml.Serialization;
using System.Data;
using System.Linq;
using NorriLiaMeters.Common.ConfigurationData;
using System.IO;
using System.Windows.Forms.Design;
using NorriLia.Interpretation.ZSep;
using System.ComponentModel.Design;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;



namespace iCredit450
{
    public partial class MainFrame : BaseListboxFrame
    {
        #region Private Data 

        /// <summary>
        /// Replaced with a new instance on every save and load call; those handlers use it to fetch
        /// the supported product list.
        /// </summary>
        private DataFilter ObjDataFilter;        
        /// <summary>
        /// Holds the menu strip from the most recent InsertMenuItems call.
        /// </summary>
        private MenuStrip _menuStrip;
        /// <summary>
        /// Created once in CreateMenuItems, added to and removed from the archive menu by
        /// InsertMenuItems and RemoveMenuItems, and compared by reference in menuTsmi_Click, which
        /// is why SaveAllConfig passes this exact item as the sender.
        /// </summary>
        private ToolStripMenuItem _saveBatchFileTsmi;
        /// <summary>
        /// Created once in CreateMenuItems and placed in the archive menu next to the save item,
        /// under the same level rule in InsertMenuItems.
        /// </summary>
        private ToolStripMenuItem _PrintConfigTsmi;
        /// <summary>
        /// Holds the most recent meter frame created by the add, load or unit-test path, or
        /// resolved by the print handler; each of those calls replaces it.
        /// </summary>
        private Frames.PanelMeterFrame panelMeterFrame;
        /// <summary>
        /// Its Enabled state doubles as a guard: loadMeter_Click refuses to run while it is
        /// disabled, and removeMeter_Click sets it back to enabled.
        /// </summary>
        private ToolStripMenuItem _addMeterContextTsmi;
        private ToolStripMenuItem _loadMeterContextTsmi;
        private List<ProductMst> filetypelist;
        /// <summary>
        /// Replaced at the start of each save call together with xmlTextWriter, so one save's XML
        /// text never mixes with an earlier save's.
        /// </summary>
        private StringWriter stringwriter;
        /// <summary>
        /// Writes into stringwriter; both save methods pass it to the section writers, so every
        /// Config element is appended to the same Configuration root before the document is closed.
        /// </summary>
        private XmlTextWriter xmlTextWriter;
        #endregion

        #region Constructor

        /// <summary>
        /// Sets the caption, builds the designer layout, then creates the menu items; the toolbar
        /// content comes later from InsertToolBarItems each time the toolbar is refreshed.
        /// </summary>
        public MainFrame()
        {
            Caption = "GBSM Devices";
            InitializeComponent();                      
            CreateMenuItems();            
            CreateToolBarItems();            
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The two context items are added to the context menu at once, while the save and print
        /// items are only created here and join the archive menu later through InsertMenuItems.
        /// </summary>
        public void CreateMenuItems()
        {                                    

            // Tag holds this frame so that addMeter_Click can cast the sender's Tag back to a
            // plug-in and read its caption and tree node.
            _addMeterContextTsmi = new ToolStripMenuItem("Add meter...", null, this.addMeter_Click);            
            _addMeterContextTsmi.Enabled = true;
            _addMeterContextTsmi.Tag = this;
            ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

            // Same Tag scheme as the add item; loadMeter_Click reads the plug-in back from this
            // Tag.
            _loadMeterContextTsmi = new ToolStripMenuItem("Load configuration...", null, this.loadMeter_Click);
            _loadMeterContextTsmi.Enabled = true;
            _loadMeterContextTsmi.Tag = this;
            ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);            

            // Not added to any menu here; InsertMenuItems inserts it at the top of the archive
            // menu when the selected node is deeper than level 1.
            _saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, menuTsmi_Click);
            _saveBatchFileTsmi.Tag = this;

            _PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, PrintClick_Click);
            _PrintConfigTsmi.Tag = this;
        }

       
       

        /// <summary>
        /// Detaches a meter frame from the tree and from the child list and drops its settings
        /// entry, which allows adding or loading again.
        /// </summary>
        internal void removeMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;                
                PanelMeterFrame meterFrame =null;

                // An item named "Context" carries the meter frame in its Tag; any other sender
                // falls back to walking up from the selected tree node with GetMeterFrame.
                if (item.Name.Equals("Context"))
                {
                    meterFrame = item.Tag as PanelMeterFrame;
                }
                else
                {
                    meterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                }
                // A null frame, from a bad Tag or a selection with no meter ancestor, leaves the
                // menus and the dictionary unchanged.
                if (meterFrame != null)
                {
                    // Re-enabling the add item also lifts the guard in loadMeter_Click, which
                    // refuses to load while this item is disabled.
                    _addMeterContextTsmi.Enabled = true;
                    _loadMeterContextTsmi.Enabled = true;
                    // The entry removed is keyed by the currently selected node, and it is removed
                    // before the frame is detached from the tree.
                    GlobalDataInfo.GlobalDataDic.Remove(CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode));
                    this.RemoveDynamicChildPlugIn(meterFrame, this.treeNode);
                    this.RemoveChildPlugIn(meterFrame);
                }
            }
        }

        /// <summary>
        /// Saves the selected meter's configuration as a tariff text file plus an XML copy, then
        /// appends a CRC to the text file on success.
        /// </summary>
        private void menuTsmi_Click(object sender, EventArgs e)
        {
            // A new product filter and product list are built on each click, before the try block,
            // so an exception here reaches the caller instead of the log.
            ObjDataFilter = new DataFilter();
            filetypelist = new List<ProductMst>(ObjDataFilter.GetGBSMProductListSupported());

            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = sender as ToolStripMenuItem;
                    // Walks up from the selected node to its nearest ancestor that carries a meter
                    // frame; the result may be null if no ancestor has one.
                    PanelMeterFrame meterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);                           
                    

                    // The reference check keeps this handler to the save item even though other
                    // items could share it.
                    if (item == _saveBatchFileTsmi)
                    {
                        string productKey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
                        // ValidateConfiguredData must run before blnSetDefaultConfig is read
                        // below, because it sets that flag from the frame's state and copies the
                        // UI values into the dictionary entry; a false result ends the save
                        // silently.
                        if (ValidateConfiguredData(meterFrame, productKey))
                        {
                            GlobalData globalData = GlobalDataInfo.GlobalDataDic[productKey];
                            SaveFileDialog fileDialog = new SaveFileDialog();
                            // Uses characters 2 and 3 of the entry's extension in both halves of
                            // the filter; for an extension "ab34" the filter is "Tariff files
                            // (*.J34)|*.j34". An extension shorter than four characters throws,
                            // and the catch below only logs it.
                            fileDialog.Filter = @"Tariff files (*.J" + globalData.clemvarfileextension.Substring(2, 2) + ")|*.j" + globalData.clemvarfileextension.Substring(2, 2);

                            if (fileDialog.ShowDialog() == DialogResult.OK)
                            {
                                int retVal = 0;
                                // True when the meter frame has no tariff config frame or the
                                // entry has no MeterConfig, so only the default layout can be
                                // written.
                                if (GlobalDataInfo.blnSetDefaultConfig)
                                {
                                    retVal = SaveDefaultConfigurationFile(fileDialog.FileName, productKey);
                                }
                                else
                                {
                                    // The aux option is read from the ProductInfoKey entry, while
                                    // the TouDays null check is on the selected entry;
                                    // InsertMenuItems sets ProductInfoKey from the same selected
                                    // node, so the two normally name the same entry. With no aux
                                    // switching, every switch of every TOU day is cleared before
                                    // packing.
                                    if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption == ZbAuxSwitchingOption.None && globalData.MeterConfig.TariffSection.TouDays != null)
                                    {
                                        for (int TouDaycnt = 0; TouDaycnt < GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.TouDays.TouDays.Count(); TouDaycnt++)
                                        {
                                            for (int TouswitchCnt = 0; TouswitchCnt < GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.TouDays.TouDays[TouDaycnt].TouSwitches.Count(); TouswitchCnt++)
                                            {
                                                GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.TouDays.TouDays[TouDaycnt].TouSwitches[TouswitchCnt].EnableAuxSwitch1 = false;
                                            }
                                        }
                                    }
                                    retVal = SaveConfigurationFile(fileDialog.FileName, productKey);
                                }

                                // Both save methods return 0 on success and 1 after logging an
                                // exception; the CRC is appended only on 0, so a failed save
                                // leaves any written text file without one.
                                if (retVal == 0)
                                {
                                    CommonLibrary.AppendCRCToFile(fileDialog.FileName);
                                    MessageBox.Show("File saved successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show("Tariff file not saved,Reconfigure", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }

                        }

                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception, such as a missing dictionary key or a failing dialog, is only
                // logged under "MainFrame"; the user sees no message from this path.
                Logger.Log("MainFrame", "menuTsmi_Click :" + exception.Message);
            }
        }
        #region File Generation

        /// <summary>
        /// Packs every configuration section of the entry under key, lays each out as
        /// address-and-hex lines in AFileName and mirrors them as Config elements in AFileName +
        /// ".xml"; returns 0 on success and 1 after logging any exception.
        /// </summary>
        public int SaveConfigurationFile(string AFileName, string key)
        {
            int retVal = 0;
            stringwriter = new StringWriter();
            xmlTextWriter = new XmlTextWriter(stringwriter);
            ObjDataFilter = new DataFilter();
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
            try
            {
                // Pack required sections
                byte[] buffer = new byte[5 * 1024];
                // One shared 5 KB buffer is reused for every section: each pack call starts
                // writing at offset 0 and overwrites the last section, so every result is copied
                // out right after packing.
                int startIndex = 0;

                // Pack the PrepaySec
                ((AConfigSection)(globalData.MeterConfig.PrepaymentSection)).PackSection(buffer, ref startIndex);

                // startIndex has been advanced by PackSection to the number of bytes written, so
                // it is also the section's length; for a 40-byte section this copies bytes 0 to
                // 39.
                byte[] prepaysecBytes = new byte[startIndex];
                Buffer.BlockCopy(buffer, 0, prepaysecBytes, 0, startIndex);

                // Pack the FCSpecDaySec
                startIndex = 0;

                ((AConfigSection)(globalData.MeterConfig.FcDaySection)).PackSection(buffer, ref startIndex);


                byte[] fcspecdaysecBytes = new byte[startIndex];
                Buffer.BlockCopy(buffer, 0, fcspecdaysecBytes, 0, startIndex);


                // Pack the DefCO2Config

                startIndex = 0;
                ((AConfigSection)(globalData.DefCO2Config)).PackSection(buffer, ref startIndex);
                // The CO2 section is packed from DefCO2Config, not from MeterConfig, and is later
                // written under the CnVDfltCo2 tag.
                byte[] defauldir02configBytes = new byte[startIndex];
                Buffer.BlockCopy(buffer, 0, defauldir02configBytes, 0, startIndex);

                // Split the Z-Protocol setting into several file sections - 20221109
                if (globalData.MeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Credit)
                {
                    // The PrepaySec and FCSpecDaySec bytes are packed into their own file sections
                    // above. Nulling them on the shared GlobalData keeps them out of the
                    // MeterConfig request that follows. This changes the stored configuration for
                    // credit meter mode, so any later save or print of this entry sees the
                    // sections as null. The packing above must therefore stay before this step.
                    globalData.MeterConfig.PrepaymentSection = null;
                    globalData.MeterConfig.FcDaySection = null;
                }

                // The request is packed with the entry's IssuerId, and its first 5 bytes are
                // dropped, so a 205-byte packet leaves 200 bytes for the CnVBufAddr section.
                int packetLen = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.MeterConfiguration, globalData.MeterConfig);
                byte[] requestBytes = new byte[packetLen - 5];
                Buffer.BlockCopy(buffer, 5, requestBytes, 0, packetLen - 5);

                // The Pack helpers used from here on return plain lengths, and their output is
                // copied whole, with no bytes dropped.
                packetLen = PProfileConfiguration.Pack(buffer, 0, globalData.PPConfig);
                byte[] requestBytes2 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes2, 0, packetLen);

                // The DST data is packed as a DST configuration request and loses the same 5 leading
                // bytes.
                packetLen = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.DSTConfiguration, globalData.DSTConfig);
                byte[] requestBytes3 = new byte[packetLen - 5];
                Buffer.BlockCopy(buffer, 5, requestBytes3, 0, packetLen - 5);

                // Time sync data is written whole under CnVTimSynArr.
                packetLen = TimeSyncConfiguration.Pack(buffer, 0, globalData.TimeSyncConfig);
                byte[] requestBytes4 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes4, 0, packetLen);

                // Starts as a single zero byte; it is only resized and filled when the variable
                // file defines the CnVaTmSyncEvtThd address, and it is only written under that
                // same check.
                byte[] requestBytes9 = new byte[1];
                if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    packetLen = TimeSyncLogThresholdConfiguration.Pack(buffer, 0, globalData.TimeSyncLogThConfig);
                    Array.Resize(ref requestBytes9, packetLen);
                    Buffer.BlockCopy(buffer, 0, requestBytes9, 0, packetLen);
                }
                // Time zone data is written whole under CnVTimeZone.
                packetLen = TimeZoneConfiguration.Pack(buffer, 0, globalData.TimeZoneConfig);
                byte[] requestBytes5 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes5, 0, packetLen);

                // Filled only when the entry has a demand limit configuration and the variable
                // file defines its address; otherwise it stays one zero byte.
                byte[] requestBytes10 = new byte[1];
                if (globalData.DemandLimitConfig != null)
                {
                    if (globalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                    {
                        packetLen = DemandLimitConfiguration.Pack(buffer, 0, globalData.DemandLimitConfig);
                        Array.Resize(ref requestBytes10, packetLen);
                        Buffer.BlockCopy(buffer, 0, requestBytes10, 0, packetLen);
                    }
                }

                // Currency data is written whole under CnVCcyChar.
                packetLen = CurrencyConfiguration.Pack(buffer, 0, globalData.CurrConfig);
                byte[] requestBytes6 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes6, 0, packetLen);

                // Event configuration is packed as a request like the meter configuration and
                // loses the same 5 leading bytes.
                packetLen = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.EventConfiguration, globalData.EventsConfig);
                byte[] requestBytes7 = new byte[packetLen - 5];
                Buffer.BlockCopy(buffer, 5, requestBytes7, 0, packetLen - 5);

                // Written whole under CnVVldtChk.
                packetLen = MpanAndMpranConfiguration.Pack(buffer, 0, globalData.MpanMprnConfig);
                byte[] requestBytes8 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes8, 0, packetLen);
                #region Default Configurations ----- Begin
                //default configurations 
                globalData.DefaultMeterConfig.PrepaymentSection = null;
                // The default request is packed without the PrepaymentSection and FcDaySection,
                // and both stay null on the stored DefaultMeterConfig after this save.
                globalData.DefaultMeterConfig.FcDaySection = null;
                // Non-gas products drop the gas section from the default request; gas products get
                // a freshly built default gas section from SetDefaultConfigurationValues instead
                // of the stored one.
                if (globalData.selectedproducttype != (int)ProductType.GAS)
                {
                    globalData.DefaultMeterConfig.GasMeterSection = null;
                }
                else
                {
                    SetDefaultConfigurationValues.MeterConfigDefaults();
                    globalData.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
                }
                // A separate buffer keeps the default request apart from the shared packing
                // buffer, and it is packed with issuer id 0.
                byte[] defaultConfig = new byte[5 * 1024];
                int defaultConfiglen = PerformTask.PackRequest(defaultConfig, 0, 0, ZbTaskType.MeterConfiguration, globalData.DefaultMeterConfig);
                // As with the other requests, the first 5 packed bytes are dropped before writing.
                byte[] defaultConfigBytes = new byte[defaultConfiglen - 5];
                Buffer.BlockCopy(defaultConfig, 5, defaultConfigBytes, 0, defaultConfiglen - 5);
                #endregion Default Configurations ----- End
                // Writing the meter configuration into a text file
                byte[] address = new byte[4];
                // Lines for the text file, built in the order below and written out in one call at
                // the end.
                List<string> fileContents = new List<string>();
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Configuration");

                // The first two text lines are the product's clem info and the hash string; the
                // XML gets the same values as attributes of two elements.
                fileContents.Add(";Cleminfo:" + globalData.selectedproductclem);
                fileContents.Add(globalData.HashInformation);
                xmlTextWriter.WriteStartElement("Productinformation");
                xmlTextWriter.WriteAttributeString("productinfo", globalData.selectedproductname);
                xmlTextWriter.WriteAttributeString("cleminfo", globalData.selectedproductclem);
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("HashInformation");
                xmlTextWriter.WriteAttributeString("Hashinfo", globalData.HashInformation);
                xmlTextWriter.WriteEndElement();


                // Each section is a ";(Tag)" header followed by the lines from WriteFileSection;
                // if the tag has no address in the variable file, only the header is written.
                fileContents.Add(";(CnVBufAddr)");
                fileContents.AddRange(WriteFileSection("CnVBufAddr", requestBytes, xmlTextWriter, globalData));


                fileContents.Add(";(CnVlsBuf)");
                fileContents.AddRange(WriteFileSection("CnVlsBuf", requestBytes2, xmlTextWriter, globalData));                             

                // The DST request is split across two addresses: its first byte goes to
                // CnVDSTDates and the rest to CnVDSTBuf.
                uint DStdateaddress = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVDSTDates"]), 0);
                BufferUtils.WriteInt32_BE(address, 0, (int)DStdateaddress);

                startIndex = 0;
                fileContents.Add(";(CnVDSTDates)");
                // Writes one line holding the low three address bytes and the first DST byte; the
                // XML gets no element for CnVDSTDates.
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3),
                        BufferUtils.ToHex(BufferUtils.ReadArray(requestBytes3, ref startIndex, 1))));

                uint DStBufaddress = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVDSTBuf"]), 0);
                BufferUtils.WriteInt32_BE(address, 0, (int)DStBufaddress);
                // The XML element holds the whole DST request, first byte included, at the
                // CnVDSTBuf address, unlike the text file, which starts that section at the second
                // byte.
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "CnVDSTBuf");
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(address, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(requestBytes3));                
                xmlTextWriter.WriteEndElement();

                // Skips the byte already written under CnVDSTDates.
                startIndex = 1;

                fileContents.Add(";(CnVDSTBuf)");
                // Writes 32 bytes per line and moves the address on by 0x20; a 70-byte request
                // gives lines of 32, 32 and 5 bytes at base, base + 0x20 and base + 0x40.
                while (startIndex < requestBytes3.Length)
                {
                    BufferUtils.WriteInt32_BE(address, 0, (int)DStBufaddress);
                    int len = requestBytes3.Length - startIndex;
                    fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3),
                        BufferUtils.ToHex(BufferUtils.ReadArray(requestBytes3, ref startIndex, (len <= 32) ? len : 32))));
                    DStBufaddress += 0x20;
                }

                fileContents.Add(";(CnVTimSynArr)");
                fileContents.AddRange(WriteFileSection("CnVTimSynArr", requestBytes4, xmlTextWriter, globalData));
                // Written only when the variable file defines the address, the same check that
                // decided whether requestBytes9 was filled.
                if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    fileContents.Add(";(CnVaTmSyncEvtThd)");
                    fileContents.AddRange(WriteFileSection("CnVaTmSyncEvtThd", requestBytes9, xmlTextWriter, globalData));
                }

                fileContents.Add(";(CnVTimeZone)");
                fileContents.AddRange(WriteFileSection("CnVTimeZone", requestBytes5, xmlTextWriter, globalData));

                // Written only for Standard products with a demand limit configuration; if the
                // address is missing, WriteFileSection emits nothing after the header.
                if (globalData.DemandLimitConfig != null)
                {
                    if (globalData.selectedproducttype == (int)ProductType.Standard)
                    {
                        fileContents.Add(";(CnVaDmLmtCfg)");
                        fileContents.AddRange(WriteFileSection("CnVaDmLmtCfg", requestBytes10, xmlTextWriter, globalData));
                    }
                }

                fileContents.Add(";(CnVCcyChar)");
                fileContents.AddRange(WriteFileSection("CnVCcyChar", requestBytes6, xmlTextWriter, globalData));

                fileContents.Add(";(CnVLogMask)");
                fileContents.AddRange(WriteFileSection("CnVLogMask", requestBytes7, xmlTextWriter, globalData));
         

                // Limits and persistence times are written only for Standard products, matching
                // the products for which ValidateConfiguredData saves them.
                if (globalData.selectedproducttype == (int)ProductType.Standard)
                {
                    fileContents.Add(";(CnVLimits)");
                    fileContents.AddRange(WriteFileSection_Limits("CnVLimits", xmlTextWriter, globalData));

                    fileContents.Add(";(CnVPTime)");
                    fileContents.AddRange(WriteFileSection_PTime("CnVPTime", xmlTextWriter, globalData));
                }
                fileContents.Add(";(CnVVldtChk)");
                fileContents.AddRange(WriteFileSection("CnVVldtChk", requestBytes8, xmlTextWriter, globalData));

                // Prepayment and FC day bytes were packed at the top of the method, before the
                // credit-mode step cleared those sections, so they are still written here.
                fileContents.Add(";(CnVPayGSec)");
                fileContents.AddRange(WriteFileSection("CnVPayGSec", prepaysecBytes, xmlTextWriter, globalData));

                fileContents.Add(";(CnVFCSpclDtSec)");
                fileContents.AddRange(WriteFileSection("CnVFCSpclDtSec", fcspecdaysecBytes, xmlTextWriter, globalData));

                // Uses the default request built in the region above.
                fileContents.Add(";(CnVDfltCfgBuf)");
                fileContents.AddRange(WriteFileSection("CnVDfltCfgBuf", defaultConfigBytes, xmlTextWriter, globalData));

                fileContents.Add(";(CnVDfltCo2)");
                fileContents.AddRange(WriteFileSection("CnVDfltCo2", defauldir02configBytes, xmlTextWriter, globalData));

                // The last three sections are fixed values written at addresses looked up by tag,
                // with no XML element; a missing tag throws and ends the save with 1.
                fileContents.Add(";(CnVInitAddr)");
                uint indexVal = 0;
                indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVInitAddr"]), 0);
                string dataVal = "11335577";
                // Only the low three bytes of the big-endian address are printed, so a value of
                // 0x00123456 appears as "123456".
                BufferUtils.WriteInt32_BE(address, 0, (int)indexVal);
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3), dataVal));

                fileContents.Add(";(CnVCLEMName)");
                indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVCLEMName"]), 0);
                dataVal = "FFFFFFFFFFFFFFFFFFFFFFFF";
                BufferUtils.WriteInt32_BE(address, 0, (int)indexVal);
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3), dataVal));

                fileContents.Add(";(CnVBufState)");
                indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVBufState"]), 0);
                dataVal = "04";
                BufferUtils.WriteInt32_BE(address, 0, (int)indexVal);
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3), dataVal));

                // The text file is written before the XML document is closed, so if the XML steps
                // fail the text file already exists while the method returns 1.
                File.WriteAllLines(AFileName, fileContents.ToArray());
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();

                // The XML text is parsed back into an XmlDocument before saving, so the file is
                // written by XmlDocument.Save rather than from the raw string.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(stringwriter.ToString());
                doc.Save(AFileName + ".xml");


            }

            catch (Exception ex)
            {
                // Any failure, including a missing tag or a null section, is logged and reported
                // as 1; the caller then skips the CRC.
                Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + ex.Message);
                retVal = 1;
                return retVal;
            }
            return retVal;

        }
        /// <summary>
        /// Writes the same sections as SaveConfigurationFile but takes the meter request,
        /// prepayment and FC day sections from DefaultMeterConfig and adds an IsDefaultConfig
        /// element to the XML; returns 0 on success and 1 after logging.
        /// </summary>
        public int SaveDefaultConfigurationFile(string AFileName, string key)
        {
            int retVal = 0;
            stringwriter = new StringWriter();
            xmlTextWriter = new XmlTextWriter(stringwriter);
            ObjDataFilter = new DataFilter();
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
            try
            {
                //default configurations 
                if (globalData.selectedproducttype != (int)ProductType.GAS)
                {
                    // Non-gas products drop the gas section before anything is packed.
                    globalData.DefaultMeterConfig.GasMeterSection = null;
                }
                // Pack required sections
                byte[] buffer = new byte[5 * 1024];
                int startIndex = 0;

                // Pack the PrepaySec
                ((AConfigSection)(globalData.DefaultMeterConfig.PrepaymentSection)).PackSection(buffer, ref startIndex);

                // The prepayment and FC day sections are packed from DefaultMeterConfig, so they
                // must still be present on the entry when this method starts; a null section
                // throws and the method returns 1.
                byte[] prepaysecBytes = new byte[startIndex];
                Buffer.BlockCopy(buffer, 0, prepaysecBytes, 0, startIndex);

                // Pack the FCSpecDaySec
                startIndex = 0;

                ((AConfigSection)(globalData.DefaultMeterConfig.FcDaySection)).PackSection(buffer, ref startIndex);


                byte[] fcspecdaysecBytes = new byte[startIndex];
                Buffer.BlockCopy(buffer, 0, fcspecdaysecBytes, 0, startIndex);


                // Pack the DefCO2Config

                startIndex = 0;
                ((AConfigSection)(globalData.DefCO2Config)).PackSection(buffer, ref startIndex);
                byte[] defauldir02configBytes = new byte[startIndex];
                Buffer.BlockCopy(buffer, 0, defauldir02configBytes, 0, startIndex);

                // Split the Z-Protocol setting into several file sections - 20221109
                if (globalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Credit)
                {
                    // In credit mode the two sections are cleared so the meter request below is
                    // packed without them, while their bytes packed above are still written under
                    // their own tags.
                    globalData.DefaultMeterConfig.PrepaymentSection = null;
                    globalData.DefaultMeterConfig.FcDaySection = null;
                }

                // The meter request here is packed from DefaultMeterConfig with issuer id 0; the
                // first 5 bytes are dropped as in the full save.
                int packetLen = PerformTask.PackRequest(buffer, 0, 0, ZbTaskType.MeterConfiguration, globalData.DefaultMeterConfig);
                byte[] requestBytes = new byte[packetLen - 5];
                Buffer.BlockCopy(buffer, 5, requestBytes, 0, packetLen - 5);

                packetLen = PProfileConfiguration.Pack(buffer, 0, globalData.PPConfig);
                byte[] requestBytes2 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes2, 0, packetLen);

                // Unlike the meter request, the DST and event requests use the entry's IssuerId.
                packetLen = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.DSTConfiguration, globalData.DSTConfig);
                byte[] requestBytes3 = new byte[packetLen - 5];
                Buffer.BlockCopy(buffer, 5, requestBytes3, 0, packetLen - 5);

                packetLen = TimeSyncConfiguration.Pack(buffer, 0, globalData.TimeSyncConfig);
                byte[] requestBytes4 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes4, 0, packetLen);

                byte[] requestBytes9 = new byte[1];
                if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    packetLen = TimeSyncLogThresholdConfiguration.Pack(buffer, 0, globalData.TimeSyncLogThConfig);
                    Array.Resize(ref requestBytes9, packetLen);
                    Buffer.BlockCopy(buffer, 0, requestBytes9, 0, packetLen);
                }
                packetLen = TimeZoneConfiguration.Pack(buffer, 0, globalData.TimeZoneConfig);
                byte[] requestBytes5 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes5, 0, packetLen);

                byte[] requestBytes10 = new byte[1];
                if (globalData.DemandLimitConfig != null)
                {
                    if (globalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                    {
                        packetLen = DemandLimitConfiguration.Pack(buffer, 0, globalData.DemandLimitConfig);
                        Array.Resize(ref requestBytes10, packetLen);
                        Buffer.BlockCopy(buffer, 0, requestBytes10, 0, packetLen);
                    }
                }

                packetLen = CurrencyConfiguration.Pack(buffer, 0, globalData.CurrConfig);
                byte[] requestBytes6 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes6, 0, packetLen);

                packetLen = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.EventConfiguration, globalData.EventsConfig);
                byte[] requestBytes7 = new byte[packetLen - 5];
                Buffer.BlockCopy(buffer, 5, requestBytes7, 0, packetLen - 5);

                packetLen = MpanAndMpranConfiguration.Pack(buffer, 0, globalData.MpanMprnConfig);
                byte[] requestBytes8 = new byte[packetLen];
                Buffer.BlockCopy(buffer, 0, requestBytes8, 0, packetLen);

                // Clears both sections again, whatever the meter mode, before the default request
                // for CnVDfltCfgBuf is packed, so they stay null on DefaultMeterConfig after this
                // save.
                globalData.DefaultMeterConfig.PrepaymentSection = null;
                globalData.DefaultMeterConfig.FcDaySection = null;
                if (globalData.selectedproducttype != (int)ProductType.GAS)
                {
                    globalData.DefaultMeterConfig.GasMeterSection = null;
                }
                else
                {
                    // Gas products get a freshly built default gas section; other products keep it
                    // null.
                    SetDefaultConfigurationValues.MeterConfigDefaults();
                    globalData.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
                }
                // Packs DefaultMeterConfig a second time after the step above, so CnVBufAddr and
                // CnVDfltCfgBuf can differ when the mode or the product type changed the sections.
                byte[] defaultConfig = new byte[5 * 1024];
                int defaultConfiglen = PerformTask.PackRequest(defaultConfig, 0, 0, ZbTaskType.MeterConfiguration, globalData.DefaultMeterConfig);
                byte[] defaultConfigBytes = new byte[defaultConfiglen - 5];
                Buffer.BlockCopy(defaultConfig, 5, defaultConfigBytes, 0, defaultConfiglen - 5);

                // Writing the meter configuration into a text file
                byte[] address = new byte[4];
                List<string> fileContents = new List<string>();
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Configuration");

                fileContents.Add(";Cleminfo:" + globalData.selectedproductclem);
                fileContents.Add(globalData.HashInformation);
                xmlTextWriter.WriteStartElement("Productinformation");
                xmlTextWriter.WriteAttributeString("productinfo", globalData.selectedproductname);
                xmlTextWriter.WriteAttributeString("cleminfo", globalData.selectedproductclem);
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("HashInformation");
                xmlTextWriter.WriteAttributeString("Hashinfo", globalData.HashInformation);
                xmlTextWriter.WriteEndElement();

                // Records the flag's current value, which is true whenever this method is reached
                // from menuTsmi_Click or PerformUnitTest.
                xmlTextWriter.WriteStartElement("IsDefaultConfig");
                xmlTextWriter.WriteAttributeString("defaultconfig", GlobalDataInfo.blnSetDefaultConfig.ToString());
                xmlTextWriter.WriteEndElement();



                fileContents.Add(";(CnVBufAddr)");
                fileContents.AddRange(WriteFileSection("CnVBufAddr", requestBytes, xmlTextWriter, globalData));


                fileContents.Add(";(CnVlsBuf)");
                fileContents.AddRange(WriteFileSection("CnVlsBuf", requestBytes2, xmlTextWriter, globalData));

                // The DST split across CnVDSTDates and CnVDSTBuf works as in
                // SaveConfigurationFile.
                uint DStdateaddress = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVDSTDates"]), 0);
                BufferUtils.WriteInt32_BE(address, 0, (int)DStdateaddress);

                startIndex = 0;
                fileContents.Add(";(CnVDSTDates)");
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3),
                        BufferUtils.ToHex(BufferUtils.ReadArray(requestBytes3, ref startIndex, 1))));

                uint DStBufaddress = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVDSTBuf"]), 0);
                BufferUtils.WriteInt32_BE(address, 0, (int)DStBufaddress);
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "CnVDSTBuf");
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(address, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(requestBytes3));
                xmlTextWriter.WriteEndElement();

                startIndex = 1;

                fileContents.Add(";(CnVDSTBuf)");
                // 32-byte lines starting at the second DST byte, with the address rising by 0x20
                // per line.
                while (startIndex < requestBytes3.Length)
                {
                    BufferUtils.WriteInt32_BE(address, 0, (int)DStBufaddress);
                    int len = requestBytes3.Length - startIndex;
                    fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3),
                        BufferUtils.ToHex(BufferUtils.ReadArray(requestBytes3, ref startIndex, (len <= 32) ? len : 32))));
                    DStBufaddress += 0x20;
                }

                fileContents.Add(";(CnVTimSynArr)");
                fileContents.AddRange(WriteFileSection("CnVTimSynArr", requestBytes4, xmlTextWriter, globalData));
                if (globalData.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    fileContents.Add(";(CnVaTmSyncEvtThd)");
                    fileContents.AddRange(WriteFileSection("CnVaTmSyncEvtThd", requestBytes9, xmlTextWriter, globalData));
                }

                fileContents.Add(";(CnVTimeZone)");
                fileContents.AddRange(WriteFileSection("CnVTimeZone", requestBytes5, xmlTextWriter, globalData));

                if (globalData.DemandLimitConfig != null)
                {
                    if (globalData.selectedproducttype == (int)ProductType.Standard)
                    {
                        fileContents.Add(";(CnVaDmLmtCfg)");
                        fileContents.AddRange(WriteFileSection("CnVaDmLmtCfg", requestBytes10, xmlTextWriter, globalData));
                    }
                }

                fileContents.Add(";(CnVCcyChar)");
                fileContents.AddRange(WriteFileSection("CnVCcyChar", requestBytes6, xmlTextWriter, globalData));

                fileContents.Add(";(CnVLogMask)");
                fileContents.AddRange(WriteFileSection("CnVLogMask", requestBytes7, xmlTextWriter, globalData));

                if (globalData.selectedproducttype == (int)ProductType.Standard)
                {
                    fileContents.Add(";(CnVLimits)");
                    fileContents.AddRange(WriteFileSection_Limits("CnVLimits", xmlTextWriter, globalData));

                    fileContents.Add(";(CnVPTime)");
                    fileContents.AddRange(WriteFileSection_PTime("CnVPTime", xmlTextWriter, globalData));
                }
                fileContents.Add(";(CnVVldtChk)");
                fileContents.AddRange(WriteFileSection("CnVVldtChk", requestBytes8, xmlTextWriter, globalData));

                fileContents.Add(";(CnVPayGSec)");
                fileContents.AddRange(WriteFileSection("CnVPayGSec", prepaysecBytes, xmlTextWriter, globalData));

                fileContents.Add(";(CnVFCSpclDtSec)");
                fileContents.AddRange(WriteFileSection("CnVFCSpclDtSec", fcspecdaysecBytes, xmlTextWriter, globalData));

                fileContents.Add(";(CnVDfltCfgBuf)");
                fileContents.AddRange(WriteFileSection("CnVDfltCfgBuf", defaultConfigBytes, xmlTextWriter, globalData));

                fileContents.Add(";(CnVDfltCo2)");
                fileContents.AddRange(WriteFileSection("CnVDfltCo2", defauldir02configBytes, xmlTextWriter, globalData));

                fileContents.Add(";(CnVInitAddr)");
                uint indexVal = 0;
                indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVInitAddr"]), 0);
                string dataVal = "11335577";
                BufferUtils.WriteInt32_BE(address, 0, (int)indexVal);
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3), dataVal));

                fileContents.Add(";(CnVCLEMName)");
                indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVCLEMName"]), 0);
                dataVal = "FFFFFFFFFFFFFFFFFFFFFFFF";
                BufferUtils.WriteInt32_BE(address, 0, (int)indexVal);
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3), dataVal));

                fileContents.Add(";(CnVBufState)");
                indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic["CnVBufState"]), 0);
                dataVal = "04";
                BufferUtils.WriteInt32_BE(address, 0, (int)indexVal);
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3), dataVal));

                // The text file is written before the XML is completed, as in
                // SaveConfigurationFile.
                File.WriteAllLines(AFileName, fileContents.ToArray());
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(stringwriter.ToString());
                doc.Save(AFileName + ".xml");


            }

            catch (Exception ex)
            {
                // The log text names SaveConfigurationFile here too, so log entries from both save
                // paths look alike.
                Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + ex.Message);
                retVal = 1;
                return retVal;
            }
            return retVal;

        }            
        /// <summary>
        /// Turns one packed section into text lines of up to 32 bytes each, starting at the address
        /// the variable file gives for addressTag, and appends one Config element holding the whole
        /// section to the shared XML writer. Returns an empty list and writes no XML when the tag
        /// is unknown.
        /// </summary>
        private List<string> WriteFileSection(string addressTag, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<string> fileContents = new List<string>();
            int startIndex = 0;
            // The dictionary value is a hex string; its first four bytes are read big-endian as
            // the section's start address.
            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                uint indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                byte[] address = new byte[4];
                BufferUtils.WriteInt32_BE(address, 0, (int)indexVal);


                // The XML element holds the whole section at its start address, while the text
                // lines below split it.
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", addressTag);
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(address, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
                xmlTextWriter.WriteEndElement();

                // For 70 bytes at 0x001000 this yields "001000" with 32 bytes, "001020" with 32
                // bytes and "001040" with the last 6; an empty array yields no lines but still one
                // XML element.
                while (startIndex < data.Length)
                {
                    // The address array is refreshed from indexVal on every pass because the value
                    // printed must follow the 0x20 steps.
                    BufferUtils.WriteInt32_BE(address, 0, (int)indexVal);
                    int len = data.Length - startIndex;
                    fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3),
                        BufferUtils.ToHex(BufferUtils.ReadArray(data, ref startIndex, (len <= 32) ? len : 32))));
                    indexVal += 0x20;
                }
            }

            return fileContents;
        }

        /// <summary>
        /// Writes each persistence time as a 2-byte little-endian value at base address + 2 × the
        /// tag's own dictionary value, one line per tag present in the variable file, and adds a
        /// matching XML element.
        /// </summary>
        private List<string> WriteFileSection_PTime(string addressTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            // Values come from the entry's PTimeConfig, which ValidateConfiguredData fills for
            // Standard products.
            PTimeConfiguration pTimeconfig = globalData.PTimeConfig;
            byte[] data = new byte[2];
            List<string> fileContents = new List<string>();
            int writeindex = 0;

            byte[] address = new byte[4];
            // The CnVPTime value is the base address; each tag's own value is an offset counted in
            // 2-byte slots from this base.
            uint baseindexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);


            string[] tagname = new string[2];
            ushort[] data_val1 = new ushort[2];

            // The swell and sag layout has twelve tags, six occurrences followed by six
            // restorations, each paired by index with a config value.
            if (globalData.mVarFileParametersdic.ContainsKey("CnViSwlVOcc"))
            {
                Array.Resize(ref tagname, 12);
                tagname[0] = "CnViHiVOcc";
                tagname[1] = "CnViLoVOcc";
                tagname[2] = "CnViSwlVOcc";
                tagname[3] = "CnViSagVOcc";
                tagname[4] = "CnViNrmlVOcc";
                tagname[5] = "CnViCTROcc";
                tagname[6] = "CnViHiVRes";
                tagname[7] = "CnViLoVRes";
                tagname[8] = "CnViSwlVRes";
                tagname[9] = "CnViSagVRes";
                tagname[10] = "CnViNrmlVRes";
                tagname[11] = "CnViCTRRes";

                Array.Resize(ref data_val1, 12);
                data_val1[0] = pTimeconfig.highvoltoccurrence;
                data_val1[1] = pTimeconfig.lowvoltoccurrence;
                data_val1[2] = pTimeconfig.swelloccurrence;
                data_val1[3] = pTimeconfig.sagoccurrence;
                data_val1[4] = pTimeconfig.normalvoltoccurrence;
                data_val1[5] = pTimeconfig.currentrevoccurrence;

                data_val1[6] = pTimeconfig.highvoltrestoration;
                data_val1[7] = pTimeconfig.lowvoltrestoration;
                data_val1[8] = pTimeconfig.swellrestoration;
                data_val1[9] = pTimeconfig.sagrestoration;
                data_val1[10] = pTimeconfig.normalvoltrestoration;
                data_val1[11] = pTimeconfig.currentrevrestoration;
            }
            // The no-voltage layout has ten tags; because it runs second and Array.Resize
            // truncates, it replaces the twelve-tag layout when both marker tags are present.
            if (globalData.mVarFileParametersdic.ContainsKey("CnViNoVOcc"))
            {
                Array.Resize(ref tagname, 10);
                tagname[0] = "CnViHiVOcc";
                tagname[1] = "CnViLoVOcc";
                tagname[2] = "CnViNoVOcc";
                tagname[3] = "CnViNrmlVOcc";
                tagname[4] = "CnViCTROcc";
                tagname[5] = "CnViHiVRes";
                tagname[6] = "CnViLoVRes";
                tagname[7] = "CnViNoVRes";
                tagname[8] = "CnViNrmlVRes";
                tagname[9] = "CnViCTRRes";

                Array.Resize(ref data_val1, 10);
                data_val1[0] = pTimeconfig.highvoltoccurrence;
                data_val1[1] = pTimeconfig.lowvoltoccurrence;
                data_val1[2] = pTimeconfig.novoltoccurrence;
                data_val1[3] = pTimeconfig.normalvoltoccurrence;
                data_val1[4] = pTimeconfig.currentrevoccurrence;
                data_val1[5] = pTimeconfig.highvoltrestoration;
                data_val1[6] = pTimeconfig.lowvoltrestoration;
                data_val1[7] = pTimeconfig.novoltrestoration;
                data_val1[8] = pTimeconfig.normalvoltrestoration;
                data_val1[9] = pTimeconfig.currentrevrestoration;
            }

            // Tags missing from the variable file are skipped, so the text holds only the tags the
            // product defines.
            for (int index = 0; index <= tagname.Length - 1; index++)
            {

                if(globalData.mVarFileParametersdic.ContainsKey(tagname[index]))
                {
                    
                    uint indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[tagname[index]]), 0);
                    // writeindex is always 0, so the same 2-byte array is overwritten for each
                    // tag; a value of 0x0102 is written as bytes 02 01 and printed as "0201".
                    BufferUtils.WriteUInt16_LE(data, writeindex, data_val1[index]);
                    // With a base of 0x002000 and a tag value of 3, the line's address is
                    // 0x002006.
                    uint decimalvalue = baseindexVal + 2 * indexVal;
                    BufferUtils.WriteInt32_BE(address, 0, (int)decimalvalue);
                    fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3),
                    BufferUtils.ToHex(data)));

                    // The XML Address attribute is the base address, not the per-tag address used
                    // in the text line.
                    BufferUtils.WriteInt32_BE(address, 0, (int)baseindexVal);

                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", tagname[index]);
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(address, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
                    xmlTextWriter.WriteEndElement();
                }

            }
            return fileContents;
        }

        /// <summary>
        /// Writes each voltage and current-reversal limit and its restore value as a 2-byte
        /// little-endian value at base address + 2 × the tag's dictionary value, one text line and
        /// one XML element per tag found in the variable file.
        /// </summary>
        private List<string> WriteFileSection_Limits(string addressTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {

            LimitsConfiguration limitsconfig = globalData.LimitsConfig;
            byte[] data = new byte[2];
            List<string> fileContents = new List<string>();
            int writeindex = 0;

            byte[] address = new byte[4];
            // The CnVLimits value is the base; each limit tag's value is a 2-byte slot offset from
            // it.
            uint baseindexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);


            string[] tagname = new string[2];
            ushort[] data_val = new ushort[2];

            // The swell and sag layout has fourteen tags, each limit followed by its restore
            // value, including the average high and low voltage pairs.
            if (globalData.mVarFileParametersdic.ContainsKey("CnViSwlVLim"))
            {
                Array.Resize(ref tagname, 14);
                tagname[0] = "CnViHiVlLim";
                tagname[1] = "CnViHiVlLimR";
                tagname[2] = "CnViLoVlLim";
                tagname[3] = "CnViLoVlLimR";
                tagname[4] = "CnViSwlVLim";
                tagname[5] = "CnViSwlVLimR";
                tagname[6] = "CnViSagVLim";
                tagname[7] = "CnViSagVLimR";
                tagname[8] = "CnViAvgHiVLim";
                tagname[9] = "CnViAvgHiVLimR";
                tagname[10] = "CnViAvgLoVLim";
                tagname[11] = "CnViAvgLoVLimR";
                tagname[12] = "CnViCTRLim";
                tagname[13] = "CnViCTRLimR";


                Array.Resize(ref data_val, 14);
                data_val[0] = limitsconfig.highvoltoccurrence;
                data_val[1] = limitsconfig.highvoltrestoration;
                data_val[2] = limitsconfig.lowvoltoccurrence;
                data_val[3] = limitsconfig.lowvoltrestoration;
                data_val[4] = limitsconfig.swelloccurrence;
                data_val[5] = limitsconfig.swellrestoration;
                data_val[6] = limitsconfig.sagoccurrence;
                data_val[7] = limitsconfig.sagrestoration;
                data_val[8] = limitsconfig.avghighvoltoccurrence;
                data_val[9] = limitsconfig.avghighvoltrestoration;
                data_val[10] = limitsconfig.avglowvoltoccurrence;
                data_val[11] = limitsconfig.avglowvoltrestoration;
                data_val[12] = limitsconfig.currentrevoccurrence;
                data_val[13] = limitsconfig.currentrevrestoration;
            }
            // The no-voltage layout has eight tags and, because it runs second, replaces the
            // fourteen-tag layout when both marker tags exist.
            if (globalData.mVarFileParametersdic.ContainsKey("CnViNoVlLim"))
            {
                Array.Resize(ref tagname, 8);
                tagname[0] = "CnViHiVlLim";
                tagname[1] = "CnViHiVlLimR";
                tagname[2] = "CnViLoVlLim";
                tagname[3] = "CnViLoVlLimR";
                tagname[4] = "CnViNoVlLim";
                tagname[5] = "CnViNoVlLimR";
                tagname[6] = "CnViCTRLim";
                tagname[7] = "CnViCTRLimR";


                Array.Resize(ref data_val, 8);
                data_val[0] = limitsconfig.highvoltoccurrence;
                data_val[1] = limitsconfig.highvoltrestoration;
                data_val[2] = limitsconfig.lowvoltoccurrence;
                data_val[3] = limitsconfig.lowvoltrestoration;
                data_val[4] = limitsconfig.novoltoccurrence;
                data_val[5] = limitsconfig.novoltrestoration;                
                data_val[6] = limitsconfig.currentrevoccurrence;
                data_val[7] = limitsconfig.currentrevrestoration;
            }

            for (int index = 0; index <= tagname.Length - 1; index++)
            {

                if (globalData.mVarFileParametersdic.ContainsKey(tagname[index]))
                {

                    // For base 0x003000 and a tag value of 5, the value goes to 0x00300A in the
                    // text line, while the XML element records 0x003000.
                    uint indexVal = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[tagname[index]]), 0);
                    BufferUtils.WriteUInt16_LE(data, writeindex, data_val[index]);
                    uint decimalvalue = baseindexVal + 2 * indexVal;
                    BufferUtils.WriteInt32_BE(address, 0, (int)decimalvalue);
                    fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(address, 1, 3),
                    BufferUtils.ToHex(data)));

                    BufferUtils.WriteInt32_BE(address, 0, (int)baseindexVal);

                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", tagname[index]);
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(address, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
                    xmlTextWriter.WriteEndElement();
                }

            }
            return fileContents;
        }
        #endregion File Generation
        /// <summary>
        /// Copies every sub-frame's UI state into the dictionary entry for key, stopping at the
        /// first SaveConfig that returns false, and sets GlobalDataInfo.blnSetDefaultConfig, which
        /// the callers then read to choose the save method. Returns true only when every frame for
        /// this product type succeeded.
        /// </summary>
        private bool ValidateConfiguredData(PanelMeterFrame panelMeterFrame,string key)
        {
            GlobalData gData = GlobalDataInfo.GlobalDataDic[key];
            
            // A frame without a tariff config frame, or an entry without MeterConfig, can only
            // provide the default configuration, so the shared flag switches to the default path.
            if (panelMeterFrame._MeterTariffConfigFrame == null || gData.MeterConfig == null)
            {
                GlobalDataInfo.blnSetDefaultConfig = true;
            }
            else
            {
                GlobalDataInfo.blnSetDefaultConfig = false;   
            }

            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];

            bool bRetVal = true;

            #region Selected Configuration
            // The full path saves the tariff, prepayment, CO2 and supply sub-frames into
            // MeterConfig; each failure returns false at once, leaving the frames after it
            // unsaved.
            if (!GlobalDataInfo.blnSetDefaultConfig)
            {
                bRetVal &= panelMeterFrame._MeterTariffConfigFrame._SupplierInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal &= panelMeterFrame._MeterTariffConfigFrame._TariffInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal &= panelMeterFrame._MeterTariffConfigFrame._TariffBlockHybidTiersFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal &= panelMeterFrame._MeterTariffConfigFrame._PriceTaxInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal &= panelMeterFrame._MeterTariffConfigFrame._BillingInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                // The gas CV/CF frame is saved only for gas products, matching
                // LoadConfigurationData.
                if (globalData.selectedproducttype == (int)ProductType.GAS)
                {
                    bRetVal &= panelMeterFrame._MeterTariffConfigFrame._GasMeterCVCFInformation.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                    if (!bRetVal)
                    {
                        return false;
                    }


                }
                // The prepayment frames write into MeterConfig on this path and into
                // DefaultMeterConfig on the default path.
                bRetVal &= panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal &= panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal = panelMeterFrame._MeterTariffConfigFrame._CO2InformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal = panelMeterFrame._MeterTariffConfigFrame._GeneralSupplyDisConInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
            }

            #endregion Selected Configuration

            #region Default Configuration
            else
            {
                // The default path uses the SetDefaultMeterTariffFrame sub-frames and writes into
                // DefaultMeterConfig, which SaveDefaultConfigurationFile packs.
                bRetVal = panelMeterFrame._SetDefaultMeterTariffFrame._SupplierInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }

                bRetVal = panelMeterFrame._SetDefaultMeterTariffFrame._TariffInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }                
                bRetVal = panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal = panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal = panelMeterFrame._SetDefaultMeterTariffFrame._CO2InformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
                bRetVal = panelMeterFrame._SetDefaultMeterTariffFrame._GeneralSupplyDisConInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }

                // On the default path the gas frame is saved last, after the supply disconnect
                // frame.
                if (globalData.selectedproducttype == (int)ProductType.GAS)
                {
                    bRetVal = panelMeterFrame._SetDefaultMeterTariffFrame._GasMeterCVCFInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);                    
                    if (!bRetVal)
                    {
                        return false;
                    }
                }

            }

            #endregion Default Configuration
            // From here on both paths save into the same shared configuration objects, used by
            // both save methods.
            bRetVal = panelMeterFrame._ParameterProfileConfigFrame.SaveConfig(globalData.PPConfig, globalData.ActivationTime, globalData.IssuerId);
            if (!bRetVal)
            {
                return false;
            }
            bRetVal = panelMeterFrame._DSTConfigFrame.SaveConfig(globalData.DSTConfig, globalData.ActivationTime, globalData.IssuerId);
            if (!bRetVal)
            {
                return false;
            }            

            // One frame fills the time sync, time zone and sync-log threshold configurations
            // together.
            bRetVal = panelMeterFrame._TimeSyncronizationFrame.SaveConfig(globalData.TimeSyncConfig, globalData.TimeZoneConfig,
                    globalData.TimeSyncLogThConfig, globalData.ActivationTime, globalData.IssuerId);
            if (!bRetVal)
            {
                return false;
            }
            bRetVal = panelMeterFrame._EventsConfigFrame.SaveConfig(globalData.EventsConfig, globalData.ActivationTime, globalData.IssuerId);
            if (!bRetVal)
            {
                return false;
            }
            // When the product defines the demand limit address, a missing configuration object is
            // created first, so the save methods later find it non-null and pack it.
            if (globalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
            {
                if (globalData.DemandLimitConfig == null)
                {
                    globalData.DemandLimitConfig = new DemandLimitConfiguration();
                }
                bRetVal = panelMeterFrame._DemandLimitFrame.SaveConfig(globalData.DemandLimitConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
            }
            // Limits and persistence times are saved only for Standard products, the same rule the
            // save methods use to write CnVLimits and CnVPTime.
            if(globalData.selectedproducttype == (int)ProductType.Standard)
            { 
                bRetVal = panelMeterFrame._PesistanceTimeandLimitsFrame.SaveConfig(globalData.LimitsConfig,
                        globalData.PTimeConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!bRetVal)
                {
                    return false;
                }
            }

            bRetVal = panelMeterFrame._MPANandMPRNFrame.SaveConfig(globalData.MpanMprnConfig, globalData.ActivationTime, globalData.IssuerId);
            if (!bRetVal)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the save and print items out of the archive menu when the frame stops being
        /// active; the menu strip must contain an item named "archiveToolStripMenuItem".
        /// </summary>
        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            ToolStripMenuItem archiveTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            archiveTsmi.DropDownItems.Remove(_saveBatchFileTsmi);
            archiveTsmi.DropDownItems.Remove(_PrintConfigTsmi);
           
        }

        /// <summary>
        /// Records the menu strip, sets GlobalDataInfo.ProductInfoKey from the selected node, which
        /// the save handler reads later, and adds the save and print items to the archive menu for
        /// nodes below level 1.
        /// </summary>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            _menuStrip = menuStrip;
            ToolStripMenuItem archiveTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            
            int idx = 0;            
            // ProductInfoKey is the shared key later used by menuTsmi_Click for the aux switch
            // reset and by PerformUnitTest for validation and saving.
            GlobalDataInfo.ProductInfoKey = CommonLibrary.GetProductDictationaryKey(this.treeNode.TreeView.SelectedNode);
            GetMeterFrame(this.treeNode.TreeView.SelectedNode);            

            
            // Level 0 and 1 nodes get no save or print items; deeper nodes get both at positions 0
            // and 1 of the archive menu.
            if (this.treeNode.TreeView.SelectedNode.Level > 1)
            {
                archiveTsmi.DropDownItems.Insert(idx++, _saveBatchFileTsmi);
                archiveTsmi.DropDownItems.Insert(idx++, _PrintConfigTsmi);
            }              

        }

        /// <summary>
        /// Loads a saved XML tariff file into a new meter frame: resets entries for an empty node,
        /// publishes a new GlobalData as gGlobalData, runs AddMeterForm with the chosen file and,
        /// on OK, fills the new frame from that data.
        /// </summary>
        private void loadMeter_Click(object sender, EventArgs e)
        {
            // Loading is refused while the add item is disabled; removeMeter_Click enables it
            // again.
            if(_addMeterContextTsmi.Enabled == false)
            {
                MessageBox.Show("Remove existing meter to Load Configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ObjDataFilter = new DataFilter();
            filetypelist = new List<ProductMst>(ObjDataFilter.GetGBSMProductListSupported());

            // Cleared before the dialogs so that the load runs with the flag reset.
            GlobalDataInfo.UpdatedOnLoad = false;
            if (sender is ToolStripMenuItem)
            {
                try
                {
                    panelMeterFrame = null;
                    // The sender's Tag is the plug-in set in CreateMenuItems; its caption picks
                    // the matching top-level tree node.
                    CeweMCPlugIn cfPlugin = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;
                    List<string> metertreelevelnodes = new List<string>();

                    foreach (TreeNode frameTreeNode in this.treeNode.TreeView.Nodes)
                    {
                        if (frameTreeNode.Text == cfPlugin.Caption)
                        {
                            foreach (TreeNode meterTreeNode in frameTreeNode.Nodes)
                            {
                                metertreelevelnodes.Add(meterTreeNode.Text);
                            }
                        }
                    }

                    OpenFileDialog openfiledialog = new OpenFileDialog();
                    openfiledialog.Filter = @"Tariff files (*.xml)|*.xml";



                    if (openfiledialog.ShowDialog() == DialogResult.OK)
                    {                      
                        GlobalData globalData = new GlobalData();
                        // When this node has no children, every dictionary entry whose key
                        // contains this node's text is dropped; with node text "Meters", keys
                        // "Meters/A" and "Old Meters" would both go. The matches are copied into a
                        // new dictionary first so the removal does not modify the collection being
                        // enumerated.
                        if (this.treeNode.FirstNode == null)
                        {
                            foreach (var metertodlt in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(this.treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                            {
                                GlobalDataInfo.GlobalDataDic.Remove(metertodlt.Key);
                            }
                        }
                        
                        // The new data is published in gGlobalData before the dialog is created,
                        // and the file name is set on it before the dialog is shown.
                        globalData.IsOperationTypeLoad = true;
                        GlobalDataInfo.gGlobalData = globalData;
                        AddMeterForm addMeterForm = new AddMeterForm(this.treeNode);
                        globalData.LoadTariffFileName = openfiledialog.FileName;
                        // Cancelling the dialog returns at once, so no frame is created and
                        // StatusPanel is not assigned.
                        if (addMeterForm.ShowDialog() == DialogResult.OK)
                        {
                            panelMeterFrame = new PanelMeterFrame(this);
                            // The new frame is attached under the plug-in's own tree node, not
                            // under the selected node.
                            this.AddDynamicChildPlugIn(panelMeterFrame, cfPlugin.treeNode);


                            // The flag holds whatever value it has at this point, and it picks
                            // which set of sub-frames receives the loaded data.
                            if (GlobalDataInfo.blnSetDefaultConfig)
                            {
                                LoadDefaultConfigurationData(panelMeterFrame);
                            }
                            else
                            {
                                LoadConfigurationData(panelMeterFrame);
                            }
                        }
                        else
                        {
                            return;
                        }
                        // The new frame shares this frame's status panel.
                        panelMeterFrame.StatusPanel = this.StatusPanel;
                    }

                    openfiledialog.Dispose();
                }
                catch (Exception ex)
                {
                    // Errors from the dialogs or the loaders are shown in a plain message box with
                    // the exception text only.
                    MessageBox.Show(ex.Message.ToString());

                }


            }
        }

        /// <summary>
        /// Pushes gGlobalData into the full set of sub-frames in the same order
        /// ValidateConfiguredData reads them back, so a load followed by a save round-trips through
        /// the UI.
        /// </summary>
        private void LoadConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            
            GlobalData globalData = GlobalDataInfo.gGlobalData;
            
            // NewCurrencySection is cleared on the loaded data before any frame sees it.
            globalData.MeterConfig.NewCurrencySection = null;

            TariffScheme importscheme = globalData.MeterConfig.TariffSection.ImportTariffScheme;
            TariffScheme exportscheme = globalData.MeterConfig.TariffSection.ExportTariffScheme;
            TariffInformation tariffInfo = globalData.MeterConfig.TariffSection.TariffInfo;

            panelMeterFrame._MeterTariffConfigFrame._SupplierInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._TariffInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._TariffBlockHybidTiersFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._PriceTaxInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._BillingInformationFrame.LoadConfig(globalData.MeterConfig);
            // The gas frame is loaded only for gas products, matching the save side.
            if (globalData.selectedproducttype == (int)ProductType.GAS)
            {
                panelMeterFrame._MeterTariffConfigFrame._GasMeterCVCFInformation.LoadConfig(globalData.MeterConfig);
            }
            panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._CO2InformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._GeneralSupplyDisConInformationFrame.LoadConfig(globalData.MeterConfig);

            panelMeterFrame._ParameterProfileConfigFrame.LoadConfig(globalData.PPConfig);
            panelMeterFrame._DSTConfigFrame.LoadConfig(globalData.DSTConfig);
            panelMeterFrame._TimeSyncronizationFrame.LoadConfig(globalData.TimeSyncConfig, globalData.TimeZoneConfig,
                    globalData.TimeSyncLogThConfig);
            panelMeterFrame._EventsConfigFrame.LoadConfig(globalData.EventsConfig);
            // The demand limit frame is loaded only when the variable file defines its address;
            // the same test guards its save.
            if (globalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
            {
                panelMeterFrame._DemandLimitFrame.LoadConfig(globalData.DemandLimitConfig);
            }
            // Standard products also load the limits and persistence times.
            if (globalData.selectedproducttype == (int)ProductType.Standard)
            {
                panelMeterFrame._PesistanceTimeandLimitsFrame.LoadConfig(globalData.LimitsConfig, globalData.PTimeConfig);
            }
            panelMeterFrame._MPANandMPRNFrame.LoadConfig(globalData.MpanMprnConfig);
        }
        /// <summary>
        /// Pushes gGlobalData into the default-tariff sub-frames plus the shared frames; values
        /// come from MeterConfig, while ValidateConfiguredData later saves these frames into
        /// DefaultMeterConfig.
        /// </summary>
        private void LoadDefaultConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            
            GlobalData globalData = GlobalDataInfo.gGlobalData;

            globalData.MeterConfig.NewCurrencySection = null;

            TariffScheme importscheme = globalData.MeterConfig.TariffSection.ImportTariffScheme;
            TariffScheme exportscheme = globalData.MeterConfig.TariffSection.ExportTariffScheme;
            TariffInformation tariffInfo = globalData.MeterConfig.TariffSection.TariffInfo;
            

            // Only the supplier, tariff info, CO2 and supply disconnect frames of the default
            // tariff frame are loaded here.
            panelMeterFrame._SetDefaultMeterTariffFrame._SupplierInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._SetDefaultMeterTariffFrame._TariffInformationFrame.LoadConfig(globalData.MeterConfig);

            int productType = globalData.selectedproducttype;

            panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._SetDefaultMeterTariffFrame._CO2InformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._SetDefaultMeterTariffFrame._GeneralSupplyDisConInformationFrame.LoadConfig(globalData.MeterConfig);

            panelMeterFrame._ParameterProfileConfigFrame.LoadConfig(globalData.PPConfig);
            panelMeterFrame._DSTConfigFrame.LoadConfig(globalData.DSTConfig);
            panelMeterFrame._TimeSyncronizationFrame.LoadConfig(globalData.TimeSyncConfig, globalData.TimeZoneConfig,
                    globalData.TimeSyncLogThConfig);
            panelMeterFrame._EventsConfigFrame.LoadConfig(globalData.EventsConfig);
            // The shared frames follow the same rules as LoadConfigurationData: demand limit only
            // with its address, limits and persistence times only for Standard products.
            if (globalData.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
            {
                panelMeterFrame._DemandLimitFrame.LoadConfig(globalData.DemandLimitConfig);
            }
            if (globalData.selectedproducttype == (int)ProductType.Standard)
            {
                panelMeterFrame._PesistanceTimeandLimitsFrame.LoadConfig(globalData.LimitsConfig, globalData.PTimeConfig);
            }
            panelMeterFrame._MPANandMPRNFrame.LoadConfig(globalData.MpanMprnConfig);
        }
        /// <summary>
        /// Adds a new, empty meter: clears stale entries for an empty node, publishes a GlobalData
        /// marked as an add in gGlobalData, and attaches a new PanelMeterFrame when AddMeterForm
        /// returns OK.
        /// </summary>
        private void addMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                try
                {                    
                    CeweMCPlugIn plugin = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;                    
                    List<string> metertreelevelnodes = new List<string>();

                    foreach (TreeNode frameTreeNode in this.treeNode.TreeView.Nodes)
                    {
                        if (frameTreeNode.Text == plugin.Caption)
                        {
                            foreach (TreeNode meterTreeNode in frameTreeNode.Nodes)
                            {
                                metertreelevelnodes.Add(meterTreeNode.Text);
                            }
                        }
                    }

                    GlobalData globalData = new GlobalData();
                    // Same cleanup as loadMeter_Click: entries whose key contains this node's text
                    // are removed only while the node has no children.
                    if (this.treeNode.FirstNode == null)
                    {
                        foreach (var metertodlt in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(this.treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                        {
                            GlobalDataInfo.GlobalDataDic.Remove(metertodlt.Key);
                        }
                    }
                    
                    // The add marker lets InsertToolBarItems show the tariff summary for this
                    // entry.
                    globalData.IsOperationTypeAdd = true;
                    GlobalDataInfo.gGlobalData = globalData;
                    AddMeterForm addMeterForm = new AddMeterForm(this.treeNode);
                    if (addMeterForm.ShowDialog() == DialogResult.OK)
                    {
                            panelMeterFrame = new PanelMeterFrame(this);
                            this.AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);
                    }
                }
                catch (Exception ex)
                {
                    // The stack trace is shown as the message body and the exception message as
                    // the caption.
                    MessageBox.Show(ex.StackTrace, ex.Message);
                }                        
            }

        }

        private void NameMeter(PanelMeterFrame panelMeterFrame)
        {
        }

        internal void renameMeter_Click(object sender, EventArgs e)
        {

            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                PanelMeterFrame meterFrame = null;

                if (item.Name.Equals("Rename"))
                {
                    meterFrame = item.Tag as PanelMeterFrame;
                }
                else
                {
                    meterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                }
                if (meterFrame != null)
                {
                    List<string> metertreelevelnodes = new List<string>();
                    foreach (TreeNode frameTreeNode in this.treeNode.TreeView.Nodes)
                    {
                        if (frameTreeNode.Text == "Panel Meters")
                        {
                            foreach (TreeNode meterTreeNode in frameTreeNode.Nodes)
                            {
                                metertreelevelnodes.Add(meterTreeNode.Text);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Walks up from treeNode through its parents and returns the first Tag that is a
        /// PanelMeterFrame, or null once the root is passed; for a level-3 node under a meter node
        /// at level 1, it returns the level-1 node's frame.
        /// </summary>
        internal static PanelMeterFrame GetMeterFrame(TreeNode treeNode)
        {
            if (treeNode != null && treeNode.Tag is PanelMeterFrame)
            {
                return treeNode.Tag as PanelMeterFrame;
            }
            else if (treeNode == null)
            {
                return null;
            }
            else
            {
                return GetMeterFrame(treeNode.Parent);
            }

        }
        #endregion Private Functions

        #region Event Handler Functions

        private void childFramesLB_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion Event Handler Functions

        #region Overriden Functions
        private void CreateToolBarItems()
        {            
            
        }
        /// <summary>
        /// Rebuilds the toolbar as a text summary of the selected meter's tariff type and charging
        /// schemes; it is cleared on every call and stays empty for level 0 nodes or entries not
        /// marked as added or loaded.
        /// </summary>
        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
            toolStrip.Items.Clear();
            if (this.treeNode.TreeView.SelectedNode.Level >= 1)
            {
                string key = CommonLibrary.GetProductDictationaryKey(this.treeNode.TreeView.SelectedNode);
                // The entry for the selected node must exist in the dictionary before the toolbar
                // is filled.
                GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];                
                if (globalData.IsOperationTypeAdd || globalData.IsOperationTypeLoad)
                {
                    // Only TariffSection of this new configuration is used, as a holder for
                    // whichever section is shown.
                    MeterConfiguration meterconfig = new MeterConfiguration((uint)0);
                    // Without a full MeterConfig, which is the default-config case, the summary
                    // falls back to DefaultMeterConfig's tariff section.
                    if (globalData.MeterConfig == null)
                    {
                        meterconfig.TariffSection = globalData.DefaultMeterConfig.TariffSection;                        
                    }
                    else
                    {
                        meterconfig.TariffSection = globalData.MeterConfig.TariffSection;                        
                    }
                    toolStrip.Items.Add("Tariff Type : " + meterconfig.TariffSection.TariffInfo.TariffType.ToString() + "               ");
                    // ImportExport shows both charging schemes, Import only the import one and
                    // Export only the export one; the trailing spaces pad the toolbar labels.
                    if (meterconfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport
                        || meterconfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import)
                    {
                        toolStrip.Items.Add("Charging Scheme Import : " + meterconfig.TariffSection.ImportTariffScheme.ChargingSchemeType.ToString() + "               ");
                    }
                    if (meterconfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport
                        || meterconfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export)
                    {
                        toolStrip.Items.Add("Charging Scheme Export : " + meterconfig.TariffSection.ExportTariffScheme.ChargingSchemeType.ToString() + "            ");
                    }                    
                }
            }
            
        }

        /// <summary>
        /// Validates the selected meter's frames into its dictionary entry and, on success, writes
        /// a PDF report named by the current tick count to Documents\ConfigViewPDF under the user
        /// profile.
        /// </summary>
        private void PrintClick_Click(object sender, EventArgs e)
        {
            if(sender is ToolStripMenuItem)
            {
                string key = CommonLibrary.GetProductDictationaryKey(this.treeNode.TreeView.SelectedNode);
                // The search starts at the selected node's parent, so the frame comes from an
                // ancestor of the selection.
                panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode.Parent);                
                string sWorkingFolder = System.Environment.ExpandEnvironmentVariables("%userprofile%") + @"\Documents\ConfigViewPDF";
                // The folder is created on first use; CreateDirectory also creates missing parent
                // folders.
                if (!System.IO.Directory.Exists(sWorkingFolder))
                {
                    System.IO.Directory.CreateDirectory(sWorkingFolder);
                }

                
                // Validation copies the UI into the entry and sets blnSetDefaultConfig before the
                // report is generated, the same precondition the save path keeps.
                if (ValidateConfiguredData(panelMeterFrame, key) )
                {
                    PrintWrapper printwrapper = new PrintWrapper();
                    // Tick counts give a new file name on each print, so earlier reports are not
                    // overwritten.
                    string pdffilename = System.DateTime.Now.Ticks.ToString() + ".PDF";
                    // A nonzero return means the PDF was not generated; the user gets an error box
                    // and nothing else happens.
                    int rVal = printwrapper.SavePDFReportFile(System.IO.Path.Combine(sWorkingFolder, pdffilename),true);
                    if (rVal != 0)
                    {
                        MessageBox.Show("Error in file generation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("PDF file has been saved at " + sWorkingFolder, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
        }

        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {

        }

        public override void AddChilds(XmlNodeList nodes)
        {
            // Not Used            
        }

        public override void SetLanguage(CultureInfo cultureInfo)
        {
            // Not Used            
        }

        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
        }

        /// <summary>
        /// Writes the base frame's data, then one ConfiguredPlugIn element per entry in the list
        /// box; every item must be a PanelMeterFrame, because the foreach casts each one.
        /// </summary>
        public override void WritePersistData(XmlWriter writer)
        {
            base.WritePersistData(writer);
            // Writing the available child plug in instances
            foreach (PanelMeterFrame childPlugIn in childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                childPlugIn.WritePersistData(writer);
                writer.WriteEndElement();
            }
        }

        public override string GetPath()
        {
            // Returns the folder that holds the executing assembly.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        #endregion Overriden Functions

        /// <summary>
        /// Runs the normal save handler with the save item as sender, so the reference check in
        /// menuTsmi_Click passes and the dialogs appear as usual.
        /// </summary>
        public void SaveAllConfig(object sender, EventArgs e)
        {
            this.menuTsmi_Click(_saveBatchFileTsmi, e);
        }

        /// <summary>
        /// Runs load, validation and save without any dialogs. The last 4 characters of
        /// NewFileNameWithPath are cut off, for example "a.xyz" becomes "a", and the CRC is
        /// appended to that file only when the save call returns 0.
        /// </summary>
        public bool PerformUnitTest(string varfile, string xmlFile,string NewFileNameWithPath,string productName)
        {
            // The new data is published in gGlobalData and marked as a load before AddMeterForm
            // fills it, the same setup as loadMeter_Click.
            GlobalData globalData = new GlobalData();
            globalData.IsOperationTypeLoad = true;
            GlobalDataInfo.gGlobalData = globalData;
            GlobalDataInfo.UpdatedOnLoad = false;
            try
            {
                // The form is built from the product name and never shown; LoadGlobalData reads
                // the variable file for that product.
                AddMeterForm obj = new AddMeterForm(productName);
                obj.SetControlValues();
                globalData.LoadTariffFileName = xmlFile;
                obj.LoadGlobalData(varfile,productName);
                panelMeterFrame = new PanelMeterFrame(this);
                

                // The loaders read the flag as it stands here; ValidateConfiguredData below sets
                // it again before the save method is chosen.
                if (GlobalDataInfo.blnSetDefaultConfig)
                {
                    LoadDefaultConfigurationData(panelMeterFrame);
                }
                else
                {
                    LoadConfigurationData(panelMeterFrame);
                }
               
                // Uses GlobalDataInfo.ProductInfoKey as the entry key, so that key must point at
                // the data just loaded.
                if (ValidateConfiguredData(panelMeterFrame, GlobalDataInfo.ProductInfoKey))
                {
                    int retVal = 0;
                    if (GlobalDataInfo.blnSetDefaultConfig)
                    {
                        // A path shorter than four characters makes Remove throw, which the catch
                        // below turns into false.
                        retVal = SaveDefaultConfigurationFile(NewFileNameWithPath.Remove(NewFileNameWithPath.Length-4), GlobalDataInfo.ProductInfoKey);
                    }
                    else
                    {
                        retVal = SaveConfigurationFile(NewFileNameWithPath.Remove(NewFileNameWithPath.Length - 4), GlobalDataInfo.ProductInfoKey);
                    }
                    if (retVal != 0)
                    {
                        return false;
                    }
                    // The CRC is appended only after a successful save, to the same truncated path
                    // the save used.
                    CommonLibrary.AppendCRCToFile(NewFileNameWithPath.Remove(NewFileNameWithPath.Length - 4));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged under "MainFrame" and reported as false, so the caller
                // cannot tell a load failure from a save failure.
                Logger.Log("MainFrame", "PerformUnitTest " + ex.Message);
                return false;
            }


            
        }


    }
}
