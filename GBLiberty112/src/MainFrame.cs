/*
 * Hosts the GBSM device plug-in, which adds, loads, validates, saves and prints meter
 * configurations from menu items that change with the command-line launch mode. Adding or loading
 * creates a GlobalData object, registers it as GlobalDataInfo.gGlobalData, shows AddMeterForm and
 * attaches a PanelMeterFrame. A load then pushes the loaded data into that frame's pages. Saving
 * and printing first run ValidateConfiguredData, which pulls every page's values into the
 * GlobalData stored under the selected node's key and sets the global default-configuration flag.
 * The save routines then pack each section into an address-tagged hex file plus a matching XML
 * file. PerformUnitTest drives the same load, validate and save path with no dialogs.
 */
using JalnoDor;
using GBLiberty112.Classes;
using GBLiberty112.Forms;
using GBLiberty112.Frames;
using GBLiberty112.PrintConfiguration;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using VelriNex.GenricClass;
using ObteVan;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using NorriLia.Interpretation.ZSep;


namespace GBLiberty112
{
    public partial class MainFrame : BaseListboxFrame
    {
        /// <summary>
        /// Recreated by each save and load entry point. Here it is only used to fetch the supported
        /// product list.
        /// </summary>
        private DataFilter ObjDataFilter; 
        /// <summary>
        /// The menu strip last passed to InsertMenuItems.
        /// </summary>
        private MenuStrip _menuStrip;
        /// <summary>
        /// The save item. menuTsmi_Click compares its sender to this exact instance to pick the
        /// save branch, and SaveAllConfig passes it in as that sender.
        /// </summary>
        private ToolStripMenuItem _saveBatchFileTsmi;
        /// <summary>
        /// The print item. Its handler, PrintClick_Click, is also called directly after a
        /// successful save in FPAT mode.
        /// </summary>
        private ToolStripMenuItem _PrintConfigTsmi;
        /// <summary>
        /// The meter frame most recently created by add or load, or found by print. Several methods
        /// declare a local with the same name that hides this field.
        /// </summary>
        private PanelMeterFrame panelMeterFrame;
        /// <summary>
        /// Not created in an FPAT launch that has a load file name, so it can be null in that mode.
        /// </summary>
        private ToolStripMenuItem _addMeterContextTsmi;
        /// <summary>
        /// Not created in an FPAT launch without a load file name, so it can be null in that mode.
        /// </summary>
        private ToolStripMenuItem _loadMeterContextTsmi;
        /// <summary>
        /// The supported products, refreshed on every save and load. The save dialog takes its file
        /// extension from the matching entry here.
        /// </summary>
        List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ProductMst> filetypelist;
        /// <summary>
        /// The save routines create a new writer pair on every call. The XML is built in memory and
        /// only parsed and written to disk at the end of the save.
        /// </summary>
        StringWriter stringwriter;
        XmlTextWriter xmlTextWriter;
        /// <summary>
        /// Passed to FrmProgress to choose its save form (true) or its load form (false).
        /// </summary>
        Boolean Issave;

        /// <summary>
        /// Process-wide command-line settings. FISPATLaunchCorrectly and the FPAT file names decide
        /// between dialog-driven behaviour and fixed-file behaviour throughout this class.
        /// </summary>
        LibraryCommandLineArguments SetArguments = Singleton<LibraryCommandLineArguments>.Instance;
        /// <summary>
        /// The menu items are built only once, here. InsertMenuItems and RemoveMenuItems later move
        /// these same instances into and out of the archive menu.
        /// </summary>
        public MainFrame()
        {
            Caption = "GBSM Devices";

            InitializeComponent();
            CreateMenuItems();
            CreateToolBarItems();
            // Only en-GB is offered as a language.
            SupportedLanguages.Clear();
            SupportedLanguages.Add(new CultureInfo("en-GB"));
        }


        /// <summary>
        /// Builds the context-menu items according to the launch mode. Add and Load go onto the
        /// context menu straight away.
        /// </summary>
        public void CreateMenuItems()
        {
            // FPAT launches offer only Add (no load file given) or only Load (a load file given).
            // Otherwise both are offered. Save and Print always exist and are inserted later by
            // InsertMenuItems.
            if (SetArguments.FISPATLaunchCorrectly)
            {
                if (String.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                {
                    _addMeterContextTsmi = new ToolStripMenuItem("Add meter...", null, addMeter_Click);
                    _addMeterContextTsmi.Enabled = true;
                    // Tag holds this plug-in. addMeter_Click and loadMeter_Click cast it back to
                    // CeweMCPlugIn and use its Caption and treeNode to find where the new meter
                    // belongs.
                    _addMeterContextTsmi.Tag = this;

                    ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

                    _saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, menuTsmi_Click);
                    _saveBatchFileTsmi.Tag = this; //Tag the icon creation so we know where to add it

                    _PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, PrintClick_Click);
                    _PrintConfigTsmi.Tag = this; //Tag the icon creation so we know where to add it
                }
                else
                {
                    _loadMeterContextTsmi = new ToolStripMenuItem("Load configuration...", null, loadMeter_Click);
                    _loadMeterContextTsmi.Enabled = true;
                    _loadMeterContextTsmi.Tag = this;

                    ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);

                    _saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, menuTsmi_Click);
                    _saveBatchFileTsmi.Tag = this; //Tag the icon creation so we know where to add it

                    _PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, PrintClick_Click);
                    _PrintConfigTsmi.Tag = this; //Tag the icon creation so we know where to add it
                }

            }
            else
            {
                _addMeterContextTsmi = new ToolStripMenuItem("Add meter...", null, addMeter_Click);
                _addMeterContextTsmi.Enabled = true;
                _addMeterContextTsmi.Tag = this;

                ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

                _loadMeterContextTsmi = new ToolStripMenuItem("Load configuration...", null, loadMeter_Click);
                _loadMeterContextTsmi.Enabled = true;
                _loadMeterContextTsmi.Tag = this;

                ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);

                _saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, menuTsmi_Click);
                _saveBatchFileTsmi.Tag = this; //Tag the icon creation so we know where to add it

                _PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, PrintClick_Click);
                _PrintConfigTsmi.Tag = this; //Tag the icon creation so we know where to add it

            }

        }



        /// <summary>
        /// Detaches one meter. It finds the meter's frame, re-enables the menu items of the current
        /// launch mode, drops the meter's global data and disposes the frame. A sender that is not
        /// a ToolStripMenuItem is ignored.
        /// </summary>
        internal void removeMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {

                ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
                PanelMeterFrame panelMeterFrame = null;

                // A context item named "Context" carries its meter frame in Tag. Any other sender
                // uses the meter of the selected tree node.
                if (tsmi.Name.Equals("Context"))
                {
                    panelMeterFrame = tsmi.Tag as PanelMeterFrame;
                }
                else
                {
                    panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }
                if (panelMeterFrame != null)
                {
                    // Removing a meter re-enables the menu items that the current launch mode
                    // offers, so a meter can be added or loaded again.
                    if (SetArguments.FISPATLaunchCorrectly)
                    {
                        if (String.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                        {
                            _addMeterContextTsmi.Enabled = true;
                        }
                        else
                        {
                            _loadMeterContextTsmi.Enabled = true;

                        }
                    }
                    else
                    {
                        _addMeterContextTsmi.Enabled = true;
                        _loadMeterContextTsmi.Enabled = true;

                    }
                    // The global data entry is removed before the frame is detached and disposed,
                    // using the key of the selected node.
                    string globaldatadictionarykey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
                    GlobalDataInfo.GlobalDataDic.Remove(globaldatadictionarykey);

                    // Both the dynamic child link under treeNode and the child plug-in
                    // registration are removed before the frame is disposed, so neither still
                    // points at a disposed frame.
                    this.RemoveDynamicChildPlugIn(panelMeterFrame, treeNode);
                    RemoveChildPlugIn(panelMeterFrame);
                    panelMeterFrame.Dispose();

                }
            }
        }
        /// <summary>
        /// Save handler. It validates the selected meter, chooses the target file, writes the hex
        /// and XML files through the default or the normal save routine, appends the CRC and
        /// reports the result. Any exception raised along the way is only logged.
        /// </summary>
        private void menuTsmi_Click(object sender, EventArgs e)
        {
            ObjDataFilter = new DataFilter();
            filetypelist = new List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ProductMst>(ObjDataFilter.GetGBSMProductListSupported());
            String filename = string.Empty;
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                    // Finds the meter frame by walking up from the selected node.
                    // ValidateConfiguredData reads every page from this frame.
                    PanelMeterFrame panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);

                    if (tsmi == this._saveBatchFileTsmi)
                    {
                        // This key identifies the meter's GlobalData in GlobalDataDic. Validation
                        // and both save routines look the data up again with the same key.
                        String key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
                        if (ValidateConfiguredData(panelMeterFrame, key))
                        {
                            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[key];
                            if (SetArguments.FISPATLaunchCorrectly)
                            {
                                // In FPAT mode no dialog is shown, and the save name given on the
                                // command line is used as it stands.
                                filename = SetArguments.FPATSaveTariffFileName;
                            }
                            else
                            {
                                SaveFileDialog saveFile = new SaveFileDialog();

                                // The save extension comes from the selected product's FileType,
                                // prefixed with "J". First throws if the product is not in the
                                // supported list, and that exception is logged by the catch at the
                                // end.
                                saveFile.Filter = "Tariff files (*.J"+ filetypelist.Where(p => p.ProductName == globaldata.selectedproductname).First().FileType + ")|*.j" + filetypelist.Where(p => p.ProductName == globaldata.selectedproductname).First().FileType; ;
                                if (saveFile.ShowDialog() == DialogResult.OK)
                                {
                                    filename = saveFile.FileName;
                                }
                                else
                                {
                                    // Cancelling the dialog ends the save with nothing written,
                                    // although validation has already copied the page values into
                                    // the global data.
                                    return;
                                }
                            }
                            // An empty name, for example an FPAT launch with no save name, skips
                            // the save without any message.
                            if (!string.IsNullOrEmpty(filename))
                            {
                                int ret = -1;
                                // Issave picks the save form of the progress window.
                                Issave = true;
                                Cursor.Current = Cursors.WaitCursor;
                                // The progress window shows while the save runs. Every path
                                // below closes it.
                                FrmProgress t = ShowWaitWindow(new FrmProgress(Issave));

                                // The flag was set by ValidateConfiguredData just above, so the
                                // save format always follows the outcome of that check.
                                if (GlobalDataInfo.blnSetDefaultConfig)
                                {
                                    ret = SaveDefaultConfigurationFile(filename, key);
                                }
                                else
                                {
                                    ret = SaveConfigurationFile(filename, key);
                                }
                                // 0 means the routine wrote both the hex file and the XML file. 1
                                // means it caught and logged an exception.
                                if (ret == 0)
                                {
                                    // The checksum is appended only after both files have been
                                    // written successfully.
                                    NorriLiaMeters.Common.SharedFunctions.CommonLibrary.AppendCRCToFile(filename);
                                    Cursor.Current = Cursors.Default;
                                    t.Close();

                                    if (SetArguments.FISPATLaunchCorrectly)
                                    {
                                        // In FPAT mode a successful save also writes the PDF
                                        // report, and then the process ends.
                                        PrintClick_Click(sender, e);
                                    }
                                    MessageBox.Show("File saved successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    if (SetArguments.FISPATLaunchCorrectly)
                                    {
                                        // In FPAT mode the process exits here with code -1 once
                                        // the user closes the message box.
                                        Environment.Exit(-1);
                                    }
                                }
                                else
                                {
                                    Cursor.Current = Cursors.Default;
                                    t.Close();
                                    MessageBox.Show("Tariff file not saved,Reconfigure", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "menuTsmi_Click :" + ex.Message);
            }
        }
   
      
        /// <summary>
        /// Packs every section of the meter's GlobalData into byte arrays, reusing one 8192-byte
        /// scratch buffer, then writes them as address-tagged hex lines to AFileName and as Config
        /// elements to AFileName + ".xml". Returns 0 on success, or 1 after logging any exception.
        /// Packing changes the shared global data: credit-mode tariffs lose their prepayment and
        /// FC-day sections, and the default configuration loses sections before it is packed.
        /// </summary>
        public int SaveConfigurationFile(String AFileName, string key)
        {

            int RetVal = 0;
            // A fresh writer on every call, so no XML from an earlier save is carried over.
            stringwriter = new StringWriter();
            xmlTextWriter = new XmlTextWriter(stringwriter);
            ObjDataFilter = new DataFilter();
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[key];

            try
            {
                // Each section is packed into the start of this buffer in turn, and its bytes are
                // copied out before the next pack reuses the buffer.
                byte[] bBuf = new byte[8192];
                // A single byte holding the number of tariffs. It is written under CnVStoredTar.
                // NoOfTariff must fit in a byte.
                byte[] bBufTarEnabled = new byte[1] { (byte)globaldata.NoOfTariff };
                int iLocation = 0;
                // Each pass restarts iLocation at 0 and packs into the start of the shared bBuf.
                // When the loop ends, bBuf and iLocation hold only the last tariff's prepayment
                // section, and that is what gets copied below.
                for (int i = 0; i < globaldata.NoOfTariff; i++)
                {
                    iLocation = 0;
                    globaldata.MeterConfig[i].PrepaymentSection.PackSection(bBuf, ref iLocation);
                }
                byte[] bBufTarPayAddr = new byte[iLocation];
                System.Buffer.BlockCopy(bBuf, 0, bBufTarPayAddr, 0, iLocation);
                for (int i = 0; i < globaldata.NoOfTariff; i++)
                {
                    iLocation = 0;
                    globaldata.MeterConfig[i].FcDaySection.PackSection(bBuf, ref iLocation);
                }
                // Same pattern as the prepayment copy: only the FC-day section of the last tariff
                // ends up in this array.
                byte[] bBufTarFeatCalDatesAddr = new byte[iLocation];
                System.Buffer.BlockCopy(bBuf, 0, bBufTarFeatCalDatesAddr, 0, iLocation);
                iLocation = 0;
                // The CO2 section comes from DefCO2Config, not from any tariff, and is written
                // under CnVDfltCo2.
                globaldata.DefCO2Config.PackSection(bBuf, ref iLocation);
                byte[] bBufCO2Config = new byte[iLocation];
                System.Buffer.BlockCopy(bBuf, 0, bBufCO2Config, 0, iLocation);

                // Prepayment and FC-day sections are dropped from credit-mode tariffs only after
                // they have been packed above, so the CnVPayGSec and CnVFCSpclDtSec bytes are
                // already captured. The nulling stays in the shared global data after this save
                // returns.
                for (int i = 0; i < globaldata.NoOfTariff; i++)
                {
                    if (globaldata.MeterConfig[i].TariffSection.TariffInfo.MeterMode == ZbMeterMode.Credit)
                    {
                        globaldata.MeterConfig[i].PrepaymentSection = null;
                        globaldata.MeterConfig[i].FcDaySection = null;
                    }
                }

                int iStrLngth = PerformTask.PackRequest(bBuf, 0, globaldata.IssuerId, ZbTaskType.MeterConfiguration, globaldata.MeterConfig[globaldata.DefaultTariff - 1]);
                // PackRequest puts a 5-byte prefix in front of the payload, and only the bytes
                // after it are kept. For example, a return of 105 keeps bytes 5 to 104, which is
                // 100 bytes. DefaultTariff is 1-based, so a value of 1 selects MeterConfig[0].
                byte[] bBufDefMtrCfg = new byte[iStrLngth - 5];
                Buffer.BlockCopy(bBuf, 5, bBufDefMtrCfg, 0, iStrLngth - 5);
                // Jagged arrays are used because each tariff's packed length can differ.
                byte[][] bBufTariff = new byte[globaldata.NoOfTariff][];
                byte[][] bBufTariffId = new byte[globaldata.NoOfTariff][];
                for (int i = 0; i < globaldata.NoOfTariff; i++)
                {
                    // Each tariff is packed separately and its 5-byte prefix dropped, in the same
                    // way as the default tariff above.
                    iStrLngth = PerformTask.PackRequest(bBuf, 0, globaldata.IssuerId, ZbTaskType.MeterConfiguration, globaldata.MeterConfig[i]);
                    bBufTariff[i] = new byte[iStrLngth - 5];
                    System.Buffer.BlockCopy(bBuf, 5, bBufTariff[i], 0, iStrLngth - 5);

                    bBufTariffId[i] = new byte[2];
                    // Each stored tariff ID is written as 2 bytes via WriteInt16.
                    BufferUtils.WriteInt16(bBufTariffId[i], 0, globaldata.StoredTariffID[i]);
                }
                // Profile, time-sync and time-zone sections are copied whole. Unlike PackRequest
                // results, they have no prefix to strip.
                iStrLngth = PProfileConfiguration.Pack(bBuf, 0, globaldata.PPConfig);
                byte[] bBufPProfileCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufPProfileCfg, 0, iStrLngth);

                // DST is packed as a request, so its 5-byte prefix is stripped like the meter
                // configurations.
                iStrLngth = PerformTask.PackRequest(bBuf, 0, globaldata.IssuerId, ZbTaskType.DSTConfiguration, globaldata.DSTConfig);
                byte[] bBufDSTCfg = new byte[iStrLngth - 5];
                System.Buffer.BlockCopy(bBuf, 5, bBufDSTCfg, 0, iStrLngth - 5);
                iStrLngth = TimeSyncConfiguration.Pack(bBuf, 0, globaldata.TimeSyncConfig);
                byte[] bBufTimeSyncCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufTimeSyncCfg, 0, iStrLngth);


                // This is a 1-byte placeholder, resized to the packed length only when the var
                // file defines the threshold tag. Without the tag, the section is not written to
                // the file anyway.
                byte[] bBufTimeSyncLogThCfg = new byte[1];
                if (globaldata.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    iStrLngth = TimeSyncLogThresholdConfiguration.Pack(bBuf, 0, globaldata.TimeSyncLogThConfig);
                    Array.Resize(ref bBufTimeSyncLogThCfg, iStrLngth);
                    System.Buffer.BlockCopy(bBuf, 0, bBufTimeSyncLogThCfg, 0, iStrLngth);
                }

                iStrLngth = TimeZoneConfiguration.Pack(bBuf, 0, globaldata.TimeZoneConfig);
                byte[] bBufTimeZoneCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufTimeZoneCfg, 0, iStrLngth);


                // The demand-limit bytes are packed only when the object exists and the var file
                // defines the tag. They are written further down only for product type 1.
                byte[] bBufDemandLimitCfg = new byte[1];
                if (globaldata.DemandLimitConfig != null)
                {
                    if (globaldata.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                    {
                        iStrLngth = DemandLimitConfiguration.Pack(bBuf, 0, globaldata.DemandLimitConfig);
                        Array.Resize(ref bBufDemandLimitCfg, iStrLngth);
                        System.Buffer.BlockCopy(bBuf, 0, bBufDemandLimitCfg, 0, iStrLngth);
                    }
                }
                // Currency, event-mask and MPAN/MPRN sections are copied whole from the start of
                // the scratch buffer.
                iStrLngth = CurrencyConfiguration.Pack(bBuf, 0, globaldata.CurrConfig);
                byte[] bBufCCyConfig = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufCCyConfig, 0, iStrLngth);
                iStrLngth = EvtConfigurationMultiElement.Pack(bBuf, 0, globaldata.EventsConfig);
                byte[] bBufEvtConfig = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufEvtConfig, 0, iStrLngth);
                iStrLngth = MpanAndMpranConfiguration.Pack(bBuf, 0, globaldata.MpanMprnConfig);
                byte[] bBufMpanMprnCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufMpanMprnCfg, 0, iStrLngth);
                // The three boost and diversity values are packed one at a time. They are later
                // written at separate word offsets inside CnVSwMisc.
                iStrLngth = BoostnDiversityConfiguration.Pack(bBuf, 0, globaldata.BoostnDiversityConfig.boostcount);
                byte[] bBufBoost2Cfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufBoost2Cfg, 0, iStrLngth);
                iStrLngth = BoostnDiversityConfiguration.Pack(bBuf, 0, globaldata.BoostnDiversityConfig.boostduration);
                byte[] bBufBoostCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufBoostCfg, 0, iStrLngth);
                iStrLngth = BoostnDiversityConfiguration.Pack(bBuf, 0, globaldata.BoostnDiversityConfig.diversityperiod);
                byte[] bBufDiversityCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufDiversityCfg, 0, iStrLngth);
                // This 4-byte allocation is replaced by the array that Pack returns.
                byte[] bBufBoostnDiversitycCfg = new byte[4];
                bBufBoostnDiversitycCfg = BoostnDiversityConfiguration.featureConfigBitmask.Pack(globaldata.BoostnDiversityConfig.featurecfgbitmask);
                // These sections are removed from DefaultMeterConfig before it is packed, and the
                // change persists in the global data. Gas products (type 2) get the gas section
                // from SetDefaultConfigurationValues, and all other types have it removed.
                globaldata.DefaultMeterConfig.PrepaymentSection = null;
                globaldata.DefaultMeterConfig.FcDaySection = null;
                if (globaldata.selectedproducttype != 2)
                {
                    globaldata.DefaultMeterConfig.GasMeterSection = null;
                }
                else
                {
                    SetDefaultConfigurationValues.MeterConfigDefaults();
                    globaldata.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;

                }
                // The default configuration is packed into its own 5120-byte buffer with issuer 0,
                // separate from bBuf, which still holds earlier results.
                byte[] bBuf1 = new byte[5120];

                // This pack runs after the sections above were cleared, so CnVDfltCfgBuf never
                // contains prepayment or FC-day data.
                int iStrLngth11 = PerformTask.PackRequest(bBuf1, 0, 0, ZbTaskType.MeterConfiguration, globaldata.DefaultMeterConfig);
                byte[] bBufDefMtrCfg1 = new byte[iStrLngth11 - 5];
                Buffer.BlockCopy(bBuf1, 5, bBufDefMtrCfg1, 0, iStrLngth11 - 5);
                // This is the same array as bBufDefMtrCfg1, the packed default meter
                // configuration. It is written under CnVDfltCfgBuf. bBufCO2Config, the CO2
                // section, goes to CnVDfltCo2.
                byte[] bBufCO2Config1 = bBufDefMtrCfg1;

                // hexfilecontent collects the lines in file order. The write helpers give the XML
                // writer its Config elements in the same order.
                List<String> hexfilecontent = new List<string>();
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Configuration");
                // The hex file begins with a ";Cleminfo:" comment line, followed by the hash line
                // as it stands, followed by the address-tagged sections in the fixed order below.
                hexfilecontent.Add(";Cleminfo:" + globaldata.selectedproductclem);
                hexfilecontent.Add(globaldata.HashInformation);
                xmlTextWriter.WriteStartElement("Productinformation");
                xmlTextWriter.WriteAttributeString("productinfo", globaldata.selectedproductname);
                xmlTextWriter.WriteAttributeString("cleminfo", globaldata.selectedproductclem);
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteStartElement("HashInformation");
                xmlTextWriter.WriteAttributeString("Hashinfo", globaldata.HashInformation);
                xmlTextWriter.WriteEndElement();

                // Records the 1-based default tariff number. The default-configuration save writes
                // IsDefaultConfig in its place.
                xmlTextWriter.WriteStartElement("DefaultConfigNum");
                xmlTextWriter.WriteAttributeString("defaultconfignum", (globaldata.DefaultTariff).ToString());
                xmlTextWriter.WriteEndElement();


                // A 4-byte big-endian scratch for addresses, of which only bytes 1 to 3 are
                // printed.
                byte[] bBufAddrTmp = new byte[4];
                hexfilecontent.Add(";(CnVStoredTar)");
                // bBufTarEnabled holds NoOfTariff and is written as the stored tariff count.
                hexfilecontent.AddRange(WriteFileSection("CnVStoredTar", bBufTarEnabled, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVBufAddr)");
                // The packed default tariff goes under CnVBufAddr, ahead of the per-tariff copies
                // written in the loop below.
                hexfilecontent.AddRange(WriteFileSection("CnVBufAddr", bBufDefMtrCfg, xmlTextWriter, globaldata));
                // Each tariff writes its 2-byte ID section followed by its body, numbered from 1.
                // For example, the loop produces CnVStoredTar1ID and CnVStoredTar1, then
                // CnVStoredTar2ID and CnVStoredTar2.
                for (int i = 0; i < globaldata.NoOfTariff; i++)
                {
                    hexfilecontent.Add(";(CnVStoredTar" + (i + 1) + "ID)");
                    hexfilecontent.AddRange(WriteFileSection("CnVStoredTar" + (i + 1) + "ID", bBufTariffId[i], xmlTextWriter, globaldata));
                    hexfilecontent.Add(";(CnVStoredTar" + (i + 1) + ")");
                    hexfilecontent.AddRange(WriteFileSection("CnVStoredTar" + (i + 1), bBufTariff[i], xmlTextWriter, globaldata));
                }
                hexfilecontent.Add(";(CnVlsBuf)");
                hexfilecontent.AddRange(WriteFileSection("CnVlsBuf", bBufPProfileCfg, xmlTextWriter, globaldata));
                // Each var-file entry is a hex string read as a big-endian 32-bit address.
                // ToHex(bBufAddrTmp, 1, 3) writes only the low three bytes. For example,
                // 0x00012340 is written as "012340", so any top byte is dropped from the hex file.
                int iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVDSTDates"]), 0);
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                iLocation = 0;
                hexfilecontent.Add(";(CnVDSTDates)");
                // CnVDSTDates gets only the first byte of the DST payload. The remaining bytes,
                // from offset 1 onward, go to CnVDSTBuf below.
                hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(bBufDSTCfg, ref iLocation, 1))));
                // CnVDSTBuf's address is handled by hand here because the DST payload is split
                // across two tags, and WriteFileSection always writes a whole array under one tag.
                iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVDSTBuf"]), 0);
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);

                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "CnVDSTBuf");
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(bBufAddrTmp, 1, 3));
                // The XML entry for CnVDSTBuf holds the whole DST payload, including the first
                // byte that the hex file places under CnVDSTDates.
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(bBufDSTCfg));
                xmlTextWriter.WriteEndElement();

                // Starting at 1 skips the byte already written to CnVDSTDates. The rest is split
                // into lines of at most 32 bytes, and the address goes up by 32 per line. For
                // example, 70 bytes of payload leave 69, written as 32, 32 and 5 bytes at addr,
                // addr+32 and addr+64.
                iLocation = 1;
                hexfilecontent.Add(";(CnVDSTBuf)");
                while (iLocation < bBufDSTCfg.Length)
                {
                    BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                    iStrLngth = bBufDSTCfg.Length - iLocation;
                    hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(bBufDSTCfg, ref iLocation, iStrLngth <= 32 ? iStrLngth : 32))));
                    iAddr += 32;
                }
                // From here on, the optional sections are gated. WriteFileSection already skips
                // any tag missing from the var file, and the explicit checks add product-type and
                // null-object conditions.
                hexfilecontent.Add(";(CnVTimSynArr)");
                hexfilecontent.AddRange(WriteFileSection("CnVTimSynArr", bBufTimeSyncCfg, xmlTextWriter, globaldata));
                if (globaldata.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    hexfilecontent.Add(";(CnVaTmSyncEvtThd)");
                    hexfilecontent.AddRange(WriteFileSection("CnVaTmSyncEvtThd", bBufTimeSyncLogThCfg, xmlTextWriter, globaldata));
                }
                hexfilecontent.Add(";(CnVTimeZone)");
                hexfilecontent.AddRange(WriteFileSection("CnVTimeZone", bBufTimeZoneCfg, xmlTextWriter, globaldata));

                // Demand-limit and limits/persistence-time sections are written only for product
                // type 1. Other types omit them from both the hex and XML files.
                if ((globaldata.DemandLimitConfig != null) && (globaldata.selectedproducttype == 1))
                {
                    hexfilecontent.Add(";(CnVaDmLmtCfg)");
                    hexfilecontent.AddRange(WriteFileSection("CnVaDmLmtCfg", bBufDemandLimitCfg, xmlTextWriter, globaldata));
                }
                hexfilecontent.Add(";(CnVCcyChar)");
                hexfilecontent.AddRange(WriteFileSection("CnVCcyChar", bBufCCyConfig, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVLogMask)");
                hexfilecontent.AddRange(WriteFileSection("CnVLogMask", bBufEvtConfig, xmlTextWriter, globaldata));
                if (globaldata.selectedproducttype == 1)
                {
                    hexfilecontent.Add(";(CnVLimits)");
                    hexfilecontent.AddRange(WriteFileSection_Limits("CnVLimits", xmlTextWriter, globaldata));
                    hexfilecontent.Add(";(CnVPTime)");
                    hexfilecontent.AddRange(WriteFileSection_PTime("CnVPTime", xmlTextWriter, globaldata));
                }

                hexfilecontent.Add(";(CnVVldtChk)");
                // The MPAN/MPRN bytes are written under CnVVldtChk.
                hexfilecontent.AddRange(WriteFileSection("CnVVldtChk", bBufMpanMprnCfg, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVSwMisc)");
                // The three boost and diversity entries share the CnVSwMisc header line but each
                // has its own address offset and XML tag.
                hexfilecontent.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSw2BstCnt", bBufBoost2Cfg, xmlTextWriter, globaldata));
                hexfilecontent.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSw2BstDur", bBufBoostCfg, xmlTextWriter, globaldata));
                hexfilecontent.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSDVLmt", bBufDiversityCfg, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVSoCfgBits)");
                hexfilecontent.AddRange(WriteFileSection("CnVSoCfgBits", bBufBoostnDiversitycCfg, xmlTextWriter, globaldata));

                // These hold the prepayment and FC-day bytes captured before the credit-mode
                // tariffs were cleared.
                hexfilecontent.Add(";(CnVPayGSec)");
                hexfilecontent.AddRange(WriteFileSection("CnVPayGSec", bBufTarPayAddr, xmlTextWriter, globaldata));

                hexfilecontent.Add(";(CnVFCSpclDtSec)");
                hexfilecontent.AddRange(WriteFileSection("CnVFCSpclDtSec", bBufTarFeatCalDatesAddr, xmlTextWriter, globaldata));

                hexfilecontent.Add(";(CnVDfltCfgBuf)");
                hexfilecontent.AddRange(WriteFileSection("CnVDfltCfgBuf", bBufCO2Config1, xmlTextWriter, globaldata));

                hexfilecontent.Add(";(CnVDfltCo2)");
                hexfilecontent.AddRange(WriteFileSection("CnVDfltCo2", bBufCO2Config, xmlTextWriter, globaldata));

                hexfilecontent.Add(";(CnVInitAddr)");
                // Unlike WriteFileSection, these fixed entries and the DST entries use the
                // indexer. A var file that lacks CnVDSTDates, CnVDSTBuf, CnVInitAddr, CnVCLEMName
                // or CnVBufState therefore throws, and the save returns 1.
                iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVInitAddr"]), 0);
                // Fixed hex payloads are written as given at the var-file addresses for
                // CnVInitAddr, CnVCLEMName and CnVBufState. They have no XML entry.
                string CEA2029sign = "11335577";
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), CEA2029sign));

                hexfilecontent.Add(";(CnVCLEMName)");
                iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVCLEMName"]), 0); ;
                string CLEM_name = "FFFFFFFFFFFFFFFFFFFFFFFF";
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), CLEM_name));

                hexfilecontent.Add(";(CnVBufState)");
                iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVBufState"]), 0); ;
                string BufferState = "04";
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferState));//1 bytes
                // The hex file is written before the XML is closed and saved. If the XML step
                // throws, the hex file already exists and the method returns 1.
                File.WriteAllLines(AFileName, hexfilecontent.ToArray());

                // Closes the Configuration element and the document before the in-memory text is
                // parsed.
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();
                XmlDocument doc = new XmlDocument();
                // Parsing the string into an XmlDocument and saving that document writes the
                // indented XML to disk.
                doc.LoadXml(stringwriter.ToString());
                // The XML copy is saved beside the hex file with ".xml" appended to the full name.
                // For example, "tariff.J01" becomes "tariff.J01.xml".
                doc.Save(AFileName + ".xml");
            }
            catch (Exception exe)
            {
                // Any exception, including a missing var-file key, is logged and reported as 1.
                // The caller then shows the "not saved" message.
                Spark.Extensions.Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + exe.Message);
                RetVal = 1;
            }


            return RetVal;
        }
        /// <summary>
        /// Writes the same hex and XML layout as SaveConfigurationFile, but from DefaultMeterConfig
        /// alone. It writes no per-tariff sections, a stored-tariff count of zero, and an
        /// IsDefaultConfig element instead of DefaultConfigNum. Returns 0 on success or 1 after
        /// logging, and changes DefaultMeterConfig in the same way as the normal save.
        /// </summary>
        public int SaveDefaultConfigurationFile(String AFileName, string key)
        {

            int RetVal = 0;
            stringwriter = new StringWriter();
            xmlTextWriter = new XmlTextWriter(stringwriter);
            ObjDataFilter = new DataFilter();
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[key];

            try
            {
                // For non-gas products the gas section is cleared up front, and it is cleared
                // again before the final pack below.
                if (globaldata.selectedproducttype != 2)
                {
                    globaldata.DefaultMeterConfig.GasMeterSection = null;
                }

                byte[] bBuf = new byte[8192];
                int iLocation = 0;
                // In default mode, the prepayment and FC-day sections must be non-null here. They
                // are packed before being nulled below.
                globaldata.DefaultMeterConfig.PrepaymentSection.PackSection(bBuf, ref iLocation);

                byte[] bBufTarPayAddr = new byte[iLocation];
                System.Buffer.BlockCopy(bBuf, 0, bBufTarPayAddr, 0, iLocation);
                iLocation = 0;
                // DefaultMeterConfig must still hold its FC-day section at this point. In default
                // mode, validation has just filled it through the prepayment pages.
                globaldata.DefaultMeterConfig.FcDaySection.PackSection(bBuf, ref iLocation);
                byte[] bBufTarFeatCalDatesAddr = new byte[iLocation];
                System.Buffer.BlockCopy(bBuf, 0, bBufTarFeatCalDatesAddr, 0, iLocation);

                iLocation = 0;
                globaldata.DefCO2Config.PackSection(bBuf, ref iLocation);
                byte[] bBufCO2Config = new byte[iLocation];
                System.Buffer.BlockCopy(bBuf, 0, bBufCO2Config, 0, iLocation);

                // A credit-mode default drops its prepayment and FC-day sections before CnVBufAddr
                // is packed. Otherwise those sections stay in until the unconditional clearing
                // further down.
                if (globaldata.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Credit)
                {
                    globaldata.DefaultMeterConfig.PrepaymentSection = null;
                    globaldata.DefaultMeterConfig.FcDaySection = null;
                }
                // The default configuration is packed with issuer 0, while the DST request below
                // uses the meter's IssuerId.
                int iStrLngth = PerformTask.PackRequest(bBuf, 0, 0, ZbTaskType.MeterConfiguration, globaldata.DefaultMeterConfig);
                byte[] bBufDefMtrCfg = new byte[iStrLngth - 5];
                Buffer.BlockCopy(bBuf, 5, bBufDefMtrCfg, 0, iStrLngth - 5);

                iStrLngth = PProfileConfiguration.Pack(bBuf, 0, globaldata.PPConfig);
                byte[] bBufPProfileCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufPProfileCfg, 0, iStrLngth);

                iStrLngth = PerformTask.PackRequest(bBuf, 0, globaldata.IssuerId, ZbTaskType.DSTConfiguration, globaldata.DSTConfig);
                byte[] bBufDSTCfg = new byte[iStrLngth - 5];
                System.Buffer.BlockCopy(bBuf, 5, bBufDSTCfg, 0, iStrLngth - 5);
                iStrLngth = TimeSyncConfiguration.Pack(bBuf, 0, globaldata.TimeSyncConfig);
                byte[] bBufTimeSyncCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufTimeSyncCfg, 0, iStrLngth);

                byte[] bBufTimeSyncLogThCfg = new byte[1];
                if (globaldata.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    iStrLngth = TimeSyncLogThresholdConfiguration.Pack(bBuf, 0, globaldata.TimeSyncLogThConfig);
                    Array.Resize(ref bBufTimeSyncLogThCfg, iStrLngth);
                    System.Buffer.BlockCopy(bBuf, 0, bBufTimeSyncLogThCfg, 0, iStrLngth);
                }

                iStrLngth = TimeZoneConfiguration.Pack(bBuf, 0, globaldata.TimeZoneConfig);
                byte[] bBufTimeZoneCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufTimeZoneCfg, 0, iStrLngth);

                byte[] bBufDemandLimitCfg = new byte[1];
                if (globaldata.DemandLimitConfig != null)
                {
                    if (globaldata.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
                    {

                        iStrLngth = DemandLimitConfiguration.Pack(bBuf, 0, globaldata.DemandLimitConfig);
                        Array.Resize(ref bBufDemandLimitCfg, iStrLngth);
                        System.Buffer.BlockCopy(bBuf, 0, bBufDemandLimitCfg, 0, iStrLngth);
                    }

                }

                iStrLngth = CurrencyConfiguration.Pack(bBuf, 0, globaldata.CurrConfig);
                byte[] bBufCCyConfig = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufCCyConfig, 0, iStrLngth);
                iStrLngth = EvtConfigurationMultiElement.Pack(bBuf, 0, globaldata.EventsConfig);
                byte[] bBufEvtConfig = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufEvtConfig, 0, iStrLngth);
                iStrLngth = MpanAndMpranConfiguration.Pack(bBuf, 0, globaldata.MpanMprnConfig);
                byte[] bBufMpanMprnCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufMpanMprnCfg, 0, iStrLngth);
                iStrLngth = BoostnDiversityConfiguration.Pack(bBuf, 0, globaldata.BoostnDiversityConfig.boostcount);
                byte[] bBufBoost2Cfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufBoost2Cfg, 0, iStrLngth);
                iStrLngth = BoostnDiversityConfiguration.Pack(bBuf, 0, globaldata.BoostnDiversityConfig.boostduration);
                byte[] bBufBoostCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufBoostCfg, 0, iStrLngth);
                iStrLngth = BoostnDiversityConfiguration.Pack(bBuf, 0, globaldata.BoostnDiversityConfig.diversityperiod);
                byte[] bBufDiversityCfg = new byte[iStrLngth];
                System.Buffer.BlockCopy(bBuf, 0, bBufDiversityCfg, 0, iStrLngth);
                byte[] bBufBoostnDiversitycCfg = new byte[4];
                bBufBoostnDiversitycCfg = BoostnDiversityConfiguration.featureConfigBitmask.Pack(globaldata.BoostnDiversityConfig.featurecfgbitmask);
                // Cleared unconditionally before the second pack, so CnVDfltCfgBuf never contains
                // these sections.
                globaldata.DefaultMeterConfig.PrepaymentSection = null;
                globaldata.DefaultMeterConfig.FcDaySection = null;
                if (globaldata.selectedproducttype != 2)
                {
                    globaldata.DefaultMeterConfig.GasMeterSection = null;
                }
                else
                {
                    SetDefaultConfigurationValues.MeterConfigDefaults();
                    globaldata.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;

                }
                byte[] bBuf1 = new byte[5120];

                // This second pack of the default configuration, run after the gas handling, fills
                // CnVDfltCfgBuf. For a non-credit default it can differ from CnVBufAddr, which was
                // packed while the prepayment and FC-day sections were still present.
                int iStrLngth11 = PerformTask.PackRequest(bBuf1, 0, 0, ZbTaskType.MeterConfiguration, globaldata.DefaultMeterConfig);
                byte[] bBufDefMtrCfg1 = new byte[iStrLngth11 - 5];
                Buffer.BlockCopy(bBuf1, 5, bBufDefMtrCfg1, 0, iStrLngth11 - 5);
                byte[] bBufCO2Config1 = bBufDefMtrCfg1;

                List<String> hexfilecontent = new List<string>();
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Configuration");
                hexfilecontent.Add(";Cleminfo:" + globaldata.selectedproductclem);
                hexfilecontent.Add(globaldata.HashInformation);
                xmlTextWriter.WriteStartElement("Productinformation");
                xmlTextWriter.WriteAttributeString("productinfo", globaldata.selectedproductname);
                xmlTextWriter.WriteAttributeString("cleminfo", globaldata.selectedproductclem);
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteStartElement("HashInformation");
                xmlTextWriter.WriteAttributeString("Hashinfo", globaldata.HashInformation);
                xmlTextWriter.WriteEndElement();

                // Default files are marked with IsDefaultConfig, while the normal save writes
                // DefaultConfigNum. The loader can tell the two apart by which element is present.
                xmlTextWriter.WriteStartElement("IsDefaultConfig");
                // The value written here is the global flag, which ValidateConfiguredData set to
                // true before this routine was chosen.
                xmlTextWriter.WriteAttributeString("defaultconfig", GlobalDataInfo.blnSetDefaultConfig.ToString());
                xmlTextWriter.WriteEndElement();

                byte[] bBufAddrTmp = new byte[4];
                hexfilecontent.Add(";(CnVStoredTar)");
                // A default-configuration file declares zero stored tariffs and writes no
                // per-tariff sections. The default meter configuration goes under CnVBufAddr.
                hexfilecontent.AddRange(WriteFileSection("CnVStoredTar", new byte[1] { 0x00 }, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVBufAddr)");
                hexfilecontent.AddRange(WriteFileSection("CnVBufAddr", bBufDefMtrCfg, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVlsBuf)");
                hexfilecontent.AddRange(WriteFileSection("CnVlsBuf", bBufPProfileCfg, xmlTextWriter, globaldata));
                // DST is handled as in the normal save: the first byte goes under CnVDSTDates and
                // the rest goes under CnVDSTBuf in lines of at most 32 bytes.
                int iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVDSTDates"]), 0);
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                iLocation = 0;
                hexfilecontent.Add(";(CnVDSTDates)");
                hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(bBufDSTCfg, ref iLocation, 1))));
                iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVDSTBuf"]), 0);
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);

                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", "CnVDSTBuf");
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(bBufAddrTmp, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(bBufDSTCfg));
                xmlTextWriter.WriteEndElement();

                iLocation = 1;
                hexfilecontent.Add(";(CnVDSTBuf)");
                while (iLocation < bBufDSTCfg.Length)
                {
                    BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                    iStrLngth = bBufDSTCfg.Length - iLocation;
                    hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(bBufDSTCfg, ref iLocation, iStrLngth <= 32 ? iStrLngth : 32))));
                    iAddr += 32;
                }
                hexfilecontent.Add(";(CnVTimSynArr)");
                hexfilecontent.AddRange(WriteFileSection("CnVTimSynArr", bBufTimeSyncCfg, xmlTextWriter, globaldata));
                if (globaldata.mVarFileParametersdic.ContainsKey("CnVaTmSyncEvtThd"))
                {
                    hexfilecontent.Add(";(CnVaTmSyncEvtThd)");
                    hexfilecontent.AddRange(WriteFileSection("CnVaTmSyncEvtThd", bBufTimeSyncLogThCfg, xmlTextWriter, globaldata));
                }
                hexfilecontent.Add(";(CnVTimeZone)");
                hexfilecontent.AddRange(WriteFileSection("CnVTimeZone", bBufTimeZoneCfg, xmlTextWriter, globaldata));

                if ((globaldata.DemandLimitConfig != null) && (globaldata.selectedproducttype == 1))
                {
                    hexfilecontent.Add(";(CnVaDmLmtCfg)");
                    hexfilecontent.AddRange(WriteFileSection("CnVaDmLmtCfg", bBufDemandLimitCfg, xmlTextWriter, globaldata));
                }
                hexfilecontent.Add(";(CnVCcyChar)");
                hexfilecontent.AddRange(WriteFileSection("CnVCcyChar", bBufCCyConfig, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVLogMask)");
                hexfilecontent.AddRange(WriteFileSection("CnVLogMask", bBufEvtConfig, xmlTextWriter, globaldata));

                // Limits and persistence-time values are written only for product type 1, as in
                // the normal save.
                if (globaldata.selectedproducttype == 1)
                {
                    hexfilecontent.Add(";(CnVLimits)");
                    hexfilecontent.AddRange(WriteFileSection_Limits("CnVLimits", xmlTextWriter, globaldata));
                    hexfilecontent.Add(";(CnVPTime)");
                    hexfilecontent.AddRange(WriteFileSection_PTime("CnVPTime", xmlTextWriter, globaldata));

                }

                hexfilecontent.Add(";(CnVVldtChk)");
                hexfilecontent.AddRange(WriteFileSection("CnVVldtChk", bBufMpanMprnCfg, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVSwMisc)");
                hexfilecontent.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSw2BstCnt", bBufBoost2Cfg, xmlTextWriter, globaldata));
                hexfilecontent.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSw2BstDur", bBufBoostCfg, xmlTextWriter, globaldata));
                hexfilecontent.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSDVLmt", bBufDiversityCfg, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVSoCfgBits)");
                hexfilecontent.AddRange(WriteFileSection("CnVSoCfgBits", bBufBoostnDiversitycCfg, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVPayGSec)");
                hexfilecontent.AddRange(WriteFileSection("CnVPayGSec", bBufTarPayAddr, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVFCSpclDtSec)");
                hexfilecontent.AddRange(WriteFileSection("CnVFCSpclDtSec", bBufTarFeatCalDatesAddr, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVDfltCfgBuf)");
                hexfilecontent.AddRange(WriteFileSection("CnVDfltCfgBuf", bBufCO2Config1, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVDfltCo2)");
                hexfilecontent.AddRange(WriteFileSection("CnVDfltCo2", bBufCO2Config, xmlTextWriter, globaldata));
                hexfilecontent.Add(";(CnVInitAddr)");
                iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVInitAddr"]), 0);
                string CEA2029sign = "11335577";
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), CEA2029sign));

                hexfilecontent.Add(";(CnVCLEMName)");
                iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVCLEMName"]), 0); ;
                string CLEM_name = "FFFFFFFFFFFFFFFFFFFFFFFF";
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), CLEM_name));

                hexfilecontent.Add(";(CnVBufState)");
                iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globaldata.mVarFileParametersdic["CnVBufState"]), 0); ;
                string BufferState = "04";
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                hexfilecontent.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferState));//1 bytes

                // As in the normal save, the hex file is written before the XML is finished and
                // saved.
                File.WriteAllLines(AFileName, hexfilecontent.ToArray());

                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(stringwriter.ToString());
                doc.Save(AFileName + ".xml");
            }
            catch (Exception exe)
            {
                Spark.Extensions.Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + exe.Message);
                RetVal = 1;
            }


            return RetVal;
        }
        /// <summary>
        /// Turns one tagged byte array into hex lines plus one XML Config element, starting at the
        /// address that the tag's var-file value gives. Returns the lines so the caller can append
        /// them after its own header line.
        /// </summary>
        private List<String> WriteFileSection(String addressTag, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<String> str = new List<string>();

            int iLocation = 0;
            int iStrLngth = 0;
            // If the tag is not in the var-file dictionary, no XML entry and no data lines are
            // produced and an empty list is returned. The caller's ";(tag)" header line is still
            // added.
            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                // The var-file value is hex text. It is converted to bytes and read as a
                // big-endian 32-bit start address.
                int iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                byte[] bBufAddrTmp = new byte[4];
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", addressTag);
                // The XML address is the section start, printed as three bytes like the hex lines.
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(bBufAddrTmp, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data)); ;
                xmlTextWriter.WriteEndElement();
                // Each data line carries at most 32 bytes, and its address goes up by 32 per line.
                // For example, 70 bytes at 0x1000 become lines at 001000 (32 bytes), 001020 (32
                // bytes) and 001040 (6 bytes). An empty array produces no line, but the XML entry
                // above is still written.
                while (iLocation < data.Length)
                {
                    // The address buffer is refreshed on every line, so each line shows its own
                    // start address.
                    BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                    iStrLngth = data.Length - iLocation;
                    str.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(data, ref iLocation, iStrLngth <= 32 ? iStrLngth : 32))));
                    iAddr += 32;

                }
            }
            return str;
        }
        /// <summary>
        /// Like WriteFileSection, except that the start address is the addressTag base plus four
        /// times the word index stored under addressfactor.
        /// </summary>
        private List<String> WriteFileSection_BnDConfig(String addressTag, String addressfactor, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<String> str = new List<string>();

            int iLocation = 0;
            int iStrLngth = 0;
            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                // The factor entry is a word index, and each word is 4 bytes. For example, a base
                // of 0x1000 and a factor of 2 give a start address of 0x1008. The factor key is
                // read with the indexer, so it must exist whenever addressTag does.
                int iAddrOffset = 4 * (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressfactor]), 0);
                int iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                // For example, a base of 0x3000 and a factor of 5 give 0x3014.
                iAddr += iAddrOffset;
                byte[] bBufAddrTmp = new byte[4];
                BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                xmlTextWriter.WriteStartElement("Config");
                // The XML entry is tagged with the factor name, not the shared CnVSwMisc tag, so
                // the three boost and diversity entries stay distinct.
                xmlTextWriter.WriteAttributeString("TagName", addressfactor);
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(bBufAddrTmp, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data)); ;
                xmlTextWriter.WriteEndElement();
                while (iLocation < data.Length)
                {
                    BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                    iStrLngth = data.Length - iLocation;
                    str.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(data, ref iLocation, iStrLngth <= 32 ? iStrLngth : 32))));
                    iAddr += 32;

                }
            }
            return str;
        }
        /// <summary>
        /// Writes each persistence-time value the var file knows as its own 2-byte hex line and its
        /// own XML entry. Which variables exist depends on the voltage keys the var file defines.
        /// Each variable's var-file entry gives its slot within the CnVPTime base.
        /// </summary>
        private List<String> WriteFileSection_PTime(String addressTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {

            PTimeConfiguration PTimeConfig = globalData.PTimeConfig;
            // A two-byte scratch reused for every value.
            byte[] bBuf = new byte[2];
            List<String> str = new List<string>();


            int iLocation = 0;
            int iStrLngth = 0;
            byte[] bBufAddrTmp = new byte[4];
            // This indexer requires the address tag to be present. The callers reach this method
            // only for product type 1.
            int iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);

            // Resized to 12 or 10 entries by the layout checks below. Names and values stay paired
            // by position.
            string[] varname = new string[2];
            ushort[] varvalue = new ushort[2];

            if (globalData.mVarFileParametersdic.ContainsKey("CnViSwlVOcc"))
            {
                Array.Resize(ref varname, 12);
                varname[0] = "CnViHiVOcc";
                varname[1] = "CnViLoVOcc";
                varname[2] = "CnViSwlVOcc";
                varname[3] = "CnViSagVOcc";
                varname[4] = "CnViNrmlVOcc";
                varname[5] = "CnViCTROcc";
                varname[6] = "CnViHiVRes";
                varname[7] = "CnViLoVRes";
                varname[8] = "CnViSwlVRes";
                varname[9] = "CnViSagVRes";
                varname[10] = "CnViNrmlVRes";
                varname[11] = "CnViCTRRes";

                Array.Resize(ref varvalue, 12);
                // Values are taken from PTimeConfig, which the persistence-time page filled during
                // validation, in the same order as the names above.
                varvalue[0] = PTimeConfig.highvoltoccurrence;
                varvalue[1] = PTimeConfig.lowvoltoccurrence;
                varvalue[2] = PTimeConfig.swelloccurrence;
                varvalue[3] = PTimeConfig.sagoccurrence;
                varvalue[4] = PTimeConfig.normalvoltoccurrence;
                varvalue[5] = PTimeConfig.currentrevoccurrence;
                varvalue[6] = PTimeConfig.highvoltrestoration;
                varvalue[7] = PTimeConfig.lowvoltrestoration;
                varvalue[8] = PTimeConfig.swellrestoration;
                varvalue[9] = PTimeConfig.sagrestoration;
                varvalue[10] = PTimeConfig.normalvoltrestoration;
                varvalue[11] = PTimeConfig.currentrevrestoration;
            }
            // If both keys are present, this block runs second and overwrites the 12-entry layout
            // with the 10-entry one.
            if (globalData.mVarFileParametersdic.ContainsKey("CnViNoVOcc"))
            {
                Array.Resize(ref varname, 10);
                varname[0] = "CnViHiVOcc";
                varname[1] = "CnViLoVOcc";
                varname[2] = "CnViNoVOcc";
                varname[3] = "CnViNrmlVOcc";
                varname[4] = "CnViCTROcc";
                varname[5] = "CnViHiVRes";
                varname[6] = "CnViLoVRes";
                varname[7] = "CnViNoVRes";
                varname[8] = "CnViNrmlVRes";
                varname[9] = "CnViCTRRes";

                Array.Resize(ref varvalue, 10);
                varvalue[0] = PTimeConfig.highvoltoccurrence;
                varvalue[1] = PTimeConfig.lowvoltoccurrence;
                varvalue[2] = PTimeConfig.novoltoccurrence;
                varvalue[3] = PTimeConfig.normalvoltoccurrence;
                varvalue[4] = PTimeConfig.currentrevoccurrence;

                varvalue[5] = PTimeConfig.highvoltrestoration;
                varvalue[6] = PTimeConfig.lowvoltrestoration;
                varvalue[7] = PTimeConfig.novoltrestoration;
                varvalue[8] = PTimeConfig.normalvoltrestoration;
                varvalue[9] = PTimeConfig.currentrevrestoration;


            }
            // Variables whose names are missing from the var file are skipped, so a var file can
            // define only some of them.
            for (int i = 0; i <= varname.Length - 1; i++)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(varname[i]))
                {
                    // Each variable's var-file entry is a 2-byte slot index, not an address. The
                    // value is written little-endian at base + 2*index. For example, base 0x2000
                    // and index 3 give 002006.
                    int val = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[varname[i]]), 0);
                    // iLocation stays 0, so bBuf always holds just the current 2-byte value and is
                    // rewritten on every pass.
                    BufferUtils.WriteUInt16_LE(bBuf, iLocation, varvalue[i]);
                    // The base is read again on each pass because the previous pass overwrote
                    // iAddr with a slot address.
                    iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                    iAddr = iAddr + (2 * val);
                    BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                    str.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferUtils.ToHex(bBuf)));

                    // The XML Address is the section base, not the per-variable slot address used
                    // in the hex line above.
                    iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                    BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", varname[i]);
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(bBufAddrTmp, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(bBuf));
                    xmlTextWriter.WriteEndElement();
                }
            }

            return str;
        }
        /// <summary>
        /// Writes the voltage and current-reversal limit values under CnVLimits, using the same
        /// slot layout as WriteFileSection_PTime. It picks the 14-entry or the 8-entry variable set
        /// from the var-file keys.
        /// </summary>
        private List<String> WriteFileSection_Limits(String addressTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            LimitsConfiguration Limitsconfig = globalData.LimitsConfig;
            byte[] bBuf = new byte[2];
            List<String> str = new List<string>();
            int iLocation = 0;
            int iStrLngth = 0;
            byte[] bBufAddrTmp = new byte[4];
            // Requires the CnVLimits tag. The callers reach this method only for product type 1.
            int iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
            string[] varname = new string[2];
            ushort[] varvalue = new ushort[2];
            if (globalData.mVarFileParametersdic.ContainsKey("CnViSwlVLim"))
            {
                Array.Resize(ref varname, 14);
                // Each occurrence limit is followed by its restoration twin, whose name ends in R,
                // and the values are paired in the same way.
                varname[0] = "CnViHiVlLim";
                varname[1] = "CnViHiVlLimR";
                varname[2] = "CnViLoVlLim";
                varname[3] = "CnViLoVlLimR";
                varname[4] = "CnViSwlVLim";
                varname[5] = "CnViSwlVLimR";
                varname[6] = "CnViSagVLim";
                varname[7] = "CnViSagVLimR";

                varname[8] = "CnViAvgHiVLim";
                varname[9] = "CnViAvgHiVLimR";
                varname[10] = "CnViAvgLoVLim";
                varname[11] = "CnViAvgLoVLimR";
                varname[12] = "CnViCTRLim";
                varname[13] = "CnViCTRLimR";

                Array.Resize(ref varvalue, 14);
                varvalue[0] = Limitsconfig.highvoltoccurrence;
                varvalue[1] = Limitsconfig.highvoltrestoration;
                varvalue[2] = Limitsconfig.lowvoltoccurrence;
                varvalue[3] = Limitsconfig.lowvoltrestoration;
                varvalue[4] = Limitsconfig.swelloccurrence;
                varvalue[5] = Limitsconfig.swellrestoration;
                varvalue[6] = Limitsconfig.sagoccurrence;
                varvalue[7] = Limitsconfig.sagrestoration;

                varvalue[8] = Limitsconfig.avghighvoltoccurrence;
                varvalue[9] = Limitsconfig.avghighvoltrestoration;
                varvalue[10] = Limitsconfig.avglowvoltoccurrence;
                varvalue[11] = Limitsconfig.avglowvoltrestoration;
                varvalue[12] = Limitsconfig.currentrevoccurrence;
                varvalue[13] = Limitsconfig.currentrevrestoration;

            }

            // If both keys are present, this block runs second and the 8-entry layout wins.
            if (globalData.mVarFileParametersdic.ContainsKey("CnViNoVlLim"))
            {
                Array.Resize(ref varname, 8);
                varname[0] = "CnViHiVlLim";
                varname[1] = "CnViHiVlLimR";
                varname[2] = "CnViLoVlLim";
                varname[3] = "CnViLoVlLimR";
                varname[4] = "CnViNoVlLim";
                varname[5] = "CnViNoVlLimR";
                varname[6] = "CnViCTRLim";
                varname[7] = "CnViCTRLimR";
                Array.Resize(ref varvalue, 8);
                varvalue[0] = Limitsconfig.highvoltoccurrence;
                varvalue[1] = Limitsconfig.highvoltrestoration;
                varvalue[2] = Limitsconfig.lowvoltoccurrence;
                varvalue[3] = Limitsconfig.lowvoltrestoration;
                varvalue[4] = Limitsconfig.novoltoccurrence;
                varvalue[5] = Limitsconfig.novoltrestoration;
                varvalue[6] = Limitsconfig.currentrevoccurrence;
                varvalue[7] = Limitsconfig.currentrevrestoration;
            }
            // A name missing from the var file is skipped, and the other names are still written.
            for (int i = 0; i <= varname.Length - 1; i++)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(varname[i]))
                {
                    // Same layout as the PTime section: the 2-byte little-endian value goes at
                    // base + 2 * slot index read from the var file.
                    int val = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[varname[i]]), 0);
                    BufferUtils.WriteUInt16_LE(bBuf, iLocation, varvalue[i]);
                    iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                    iAddr = iAddr + (2 * val);
                    BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                    str.Add(String.Format("{0} {1}", BufferUtils.ToHex(bBufAddrTmp, 1, 3), BufferUtils.ToHex(bBuf)));

                    iAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                    BufferUtils.WriteInt32_BE(bBufAddrTmp, 0, iAddr);
                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", varname[i]);
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(bBufAddrTmp, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(bBuf));
                    xmlTextWriter.WriteEndElement();
                }
            }
            return str;
        }
        /// <summary>
        /// Pulls every page's values into the GlobalData stored under key and stops at the first
        /// page whose SaveConfig returns false. It picks default or per-tariff mode, then validates
        /// the per-tariff or default pages, then the meter-wide pages. Pages saved before a failure
        /// keep the values they wrote. Returns true only when every SaveConfig called succeeds and,
        /// in per-tariff mode, the description prefixes are unique.
        /// </summary>
        private bool ValidateConfiguredData(PanelMeterFrame panelMeterFrame, string key)
        {
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[key];

            // Default-configuration mode is chosen when the meter has no tariff frames or no
            // MeterConfig. The global flag set here also steers the save and load paths.
            if ((panelMeterFrame._MeterTariffConfigFrame == null) || (globaldata.MeterConfig == null))
            {
                GlobalDataInfo.blnSetDefaultConfig = true;
            }
            else
            {
                GlobalDataInfo.blnSetDefaultConfig = false;
            }
            bool ret = true;

            if (!GlobalDataInfo.blnSetDefaultConfig)
            {
                // Each tariff's pages are saved in a fixed order: supplier, tariff information,
                // tiers, price and tax, billing, gas for product type 2, the shared prepayment
                // pages, CO2, then supply disconnection.
                for (int i = 0; i < globaldata.NoOfTariff; i++)
                {
                    // Each step returns false on failure, so ret is always true on reaching the
                    // next &=. The results are the same as plain assignment.
                    ret &= panelMeterFrame._MeterTariffConfigFrame[i]._SupplierInformationFrame.SaveConfig(globaldata.MeterConfig[i], globaldata.ActivationTime,
                        globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;
                    }
                    ret &= panelMeterFrame._MeterTariffConfigFrame[i]._TariffInformationFrame.SaveConfig(globaldata.MeterConfig[i],
                        globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;

                    }
                    ret &= panelMeterFrame._MeterTariffConfigFrame[i]._TariffBlockHybidTiersFrame.SaveConfig(globaldata.MeterConfig[i],
                        globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;

                    }
                    ret &= panelMeterFrame._MeterTariffConfigFrame[i]._PriceTaxInformationFrame.SaveConfig(globaldata.MeterConfig[i],
                        globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;

                    }
                    ret &= panelMeterFrame._MeterTariffConfigFrame[i]._BillingInformationFrame.SaveConfig(globaldata.MeterConfig[i],
                        globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;

                    }
                    if (globaldata.selectedproducttype == 2) // gas
                    {
                        ret &= panelMeterFrame._MeterTariffConfigFrame[i]._GasMeterCVCFInformation.SaveConfig(globaldata.MeterConfig[i],
                                               globaldata.ActivationTime, globaldata.IssuerId);
                        if (!ret)
                        {
                            return false;

                        }
                    }

                    // A single prepayment frame is shared by all tariffs, so each MeterConfig[i]
                    // receives the same prepayment and FC-calendar values.
                    ret &= panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.SaveConfig(globaldata.MeterConfig[i],
                        globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;

                    }

                    ret &= panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.SaveConfig(globaldata.MeterConfig[i],
                        globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;
                    }
                    ret = panelMeterFrame._MeterTariffConfigFrame[i]._CO2InformationFrame.SaveConfig(globaldata.MeterConfig[i],
                        globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;
                    }
                    ret = panelMeterFrame._MeterTariffConfigFrame[i]._GeneralSupplyDisConInformationFrame.SaveConfig(globaldata.MeterConfig[i],
                        globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;
                    }

                }
                // The first 10 characters of each tariff description must differ between every
                // pair of tariffs. For example, "Economy7 Day" and "Economy7 Dayx" share "Economy7
                // D" and are rejected. Descriptions shorter than 10 characters are compared whole.
                for (int i = 0; i < globaldata.NoOfTariff; i++)
                {
                    // The descriptions checked here are the untrimmed texts that the tariff
                    // information pages stored just above.
                    string inputdesc = globaldata.MeterConfig[i].TariffSection.TariffInfo.TariffDescription;
                    string tarPlanName1 = inputdesc.Substring(0, inputdesc.Length > 10 ? 10 : inputdesc.Length);
                    for (int j = i + 1; j < globaldata.NoOfTariff; j++)
                    {
                        inputdesc = globaldata.MeterConfig[j].TariffSection.TariffInfo.TariffDescription;
                        string tarPlanName2 = inputdesc.Substring(0, inputdesc.Length > 10 ? 10 : inputdesc.Length);
                        if (tarPlanName1 == tarPlanName2)
                        {
                            MessageBox.Show("First 10 characters of Tariff Plan should be different in Configuration " + (i + 1) + " and Configuration " + (j + 1), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Default mode saves only the default-tariff pages and the shared prepayment pages
                // into DefaultMeterConfig. It has no per-tariff loop and no description check.
                ret &= panelMeterFrame._SetDefaultMeterTariffFrame._SupplierInformationFrame.SaveConfig(globaldata.DefaultMeterConfig, globaldata.ActivationTime,
                    globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }
                ret &= panelMeterFrame._SetDefaultMeterTariffFrame._TariffInformationFrame.SaveConfig(globaldata.DefaultMeterConfig,
                    globaldata.ActivationTime, globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }

                ret &= panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.SaveConfig(globaldata.DefaultMeterConfig,
                    globaldata.ActivationTime, globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }

                ret &= panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.SaveConfig(globaldata.DefaultMeterConfig,
                    globaldata.ActivationTime, globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }
                ret = panelMeterFrame._SetDefaultMeterTariffFrame._CO2InformationFrame.SaveConfig(globaldata.DefaultMeterConfig,
                    globaldata.ActivationTime, globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }

                ret = panelMeterFrame._SetDefaultMeterTariffFrame._GeneralSupplyDisConInformationFrame.SaveConfig(globaldata.DefaultMeterConfig,
                    globaldata.ActivationTime, globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }
                if (globaldata.selectedproducttype == 2) // gas
                {
                    ret &= panelMeterFrame._SetDefaultMeterTariffFrame._GasMeterCVCFInformationFrame.SaveConfig(globaldata.DefaultMeterConfig,
                                           globaldata.ActivationTime, globaldata.IssuerId);
                    if (!ret)
                    {
                        return false;

                    }
                }
            }
            // The meter-wide pages are saved in both modes, after the tariff pages.
            ret = panelMeterFrame._ParameterProfileConfigFrame.SaveConfig(globaldata.PPConfig,
               globaldata.ActivationTime, globaldata.IssuerId);
            if (!ret)
            {
                return false;
            }
            ret = panelMeterFrame._DSTConfigFrame.SaveConfig(globaldata.DSTConfig, globaldata.ActivationTime, globaldata.IssuerId);
            if (!ret)
            {
                return false;
            }
            // Time sync, time zone and the sync-log threshold are all saved from one page.
            ret = panelMeterFrame._TimeSyncronizationFrame.SaveConfig(globaldata.TimeSyncConfig, globaldata.TimeZoneConfig, globaldata.TimeSyncLogThConfig,
                globaldata.ActivationTime, globaldata.IssuerId);
            if (!ret)
            {
                return false;
            }
            ret = panelMeterFrame._EventsConfigFrame.SaveConfig(globaldata.EventsConfig, globaldata.ActivationTime,
                globaldata.IssuerId);
            if (!ret)
            {
                return false;
            }
            if ((globaldata.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg")))
            {
                // A demand-limit object is created on demand whenever the var file defines the
                // tag. This way the frame always has an object to fill, and the later Pack has
                // something to read.
                if (globaldata.DemandLimitConfig == null)
                {
                    globaldata.DemandLimitConfig = new DemandLimitConfiguration();
                }
                ret = panelMeterFrame._DemandLimitFrame.SaveConfig(globaldata.DemandLimitConfig,
                                       globaldata.ActivationTime, globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }

            }
            // Persistence time and limits are validated only for product type 1. This matches the
            // product types for which the save writes them.
            if (globaldata.selectedproducttype == 1)
            {
                // The limits and persistence-time objects filled here are the ones the write
                // helpers read during a save.
                ret = panelMeterFrame._PesistanceTimeandLimitsFrame.SaveConfig(globaldata.LimitsConfig, globaldata.PTimeConfig, globaldata.ActivationTime, globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }
            }
            // The MPAN/MPRN page is saved in both modes with no var-file condition.
            ret = panelMeterFrame._MPANandMPRNFrame.SaveConfig(globaldata.MpanMprnConfig,
                globaldata.ActivationTime, globaldata.IssuerId);
            if (!ret)
            {
                return false;
            }
            if ((globaldata.mVarFileParametersdic.ContainsKey("CnVSwMisc")))
            {
                // The boost and diversity object is created the same way when CnVSwMisc exists.
                // Its fields are read unconditionally during save.
                if (globaldata.BoostnDiversityConfig == null)
                {
                    globaldata.BoostnDiversityConfig = new BoostnDiversityConfiguration();
                }
                ret = panelMeterFrame._BoostnDiversityFrame.SaveConfig(globaldata.BoostnDiversityConfig,
                                       globaldata.ActivationTime, globaldata.IssuerId);
                if (!ret)
                {
                    return false;
                }

            }

            return true;
        }
        /// <summary>
        /// Takes Save and Print back out of the archive menu, which is found by the same item name
        /// that InsertMenuItems uses.
        /// </summary>
        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];

            // These must be the same item instances that InsertMenuItems added, or Remove does
            // nothing.
            menuItem.DropDownItems.Remove(_saveBatchFileTsmi);
            menuItem.DropDownItems.Remove(_PrintConfigTsmi);
        }
        /// <summary>
        /// Records the selected node's product key in GlobalDataInfo.ProductInfoKey, which
        /// TariffInformationFrame and other pages use to find their global data. It then puts Save
        /// and Print at the top of the archive menu for deeper nodes.
        /// </summary>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            _menuStrip = menuStrip;
            ToolStripMenuItem menuItem = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            int i = 0;

            //As long as the selected node is in the correct hierarchy, add the ToolStrip Icons

            GlobalDataInfo.ProductInfoKey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            PanelMeterFrame panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);

            // Save and Print appear in the archive menu only for nodes below the plug-in's top two
            // levels.
            if (treeNode.TreeView.SelectedNode.Level > 1)
            {
                // i++ puts Save at the top of the menu and Print just below it.
                menuItem.DropDownItems.Insert(i++, _saveBatchFileTsmi);
                menuItem.DropDownItems.Insert(i++, _PrintConfigTsmi);
            }
        }
        /// <summary>
        /// Loads a saved configuration as a new meter. It chooses the file, lets AddMeterForm work
        /// with a fresh GlobalData, builds a PanelMeterFrame and fills its pages. The global
        /// default flag decides between the default loader and the per-tariff loader.
        /// </summary>
        private void loadMeter_Click(object sender, EventArgs e)
        {

            // In normal mode, a disabled Add item means a meter is already present. Loading is
            // refused until it is removed.
            if ((!SetArguments.FISPATLaunchCorrectly) && (!_addMeterContextTsmi.Enabled))
            {
                MessageBox.Show("Remove existing meter to Load Configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            ObjDataFilter = new DataFilter();
            filetypelist = new List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ProductMst>(ObjDataFilter.GetGBSMProductListSupported());

            if (sender is ToolStripMenuItem)
            {

                FrmProgress t = null;
                try
                {
                    panelMeterFrame = null;
                    // The item's Tag was set to this plug-in in CreateMenuItems. Its Caption
                    // identifies the plug-in's top node in the tree.
                    CeweMCPlugIn frame = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;

                    List<string> devices = new List<string>();

                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == frame.Caption)
                        {
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                devices.Add(childNode.Text);
                            }
                        }
                    }
                    GlobalData globaldata = new GlobalData();

                    // When the plug-in node has no children left, any global data whose key
                    // contains this node's text is removed before a new meter is set up. The match
                    // is by substring.
                    if (treeNode.FirstNode == null)
                    {
                        // The matches are copied into a new dictionary first, so that removing
                        // them does not modify the collection being enumerated.
                        foreach (var item in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                        {
                            GlobalDataInfo.GlobalDataDic.Remove(item.Key);

                        }
                    }
                    // Marks this meter as loaded. InsertToolBarItems checks this flag before
                    // showing tariff details.
                    globaldata.IsOperationTypeLoad = true;

                    // AddMeterForm and the load routines read the current meter through
                    // gGlobalData. It must be assigned before the form is created.
                    GlobalDataInfo.gGlobalData = globaldata;

                    AddMeterForm addMeterForm = new AddMeterForm(treeNode);
                    if (SetArguments.FISPATLaunchCorrectly)
                    {
                        if (!String.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                        {
                            // In FPAT mode the load name from the command line replaces the file
                            // dialog.
                            globaldata.LoadTariffFileName = SetArguments.FPATLoadTariffFileName;

                        }
                    }
                    else
                    {
                        OpenFileDialog openFile = new OpenFileDialog();
                        try
                        {
                            // The dialog offers XML files, the form that the save routines write
                            // beside each hex file. Returning on cancel still disposes the dialog
                            // through the finally block.
                            openFile.Filter = "Tariff files (*.xml)|*.xml";
                            if (openFile.ShowDialog() == DialogResult.OK)
                            {
                                globaldata.LoadTariffFileName = openFile.FileName;

                            }
                            else
                            {
                                return;
                            }
                        }
                        finally
                        {
                            openFile.Dispose();
                        }
                    }
                    // AddMeterForm is shown only after a file has been chosen. Cancelling it adds
                    // no meter frame.
                    if (addMeterForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Issave = false;
                        Cursor.Current = Cursors.WaitCursor;
                        t = ShowWaitWindow(new FrmProgress(Issave));
                        panelMeterFrame = new PanelMeterFrame(this);
                        // The frame is attached under the plug-in's node before its pages are
                        // filled.
                        this.AddDynamicChildPlugIn((CeweMCPlugIn)panelMeterFrame, frame.treeNode);
                        if (GlobalDataInfo.blnSetDefaultConfig)
                        {
                            LoadDefaultConfigurationData(panelMeterFrame);
                        }
                        else
                        {
                            LoadConfigurationData(panelMeterFrame);
                        }
                        // The progress window is closed only after the meter frame has been built
                        // and its configuration loaded.
                        t.Close();
                        Cursor.Current = Cursors.Default;
                        // The new meter frame shares this plug-in's status panel.
                        panelMeterFrame.StatusPanel = StatusPanel;
                    }
                }
                catch (Exception ex)
                {
                    if (t != null)
                    {
                        t.Close();
                    }
                    Cursor.Current = Cursors.Default;
                    // On failure the progress window is closed if it was opened, and only the
                    // exception message is shown.
                    MessageBox.Show(ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// Copies gGlobalData into the per-tariff and meter-wide pages of panelMeterFrame.
        /// MeterConfig must hold at least one entry, because the prepayment pages read index 0
        /// whatever the loaded tariff count.
        /// </summary>
        private void LoadConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            GlobalData globaldata = GlobalDataInfo.gGlobalData;
            for (int i = 0; i < globaldata.NoOfTariff; i++)
            {
                // Only tariffs present in the loaded file fill their frames. The others keep
                // whatever the new frames start with.
                if (i < globaldata.NoofTariffOnLoad)
                {
                    // The new currency section is cleared on each loaded tariff before its pages
                    // read the configuration.
                    globaldata.MeterConfig[i].NewCurrencySection = null;

                    var tempImportTariffScheme = globaldata.MeterConfig[i].TariffSection.ImportTariffScheme;
                    var tempExportTariffScheme = globaldata.MeterConfig[i].TariffSection.ExportTariffScheme;
                    var tempTariffInfo = globaldata.MeterConfig[i].TariffSection.TariffInfo;

                    panelMeterFrame._MeterTariffConfigFrame[i]._SupplierInformationFrame.LoadConfig(globaldata.MeterConfig[i]);
                    panelMeterFrame._MeterTariffConfigFrame[i]._TariffInformationFrame.LoadConfig(globaldata.MeterConfig[i]);
                    panelMeterFrame._MeterTariffConfigFrame[i]._TariffBlockHybidTiersFrame.LoadConfig(globaldata.MeterConfig[i]);
                    panelMeterFrame._MeterTariffConfigFrame[i]._PriceTaxInformationFrame.LoadConfig(globaldata.MeterConfig[i]);
                    panelMeterFrame._MeterTariffConfigFrame[i]._BillingInformationFrame.LoadConfig(globaldata.MeterConfig[i]);
                    if (globaldata.selectedproducttype == 2) // Gas
                    {
                        panelMeterFrame._MeterTariffConfigFrame[i]._GasMeterCVCFInformation.LoadConfig(globaldata.MeterConfig[i]);

                    }
                    panelMeterFrame._MeterTariffConfigFrame[i]._CO2InformationFrame.LoadConfig(globaldata.MeterConfig[i]);
                    panelMeterFrame._MeterTariffConfigFrame[i]._GeneralSupplyDisConInformationFrame.LoadConfig(globaldata.MeterConfig[i]);
                }
            }
            // Prepayment and FC-calendar frames are shared, so they are filled from the first
            // tariff only.
            panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.LoadConfig(globaldata.MeterConfig[0]);
            panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.LoadConfig(globaldata.MeterConfig[0]);
            panelMeterFrame._ParameterProfileConfigFrame.LoadConfig(globaldata.PPConfig);
            panelMeterFrame._DSTConfigFrame.LoadConfig(globaldata.DSTConfig);
            panelMeterFrame._TimeSyncronizationFrame.LoadConfig(globaldata.TimeSyncConfig, globaldata.TimeZoneConfig, globaldata.TimeSyncLogThConfig);
            panelMeterFrame._EventsConfigFrame.LoadConfig(globaldata.EventsConfig);
            // The demand-limit and limits pages are filled under the same conditions that gate
            // their validation.
            if (globaldata.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
            {
                panelMeterFrame._DemandLimitFrame.LoadConfig(globaldata.DemandLimitConfig);
            }
            if (globaldata.selectedproducttype == 1)
            {
                panelMeterFrame._PesistanceTimeandLimitsFrame.LoadConfig(globaldata.LimitsConfig,globaldata.PTimeConfig);

            }

            panelMeterFrame._MPANandMPRNFrame.LoadConfig(globaldata.MpanMprnConfig);
            panelMeterFrame._BoostnDiversityFrame.LoadConfig(globaldata.BoostnDiversityConfig);
        }
        /// <summary>
        /// Counterpart of LoadConfigurationData for default mode. It fills the default-tariff pages
        /// and the shared pages from MeterConfig[0], then the same meter-wide pages.
        /// </summary>
        private void LoadDefaultConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            GlobalData globaldata = GlobalDataInfo.gGlobalData;
                // A default-configuration file is loaded from MeterConfig[0] into the
                // default-tariff frames.
                globaldata.MeterConfig[0].NewCurrencySection = null;

                var tempImportTariffScheme = globaldata.MeterConfig[0].TariffSection.ImportTariffScheme;
                var tempExportTariffScheme = globaldata.MeterConfig[0].TariffSection.ExportTariffScheme;
                var tempTariffInfo = globaldata.MeterConfig[0].TariffSection.TariffInfo;

                panelMeterFrame._SetDefaultMeterTariffFrame._SupplierInformationFrame.LoadConfig(globaldata.MeterConfig[0]);
                panelMeterFrame._SetDefaultMeterTariffFrame._TariffInformationFrame.LoadConfig(globaldata.MeterConfig[0]);
                panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.LoadConfig(globaldata.MeterConfig[0]);
                panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.LoadConfig(globaldata.MeterConfig[0]);
                panelMeterFrame._SetDefaultMeterTariffFrame._CO2InformationFrame.LoadConfig(globaldata.MeterConfig[0]);
                panelMeterFrame._SetDefaultMeterTariffFrame._GeneralSupplyDisConInformationFrame.LoadConfig(globaldata.MeterConfig[0]);
            panelMeterFrame._ParameterProfileConfigFrame.LoadConfig(globaldata.PPConfig);
            panelMeterFrame._DSTConfigFrame.LoadConfig(globaldata.DSTConfig);
            panelMeterFrame._TimeSyncronizationFrame.LoadConfig(globaldata.TimeSyncConfig, globaldata.TimeZoneConfig, globaldata.TimeSyncLogThConfig);
            panelMeterFrame._EventsConfigFrame.LoadConfig(globaldata.EventsConfig);
            if (globaldata.mVarFileParametersdic.ContainsKey("CnVaDmLmtCfg"))
            {
                panelMeterFrame._DemandLimitFrame.LoadConfig(globaldata.DemandLimitConfig);
            }
            if (globaldata.selectedproducttype == 1)
            {
                panelMeterFrame._PesistanceTimeandLimitsFrame.LoadConfig(globaldata.LimitsConfig, globaldata.PTimeConfig);

            }

            panelMeterFrame._MPANandMPRNFrame.LoadConfig(globaldata.MpanMprnConfig);
            panelMeterFrame._BoostnDiversityFrame.LoadConfig(globaldata.BoostnDiversityConfig);
        }
        /// <summary>
        /// Creates an empty meter. It makes a new GlobalData marked as an add, shows AddMeterForm,
        /// then attaches a PanelMeterFrame under the plug-in's node without loading any data.
        /// </summary>
        private void addMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {

                FrmProgress t = null;
                try
                {
                    CeweMCPlugIn frame = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;
                    List<string> devices = new List<string>();
                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == frame.Caption)
                        {
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                devices.Add(childNode.Text);
                            }
                        }
                    }
                    GlobalData globaldata = new GlobalData();

                    if (treeNode.FirstNode == null)
                    {
                        foreach (var item in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                        {
                            GlobalDataInfo.GlobalDataDic.Remove(item.Key);

                        }
                    }
                    // Marks this meter as added. InsertToolBarItems shows tariff details only for
                    // meters marked as added or loaded.
                    globaldata.IsOperationTypeAdd = true;
                    GlobalDataInfo.gGlobalData = globaldata;



                    AddMeterForm addMeterForm = new AddMeterForm(treeNode);
                    if (addMeterForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Issave = false;
                        Cursor.Current = Cursors.WaitCursor;
                        t = ShowWaitWindow(new FrmProgress(Issave));
                        panelMeterFrame = new PanelMeterFrame(this);
                        this.AddDynamicChildPlugIn(panelMeterFrame, frame.treeNode);
                        t.Close();
                        Cursor.Current = Cursors.Default;

                    }

                }
                catch (Exception ex)
                {
                    if (t != null)
                    {
                        t.Close();
                    }
                    Cursor.Current = Cursors.Default;
                    // Shows the stack trace as the message text and the exception message as the
                    // caption.
                    MessageBox.Show(ex.StackTrace, ex.Message);
                }

            }
        }
        /// <summary>
        /// Returns the same window it was given, so the caller can close it when its work is done.
        /// </summary>
        private FrmProgress ShowWaitWindow(FrmProgress fmrProgress)
        {
            // Shown on the UI thread and drawn at once while the caller works; the caller closes it.
            fmrProgress.Show();
            Application.DoEvents();
            return fmrProgress;
        }
        private void NameMeter(PanelMeterFrame panelMeterFrame)
        {

        }



        /// <summary>
        /// Finds the meter frame from a Rename item's Tag or from the selected node, as
        /// removeMeter_Click does. It then gathers the child names under any root node titled Panel
        /// Meters.
        /// </summary>
        internal void renameMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {

                ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
                PanelMeterFrame panelMeterFrame = null;

                if (tsmi.Name.Equals("Rename"))
                {
                    panelMeterFrame = tsmi.Tag as PanelMeterFrame;
                }
                else
                {
                    panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }
                if (panelMeterFrame != null)
                {

                    List<String> meterList = new List<string>();

                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == "Panel Meters")
                        {
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                meterList.Add(childNode.Text);
                            }
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Walks up the tree from the given node to the nearest ancestor, or the node itself, whose
        /// Tag is a PanelMeterFrame. Returns null once it passes the root.
        /// </summary>
        internal static PanelMeterFrame GetMeterFrame(TreeNode treeNode)
        {
            if (treeNode != null)
            {
                if (treeNode.Tag is PanelMeterFrame)
                {
                    return (PanelMeterFrame)treeNode.Tag;
                }

            }
            else
            {
                return null;
            }
            // The recursion ends at the root, whose Parent is null.
            return GetMeterFrame(treeNode.Parent);
        }
        private void childFramesLB_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void CreateToolBarItems()
        {

        }
        /// <summary>
        /// Shows the tariff type, charging schemes and tariff ID on the toolbar when a
        /// stored-configuration node, or a child of one, is selected. This happens only for meters
        /// that were added or loaded.
        /// </summary>
        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
            if (treeNode.TreeView.SelectedNode.Level >= 1)
            {
                if ((treeNode.TreeView.SelectedNode.Text.StartsWith("Stored Meter Tariff Configuration")) || treeNode.TreeView.SelectedNode.Parent.Text.StartsWith("Stored Meter Tariff Configuration"))
                {
                    int storednomber;
                    if (treeNode.TreeView.SelectedNode.Text.StartsWith("Stored Meter Tariff Configuration"))
                    {
                        // The node's Index among its siblings is used directly as the tariff index
                        // into MeterConfig, IsMultiElement and StoredTariffID.
                        storednomber = treeNode.TreeView.SelectedNode.Index;
                    }
                    else
                    {
                        storednomber = treeNode.TreeView.SelectedNode.Parent.Index;
                    }
                    string globaldatadictionarykey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
                    GlobalData globaldata = GlobalDataInfo.GlobalDataDic[globaldatadictionarykey];
                    // Meters that were neither added nor loaded get no tariff items on the
                    // toolbar.
                    if ((globaldata.IsOperationTypeAdd == true) || (globaldata.IsOperationTypeLoad == true))
                    {
                        // Without per-tariff configurations, the toolbar shows the default
                        // tariff's type and schemes together with the stored number's ID.
                        if (globaldata.MeterConfig == null)
                        {

                            // A temporary MeterConfiguration carries the chosen tariff section, so
                            // both branches build the same toolbar text.
                            MeterConfiguration tempMeterConfig = new MeterConfiguration(0);
                            tempMeterConfig.TariffSection = globaldata.DefaultMeterConfig.TariffSection;
                            toolStrip.Items.Add("Tariff Type : " + tempMeterConfig.TariffSection.TariffInfo.TariffType.ToString() + "            ");
                            if (tempMeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import || tempMeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                                toolStrip.Items.Add("Charging Scheme Import E1 : " + tempMeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType.ToString() + "            ");
                            if (tempMeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export || tempMeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                                toolStrip.Items.Add("Charging Scheme Export E1: " + tempMeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType.ToString() + "         ");
                            // IsMultiElement and StoredTariffID are indexed by storednomber in
                            // both branches, even when the default tariff's section is the one
                            // shown.
                            if (globaldata.IsMultiElement[storednomber])
                                toolStrip.Items.Add("Charging Scheme Import E2 : TOU");
                            toolStrip.Items.Add("Tariff ID : " + globaldata.StoredTariffID[storednomber]);
                        }
                        else
                        {
                            MeterConfiguration tempMeterConfig = new MeterConfiguration(0);
                            tempMeterConfig.TariffSection = globaldata.MeterConfig[storednomber].TariffSection;
                            toolStrip.Items.Add("Tariff Type : " + tempMeterConfig.TariffSection.TariffInfo.TariffType.ToString() + "            ");
                            if (tempMeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import || tempMeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                                toolStrip.Items.Add("Charging Scheme Import E1 : " + tempMeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType.ToString() + "            ");
                            if (tempMeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export || tempMeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                                toolStrip.Items.Add("Charging Scheme Export E1: " + tempMeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType.ToString() + "         ");
                            if (globaldata.IsMultiElement[storednomber])
                                toolStrip.Items.Add("Charging Scheme Import E2 : TOU");
                            toolStrip.Items.Add("Tariff ID : " + globaldata.StoredTariffID[storednomber]);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Validates the selected meter's pages, then has PrintWrapper write a PDF report. In FPAT
        /// mode the path comes from the save name and the caller reports the result. Otherwise the
        /// report goes to a ConfigViewPDF folder under Documents, with a progress window and a
        /// result message.
        /// </summary>
        private void PrintClick_Click(object sender, EventArgs e)
        {
            FrmProgress t2 = null;
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
					// Starting the search from the parent still finds the meter frame, because
					// GetMeterFrame walks upward.
					panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode.Parent);
                    string path = String.Empty;
                    bool isTemp = false;
                    if (SetArguments.FISPATLaunchCorrectly)
                    {
                        // In FPAT mode the PDF goes beside the save file with the same base name.
                        // For example, C:\out\t.J01 gives C:\out\t.PDF.
                        path = Path.Combine(Path.GetDirectoryName(SetArguments.FPATSaveTariffFileName), Path.GetFileNameWithoutExtension(SetArguments.FPATSaveTariffFileName)) + ".PDF";
                    }
                    else
                    {
                        // The folder is created on first use if it does not exist.
                        path = Path.Combine(System.Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ConfigViewPDF");
                        // isTemp is passed on to SavePDFReportFile and is true only for this
                        // Documents path.
                        isTemp = true;
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }


                    }

                    // The same validation as a save runs here, so printing also writes the page
                    // values into the global data and sets the default flag.
                    if (ValidateConfiguredData(panelMeterFrame, key))
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        // The PDF progress window is shown only outside FPAT mode.
                        t2 = SetArguments.FISPATLaunchCorrectly ? null : ShowWaitWindow(new FrmProgress(1));


                        PrintConfiguration.PrintWrapper pW = new PrintWrapper();
                        if (!SetArguments.FISPATLaunchCorrectly)
                        {
                            // In normal mode each report gets a file name made from the current
                            // tick count, so repeated prints do not overwrite each other.
                            path = Path.Combine(path, System.DateTime.Now.Ticks.ToString() + ".PDF");
                        }

                        int ret = pW.SavePDFReportFile(path, isTemp);
                        // In FPAT mode the result is not shown, because the caller goes on to its
                        // own message and exit.
                        if (!SetArguments.FISPATLaunchCorrectly)
                        {
                            if (ret != 0)
                            {
                                t2.Close();
                                Cursor.Current = Cursors.Default;
                                MessageBox.Show("Error in file generation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                Cursor.Current = Cursors.Default;

                                t2.Close();
                                MessageBox.Show("PDF file has been saved at " + path, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here only reset the cursor and close the progress window. Nothing is
                // shown or logged.
                Cursor.Current = Cursors.Default;
                if (t2 != null)
                {
                    t2.Close();
                }
            }
        }
        /// <summary>
        /// Clears every toolbar item, not only the items that InsertToolBarItems added.
        /// </summary>
        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {
            toolStrip.Items.Clear();
        }
        public override void AddChilds(XmlNodeList nodes)
        {
        }
        public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
        }
        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
        }
        /// <summary>
        /// The base frame's data is written first, followed by one element for each child meter
        /// frame in the list.
        /// </summary>
        public override void WritePersistData(XmlWriter writer)
        {
            base.WritePersistData(writer);
            // Each child meter frame persists its own data inside a ConfiguredPlugIn element.
            foreach (PanelMeterFrame panelMeterFrame in this.childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                panelMeterFrame.WritePersistData(writer);
                writer.WriteEndElement();
            }

        }
        /// <summary>
        /// Returns the folder that holds the running assembly.
        /// </summary>
        public override string GetPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        /// <summary>
        /// Saves the selected meter without a menu click by going through the same save handler.
        /// </summary>
        public void SaveAllConfig(object sender, EventArgs e)
        {
            // Passing the save item as sender makes menuTsmi_Click take its save branch.
            menuTsmi_Click(_saveBatchFileTsmi, e);
        }

        /// <summary>
        /// Runs the whole load, validate and save path without dialogs. AddMeterForm reads varfile
        /// and xmlFile for productName, the pages are filled and validated, and the result is saved
        /// and given a CRC. Returns true when validation passes, and false when validation fails or
        /// anything throws.
        /// </summary>
        public bool PerformUnitTest(string varfile, string xmlFile, string NewFileNameWithPath, string productName)
        {
            GlobalData globaldata = new GlobalData();

            globaldata.IsOperationTypeLoad = true;
            GlobalDataInfo.gGlobalData = globaldata;
            try
            {
                AddMeterForm addMeterForm = new AddMeterForm(productName);
                addMeterForm.SetControlValues();
                globaldata.LoadTariffFileName= xmlFile;
                addMeterForm.LoadGlobalData(varfile, productName);
                // The frame is created for its pages only and is never attached to the tree.
                panelMeterFrame = new PanelMeterFrame(this);

                if (GlobalDataInfo.blnSetDefaultConfig)
                {
                    LoadDefaultConfigurationData(panelMeterFrame);
                }
                else
                {
                    LoadConfigurationData(panelMeterFrame);
                }
                bool ret = true;
                // The validation uses ProductInfoKey, which is expected to be set by the
                // LoadGlobalData call above.
                ret = ValidateConfiguredData(panelMeterFrame, GlobalDataInfo.ProductInfoKey);
                if (ret)
                {
                    if (GlobalDataInfo.blnSetDefaultConfig)
                    {
                        // The last four characters of the given name are dropped. For example,
                        // "out.J01.xml" is saved as "out.J01", with its XML copy at "out.J01.xml".
                        SaveDefaultConfigurationFile(NewFileNameWithPath.Remove(NewFileNameWithPath.Length - 4), GlobalDataInfo.ProductInfoKey);
                    }
                    else
                    {
                        SaveConfigurationFile(NewFileNameWithPath.Remove(NewFileNameWithPath.Length - 4), GlobalDataInfo.ProductInfoKey);
                    }

                    // The CRC goes on the same trimmed name that the save routine wrote. The
                    // routine's 0 or 1 result is not consulted, so true reflects only that
                    // validation passed.
                    NorriLiaMeters.Common.SharedFunctions.CommonLibrary.AppendCRCToFile(NewFileNameWithPath.Remove(NewFileNameWithPath.Length - 4));
                    return true;

                }
                return false;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("MainFrame", "PerformUnitTest " + ex.Message);
                return false;
            }
        }
    }
}
