/*
 * Provides the top tree node for meters and runs the add, load, validate, save and print flow for
 * one meter configuration at a time. The menu handlers create a PanelMeterFrame for each meter.
 * Each meter's state lives in GlobalData: the dictionary entry keyed by the selected tree node, or
 * GlobalDataInfo.gGlobalData while a meter is being added or loaded. A save first calls
 * ValidateConfiguredData so every page writes into that GlobalData. SaveConfigurationFile or
 * SaveDefaultConfigurationFile then packs each section into text memory-image lines and a parallel
 * XML document through the WriteFileSection helpers. A load fills GlobalData through AddMeterForm
 * and then pushes it into the pages.
 */
#region USING DIRECTIVES

using JalnoDor;
using P2PSmartMetersMultiElement.Classes;
using P2PSmartMetersMultiElement.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Spark.Extensions;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.ConfigurationData;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Frames;
using VelriNex.GenricClass;
using ObteVan;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;
using NorriLia.Interpretation.ZSep;
using P2PSmartMetersMultiElement.PrintConfiguration;

#endregion

/// <summary>
/// Class : MainFrame
/// </summary>
namespace P2PSmartMetersMultiElement
{
    public partial class MainFrame : BaseListboxFrame
    {
        /// <summary>
        /// The launch arguments come from a singleton. FISPATLaunchCorrectly and the FPAT file
        /// names decide which menu items are created, whether dialogs are shown, where the saved
        /// file goes and whether the process exits after a successful save. Every handler reads
        /// them again, so they must stay stable for the life of this frame.
        /// </summary>
        LibraryCommandLineArguments SetArguments = Singleton<LibraryCommandLineArguments>.Instance;

        /// <summary>
        /// Replaced by a new DataFilter in each save and load handler before the supported product
        /// list is read, so no state is carried between calls.
        /// </summary>
        DataFilter ObjDataFilter;

        /// <summary>
        /// Set by loadMeter_Click, addMeter_Click, PrintClick_Click and PerformUnitTest.
        /// removeMeter_Click, renameMeter_Click and menuTsmi_Click declare a local with the same
        /// name, which hides this field inside those methods.
        /// </summary>
        PanelMeterFrame panelMeterFrame;

        /// <summary>
        /// Each save builds its XML copy in memory through this StringWriter and xmlTextWriter.
        /// Both save methods replace the pair at the start, so XML from one save never appears in
        /// the next.
        /// </summary>
        StringWriter stringwriter;
        XmlTextWriter xmlTextWriter;

        /// <summary>
        /// Target name of the current tariff save. menuTsmi_Click clears it and then sets it.
        /// PrintClick_Click reads it afterwards to put the PDF beside the tariff file, so Save must
        /// set it before it calls print.
        /// </summary>
        string lfilename = string.Empty;

        /// <summary>
        /// The menu items are built once, here, so the launch mode in SetArguments must already be
        /// set when the frame is constructed.
        /// </summary>
        public MainFrame(): base()
        {
            Caption = "P2P Devices";
           
            InitializeComponent();
           
            // Only the Add and Load items go into the context menu here. The Save and Print items
            // are created but stay detached until InsertMenuItems places them in the archive menu.
            CreateMenuItems();

            CreateToolBarItems();
        }

        MenuStrip _menuStrip;

        /// <summary>
        /// Created in every launch mode and never added to the context menu. menuTsmi_Click
        /// compares its sender with this exact instance to recognise a save, and SaveAllConfig
        /// passes it as the sender.
        /// </summary>
        ToolStripMenuItem _saveBatchFileTsmi;
        /// <summary>
        /// Print item; its handler also receives the Save item as sender after a successful save.
        /// </summary>
        ToolStripMenuItem _PrintConfigTsmi;

        /// <summary>
        /// The items depend on the launch mode. Under FPAT with a load file, only Load is offered;
        /// under FPAT without one, only Add. A standalone launch offers both.
        /// </summary>
        public void CreateMenuItems()
        {
            if (SetArguments.FISPATLaunchCorrectly)
            {
                // Under FPAT launch without a load file, the tool is opened to build a new
                // configuration, so Add meter is the only context item. Every other branch refers
                // to _loadMeterContextTsmi, which stays null in this branch.
                if (string.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                {
                    _addMeterContextTsmi = new ToolStripMenuItem("Add meter...", null, new EventHandler(addMeter_Click));
                    _addMeterContextTsmi.Enabled = true;
                    _addMeterContextTsmi.Tag = this;

                    ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

                    _saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, new EventHandler(menuTsmi_Click));
                    _saveBatchFileTsmi.Tag = this;

                    _PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, new EventHandler(PrintClick_Click));
                    _PrintConfigTsmi.Tag = this;

                }
                else
                {
                    // With an FPAT load file, Load configuration is offered instead of Add.
                    // loadMeter_Click then takes the file name from the arguments and shows no
                    // open dialog.
                    _loadMeterContextTsmi = new ToolStripMenuItem("Load configuration...", null, new EventHandler(loadMeter_Click));
                    _loadMeterContextTsmi.Enabled = true;
                    _loadMeterContextTsmi.Tag = this;

                    ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);

                    _saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, new EventHandler(menuTsmi_Click));
                    _saveBatchFileTsmi.Tag = this;

                   _PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, new EventHandler(PrintClick_Click));
                    _PrintConfigTsmi.Tag = this;

                }
            }
            else
            {
                // Standalone launch offers both Add and Load. loadMeter_Click refuses to load
                // while Add is disabled, which couples the two items.
                _addMeterContextTsmi = new ToolStripMenuItem("Add meter...", null, new EventHandler(addMeter_Click));
                _addMeterContextTsmi.Enabled = true;
                _addMeterContextTsmi.Tag = this;

                ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

                _loadMeterContextTsmi = new ToolStripMenuItem("Load configuration...", null, new EventHandler(loadMeter_Click));
                _loadMeterContextTsmi.Enabled = true;
                _loadMeterContextTsmi.Tag = this;

                ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);

                _saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, new EventHandler(menuTsmi_Click));
                _saveBatchFileTsmi.Tag = this;

                _PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, new EventHandler(PrintClick_Click));
                _PrintConfigTsmi.Tag = this;

            }
        }

        /// <summary>
        /// Finds the meter frame to remove, re-enables the Add or Load items that this launch mode
        /// created, removes the meter's global data and detaches its frame. It is wired to
        /// PanelMeterFrame's Remove Meter item.
        /// </summary>
        internal void removeMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
                PanelMeterFrame panelMeterFrame = null;

                // A sender named "Context" carries its frame in Tag. Any other name, including the
                // "Remove" item that PanelMeterFrame creates, falls back to the frame above the
                // selected tree node.
                if (toolStripMenuItem.Name.Equals("Context"))
                {
                    panelMeterFrame = toolStripMenuItem.Tag as PanelMeterFrame;
                }
                else
                {
                    panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }

                // Without a frame, for example when the selected node is not under a meter,
                // nothing changes and no data is removed.
                if (panelMeterFrame != null)
                {
                    // These branches follow CreateMenuItems exactly: each enables only the items
                    // that exist in that launch mode, because the others are null there.
                    if (SetArguments.FISPATLaunchCorrectly)
                    {
                        if (string.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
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

                    // The global-data entry is keyed by the selected node, even when the frame
                    // came from the context item's Tag.
                    GlobalDataInfo.GlobalDataDic.Remove(CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode));

                    // The frame is taken out of the tree under treeNode and out of this frame's
                    // child list. Its global data was already removed just above.
                    this.RemoveDynamicChildPlugIn(panelMeterFrame, treeNode);
                    RemoveChildPlugIn(panelMeterFrame);
                }
            }
        }

        /// <summary>
        /// Supported product list, refreshed by the save and load handlers. The RCR filter in
        /// menuTsmi_Click searches it for the selected product name.
        /// </summary>
        List<ProductMst> filetypelist;

        /// <summary>
        /// Handles Save configuration. It validates every frame into the global data, then picks
        /// the file name. Under FPAT launch, the save name comes from the arguments, but only when
        /// a CLEM file name was also given. Otherwise a save dialog is shown, and cancelling it
        /// ends the save. With no name, nothing is written.
        /// </summary>
        private void menuTsmi_Click(object sender, EventArgs e)
        {
            // Refreshed on every save so the RCR file-type filter below sees the current supported
            // products.
            ObjDataFilter = new DataFilter();
            filetypelist = ObjDataFilter.GetGBSMProductListSupported().ToList();

            // Cleared first so a name left by an earlier save is never reused when this save
            // chooses none.
            lfilename = string.Empty;

            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
                    // Always the frame above the selected node, whichever item was clicked.
                    // ValidateConfiguredData reads its pages, so a selection outside any meter
                    // yields null and fails inside the try.
                    PanelMeterFrame panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);

                    // Only the Save item continues. A call from SaveAllConfig passes this same
                    // item and so takes the same path.
                    if (toolStripMenuItem == _saveBatchFileTsmi)
                    {
                        // One key selects the global data that validation fills and that the
                        // chosen save method packs. The key must already be in GlobalDataDic, or
                        // the indexer below throws.
                        string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);

                        // Validation writes every page into the global data and sets
                        // GlobalDataInfo.blnSetDefaultConfig, which picks the save method further
                        // down. If it fails, the handler ends with no message from this method.
                        if (ValidateConfiguredData(panelMeterFrame, key))
                        {
                            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];

                            // Under FPAT launch no dialog is shown. If no CLEM file name was
                            // given, lfilename stays empty and the whole save is skipped without a
                            // message.
                            if (SetArguments.FISPATLaunchCorrectly)
                            {
                                if (!string.IsNullOrEmpty(SetArguments.FPATClemFileName))
                                {
                                    lfilename = SetArguments.FPATSaveTariffFileName;
                                }
                            }
                            else
                            {
                                SaveFileDialog dialog = new SaveFileDialog();
                                // Uses characters 2 and 3 of the CLEM variable-file extension as
                                // the tariff extension suffix, so that extension must be at least
                                // 4 characters long.
                                dialog.Filter = "Tariff files (*.J" + globalData.clemvarfileextension.Substring(2, 2) + ")|*.j" + globalData.clemvarfileextension.Substring(2, 2);
                                // Cancelling the dialog leaves the handler at once, before
                                // anything is written or printed.
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    lfilename = dialog.FileName;
                                }
                                else
                                {
                                    return;
                                }
                            }

                            if (!string.IsNullOrEmpty(lfilename))
                            {
                                int retval = 0;

                                // The flag from ValidateConfiguredData chooses the layout. The RCR
                                // questions and the clearing of RCR data happen only in the normal
                                // branch.
                                if (GlobalDataInfo.blnSetDefaultConfig)
                                {
                                    retval = SaveDefaultConfigurationFile(lfilename, key);
                                }
                                else
                                {
                                    // Only this hardware type is asked about merging an RCR
                                    // tariff. The lines read here are written later in the
                                    // CnVRCRBufAddr section, and their presence raises byte 1 of
                                    // the feature bitmask.
                                    if (globalData.HardwareType == HardwareType.ICredit511WithRCR)
                                    {
                                        // Builds an open-file filter from the product's
                                        // comma-separated file types, keeping those containing
                                        // "42" or "4E". First throws if the product is not in the
                                        // supported list.
                                        string filetype = filetypelist.First(p => p.ProductName == globalData.selectedproductname).FileType;
                                        string filter = "";
                                        // Each comma-separated entry is tested. For example, file
                                        // types "42,4E,51" give "Tariff File (*.J42)|*.j42|Tariff
                                        // File (*.J4E)|*.j4E|" before the trailing bar is cut off,
                                        // and 51 is left out.
                                        for (int i = 0; i < filetype.Split(',').Count(); i++)
                                        {
                                            if (filetype.Split(',')[i].Contains("42") || filetype.Split(',')[i].Contains("4E"))
                                            {
                                                filter = filter + "Tariff File (*.J" + filetype.Split(',')[i].ToString() + ")|*.j" + filetype.Split(',')[i].ToString() + "|";
                                            }
                                        }

                                        // Drops the trailing "|". At least one file type must
                                        // match, or Substring is given -1 and throws. That
                                        // exception is caught below.
                                        filter = filter.Substring(0, filter.Length - 1);

                                        // A configuration that was not loaded from a file is asked
                                        // once. Declining, or cancelling the open dialog, leaves
                                        // RCRFileList as it was, and the save still goes ahead.
                                        if (!globalData.IsOperationTypeLoad)
                                        {
                                            if (MessageBox.Show("Do you want to merge RCR tariff", "Inquiry", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                OpenFileDialog openfileDialog = new OpenFileDialog();
                                                openfileDialog.Filter = filter;

                                                if (openfileDialog.ShowDialog() == DialogResult.OK)
                                                {
                                                    string filepath = openfileDialog.FileName;
                                                    // Every line of the chosen file is kept. Non-data
                                                    // lines are dropped only when the file is written,
                                                    // by the digit test in SaveConfigurationFile.
                                                    globalData.RCRFileList = File.ReadAllLines(filepath).ToList();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A loaded configuration that already holds RCR lines
                                            // can keep them, or drop them and optionally merge a
                                            // new file.
                                            if (globalData.RCRFileList != null && globalData.RCRFileList.Count > 0)
                                            {
                                                // Answering Yes keeps the loaded RCR lines
                                                // unchanged. Answering No clears them before the
                                                // offer of a new file, so declining both questions
                                                // saves no RCR data.
                                                if (MessageBox.Show("Loaded tariff includes RCR tariff, Do you want to merge same RCR tariff", "Inquiry", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                {
                                                    globalData.RCRFileList.Clear();

                                                    if (MessageBox.Show("Do you want to merge new RCR tariff", "Inquiry", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                    {
                                                        OpenFileDialog openfileDialog = new OpenFileDialog();
                                                        openfileDialog.Filter = filter;

                                                        if (openfileDialog.ShowDialog() == DialogResult.OK)
                                                        {
                                                            string filepath = openfileDialog.FileName;
                                                            globalData.RCRFileList = File.ReadAllLines(filepath).ToList();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A loaded configuration without RCR lines is asked
                                                // the same question as a new one.
                                                if (MessageBox.Show("Do you want to merge RCR tariff", "Inquiry", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                {
                                                    OpenFileDialog openfileDialog = new OpenFileDialog();
                                                    openfileDialog.Filter = filter;

                                                    if (openfileDialog.ShowDialog() == DialogResult.OK)
                                                    {
                                                        string filepath = openfileDialog.FileName;
                                                        globalData.RCRFileList = File.ReadAllLines(filepath).ToList();
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // RCR data is never saved for hardware without RCR.
                                    if (globalData.HardwareType == HardwareType.ICredit511WithoutRCR)
                                    {
                                        globalData.RCRFileList = null;
                                    }

                                    // Runs only for a non-default configuration. A return of 0 is
                                    // treated as success by the check below.
                                    retval = SaveConfigurationFile(lfilename, key);
                                }

                                // The CRC step, the PDF and the success message all depend on this
                                // result. Any other value only shows the reconfigure message.
                                if (retval == 0)
                                {
                                    // The CRC is appended only after a successful save. The PDF is
                                    // then produced by passing on the Save item as sender, which
                                    // makes PrintClick_Click write the PDF beside the tariff file.
                                    CommonLibrary.AppendCRCToFile(lfilename);

                                    // The PDF is made after the CRC is appended, and
                                    // PrintClick_Click validates the pages again before it writes
                                    // the PDF.
                                    PrintClick_Click(sender, e);

                                    // The success message appears even if PDF generation failed,
                                    // because the save path in PrintClick_Click reports no PDF
                                    // errors.
                                    MessageBox.Show("File saved successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    if (SetArguments.FISPATLaunchCorrectly)
                                    {
                                        // Under FPAT launch, the process ends after a successful
                                        // save with exit code -1.
                                        Environment.Exit(-1);
                                    }
                                }
                                else
                                {
                                    // Any non-zero code lands here, including the unexpected-error
                                    // code from a caught exception in the save method. The tariff
                                    // text file may already be on disk if the failure came after
                                    // it was written.
                                    MessageBox.Show("Tariff file not saved,Reconfigure", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers exceptions thrown outside the save methods: a missing dictionary key, a
                // short CLEM extension, a product absent from the supported list, a filter with no
                // matching type or a failed file read. The message is shown and logged, and the
                // save is abandoned.
                MessageBox.Show(ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Logger.Log("MainFrame", "menuTsmi_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Builds the tariff memory image from the edited configuration. Each section is packed
        /// into a shared 8 KB scratch buffer and copied out at its packed length. Sections are
        /// written as ";(Name)" headers followed by address/data lines. The same data is mirrored
        /// into an XML document held in memory. Returns the success code, or the unexpected-error
        /// code if anything throws. Exceptions are logged, not rethrown.
        /// </summary>
        public int SaveConfigurationFile(string AFileName, string key)
        {
            // Starts as success. Only the catch at the end changes it.
            int retval = (int)ErrorConstants.CONFIGRATION_SUCCESS;

            // A new writer pair for each call, so the XML built here belongs to this save alone.
            stringwriter = new StringWriter();
            xmlTextWriter = new XmlTextWriter(stringwriter);

            ObjDataFilter = new DataFilter();
            // This lookup sits outside the try, so a missing key throws to the caller instead of
            // returning the error code.
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
            try
            {
                // The scratch buffer is reused for every section, so each result must be copied
                // out before the next Pack call overwrites it.
                byte[] tempbuffer = new byte[1024 * 8];
                // Tracks how far PackSection has written. It is set back to 0 after each section
                // is copied out, so the next section starts at offset 0.
                int tempbufferposition = 0;

                // Zero-length by default, so for Premier211 the PayG and special-day sections are
                // empty and are never written (see line 732).
                byte[] PayGBuffer = new byte[tempbufferposition];
                byte[] FCSepcialDayBuffer = new byte[tempbufferposition];

                // Premier211 has neither a prepayment nor a special-day section, so both packs are
                // skipped and the two buffers keep zero length.
                if (globalData.HardwareType != HardwareType.Premier211)
                {
                    // PackSection advances tempbufferposition by the packed size, so afterwards it
                    // equals the section length. For example, a 40-byte section leaves it at 40,
                    // and PayGBuffer gets exactly those 40 bytes.
                    globalData.MeterConfig.PrepaymentSection.PackSection(tempbuffer, ref tempbufferposition);
                    PayGBuffer = new byte[tempbufferposition];
                    Buffer.BlockCopy(tempbuffer, 0, PayGBuffer, 0, tempbufferposition);
                    tempbufferposition = 0;

                    globalData.MeterConfig.FcDaySection.PackSection(tempbuffer, ref tempbufferposition);
                    FCSepcialDayBuffer = new byte[tempbufferposition];
                    Buffer.BlockCopy(tempbuffer, 0, FCSepcialDayBuffer, 0, tempbufferposition);
                    tempbufferposition = 0;
                }

                // The CO2 pack starts at position 0: the position was reset after the special-day
                // copy, or it never moved for Premier211. Its final position becomes the buffer
                // length.
                globalData.DefCO2Config.PackSection(tempbuffer, ref tempbufferposition);
                byte[] DefaultCo2Buf = new byte[tempbufferposition];
                Buffer.BlockCopy(tempbuffer, 0, DefaultCo2Buf, 0, tempbufferposition);

                // The prepayment and special-day sections were already packed above. They are
                // nulled here only so the main standard-config pack below leaves them out. Moving
                // this before the packing would lose their data.
                if (globalData.MeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Credit)
                {
                    globalData.MeterConfig.PrepaymentSection = null;
                    globalData.MeterConfig.FcDaySection = null;
                }

                // PackRequest output starts with a 5-byte header that is not part of the memory
                // image. For example, len 205 becomes a 200-byte WholeBuffer copied from offset 5.
                int len = PerformTask.PackRequest(tempbuffer, 0, globalData.IssuerId, ZbTaskType.MeterConfiguration, globalData.MeterConfig);
                byte[] WholeBuffer = new byte[len - 5];
                Buffer.BlockCopy(tempbuffer, 5, WholeBuffer, 0, len - 5);

                // PackWithDiagnostic returns a length with no header to strip.
                // WriteProfileFileSection later splits the result into standard and diagnostic
                // records.
                len = PProfileConfiguration.PackWithDiagnostic(tempbuffer, 0, globalData.PPConfig);
                byte[] ppbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, ppbuffer, 0, len);

                // The DST request is packed the same way and loses its 5-byte header.
                len = PerformTask.PackRequest(tempbuffer, 0, globalData.IssuerId, ZbTaskType.DSTConfiguration, globalData.DSTConfig);
                byte[] DSTbuffer = new byte[len - 5];
                Buffer.BlockCopy(tempbuffer, 5, DSTbuffer, 0, len - 5);

                // Each Pack call that returns a length writes from offset 0, so it overwrites the
                // previous section in the scratch buffer. Each copy must be taken before the next
                // call.
                len = TimeSyncConfiguration.Pack(tempbuffer, 0, globalData.TimeSyncConfig);
                byte[] TimeSyncArrbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, TimeSyncArrbuffer, 0, len);

                // A one-byte placeholder that is resized and filled only when the variable file
                // defines the tag. It is written out under the same condition, so the placeholder
                // byte itself is never saved.
                byte[] TimeSyncLogThbuffer = new byte[1];

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaTmSyncEvtThd.ToString()))
                {
                    len = TimeSyncLogThresholdConfiguration.Pack(tempbuffer, 0, globalData.TimeSyncLogThConfig);
                    Array.Resize(ref TimeSyncLogThbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, TimeSyncLogThbuffer, 0, len);
                }

                // Always packed and always given a CnVTimeZone header below.
                len = TimeZoneConfiguration.Pack(tempbuffer, 0, globalData.TimeZoneConfig);
                byte[] TimeZonebuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, TimeZonebuffer, 0, len);

                // Filled only when a demand-limit object exists and the tag is defined. It is
                // written only under those conditions and a Standard product, so the one-byte
                // placeholder is never written.
                byte[] DmLmtCfgbuffer = new byte[1];

                if (globalData.DemandLimitConfig != null && globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString()))
                {
                    len = DemandLimitConfiguration.Pack(tempbuffer, 0, globalData.DemandLimitConfig);
                    Array.Resize(ref DmLmtCfgbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, DmLmtCfgbuffer, 0, len);
                }

                // Resized and filled only when the Metro LED tag is defined, which is the same
                // test that later writes the CnVaMetroLEDCfg section.
                byte[] MtrLedCfgbuffer = new byte[1];

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString()))
                {
                    len = MetroLedConfiguration.Pack(tempbuffer, 0, globalData.MetroLEDConfig);
                    Array.Resize(ref MtrLedCfgbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, MtrLedCfgbuffer, 0, len);
                }

                // Filled under the same CnVaMeterTime check that later writes the section, so the
                // placeholder byte is never written.
                byte[] TimeCtrlParamconfigbuffer = new byte[1];

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMeterTime.ToString()))
                {
                    len = TimeControlParamConfiguration.Pack(tempbuffer, 0, globalData.TimeCtrlParamconfig);
                    Array.Resize(ref TimeCtrlParamconfigbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, TimeCtrlParamconfigbuffer, 0, len);
                }

                byte[] CnVCcyExpbuffer = new byte[1];

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVCcyExp.ToString()))
                {
                    // The currency exponent is a single byte written at scratch offset 0.
                    len = 1;
                    Array.Resize(ref CnVCcyExpbuffer, len);
                    int pos = 0;
                    // WriteUInt8 writes one byte at offset 0 and moves pos to 1, which matches
                    // len, so exactly that byte is copied out.
                    BufferUtils.WriteUInt8(tempbuffer, ref pos, globalData.CurrencyExponent);
                    Buffer.BlockCopy(tempbuffer, 0, CnVCcyExpbuffer, 0, len);
                }

                // Always packed. Its ";(CnVCcyChar)" header is always added, though
                // WriteFileSection writes data only when that tag is in the dictionary.
                len = CurrencyConfiguration.Pack(tempbuffer, 0, globalData.CurrConfig);
                byte[] CurrConfigbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, CurrConfigbuffer, 0, len);

                // Events configuration, always packed and written as CnVLogMask.
                len = EvtConfigurationMultiElement.Pack(tempbuffer, 0, globalData.EventsConfig);
                byte[] EventsConfigbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, EventsConfigbuffer, 0, len);

                // Empty by default. Each buffer is filled under exactly the hardware conditions
                // that later write it.
                byte[] boostcountbuffer = new byte[0];
                byte[] boostdurationbuffer = new byte[0];
                byte[] diversitybuffer = new byte[0];

                // Boost buffers stay empty for ICredit511WithoutRCR and Premier211. These are the
                // same hardware types for which the CnVSwMisc section is skipped at line 701.
                if (globalData.HardwareType != HardwareType.ICredit511WithoutRCR && globalData.HardwareType != HardwareType.Premier211)
                {
                    // Count, duration and diversity all use the same Pack call from offset 0, so
                    // each result must be copied out before the next call.
                    len = BoostConfigurationnSwitchStatusAtPDD.Pack(tempbuffer, 0, globalData.BoostConfignSwitchStatusatPDD.boostcount);
                    Array.Resize(ref boostcountbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, boostcountbuffer, 0, len);

                    len = BoostConfigurationnSwitchStatusAtPDD.Pack(tempbuffer, 0, globalData.BoostConfignSwitchStatusatPDD.boostduration);
                    Array.Resize(ref boostdurationbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, boostdurationbuffer, 0, len);

                    // Only Sprint215WithAux carries the diversity period.
                    if (globalData.HardwareType == HardwareType.Sprint215WithAux)
                    {
                        len = BoostConfigurationnSwitchStatusAtPDD.Pack(tempbuffer, 0, globalData.BoostConfignSwitchStatusatPDD.diversityperiod);
                        Array.Resize(ref diversitybuffer, len);
                        Buffer.BlockCopy(tempbuffer, 0, diversitybuffer, 0, len);
                    }
                }

                // The 4-byte allocation is replaced by the array that featureConfigBitmask.Pack
                // returns, so the final length is whatever Pack produces.
                byte[] featurecfgbitmask = new byte[4];
                featurecfgbitmask = BoostConfigurationnSwitchStatusAtPDD.featureConfigBitmask.Pack(globalData.BoostConfignSwitchStatusatPDD.featurecfgbitmask);

                // When RCR tariff lines will be merged, byte 1 of the feature bitmask is raised by
                // one before the mask is written. The bitmask must be packed first, as it is just
                // above.
                if (globalData.RCRFileList != null && globalData.RCRFileList.Count > 0)
                {
                    featurecfgbitmask[1] += 1;
                }

                len = SetPasswordConfiguration.Pack(tempbuffer, 0, globalData.PasswordConfig);
                // The password block is always passwordLength bytes. Shorter packed data is
                // zero-padded at the end; longer packed data makes BlockCopy throw.
                byte[] setpasswordbuffer = new byte[globalData.passwordLength];
                Buffer.BlockCopy(tempbuffer, 0, setpasswordbuffer, 0, len);

                // Display resolution settings, always packed and written as CnVadsDispRes.
                len = DisplayResolutionConfiguration.Pack(tempbuffer, 0, globalData.DispResConfig);
                byte[] configdisplayResbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, configdisplayResbuffer, 0, len);


                // The default configuration is stored without prepayment and special-day sections.
                // For gas products only, its gas section is refreshed from
                // SetDefaultConfigurationValues.
                globalData.DefaultMeterConfig.PrepaymentSection = null;
                globalData.DefaultMeterConfig.FcDaySection = null;

                if (globalData.selectedproducttype != (int)ProductType.GAS)
                {
                    globalData.DefaultMeterConfig.GasMeterSection = null;
                }
                else
                {
                    // MeterConfigDefaults refreshes the static default values. Only the gas
                    // section is taken from them into DefaultMeterConfig.
                    SetDefaultConfigurationValues.MeterConfigDefaults();
                    globalData.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
                }

                // A separate 5 KB buffer, so this pack leaves tempbuffer alone. The packed default
                // configuration, header included, must fit in 5120 bytes.
                int defaultconfigstringlength = 1024 * 5;
                byte[] defaultconfigstring = new byte[defaultconfigstringlength];
                // The default configuration is packed with issuer 0 into its own 5 KB buffer, and
                // its 5-byte header is removed the same way as at line 368.
                int defaultconfiglength = PerformTask.PackRequest(defaultconfigstring, 0, 0, ZbTaskType.MeterConfiguration, globalData.DefaultMeterConfig);
                byte[] configwithoutheaderlen = new byte[defaultconfiglength - 5];
                Array.Copy(defaultconfigstring, 5, configwithoutheaderlen, 0, defaultconfiglength - 5);
                byte[] DefaultConfigBuf = configwithoutheaderlen;

                // Collects every output line in order. Nothing is written to disk until
                // File.WriteAllLines near the end, so an exception before that leaves no tariff
                // file behind.
                List<string> configBlockValues = new List<string>();

                // The writer targets stringwriter, not a file. The XML reaches disk only after the
                // text file has been written.
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Configuration");

                #region Insert CLEM filename
                // The first two lines of the file are the CLEM name comment and the hash
                // information, ahead of every section.
                configBlockValues.Add(";Cleminfo:" + globalData.selectedproductclem);

                configBlockValues.Add(globalData.HashInformation);

                xmlTextWriter.WriteStartElement("Productinformation");
                xmlTextWriter.WriteAttributeString("productinfo", globalData.selectedproductname);
                xmlTextWriter.WriteAttributeString("cleminfo", globalData.selectedproductclem);
                xmlTextWriter.WriteEndElement();

                //HashInformation
                xmlTextWriter.WriteStartElement("HashInformation");
                xmlTextWriter.WriteAttributeString("Hashinfo", globalData.HashInformation);
                xmlTextWriter.WriteEndElement();

                #endregion

                #region CnVBufAddr
                // Holds each section address as 4 big-endian bytes. Only bytes 1 to 3 are printed,
                // so addresses above 0xFFFFFF lose their top byte in both outputs.
                byte[] addressBit = new byte[4];

                configBlockValues.Add(";(CnVBufAddr)");
                // At each section the caller adds only the ";(Name)" header, and the helper writes
                // the XML element and the data lines. The header is added even when the tag is
                // missing from the dictionary, which leaves an empty section in the text file.
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVBufAddr.ToString(), WholeBuffer, xmlTextWriter, globalData));
                #endregion

                #region CnvlsBuf
                configBlockValues.Add(";(CnVlsBuf)");
                // Standard and diagnostic profile records share this call. The diagnostic block
                // adds its own ";(CnVqpBuf)" header inside this section.
                configBlockValues.AddRange(WriteProfileFileSection(StandardMeterTariffCOnfigVariableNames.CnVlsBuf.ToString(), ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVqpBuf.ToString(), ppbuffer, xmlTextWriter, globalData));
                #endregion

                #region CnVDSTDates
                // The first DST byte goes alone to CnVDSTDates. The remaining bytes go to
                // CnVDSTBuf starting at offset 1. For NONEURO currency, "00" is written in place
                // of the DST date byte.
                int address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[StandardMeterTariffCOnfigVariableNames.CnVDSTDates.ToString()]), 0);
                BufferUtils.WriteInt32_BE(addressBit, 0, address);
                // Reset so that ReadArray below takes byte 0 of DSTbuffer and leaves the position
                // at 1.
                tempbufferposition = 0;

                configBlockValues.Add(";(CnVDSTDates)");

                // CCode and CurrencyRegion are different enum types, so both are cast to int
                // before they are compared.
                if ((int)globalData.CurrConfig.CCode == (int)CurrencyRegion.NONEURO)
                {
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), "00"));
                }
                else
                {
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(DSTbuffer, ref tempbufferposition, 1))));
                }
                #endregion

                #region CnVDSTMonth
                // The same address variable now holds the CnVDSTBuf base. The loop below advances
                // it by 32 per line.
                address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[StandardMeterTariffCOnfigVariableNames.CnVDSTBuf.ToString()]), 0);
                BufferUtils.WriteInt32_BE(addressBit, 0, address);

                // The XML carries the whole DST buffer under CnVDSTBuf, including the first byte
                // that the text file writes under CnVDSTDates.
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", StandardMeterTariffCOnfigVariableNames.CnVDSTBuf.ToString());
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));

                if ((int)globalData.CurrConfig.CCode == (int)CurrencyRegion.NONEURO)
                {
                    xmlTextWriter.WriteAttributeString("Data", "00");
                }
                else
                {
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(DSTbuffer));
                }


                xmlTextWriter.WriteEndElement();



                // For NONEURO currency, the text file gets no CnVDSTBuf section at all.
                if ((int)globalData.CurrConfig.CCode != (int)CurrencyRegion.NONEURO)
                {
                    // Starts at 1 because byte 0 was already written as CnVDSTDates. The lines are
                    // still addressed from the CnVDSTBuf base.
                    tempbufferposition = 1;
                    configBlockValues.Add(";(CnVDSTBuf)");
                    // Lines hold at most 32 bytes. For example, a 45-byte DSTbuffer starting at
                    // position 1 gives a 32-byte line at the base and a 12-byte line at base + 32.
                    while (tempbufferposition < DSTbuffer.Length)
                    {
                        // Rewritten on each pass because address moves by 32 after every line.
                        BufferUtils.WriteInt32_BE(addressBit, 0, address);

                        int remaininglength = DSTbuffer.Length - tempbufferposition;
                        configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(DSTbuffer, ref tempbufferposition, remaininglength > 32 ? 32 : remaininglength))));
                        address += 32;
                    }
                }
                #endregion

                #region CnVTimSynArr
                // Always written, when its tag exists, from the time sync array packed earlier.
                configBlockValues.Add(";(CnVTimSynArr)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVTimSynArr.ToString(), TimeSyncArrbuffer, xmlTextWriter, globalData));
                #endregion

                #region #CnVaTmSyncEvtThd

                // The same tag check as the pack step, so TimeSyncLogThbuffer always holds packed
                // data when it is written.
                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaTmSyncEvtThd.ToString()))
                {
                    configBlockValues.Add(";(CnVaTmSyncEvtThd)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaTmSyncEvtThd.ToString(), TimeSyncLogThbuffer, xmlTextWriter, globalData));
                }

                #endregion

                #region CnVTimeZone

                // Always given a header, whether or not the tag is in the dictionary.
                configBlockValues.Add(";(CnVTimeZone)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVTimeZone.ToString(), TimeZonebuffer, xmlTextWriter, globalData));

                #endregion

                #region CnVaDmLmtCfg

                // Demand limits are saved only for electricity products, even when the tag exists.
                if (globalData.DemandLimitConfig != null && globalData.selectedproducttype == (int)ProductType.Standard)
                {
                    if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString()))
                    {
                        configBlockValues.Add(";(CnVaDmLmtCfg)");
                        configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString(), DmLmtCfgbuffer, xmlTextWriter, globalData));
                    }
                }

                #endregion

                #region CnVaMeterTime

                // WriteFileSection checks its own tag again, so the lines appear only if the
                // ProductDiagnostics name is also a dictionary key.
                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMeterTime.ToString()))
                {
                    configBlockValues.Add(";(CnVaMeterTime)");
                    configBlockValues.AddRange(WriteFileSection(ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVaMeterTime.ToString(), TimeCtrlParamconfigbuffer, xmlTextWriter, globalData));
                }

                #endregion

                #region CnVCcyExp

                // The single currency-exponent byte, written only when its tag is defined.
                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVCcyExp.ToString()))
                {
                    configBlockValues.Add(";(CnVCcyExp)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVCcyExp.ToString(), CnVCcyExpbuffer, xmlTextWriter, globalData));
                }

                #endregion

                #region CnVCcyChar

                // Currency characters from CurrConfigbuffer.
                configBlockValues.Add(";(CnVCcyChar)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVCcyChar.ToString(), CurrConfigbuffer, xmlTextWriter, globalData));

                #endregion

                #region CnVLogMask

                // Event log mask from EventsConfigbuffer.
                configBlockValues.Add(";(CnVLogMask)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVLogMask.ToString(), EventsConfigbuffer, xmlTextWriter, globalData));

                #endregion

                #region CnVLimits

                // Limits and persistence times apply only to Standard products. Other product
                // types skip this whole block.
                if (globalData.selectedproducttype == (int)ProductType.Standard)
                {
                    configBlockValues.Add(";(CnVLimits)");
                    // WriteFileSection_Limits reads the CnVLimits key with the indexer, so that
                    // key must exist for Standard products, or the catch returns the error code.
                    configBlockValues.AddRange(WriteFileSection_Limits(ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVLimits.ToString(), xmlTextWriter, globalData));
                    // The reconnect threshold and the safety active and persistence times are
                    // skipped for Premier211 and Sprint215WithAux.
                    if (globalData.HardwareType != HardwareType.Premier211 && globalData.HardwareType != HardwareType.Sprint215WithAux)
                    {
                        if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaSftyLmtThd1.ToString()))
                        {
                            configBlockValues.Add(";(CnVaSftyLmtThd1)");
                            byte[] reconnect = new byte[4];
                            // The value is written into a fixed 4-byte buffer.
                            BufferUtils.WriteUInt32(reconnect, 0, globalData.LimitsConfig.reconnectloadlimit);
                            configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaSftyLmtThd1.ToString(), reconnect, xmlTextWriter, globalData));
                        }
                    }

                    configBlockValues.Add(";(CnVPTime)");
                    // WriteFileSection_PTime also reads its key with the indexer, so CnVPTime must
                    // be defined for Standard products.
                    configBlockValues.AddRange(WriteFileSection_PTime(ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVPTime.ToString(), xmlTextWriter, globalData));

                    // The same hardware exclusion as the reconnect threshold. Each time is written
                    // as a 32-bit value in its own 4-byte buffer.
                    if (globalData.HardwareType != HardwareType.Premier211 && globalData.HardwareType != HardwareType.Sprint215WithAux)
                    {
                        if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaSftyLmtATm.ToString()))
                        {
                            configBlockValues.Add(";(CnVaSftyLmtATm)");
                            byte[] ActiveTime = new byte[4];
                            BufferUtils.WriteUInt32(ActiveTime, 0, globalData.PTimeConfig.activetime);
                            configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaSftyLmtATm.ToString(), ActiveTime, xmlTextWriter, globalData));
                        }

                        if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaSftyLmtPTm1.ToString()))
                        {
                            configBlockValues.Add(";(CnVaSftyLmtPTm1)");
                            byte[] PersistTime = new byte[4];
                            BufferUtils.WriteUInt32(PersistTime, 0, globalData.PTimeConfig.persistencetime);
                            configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaSftyLmtPTm1.ToString(), PersistTime, xmlTextWriter, globalData));
                        }
                    }
                }

                #endregion

                // The header and the boost fields go together, and only for hardware that packed
                // those buffers. Diversity is added only for Sprint215WithAux.
                if (globalData.HardwareType != HardwareType.ICredit511WithoutRCR && globalData.HardwareType != HardwareType.Premier211)
                {
                    configBlockValues.Add(";(CnVSwMisc)");
                    // Each call places its field at the CnVSwMisc base plus 4 times that field's
                    // own index, so the three fields share one header.
                    configBlockValues.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSw2BstCnt", boostcountbuffer, xmlTextWriter, globalData));
                    configBlockValues.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSw2BstDur", boostdurationbuffer, xmlTextWriter, globalData));

                    if (globalData.HardwareType == HardwareType.Sprint215WithAux)
                    {
                        configBlockValues.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSDVLmt", diversitybuffer, xmlTextWriter, globalData));
                    }
                }

                // The feature bitmask, including any RCR increment applied above.
                configBlockValues.Add(";(CnVSoCfgBits)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVSoCfgBits.ToString(), featurecfgbitmask, xmlTextWriter, globalData));

                configBlockValues.Add(";(CnVaPassWd)");
                // passwordLength is used both as the size of setpasswordbuffer and as the address
                // offset inside CnVaPassWd.
                configBlockValues.AddRange(WriteFileSection_SetPasswordConfig(StandardMeterTariffCOnfigVariableNames.CnVaPassWd.ToString(), globalData.passwordLength, setpasswordbuffer, xmlTextWriter, globalData));

                configBlockValues.Add(";(CnVadsDispRes)");
                // Display resolution from configdisplayResbuffer.
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVadsDispRes.ToString(), configdisplayResbuffer, xmlTextWriter, globalData));

                #region CnVaMetroLEDCfg

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString()))
                {
                    configBlockValues.Add(";(CnVaMetroLEDCfg)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString(), MtrLedCfgbuffer, xmlTextWriter, globalData));
                }

                #endregion

                // Premier211 writes neither section. For Credit meters the buffers were packed
                // before the sections were nulled, so their bytes are still written here.
                if (globalData.HardwareType != HardwareType.Premier211)
                {
                    configBlockValues.Add(";(CnVPayGSec)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVPayGSec.ToString(), PayGBuffer, xmlTextWriter, globalData));

                    configBlockValues.Add(";(CnVFCSpclDtSec)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVFCSpclDtSec.ToString(), FCSepcialDayBuffer, xmlTextWriter, globalData));
                }

                configBlockValues.Add(";(CnVDfltCfgBuf)");
                // The default configuration from the separate header-stripped pack, written as one
                // block.
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVDfltCfgBuf.ToString(), DefaultConfigBuf, xmlTextWriter, globalData));

                configBlockValues.Add(";(CnVDfltCo2)");
                // The CO2 defaults packed at the start of the method.
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVDfltCo2.ToString(), DefaultCo2Buf, xmlTextWriter, globalData));

                #region CnVInitAddr

                configBlockValues.Add(";(CnVInitAddr)");
                address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVInitAddr.ToString()]), 0);
                // A fixed value written at the CnVInitAddr address. Its key must be in the
                // dictionary, as must the CnVCLEMName and CnVBufState keys below, or the indexer
                // throws.
                string CnVInitAddr = "11335577";
                BufferUtils.WriteInt32_BE(addressBit, 0, address);
                // Only the low three address bytes are printed, followed by the fixed value
                // exactly as given.
                configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), CnVInitAddr));

                #endregion

                #region CnVCLEMName

                configBlockValues.Add(";(CnVCLEMName)");
                address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVCLEMName.ToString()]), 0);
                string CnVCLEMName = "FFFFFFFFFFFFFFFFFFFFFFFF";
                BufferUtils.WriteInt32_BE(addressBit, 0, address);

                // Same layout: the low three address bytes, then the fixed string.
                configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), CnVCLEMName));

                #endregion

                #region CnVRCRBufAddr

                // RCR lines are copied through only when they start with a digit after trimming.
                // The address is the text from character 2 up to the first space, and the data is
                // everything after that space. For example, "00012340 AABB" gives address "012340"
                // and data "AABB". The text file line is the untrimmed line with its first two
                // characters removed.
                if (globalData.RCRFileList != null && globalData.RCRFileList.Count > 0)
                {
                    configBlockValues.Add(";(CnVRCRBufAddr)");

                    foreach (var RCRFileData in globalData.RCRFileList)
                    {
                        // The trimmed text is used only for the digit test and the address and
                        // data split. The text-file line is built from the untrimmed line.
                        string RCRdata = RCRFileData.Trim();

                        if (RCRdata.Length > 0 && Char.IsDigit(RCRdata[0]))
                        {
                            // A data line with no space gives -1. Substring then throws, and the
                            // catch returns the error code. A space in position 0 or 1 also makes
                            // the length negative.
                            int rcrsplit = RCRdata.IndexOf(" ");

                            string RCRaddress = RCRdata.Substring(2, rcrsplit - 2);

                            xmlTextWriter.WriteStartElement("Config");
                            xmlTextWriter.WriteAttributeString("TagName", "CnVRCRBufAddr_" + RCRaddress);
                            xmlTextWriter.WriteAttributeString("Address", RCRaddress);
                            xmlTextWriter.WriteAttributeString("Data", RCRdata.Substring((rcrsplit + 1), RCRdata.Length - rcrsplit - 1));
                            xmlTextWriter.WriteEndElement();

                            // Leading spaces are not trimmed here, so they would change which
                            // characters are dropped. For "00012340 AABB" the line written is
                            // "012340 AABB".
                            configBlockValues.Add(RCRFileData.Substring(2, RCRFileData.Length - 2));
                        }
                    }
                }

                #endregion

                #region CnVBufState

                // Written after any RCR lines and before the display list.
                configBlockValues.Add(";(CnVBufState)");
                address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVBufState.ToString()]), 0);
                string CnVBufState = "04";

                BufferUtils.WriteInt32_BE(addressBit, 0, address);
                configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), CnVBufState));

                #endregion

                // Sprint215WithAux has no display list.
                if (globalData.HardwareType != HardwareType.Sprint215WithAux)
                {
                    // A 5 KB buffer of its own, so the display list must pack into 5120 bytes.
                    // tempbuffer is left as it was.
                    byte[] DiplayCodebuffer = new byte[1024 * 5];
                    len = ConfigDisplaySettings.DiplayCodePack(DiplayCodebuffer, 0, globalData.ConfigDisplay);
                    byte[] ConfigDisplaybuffer = new byte[len];
                    Buffer.BlockCopy(DiplayCodebuffer, 0, ConfigDisplaybuffer, 0, len);

                    #region CnvDispList

                    configBlockValues.Add(";(CnVDispList)");
                    // Uses the ProductDiagnostics tag name, so the list is written only when that
                    // key is defined.
                    configBlockValues.AddRange(WriteFileSection(ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVDispList.ToString(), ConfigDisplaybuffer, xmlTextWriter, globalData));

                    #endregion
                }

                // The text file is written before the XML. If the XML step throws, the tariff file
                // is left on disk and the error code is still returned.
                File.WriteAllLines(AFileName, configBlockValues.ToArray());

                // Closes Configuration. Every Config element written by the helpers sits between
                // this and the start element.
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();

                XmlDocument docxml = new XmlDocument();
                // Parsing the string back into an XmlDocument means malformed XML throws here,
                // after the text file already exists.
                docxml.LoadXml(stringwriter.ToString());
                // The XML copy sits next to the tariff file, with ".xml" appended to the full
                // name.
                docxml.Save(AFileName + ".xml");

            }
            catch (Exception ex)
            {
                // Only the message is logged. The caller receives the error code and shows its own
                // message.
                Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + ex.Message);
                retval = (int)ErrorConstants.UNEXPECTED_ERROR_OCCURED;
            }
            // Either the success code or the unexpected-error code. No other value is returned.
            return retval;
        }

        /// <summary>
        /// Same layout as SaveConfigurationFile, but built from DefaultMeterConfig with issuer 0 in
        /// the main pack. It adds an IsDefaultConfig element to the XML and never merges RCR lines
        /// or sets the RCR bitmask increment. The section order must stay the same as in
        /// SaveConfigurationFile.
        /// </summary>
        public int SaveDefaultConfigurationFile(string AFileName, string key)
        {
            int retval = (int)ErrorConstants.CONFIGRATION_SUCCESS;

            stringwriter = new StringWriter();
            xmlTextWriter = new XmlTextWriter(stringwriter);

            ObjDataFilter = new DataFilter();
            // As in the normal save, this lookup is outside the try, so a missing key throws to
            // the caller.
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];

            try
            {
                // The gas section is dropped for non-gas products before any packing, so the main
                // pack below already leaves it out.
                if (globalData.selectedproducttype != (int)ProductType.GAS)
                {
                    globalData.DefaultMeterConfig.GasMeterSection = null;
                }

                byte[] tempbuffer = new byte[1024 * 8];
                int tempbufferposition = 0;

                byte[] PayGBuffer = new byte[tempbufferposition];
                byte[] FCSepcialDayBuffer = new byte[tempbufferposition];

                if (globalData.HardwareType != HardwareType.Premier211)
                {
                    // Packed before the STANDARD_METER_MODE check nulls these sections, for the
                    // same reason as in SaveConfigurationFile.
                    globalData.DefaultMeterConfig.PrepaymentSection.PackSection(tempbuffer, ref tempbufferposition);
                    PayGBuffer = new byte[tempbufferposition];
                    Buffer.BlockCopy(tempbuffer, 0, PayGBuffer, 0, tempbufferposition);
                    tempbufferposition = 0;

                    globalData.DefaultMeterConfig.FcDaySection.PackSection(tempbuffer, ref tempbufferposition);
                    FCSepcialDayBuffer = new byte[tempbufferposition];
                    Buffer.BlockCopy(tempbuffer, 0, FCSepcialDayBuffer, 0, tempbufferposition);
                    tempbufferposition = 0;
                }

                // The CO2 pack starts at 0 because the position was reset above, or never moved
                // for Premier211.
                globalData.DefCO2Config.PackSection(tempbuffer, ref tempbufferposition);
                byte[] DefaultCo2Buf = new byte[tempbufferposition];
                Buffer.BlockCopy(tempbuffer, 0, DefaultCo2Buf, 0, tempbufferposition);

                // Tests the default configuration's meter mode, not MeterConfig's.
                if (globalData.DefaultMeterConfig.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Credit)
                {
                    globalData.DefaultMeterConfig.PrepaymentSection = null;
                    globalData.DefaultMeterConfig.FcDaySection = null;
                }

                // Issuer 0 here, unlike the normal save. WholeBuffer still holds the prepayment
                // and special-day sections unless the meter mode is Credit.
                int len = PerformTask.PackRequest(tempbuffer, 0, 0, ZbTaskType.MeterConfiguration, globalData.DefaultMeterConfig);
                byte[] WholeBuffer = new byte[len - 5];
                Buffer.BlockCopy(tempbuffer, 5, WholeBuffer, 0, len - 5);

                len = PProfileConfiguration.PackWithDiagnostic(tempbuffer, 0, globalData.PPConfig);
                byte[] ppbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, ppbuffer, 0, len);

                // The DST pack still uses globalData.IssuerId, as in the normal save.
                len = PerformTask.PackRequest(tempbuffer, 0, globalData.IssuerId, ZbTaskType.DSTConfiguration, globalData.DSTConfig);
                byte[] DSTbuffer = new byte[len - 5];
                Buffer.BlockCopy(tempbuffer, 5, DSTbuffer, 0, len - 5);

                len = TimeSyncConfiguration.Pack(tempbuffer, 0, globalData.TimeSyncConfig);
                byte[] TimeSyncArrbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, TimeSyncArrbuffer, 0, len);

                byte[] TimeSyncLogThbuffer = new byte[1];

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaTmSyncEvtThd.ToString()))
                {
                    len = TimeSyncLogThresholdConfiguration.Pack(tempbuffer, 0, globalData.TimeSyncLogThConfig);
                    Array.Resize(ref TimeSyncLogThbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, TimeSyncLogThbuffer, 0, len);
                }

                len = TimeZoneConfiguration.Pack(tempbuffer, 0, globalData.TimeZoneConfig);
                byte[] TimeZonebuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, TimeZonebuffer, 0, len);

                byte[] DmLmtCfgbuffer = new byte[1];

                if (globalData.DemandLimitConfig != null && globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString()))
                {
                    len = DemandLimitConfiguration.Pack(tempbuffer, 0, globalData.DemandLimitConfig);
                    Array.Resize(ref DmLmtCfgbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, DmLmtCfgbuffer, 0, len);
                }

                byte[] MtrLedCfgbuffer = new byte[1];

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString()))
                {
                    len = MetroLedConfiguration.Pack(tempbuffer, 0, globalData.MetroLEDConfig);
                    Array.Resize(ref MtrLedCfgbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, MtrLedCfgbuffer, 0, len);
                }

                byte[] TimeCtrlParamconfigbuffer = new byte[1];

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMeterTime.ToString()))
                {
                    len = TimeControlParamConfiguration.Pack(tempbuffer, 0, globalData.TimeCtrlParamconfig);
                    Array.Resize(ref TimeCtrlParamconfigbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, TimeCtrlParamconfigbuffer, 0, len);
                }

                byte[] CnVCcyExpbuffer = new byte[1];

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVCcyExp.ToString()))
                {
                    len = 1;
                    Array.Resize(ref CnVCcyExpbuffer, len);
                    int pos = 0;
                    BufferUtils.WriteUInt8(tempbuffer, ref pos, globalData.CurrencyExponent);
                    Buffer.BlockCopy(tempbuffer, 0, CnVCcyExpbuffer, 0, len);
                }

                len = CurrencyConfiguration.Pack(tempbuffer, 0, globalData.CurrConfig);
                byte[] CurrConfigbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, CurrConfigbuffer, 0, len);

                len = EvtConfigurationMultiElement.Pack(tempbuffer, 0, globalData.EventsConfig);
                byte[] EventsConfigbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, EventsConfigbuffer, 0, len);

                byte[] boostcountbuffer = new byte[0];
                byte[] boostdurationbuffer = new byte[0];
                byte[] diversitybuffer = new byte[0];

                if (globalData.HardwareType != HardwareType.ICredit511WithoutRCR && globalData.HardwareType != HardwareType.Premier211)
                {
                    len = BoostConfigurationnSwitchStatusAtPDD.Pack(tempbuffer, 0, globalData.BoostConfignSwitchStatusatPDD.boostcount);
                    Array.Resize(ref boostcountbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, boostcountbuffer, 0, len);

                    len = BoostConfigurationnSwitchStatusAtPDD.Pack(tempbuffer, 0, globalData.BoostConfignSwitchStatusatPDD.boostduration);
                    Array.Resize(ref boostdurationbuffer, len);
                    Buffer.BlockCopy(tempbuffer, 0, boostdurationbuffer, 0, len);

                    if (globalData.HardwareType == HardwareType.Sprint215WithAux)
                    {
                        len = BoostConfigurationnSwitchStatusAtPDD.Pack(tempbuffer, 0, globalData.BoostConfignSwitchStatusatPDD.diversityperiod);
                        Array.Resize(ref diversitybuffer, len);
                        Buffer.BlockCopy(tempbuffer, 0, diversitybuffer, 0, len);
                    }
                }

                byte[] featurecfgbitmask = new byte[4];
                // Written exactly as packed. Unlike the normal save, nothing is added for RCR.
                featurecfgbitmask = BoostConfigurationnSwitchStatusAtPDD.featureConfigBitmask.Pack(globalData.BoostConfignSwitchStatusatPDD.featurecfgbitmask);

                len = SetPasswordConfiguration.Pack(tempbuffer, 0, globalData.PasswordConfig);
                byte[] setpasswordbuffer = new byte[globalData.passwordLength];
                // Zero-padded to passwordLength bytes. Packed data longer than that makes
                // BlockCopy throw.
                Buffer.BlockCopy(tempbuffer, 0, setpasswordbuffer, 0, len);

                len = DisplayResolutionConfiguration.Pack(tempbuffer, 0, globalData.DispResConfig);
                byte[] configdisplayResbuffer = new byte[len];
                Buffer.BlockCopy(tempbuffer, 0, configdisplayResbuffer, 0, len);

                // From here on, DefaultMeterConfig has no prepayment or special-day section in any
                // meter mode. Their bytes were already copied out.
                globalData.DefaultMeterConfig.PrepaymentSection = null;
                globalData.DefaultMeterConfig.FcDaySection = null;

                if (globalData.selectedproducttype != (int)ProductType.GAS)
                {
                    globalData.DefaultMeterConfig.GasMeterSection = null;
                }
                else
                {
                    // For gas products, the default gas section is refreshed from the static
                    // defaults before the second pack.
                    SetDefaultConfigurationValues.MeterConfigDefaults();
                    globalData.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
                }

                int defaultconfigstringlength = 1024 * 5;
                byte[] defaultconfigstring = new byte[defaultconfigstringlength];
                // The second pack of DefaultMeterConfig uses issuer 0 and its own buffer. It
                // differs from WholeBuffer by the always-removed sections and, for gas, the
                // refreshed gas section.
                int defaultconfiglength = PerformTask.PackRequest(defaultconfigstring, 0, 0, ZbTaskType.MeterConfiguration, globalData.DefaultMeterConfig);
                byte[] configwithoutheaderlen = new byte[defaultconfiglength - 5];
                Array.Copy(defaultconfigstring, 5, configwithoutheaderlen, 0, defaultconfiglength - 5);
                byte[] DefaultConfigBuf = configwithoutheaderlen;

                List<string> configBlockValues = new List<string>();

                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Configuration");

                #region insert clem filename

                configBlockValues.Add(";Cleminfo:" + globalData.selectedproductclem);

                configBlockValues.Add(globalData.HashInformation);

                xmlTextWriter.WriteStartElement("Productinformation");
                xmlTextWriter.WriteAttributeString("productinfo", globalData.selectedproductname);
                xmlTextWriter.WriteAttributeString("cleminfo", globalData.selectedproductclem);
                xmlTextWriter.WriteEndElement();


                //HashInformation
                xmlTextWriter.WriteStartElement("HashInformation");
                xmlTextWriter.WriteAttributeString("Hashinfo", globalData.HashInformation);
                xmlTextWriter.WriteEndElement();


                //DefaultConfigValue

                xmlTextWriter.WriteStartElement("IsDefaultConfig");
                // Written from the global flag. It is true whenever this method is called from
                // menuTsmi_Click or PerformUnitTest, since both call it only when the flag is set.
                xmlTextWriter.WriteAttributeString("defaultconfig", GlobalDataInfo.blnSetDefaultConfig.ToString());
                xmlTextWriter.WriteEndElement();

                #endregion

                #region CnVBufAddr
                byte[] addressBit = new byte[4];

                configBlockValues.Add(";(CnVBufAddr)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVBufAddr.ToString(), WholeBuffer, xmlTextWriter, globalData));
                #endregion

                #region CnvlsBuf
                configBlockValues.Add(";(CnVlsBuf)");
                configBlockValues.AddRange(WriteProfileFileSection(StandardMeterTariffCOnfigVariableNames.CnVlsBuf.ToString(), ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVqpBuf.ToString(), ppbuffer, xmlTextWriter, globalData));
                #endregion

                #region CnVDSTDates
                int address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[StandardMeterTariffCOnfigVariableNames.CnVDSTDates.ToString()]), 0);
                BufferUtils.WriteInt32_BE(addressBit, 0, address);
                // Reset so ReadArray below takes byte 0 of DSTbuffer.
                tempbufferposition = 0;

                configBlockValues.Add(";(CnVDSTDates)");

                // NONEURO writes "00" in place of the first DST byte, and the CnVDSTBuf section is
                // then left out.
                if ((int)globalData.CurrConfig.CCode == (int)CurrencyRegion.NONEURO)
                {
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), "00"));
                }
                else
                {
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(DSTbuffer, ref tempbufferposition, 1))));
                }
                #endregion

                #region CnVDSTMonth
                address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[StandardMeterTariffCOnfigVariableNames.CnVDSTBuf.ToString()]), 0);
                BufferUtils.WriteInt32_BE(addressBit, 0, address);

                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", StandardMeterTariffCOnfigVariableNames.CnVDSTBuf.ToString());
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));

                if ((int)globalData.CurrConfig.CCode == (int)CurrencyRegion.NONEURO)
                {
                    xmlTextWriter.WriteAttributeString("Data", "00");
                }
                else
                {
                    // The XML carries the whole DST buffer, byte 0 included, under CnVDSTBuf.
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(DSTbuffer));
                }


                xmlTextWriter.WriteEndElement();

                if ((int)globalData.CurrConfig.CCode != (int)CurrencyRegion.NONEURO)
                {
                    // Byte 0 was written as CnVDSTDates, so CnVDSTBuf takes the remaining bytes.
                    tempbufferposition = 1;
                    configBlockValues.Add(";(CnVDSTBuf)");
                    // Lines of up to 32 bytes from position 1, addressed from the CnVDSTBuf base
                    // and advancing by 32.
                    while (tempbufferposition < DSTbuffer.Length)
                    {
                        BufferUtils.WriteInt32_BE(addressBit, 0, address);

                        int remaininglength = DSTbuffer.Length - tempbufferposition;
                        configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(DSTbuffer, ref tempbufferposition, remaininglength > 32 ? 32 : remaininglength))));
                        address += 32;
                    }
                }
                #endregion

                #region CnVTimSynArr
                configBlockValues.Add(";(CnVTimSynArr)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVTimSynArr.ToString(), TimeSyncArrbuffer, xmlTextWriter, globalData));
                #endregion

                #region #CnVaTmSyncEvtThd

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaTmSyncEvtThd.ToString()))
                {
                    configBlockValues.Add(";(CnVaTmSyncEvtThd)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaTmSyncEvtThd.ToString(), TimeSyncLogThbuffer, xmlTextWriter, globalData));
                }

                #endregion

                #region CnVTimeZone

                configBlockValues.Add(";(CnVTimeZone)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVTimeZone.ToString(), TimeZonebuffer, xmlTextWriter, globalData));

                #endregion

                #region CnVaDmLmtCfg

                // Demand limits are written only for Standard products, when the object exists and
                // the tag is defined.
                if (globalData.DemandLimitConfig != null && globalData.selectedproducttype == (int)ProductType.Standard)
                {
                    if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString()))
                    {
                        configBlockValues.Add(";(CnVaDmLmtCfg)");
                        configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString(), DmLmtCfgbuffer, xmlTextWriter, globalData));
                    }
                }

                #endregion

                #region CnVaMeterTime

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMeterTime.ToString()))
                {
                    configBlockValues.Add(";(CnVaMeterTime)");
                    configBlockValues.AddRange(WriteFileSection(ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVaMeterTime.ToString(), TimeCtrlParamconfigbuffer, xmlTextWriter, globalData));
                }

                #endregion

                #region CnVCcyExp

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVCcyExp.ToString()))
                {
                    configBlockValues.Add(";(CnVCcyExp)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVCcyExp.ToString(), CnVCcyExpbuffer, xmlTextWriter, globalData));
                }

                #endregion



                #region CnVCcyChar

                configBlockValues.Add(";(CnVCcyChar)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVCcyChar.ToString(), CurrConfigbuffer, xmlTextWriter, globalData));

                #endregion

                #region CnVLogMask

                configBlockValues.Add(";(CnVLogMask)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVLogMask.ToString(), EventsConfigbuffer, xmlTextWriter, globalData));

                #endregion

                #region CnVLimits

                // Standard products only. CnVLimits and CnVPTime are read with the indexer and
                // must exist.
                if (globalData.selectedproducttype == (int)ProductType.Standard)
                {
                    configBlockValues.Add(";(CnVLimits)");
                    configBlockValues.AddRange(WriteFileSection_Limits(ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVLimits.ToString(), xmlTextWriter, globalData));
                    if (globalData.HardwareType != HardwareType.Premier211 && globalData.HardwareType != HardwareType.Sprint215WithAux)
                    {
                        if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaSftyLmtThd1.ToString()))
                        {
                            configBlockValues.Add(";(CnVaSftyLmtThd1)");
                            byte[] reconnect = new byte[4];
                            BufferUtils.WriteUInt32(reconnect, 0, globalData.LimitsConfig.reconnectloadlimit);
                            configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaSftyLmtThd1.ToString(), reconnect, xmlTextWriter, globalData));
                        }
                    }

                    configBlockValues.Add(";(CnVPTime)");
                    configBlockValues.AddRange(WriteFileSection_PTime(ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVPTime.ToString(), xmlTextWriter, globalData));

                    if (globalData.HardwareType != HardwareType.Premier211 && globalData.HardwareType != HardwareType.Sprint215WithAux)
                    {
                        if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaSftyLmtATm.ToString()))
                        {
                            configBlockValues.Add(";(CnVaSftyLmtATm)");
                            byte[] ActiveTime = new byte[4];
                            BufferUtils.WriteUInt32(ActiveTime, 0, globalData.PTimeConfig.activetime);
                            configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaSftyLmtATm.ToString(), ActiveTime, xmlTextWriter, globalData));
                        }

                        if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaSftyLmtPTm1.ToString()))
                        {
                            configBlockValues.Add(";(CnVaSftyLmtPTm1)");
                            byte[] PersistTime = new byte[4];
                            BufferUtils.WriteUInt32(PersistTime, 0, globalData.PTimeConfig.persistencetime);
                            configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaSftyLmtPTm1.ToString(), PersistTime, xmlTextWriter, globalData));
                        }
                    }

                }

                #endregion

                // Boost fields are left out for ICredit511WithoutRCR and Premier211, matching the
                // buffers packed above.
                if (globalData.HardwareType != HardwareType.ICredit511WithoutRCR && globalData.HardwareType != HardwareType.Premier211)
                {
                    configBlockValues.Add(";(CnVSwMisc)");
                    configBlockValues.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSw2BstCnt", boostcountbuffer, xmlTextWriter, globalData));
                    configBlockValues.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSw2BstDur", boostdurationbuffer, xmlTextWriter, globalData));

                    if (globalData.HardwareType == HardwareType.Sprint215WithAux)
                    {
                        configBlockValues.AddRange(WriteFileSection_BnDConfig("CnVSwMisc", "CnViSDVLmt", diversitybuffer, xmlTextWriter, globalData));
                    }
                }

                configBlockValues.Add(";(CnVSoCfgBits)");
                // The default save writes the bitmask unchanged.
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVSoCfgBits.ToString(), featurecfgbitmask, xmlTextWriter, globalData));

                configBlockValues.Add(";(CnVaPassWd)");
                configBlockValues.AddRange(WriteFileSection_SetPasswordConfig(StandardMeterTariffCOnfigVariableNames.CnVaPassWd.ToString(), globalData.passwordLength, setpasswordbuffer, xmlTextWriter, globalData));

                configBlockValues.Add(";(CnVadsDispRes)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVadsDispRes.ToString(), configdisplayResbuffer, xmlTextWriter, globalData));

                #region CnVaMetroLEDCfg

                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString()))
                {
                    configBlockValues.Add(";(CnVaMetroLEDCfg)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString(), MtrLedCfgbuffer, xmlTextWriter, globalData));
                }

                #endregion

                // Written from the buffers packed before the sections were nulled.
                if (globalData.HardwareType != HardwareType.Premier211)
                {
                    configBlockValues.Add(";(CnVPayGSec)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVPayGSec.ToString(), PayGBuffer, xmlTextWriter, globalData));

                    configBlockValues.Add(";(CnVFCSpclDtSec)");
                    configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVFCSpclDtSec.ToString(), FCSepcialDayBuffer, xmlTextWriter, globalData));
                }

                configBlockValues.Add(";(CnVDfltCfgBuf)");
                // The header-stripped default configuration from the second pack.
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVDfltCfgBuf.ToString(), DefaultConfigBuf, xmlTextWriter, globalData));

                configBlockValues.Add(";(CnVDfltCo2)");
                configBlockValues.AddRange(WriteFileSection(StandardMeterTariffCOnfigVariableNames.CnVDfltCo2.ToString(), DefaultCo2Buf, xmlTextWriter, globalData));

                #region CnVInitAddr

                configBlockValues.Add(";(CnVInitAddr)");
                address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVInitAddr.ToString()]), 0);
                string CnVInitAddr = "11335577";
                BufferUtils.WriteInt32_BE(addressBit, 0, address);
                configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), CnVInitAddr));

                #endregion

                #region CnVCLEMName

                configBlockValues.Add(";(CnVCLEMName)");
                address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVCLEMName.ToString()]), 0);
                string CnVCLEMName = "FFFFFFFFFFFFFFFFFFFFFFFF";
                BufferUtils.WriteInt32_BE(addressBit, 0, address);

                configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), CnVCLEMName));

                #endregion

                #region CnVBufState

                configBlockValues.Add(";(CnVBufState)");
                address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVBufState.ToString()]), 0);
                string CnVBufState = "04";

                BufferUtils.WriteInt32_BE(addressBit, 0, address);
                configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), CnVBufState));

                #endregion

                // Sprint215WithAux has no display list here either.
                if (globalData.HardwareType != HardwareType.Sprint215WithAux)
                {
                    byte[] DiplayCodebuffer = new byte[1024 * 5];
                    len = ConfigDisplaySettings.DiplayCodePack(DiplayCodebuffer, 0, globalData.ConfigDisplay);
                    byte[] ConfigDisplaybuffer = new byte[len];
                    Buffer.BlockCopy(DiplayCodebuffer, 0, ConfigDisplaybuffer, 0, len);

                    #region CnvDispList

                    configBlockValues.Add(";(CnVDispList)");
                    configBlockValues.AddRange(WriteFileSection(ProductDiagnosticsMeterTariffCOnfigVariableNames.CnVDispList.ToString(), ConfigDisplaybuffer, xmlTextWriter, globalData));

                    #endregion
                }

                // As in the normal save, the text file is written before the XML is closed and
                // parsed.
                File.WriteAllLines(AFileName, configBlockValues.ToArray());

                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();

                XmlDocument docxml = new XmlDocument();
                docxml.LoadXml(stringwriter.ToString());
                docxml.Save(AFileName + ".xml");

            }
            catch (Exception ex)
            {
                // The log text names SaveConfigurationFile here too, so log lines from both save
                // methods look the same.
                Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + ex.Message);
                retval = (int)ErrorConstants.UNEXPECTED_ERROR_OCCURED;
            }
            return retval;
        }

        /// <summary>
        /// Writes one block as memory-image lines and one XML Config element. The block's start
        /// address comes from the parameter dictionary, as a hex string read big-endian. Only the
        /// low three bytes of the address are printed. Data is split into lines of at most 32
        /// bytes, and the address advances 32 per line. For example, 70 bytes at 0x012300 give
        /// lines at 012300, 012320 and 012340, holding 32, 32 and 6 bytes. If the tag is not in the
        /// dictionary, nothing is written and an empty list is returned.
        /// </summary>
        private List<string> WriteFileSection(string addressTag, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<string> configBlockValues = new List<string>();
            int tempbufferposition = 0;
            int remaininglength = 0;

            // The tag must be a dictionary key. Otherwise no XML element and no lines are
            // produced, but the caller's header line is still in the output.
            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                // The dictionary value is a hex string, turned into bytes and read as a 32-bit
                // big-endian word. For example, "00012300" gives 0x12300.
                int address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                byte[] addressBit = new byte[4];
                BufferUtils.WriteInt32_BE(addressBit, 0, address);

                #region write xml
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", addressTag);
                // Byte 0 of the address is dropped, so addresses must fit in 24 bits.
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));
                // The XML keeps the whole section as one Data string, while the text file splits
                // it into lines.
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
                xmlTextWriter.WriteEndElement();
                #endregion

                // Empty data gives no lines but still an XML element with an empty Data value.
                while (tempbufferposition < data.Length)
                {
                    // Rewritten on each pass because address moves by 32 after every line.
                    BufferUtils.WriteInt32_BE(addressBit, 0, address);

                    remaininglength = data.Length - tempbufferposition;
                    // ReadArray advances tempbufferposition by the chunk size, which is what ends
                    // the loop.
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(data, ref tempbufferposition, remaininglength > 32 ? 32 : remaininglength))));
                    address += 32;
                }
            }

            return configBlockValues;
        }

        /// <summary>
        /// The packed profile buffer is a leading 16-bit word followed by records. Each record is a
        /// 16-bit type, a 16-bit length and then that many bytes. Type 0 goes to the standard
        /// block; any other type goes to the diagnostic block. A later record of the same kind
        /// replaces an earlier one.
        /// </summary>
        private List<string> WriteProfileFileSection(string StandardaddressTag, string Diagaddresstag, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<string> configBlockValues = new List<string>();
            int tempbufferposition = 0;
            int remaininglength = 0;
            // Each stays null unless a record of its kind appears in data.
            byte[] SPDatabuffer = null;
            byte[] Diagbuffer = null;

            // Skips the leading 16-bit word; its value is not used.
            BufferUtils.ReadUInt16(data, ref tempbufferposition);

            // Each pass reads a 4-byte record header. For example, after the 2-byte leading word,
            // a record with type 0 and 3 bytes and then one with type 2 and 5 bytes fill
            // SPDatabuffer with 3 bytes and Diagbuffer with 5, ending at offset 2+4+3+4+5 = 18.
            while (tempbufferposition < data.Length)
            {
                // The type is read as 16 bits but only its low byte is kept.
                byte datatype = (byte)BufferUtils.ReadUInt16(data, ref tempbufferposition);
                int datalen = BufferUtils.ReadUInt16(data, ref tempbufferposition);
                if (datatype == 0)
                {
                    // Array.Resize on a null array creates a new array of that size, so the first
                    // record needs no earlier allocation.
                    Array.Resize(ref SPDatabuffer, datalen);
                    // A datalen that runs past the end of data makes BlockCopy throw. The save
                    // method's catch turns that into the error code.
                    Buffer.BlockCopy(data, tempbufferposition, SPDatabuffer, 0, datalen);
                }
                else
                {
                    Array.Resize(ref Diagbuffer, datalen);
                    Buffer.BlockCopy(data, tempbufferposition, Diagbuffer, 0, datalen);
                }

                // Steps past the record body so the next loop pass reads the next record header.
                tempbufferposition += datalen;
            }


            #region specialparameterconfig

            // When the standard tag is present, SPDatabuffer must already have been filled by a
            // type-0 record, because its length is read below.
            if (globalData.mVarFileParametersdic.ContainsKey(StandardaddressTag))
            {
                // Base address of the standard block, read from the hex string in the dictionary.
                int address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[StandardaddressTag]), 0);
                byte[] addressBit = new byte[4];
                BufferUtils.WriteInt32_BE(addressBit, 0, address);

                #region write xml
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", StandardaddressTag);
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));
                // The whole standard block goes into one XML element, as in WriteFileSection.
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(SPDatabuffer));
                xmlTextWriter.WriteEndElement();
                #endregion

                tempbufferposition = 0;

                // Lines of up to 32 bytes, addressed from the standard base.
                while (tempbufferposition < SPDatabuffer.Length)
                {
                    BufferUtils.WriteInt32_BE(addressBit, 0, address);

                    remaininglength = SPDatabuffer.Length - tempbufferposition;
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(SPDatabuffer, ref tempbufferposition, remaininglength > 32 ? 32 : remaininglength))));
                    address += 32;
                }
            }
            #endregion

            #region Diagnosticparameterconfig

            // When the diagnostic tag is present, a non-zero-type record must have set Diagbuffer,
            // because its Length is read here.
            if (globalData.mVarFileParametersdic.ContainsKey(Diagaddresstag) && Diagbuffer.Length != 0)
            {
                // Reached only with a non-empty diagnostic block. A zero-length diagnostic record
                // leaves out the CnVqpBuf header as well.
                int address = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[Diagaddresstag]), 0);
                byte[] addressBit = new byte[4];
                BufferUtils.WriteInt32_BE(addressBit, 0, address);

                #region write xml
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", Diagaddresstag);
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(Diagbuffer));
                xmlTextWriter.WriteEndElement();
                #endregion

                tempbufferposition = 0;
                // The diagnostic block gets its own section header inside the caller's CnVlsBuf
                // section.
                configBlockValues.Add(";(CnVqpBuf)");
                // Lines of up to 32 bytes from the diagnostic base, advancing 32 per line.
                while (tempbufferposition < Diagbuffer.Length)
                {
                    BufferUtils.WriteInt32_BE(addressBit, 0, address);

                    remaininglength = Diagbuffer.Length - tempbufferposition;
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(Diagbuffer, ref tempbufferposition, remaininglength > 32 ? 32 : remaininglength))));
                    address += 32;
                }
            }

            #endregion

            return configBlockValues;
        }

        /// <summary>
        /// Places a field inside the CnVSwMisc area. The address is the area base plus 4 times the
        /// field's index, which is read from the addressfactor key. For example, base 0x010000 with
        /// index 3 gives 0x01000C. The addressfactor key must exist whenever addressTag does, or
        /// the indexer throws.
        /// </summary>
        private List<string> WriteFileSection_BnDConfig(string addressTag, string addressfactor, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<string> configBlockValues = new List<string>();
            int tempbufferposition = 0;
            int remaininglength = 0;

            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                int cnvswOffset = 4 * (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressfactor]), 0);
                // Both lookups use the indexer, while only addressTag was checked above.
                int cnvswAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                cnvswAddr += cnvswOffset;

                byte[] addressBit = new byte[4];
                BufferUtils.WriteInt32_BE(addressBit, 0, cnvswAddr);

                #region write xml
                xmlTextWriter.WriteStartElement("Config");
                // The XML element is tagged with the field name rather than the area name, so each
                // field gets its own entry.
                xmlTextWriter.WriteAttributeString("TagName", addressfactor);
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));
                // The XML holds this field's packed bytes only.
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
                xmlTextWriter.WriteEndElement();
                #endregion

                // Lines start at the field address. Data longer than 32 bytes continues at the
                // field address plus 32.
                while (tempbufferposition < data.Length)
                {
                    BufferUtils.WriteInt32_BE(addressBit, 0, cnvswAddr);

                    remaininglength = data.Length - tempbufferposition;
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(data, ref tempbufferposition, remaininglength > 32 ? 32 : remaininglength))));
                    cnvswAddr += 32;
                }
            }

            return configBlockValues;
        }

        /// <summary>
        /// Writes persistence times as 2-byte little-endian values. Each value sits at the CnVPTime
        /// base plus 2 times the field's index from the dictionary. Occurrence and restoration are
        /// added as pairs, and only for the families whose occurrence key is present. The
        /// addressTag key must exist, or line 1506 throws.
        /// </summary>
        private List<string> WriteFileSection_PTime(string addressTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            // PTimeConfig is filled by the persistence page's SaveConfig during
            // ValidateConfiguredData.
            PTimeConfiguration ptimeConfig = globalData.PTimeConfig;
            byte[] buffer = new byte[2];
            List<string> configBlockValues = new List<string>();

            int offset = 0;
            int address;
            // The two-byte buffer is reused for every field. Offset stays 0, so each value
            // overwrites the last.
            byte[] addressBit = new byte[4];

            // Read with the indexer and no check, so a missing CnVPTime key throws to the save
            // method's catch.
            int cnvswAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);

            // Names and values grow together, two at a time, so index i in Fields always matches
            // index i in FieldValues.
            string[] Fields = new string[0];
            ushort[] FieldValues = new ushort[0];

            // The order of these checks sets the order of the output lines. The addresses come
            // from each field's own index.
            if (globalData.mVarFileParametersdic.ContainsKey("CnViHiVOcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViHiVOcc";
                Fields[Fields.Length - 1] = "CnViHiVRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.highvoltoccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.highvoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViLoVOcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViLoVOcc";
                Fields[Fields.Length - 1] = "CnViLoVRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.lowvoltoccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.lowvoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViSwlVOcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViSwlVOcc";
                Fields[Fields.Length - 1] = "CnViSwlVRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.swelloccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.swellrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViSagVOcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViSagVOcc";
                Fields[Fields.Length - 1] = "CnViSagVRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.sagoccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.sagrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViNrmlVOcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViNrmlVOcc";
                Fields[Fields.Length - 1] = "CnViNrmlVRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.normalvoltoccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.normalvoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViNoVOcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViNoVOcc";
                Fields[Fields.Length - 1] = "CnViNoVRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.novoltoccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.novoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViCTROcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViCTROcc";
                Fields[Fields.Length - 1] = "CnViCTRRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.currentrevoccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.currentrevrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViOCurOcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViOCurOcc";
                Fields[Fields.Length - 1] = "CnViOCurRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.ovrCurrOccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.ovrCurrRestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViOTempOcc"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Fields[Fields.Length - 2] = "CnViOTempOcc";
                Fields[Fields.Length - 1] = "CnViOTempRes";

                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                FieldValues[FieldValues.Length - 2] = ptimeConfig.ovrTempOccurrence;
                FieldValues[FieldValues.Length - 1] = ptimeConfig.ovrTempRestoration;
            }

            // Index read from the field's own dictionary entry.
            int factor;

            // A restoration key can be absent even when its occurrence key is present; such a
            // field is skipped here.
            for (int i = 0; i <= Fields.Length - 1; i++)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(Fields[i]))
                {
                    factor = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[Fields[i]]), 0);
                    // Little-endian: for example, 300 (0x012C) is stored as 2C then 01, and the
                    // hex is printed in that byte order.
                    BufferUtils.WriteUInt16_LE(buffer, offset, FieldValues[i]);
                    // For example, base 0x020000 with index 5 gives address 0x02000A.
                    address = cnvswAddr + (2 * factor);
                    BufferUtils.WriteInt32_BE(addressBit, 0, address);

                    // The text line uses the field's own address, base plus 2 times its index.
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(buffer)));
                    // The XML Address is reset to the block base rather than the field address.
                    // The field is identified by TagName.
                    BufferUtils.WriteInt32_BE(addressBit, 0, cnvswAddr);

                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", Fields[i]);
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(buffer));
                    xmlTextWriter.WriteEndElement();
                }
            }
            // Lines come only from fields whose own key exists. No section header is added here.
            return configBlockValues;
        }

        /// <summary>
        /// Same layout as WriteFileSection_PTime, applied to the limit fields of CnVLimits. Each
        /// limit and its restoration value are 2-byte little-endian values at base plus 2 times the
        /// index.
        /// </summary>
        private List<string> WriteFileSection_Limits(string addressTag, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            // LimitsConfig is filled together with PTimeConfig by the persistence page during
            // validation.
            LimitsConfiguration limits = globalData.LimitsConfig;
            byte[] buffer = new byte[2];
            List<string> configBlockValues = new List<string>();

            int offset = 0;
            int address;
            byte[] addressBit = new byte[4];

            // Read with the indexer, so a missing CnVLimits key throws to the save method's catch.
            int cnvswAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);

            string[] Fields = new string[0];
            ushort[] FieldValues = new ushort[0];

            // Each limit key that is present adds the limit and its restoration field, whose name
            // ends in R. A restoration key may still be absent and is skipped below.
            if (globalData.mVarFileParametersdic.ContainsKey("CnViHiVlLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViHiVlLim";
                Fields[Fields.Length - 1] = "CnViHiVlLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.highvoltoccurrence;
                FieldValues[FieldValues.Length - 1] = limits.highvoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViLoVlLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViLoVlLim";
                Fields[Fields.Length - 1] = "CnViLoVlLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.lowvoltoccurrence;
                FieldValues[FieldValues.Length - 1] = limits.lowvoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViSwlVLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViSwlVLim";
                Fields[Fields.Length - 1] = "CnViSwlVLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.swelloccurrence;
                FieldValues[FieldValues.Length - 1] = limits.swellrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViSagVLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViSagVLim";
                Fields[Fields.Length - 1] = "CnViSagVLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.sagoccurrence;
                FieldValues[FieldValues.Length - 1] = limits.sagrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViAvgHiVLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViAvgHiVLim";
                Fields[Fields.Length - 1] = "CnViAvgHiVLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.avghighvoltoccurrence;
                FieldValues[FieldValues.Length - 1] = limits.avghighvoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViAvgLoVLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViAvgLoVLim";
                Fields[Fields.Length - 1] = "CnViAvgLoVLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.avglowvoltoccurrence;
                FieldValues[FieldValues.Length - 1] = limits.avglowvoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViNoVlLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViNoVlLim";
                Fields[Fields.Length - 1] = "CnViNoVlLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.novoltoccurrence;
                FieldValues[FieldValues.Length - 1] = limits.novoltrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViCTRLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViCTRLim";
                Fields[Fields.Length - 1] = "CnViCTRLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.currentrevoccurrence;
                FieldValues[FieldValues.Length - 1] = limits.currentrevrestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViOCurLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViOCurLim";
                Fields[Fields.Length - 1] = "CnViOCurLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.ovrCurrOccurrence;
                FieldValues[FieldValues.Length - 1] = limits.ovrCurrRestoration;
            }
            if (globalData.mVarFileParametersdic.ContainsKey("CnViOTempLim"))
            {
                Array.Resize(ref Fields, Fields.Length + 2);
                Array.Resize(ref FieldValues, FieldValues.Length + 2);
                Fields[Fields.Length - 2] = "CnViOTempLim";
                Fields[Fields.Length - 1] = "CnViOTempLimR"; ;
                FieldValues[FieldValues.Length - 2] = limits.ovrTempOccurrence;
                FieldValues[FieldValues.Length - 1] = limits.ovrTempRestoration;
            }

            int factor;

            for (int i = 0; i <= Fields.Length - 1; i++)
            {
                // A field without its own key, such as an absent restoration entry, is skipped.
                if (globalData.mVarFileParametersdic.ContainsKey(Fields[i]))
                {
                    factor = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[Fields[i]]), 0);
                    BufferUtils.WriteUInt16_LE(buffer, offset, FieldValues[i]);
                    // For example, base 0x030000 with index 4 gives 0x030008.
                    address = cnvswAddr + (2 * factor);
                    BufferUtils.WriteInt32_BE(addressBit, 0, address);

                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(buffer)));
                    // As in WriteFileSection_PTime, the XML Address is the block base, and TagName
                    // identifies the field.
                    BufferUtils.WriteInt32_BE(addressBit, 0, cnvswAddr);

                    xmlTextWriter.WriteStartElement("Config");
                    xmlTextWriter.WriteAttributeString("TagName", Fields[i]);
                    xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));
                    xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(buffer));
                    xmlTextWriter.WriteEndElement();
                }
            }
            return configBlockValues;
        }

        /// <summary>
        /// Writes the password block at the CnVaPassWd base plus addressfactor bytes, with no
        /// scaling. The caller passes passwordLength as that offset. Data then runs in 32-byte
        /// lines from there.
        /// </summary>
        private List<string> WriteFileSection_SetPasswordConfig(string addressTag, int addressfactor, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<string> configBlockValues = new List<string>();
            int tempbufferposition = 0;
            int remaininglength = 0;

            if (globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                int cnvswAddr = (int)BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
                // The offset is added without scaling. For example, base 0x004000 with 16 gives
                // 0x004010.
                cnvswAddr += addressfactor;

                byte[] addressBit = new byte[4];
                BufferUtils.WriteInt32_BE(addressBit, 0, cnvswAddr);

                #region write xml
                xmlTextWriter.WriteStartElement("Config");
                xmlTextWriter.WriteAttributeString("TagName", addressTag);
                xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBit, 1, 3));
                xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
                xmlTextWriter.WriteEndElement();
                #endregion

                // Lines of up to 32 bytes from the shifted address, advancing 32 per line.
                while (tempbufferposition < data.Length)
                {
                    BufferUtils.WriteInt32_BE(addressBit, 0, cnvswAddr);

                    remaininglength = data.Length - tempbufferposition;
                    configBlockValues.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBit, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(data, ref tempbufferposition, remaininglength > 32 ? 32 : remaininglength))));
                    cnvswAddr += 32;
                }
            }

            return configBlockValues;
        }

        /// <summary>
        /// Pushes each frame's values into the global data and stops at the first frame that fails.
        /// Default-configuration mode is chosen when there is no tariff frame or no MeterConfig. In
        /// that mode the default frames write to DefaultMeterConfig. The result is stored in
        /// GlobalDataInfo.blnSetDefaultConfig, which the save and load paths read.
        /// </summary>
        private bool ValidateConfiguredData(PanelMeterFrame panelMeterFrame, string key)
        {
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
            // A missing tariff page or a missing MeterConfig selects default mode. PanelMeterFrame
            // builds the tariff page only when MeterConfig exists and default mode is off.
            if (panelMeterFrame._MeterTariffConfigFrame == null || globalData.MeterConfig == null)
            {
                GlobalDataInfo.blnSetDefaultConfig = true;
            }
            else
            {
                GlobalDataInfo.blnSetDefaultConfig = false;
            }

            bool isSuccess = true;

            // Normal mode writes the supplier, tariff, tier, price and billing pages, and the gas
            // page for gas products, into MeterConfig in this order. The first false result stops
            // validation.
            if (!GlobalDataInfo.blnSetDefaultConfig)
            {
                isSuccess &= panelMeterFrame._MeterTariffConfigFrame._SupplierInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
                isSuccess &= panelMeterFrame._MeterTariffConfigFrame._TariffInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
                isSuccess &= panelMeterFrame._MeterTariffConfigFrame._TariffBlockHybidTiersFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
                isSuccess &= panelMeterFrame._MeterTariffConfigFrame._PriceTaxInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
                isSuccess &= panelMeterFrame._MeterTariffConfigFrame._BillingInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;

                if (globalData.selectedproducttype == (int)ProductType.GAS)
                {
                    isSuccess &= panelMeterFrame._MeterTariffConfigFrame._GasMeterCVCFInformation.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                    if (!isSuccess)
                    {
                        return false;
                    }
                }
                // PanelMeterFrame builds the prepayment page for every hardware type except
                // Premier211, so the same test guards it here.
                if (globalData.HardwareType != HardwareType.Premier211)
                {
                    isSuccess &= panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                    if (!isSuccess) return false;
                    isSuccess &= panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                    if (!isSuccess) return false;
                }

                // Plain assignment here gives the same result as &= because every earlier failure
                // has already returned.
                isSuccess = panelMeterFrame._MeterTariffConfigFrame._CO2InformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;

                isSuccess = panelMeterFrame._MeterTariffConfigFrame._GeneralSupplyDisConInformationFrame.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;

            }
            else
            {
                // Default mode fills DefaultMeterConfig through the default tariff page, which
                // PanelMeterFrame always builds.
                isSuccess &= panelMeterFrame._SetDefaultMeterTariffFrame._SupplierInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
                isSuccess &= panelMeterFrame._SetDefaultMeterTariffFrame._TariffInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
                if (globalData.HardwareType != HardwareType.Premier211)
                {
                    isSuccess &= panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                    if (!isSuccess) return false;
                    isSuccess &= panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                    if (!isSuccess) return false;
                }

                isSuccess = panelMeterFrame._SetDefaultMeterTariffFrame._CO2InformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;

                isSuccess = panelMeterFrame._SetDefaultMeterTariffFrame._GeneralSupplyDisConInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;

                if (globalData.selectedproducttype == (int)ProductType.GAS)
                {
                    isSuccess &= panelMeterFrame._SetDefaultMeterTariffFrame._GasMeterCVCFInformationFrame.SaveConfig(globalData.DefaultMeterConfig, globalData.ActivationTime, globalData.IssuerId);
                    if (!isSuccess) return false;
                }
            }

            // The pages below are used in both modes, so they write into the shared sections of
            // the global data.
            isSuccess = panelMeterFrame._ParameterProfileConfigFrame.SaveConfig(globalData.PPConfig, globalData.ActivationTime, globalData.IssuerId); ;
            if (!isSuccess) return false;
            // The DST page is always constructed, even when it is not in the tree, so it can
            // always be validated here.
            isSuccess = panelMeterFrame._DSTConfigFrame.SaveConfig(globalData.DSTConfig, globalData.ActivationTime, globalData.IssuerId);
            if (!isSuccess) return false;

            // One page fills four objects: time sync, time zone, sync log threshold and time
            // control parameters.
            isSuccess = panelMeterFrame._TimeSyncronizationFrame.SaveConfig(globalData.TimeSyncConfig, globalData.TimeZoneConfig, globalData.TimeSyncLogThConfig, globalData.ActivationTime, globalData.IssuerId, globalData.TimeCtrlParamconfig);
            if (!isSuccess) return false;

            isSuccess = panelMeterFrame._EventsConfigFrame.SaveConfig(globalData.EventsConfig, globalData.ActivationTime, globalData.IssuerId);
            if (!isSuccess) return false;

            // PanelMeterFrame builds the demand-limit page under the same key check, so
            // _DemandLimitFrame exists whenever this runs.
            if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString()))
            {
                // A demand-limit object is created on demand so the frame always has something to
                // fill.
                if (globalData.DemandLimitConfig == null)
                {
                    globalData.DemandLimitConfig = new DemandLimitConfiguration();
                }

                isSuccess = panelMeterFrame._DemandLimitFrame.SaveConfig(globalData.DemandLimitConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
            }

            // PanelMeterFrame builds the persistence page when selectedproducttype is 1. This
            // branch tests ProductType.Standard.
            if (globalData.selectedproducttype == (int)ProductType.Standard)
            {
                isSuccess = panelMeterFrame._PesistanceTimeandLimitsFrame.SaveConfig(globalData.LimitsConfig, globalData.PTimeConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
            }

            // As with demand limits, the boost object is created on demand so the page has an
            // object to fill.
            if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVSwMisc.ToString()))
            {
                if (globalData.BoostConfignSwitchStatusatPDD == null)
                {
                    globalData.BoostConfignSwitchStatusatPDD = new BoostConfigurationnSwitchStatusAtPDD();
                }
                isSuccess = panelMeterFrame._BoostnDiversityFrame.SaveConfig(globalData.BoostConfignSwitchStatusatPDD, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
            }
            // PanelMeterFrame builds the Metro LED page under the same key check.
            if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString()))
            {
                isSuccess = panelMeterFrame._MetroLEDFrame.SaveConfig(globalData.MetroLEDConfig, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
            }

            // PanelMeterFrame builds the display page for every hardware type except
            // Sprint215WithAux.
            if (globalData.HardwareType != HardwareType.Sprint215WithAux)
            {
                isSuccess = panelMeterFrame._SetDisplayConfigFrame.SaveConfig(globalData.ConfigDisplay, globalData.ActivationTime, globalData.IssuerId);
                if (!isSuccess) return false;
            }

            // The password page is validated last, matching its place as the last page added in
            // PanelMeterFrame.
            isSuccess = panelMeterFrame._SetPasswordFrame.SaveConfig(globalData.PasswordConfig, globalData.ActivationTime, globalData.IssuerId);
            if (!isSuccess) return false;

            return true;
        }

        /// <summary>
        /// Takes back the two items that InsertMenuItems put into the archive menu.
        /// </summary>
        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            ToolStripMenuItem archiveTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            archiveTsmi.DropDownItems.Remove(_saveBatchFileTsmi);
            archiveTsmi.DropDownItems.Remove(_PrintConfigTsmi);
        }

        /// <summary>
        /// Also stores the selected node's key in GlobalDataInfo.ProductInfoKey, which
        /// PanelMeterFrame reads to find its global data.
        /// </summary>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            _menuStrip = menuStrip;
            ToolStripMenuItem archiveTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            int index = 0;

            // Set on every insert, so the key follows the current selection.
            GlobalDataInfo.ProductInfoKey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GetMeterFrame(treeNode.TreeView.SelectedNode);

            // Save and print items are offered only below the meter level of the tree.
            if (treeNode.TreeView.SelectedNode.Level > 1)
            {
                // Inserted at the top of the archive menu, Save first and Print second.
                archiveTsmi.DropDownItems.Insert(index++, _saveBatchFileTsmi);
                archiveTsmi.DropDownItems.Insert(index++, _PrintConfigTsmi);
            }
        }

        private void loadMeter_Click(object sender, EventArgs e)
        {
            // In standalone mode, an existing meter disables Add meter, and loading is refused
            // until that meter is removed.
            if (!SetArguments.FISPATLaunchCorrectly && !_addMeterContextTsmi.Enabled)
            {
                // Standalone mode only. Under FPAT launch, Add is either absent or left as
                // created.
                MessageBox.Show("Remove existing meter to Load Configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ObjDataFilter = new DataFilter();
            filetypelist = ObjDataFilter.GetGBSMProductListSupported().ToList();
            // Cleared before every load starts.
            GlobalDataInfo.UpdatedOnLoad = false;

            if (sender is ToolStripMenuItem)
            {
                try
                {
                    panelMeterFrame = null;
                    // CreateMenuItems set this MainFrame as the Tag, so plugIn refers to this
                    // frame.
                    CeweMCPlugIn plugIn = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;
                    List<string> meterNames = new List<string>();

                    // Collects the names of the meters under the node whose text matches the
                    // plug-in caption.
                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == plugIn.Caption)
                        {
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                meterNames.Add(childNode.Text);
                            }
                        }
                    }

                    GlobalData globalData = new GlobalData();

                    // When the plug-in node has no meters left, every global-data entry whose key
                    // contains the node text is removed before the new one is created.
                    if (treeNode.FirstNode == null)
                    {
                        // ToDictionary makes a copy first, so entries can be removed from
                        // GlobalDataDic while the loop runs.
                        foreach (KeyValuePair<string, GlobalData> item in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                        {
                            GlobalDataInfo.GlobalDataDic.Remove(item.Key);
                        }
                    }

                    // Marks the data as loaded. menuTsmi_Click reads this flag to choose which RCR
                    // questions to ask.
                    globalData.IsOperationTypeLoad = true;
                    // gGlobalData is what LoadConfigurationData and LoadDefaultConfigurationData
                    // read later.
                    GlobalDataInfo.gGlobalData = globalData;

                    AddMeterForm addMeterForm = new AddMeterForm(treeNode);

                    if (SetArguments.FISPATLaunchCorrectly)
                    {
                        if (!string.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                        {
                            // Under FPAT launch with a load file, the name comes from the
                            // arguments and no dialog is shown. Without one, LoadTariffFileName is
                            // left unset.
                            globalData.LoadTariffFileName = SetArguments.FPATLoadTariffFileName;
                        }
                    }
                    else
                    {
                        using (OpenFileDialog openfileDialog = new OpenFileDialog())
                        {
                            openfileDialog.Filter = "Tariff files (*.xml)|*.xml";
                            if (openfileDialog.ShowDialog() == DialogResult.OK)
                            {
                                globalData.LoadTariffFileName = openfileDialog.FileName;
                            }
                            else
                            {
                                // Cancelling returns before the form is shown or any frame is
                                // built.
                                return;
                            }
                        }
                    }

                    // AddMeterForm is expected to fill gGlobalData, including the default-config
                    // flag, from the chosen XML file before the frames are loaded.
                    if (addMeterForm.ShowDialog() == DialogResult.OK)
                    {
                        // The frame is built after the dialog closes, so PanelMeterFrame sees the
                        // global data and the default flag as they stand at that point.
                        panelMeterFrame = new PanelMeterFrame(this);
                        this.AddDynamicChildPlugIn(panelMeterFrame, plugIn.treeNode);

                        // The flag picks which pages receive the loaded values. The tariff page
                        // exists only in normal mode, and the default tariff page in both.
                        if (GlobalDataInfo.blnSetDefaultConfig)
                        {
                            LoadDefaultConfigurationData(panelMeterFrame);
                        }
                        else
                        {
                            LoadConfigurationData(panelMeterFrame);
                        }

                        // Gives the new frame this frame's status panel.
                        panelMeterFrame.StatusPanel = StatusPanel;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the form, in frame building or in loading is only shown. A
                    // frame already added to the tree stays there.
                    MessageBox.Show(ex.Message.ToString());
                }
            }
        }

        private void LoadConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            // Reads gGlobalData, not the dictionary entry for the selected node.
            GlobalData globalData = GlobalDataInfo.gGlobalData;
            // The new-currency section from the loaded file is cleared before loading, so it is
            // not shown or saved again.
            globalData.MeterConfig.NewCurrencySection = null;

            // Needs the tariff page, which PanelMeterFrame builds only in normal mode.
            panelMeterFrame._MeterTariffConfigFrame._SupplierInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._TariffInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._TariffBlockHybidTiersFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._PriceTaxInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._BillingInformationFrame.LoadConfig(globalData.MeterConfig);

            if (globalData.selectedproducttype == (int)ProductType.GAS)
            {
                panelMeterFrame._MeterTariffConfigFrame._GasMeterCVCFInformation.LoadConfig(globalData.MeterConfig);
            }

            // The prepayment page exists on all hardware except Premier211, as in PanelMeterFrame.
            if (globalData.HardwareType != HardwareType.Premier211)
            {
                panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.LoadConfig(globalData.MeterConfig);
                panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.LoadConfig(globalData.MeterConfig);
            }

            panelMeterFrame._MeterTariffConfigFrame._CO2InformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._MeterTariffConfigFrame._GeneralSupplyDisConInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._ParameterProfileConfigFrame.LoadConfig(globalData.PPConfig);
            panelMeterFrame._DSTConfigFrame.LoadConfig(globalData.DSTConfig);
            panelMeterFrame._TimeSyncronizationFrame.LoadConfig(globalData.TimeSyncConfig, globalData.TimeZoneConfig, globalData.TimeSyncLogThConfig, globalData.TimeCtrlParamconfig);
            panelMeterFrame._EventsConfigFrame.LoadConfig(globalData.EventsConfig);

            if (globalData.HardwareType != HardwareType.Sprint215WithAux)
            {
                panelMeterFrame._SetDisplayConfigFrame.LoadConfig(globalData.ConfigDisplay);
            }

            if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString()))
            {
                panelMeterFrame._DemandLimitFrame.LoadConfig(globalData.DemandLimitConfig);
            }

            if (globalData.selectedproducttype == (int)ProductType.Standard)
            {
                panelMeterFrame._PesistanceTimeandLimitsFrame.LoadConfig(globalData.LimitsConfig, globalData.PTimeConfig);
            }

            // Hardware with boost fields loads that page when CnVSwMisc is defined. Other hardware
            // loads it when CnVSoCfgBits is defined.
            if (globalData.HardwareType != HardwareType.ICredit511WithoutRCR && globalData.HardwareType != HardwareType.Premier211)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVSwMisc.ToString()))
                {
                    panelMeterFrame._BoostnDiversityFrame.LoadConfig(globalData.BoostConfignSwitchStatusatPDD);
                }
            }
            else if (globalData.mVarFileParametersdic.ContainsKey(StandardMeterTariffCOnfigVariableNames.CnVSoCfgBits.ToString()))
            {
                panelMeterFrame._BoostnDiversityFrame.LoadConfig(globalData.BoostConfignSwitchStatusatPDD);
            }

            // Password settings first, then display resolution through a second LoadConfig on the
            // same page.
            panelMeterFrame._SetPasswordFrame.LoadConfig(globalData.PasswordConfig);
            // The password frame also loads the display resolution settings.
            panelMeterFrame._SetPasswordFrame.LoadConfig(globalData.DispResConfig);

            if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString()))
            {
                panelMeterFrame._MetroLEDFrame.LoadConfig(globalData.MetroLEDConfig);
            }
        }

        private void LoadDefaultConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            // The default pages are filled from MeterConfig, not DefaultMeterConfig, so the loaded
            // data must sit in MeterConfig.
            GlobalData globalData = GlobalDataInfo.gGlobalData;
            // The new-currency section is cleared here too, before the default pages are loaded.
            globalData.MeterConfig.NewCurrencySection = null;

            panelMeterFrame._SetDefaultMeterTariffFrame._SupplierInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._SetDefaultMeterTariffFrame._TariffInformationFrame.LoadConfig(globalData.MeterConfig);

            if (globalData.HardwareType != HardwareType.Premier211)
            {
                panelMeterFrame._PrepaymentFrame._PrepaymentInformationFrame.LoadConfig(globalData.MeterConfig);
                panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.LoadConfig(globalData.MeterConfig);
            }

            panelMeterFrame._SetDefaultMeterTariffFrame._CO2InformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._SetDefaultMeterTariffFrame._GeneralSupplyDisConInformationFrame.LoadConfig(globalData.MeterConfig);
            panelMeterFrame._ParameterProfileConfigFrame.LoadConfig(globalData.PPConfig);
            panelMeterFrame._DSTConfigFrame.LoadConfig(globalData.DSTConfig);
            panelMeterFrame._TimeSyncronizationFrame.LoadConfig(globalData.TimeSyncConfig, globalData.TimeZoneConfig, globalData.TimeSyncLogThConfig, globalData.TimeCtrlParamconfig);
            panelMeterFrame._EventsConfigFrame.LoadConfig(globalData.EventsConfig);

            if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaDmLmtCfg.ToString()))
            {
                panelMeterFrame._DemandLimitFrame.LoadConfig(globalData.DemandLimitConfig);
            }

            if (globalData.selectedproducttype == (int)ProductType.Standard)
            {
                panelMeterFrame._PesistanceTimeandLimitsFrame.LoadConfig(globalData.LimitsConfig, globalData.PTimeConfig);
            }

            if (globalData.HardwareType != HardwareType.ICredit511WithoutRCR && globalData.HardwareType != HardwareType.Premier211)
            {
                if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVSwMisc.ToString()))
                {
                    panelMeterFrame._BoostnDiversityFrame.LoadConfig(globalData.BoostConfignSwitchStatusatPDD);
                }
            }
            else if (globalData.mVarFileParametersdic.ContainsKey(StandardMeterTariffCOnfigVariableNames.CnVSoCfgBits.ToString()))
            {
                panelMeterFrame._BoostnDiversityFrame.LoadConfig(globalData.BoostConfignSwitchStatusatPDD);
            }

            if (globalData.HardwareType != HardwareType.Sprint215WithAux)
            {
                panelMeterFrame._SetDisplayConfigFrame.LoadConfig(globalData.ConfigDisplay);
            }

            panelMeterFrame._SetPasswordFrame.LoadConfig(globalData.PasswordConfig);
            panelMeterFrame._SetPasswordFrame.LoadConfig(globalData.DispResConfig);

            if (globalData.mVarFileParametersdic.ContainsKey(MeterTariffCOnfigVariableNames.CnVaMetroLEDCfg.ToString()))
            {
                panelMeterFrame._MetroLEDFrame.LoadConfig(globalData.MetroLEDConfig);
            }
        }

        /// <summary>
        /// The same setup as loadMeter_Click without a file. It clears old data for an empty node,
        /// marks the operation as Add and lets AddMeterForm collect the meter choice before a frame
        /// is built.
        /// </summary>
        private void addMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                try
                {
                    CeweMCPlugIn plugIn = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;
                    List<string> meterNames = new List<string>();

                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == plugIn.Caption)
                        {
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                meterNames.Add(childNode.Text);
                            }
                        }
                    }

                    GlobalData globalData = new GlobalData();

                    // Removes stale entries only when the plug-in node has no meters left. The key
                    // match is a substring match on the node text.
                    if (treeNode.FirstNode == null)
                    {
                        foreach (KeyValuePair<string, GlobalData> item in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                        {
                            GlobalDataInfo.GlobalDataDic.Remove(item.Key);
                        }
                    }

                    // InsertToolBarItems shows the tariff summary only for data marked as Add or
                    // Load.
                    globalData.IsOperationTypeAdd = true;
                    GlobalDataInfo.gGlobalData = globalData;

                    AddMeterForm addMeterForm = new AddMeterForm(treeNode);
                    if (addMeterForm.ShowDialog() == DialogResult.OK)
                    {
                        panelMeterFrame = new PanelMeterFrame(this);
                        this.AddDynamicChildPlugIn(panelMeterFrame, plugIn.treeNode);
                    }
                }
                catch (Exception ex)
                {
                    // The stack trace is shown as the text and the message as the caption.
                    MessageBox.Show(ex.StackTrace, ex.Message);
                }
            }
        }

        internal void renameMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
                PanelMeterFrame panelMeterFrame = null;

                // A sender named "Rename" carries its frame in Tag. Any other sender falls back to
                // the frame above the selected node.
                if (toolStripMenuItem.Name.Equals("Rename"))
                {
                    panelMeterFrame = toolStripMenuItem.Tag as PanelMeterFrame;
                }
                else
                {
                    panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }

                if (panelMeterFrame != null)
                {
                    List<string> meterNames = new List<string>();
                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == "Panel Meters")
                        {
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                meterNames.Add(childNode.Text);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up from the given node to the nearest ancestor whose Tag is a PanelMeterFrame.
        /// Returns null at the root.
        /// </summary>
        internal static PanelMeterFrame GetMeterFrame(TreeNode treeNode)
        {
            if (treeNode == null)
            {
                return null;
            }

            if (treeNode.Tag is PanelMeterFrame)
            {
                return (PanelMeterFrame)treeNode.Tag;
            }

            // The recursion depth equals the node's depth in the tree.
            return GetMeterFrame(treeNode.Parent);
        }

        private void childFramesLB_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CreateToolBarItems()
        {
        }

        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
            toolStrip.Items.Clear();

            // Clears the toolbar first and shows nothing for level 0 nodes. A level 1 or deeper
            // node must have a dictionary entry, or the indexer throws.
            if (treeNode.TreeView.SelectedNode.Level >= 1)
            {
                string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
                GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];

                // Shows the tariff and charging schemes from MeterConfig, falling back to
                // DefaultMeterConfig when there is no MeterConfig.
                if (globalData.IsOperationTypeAdd || globalData.IsOperationTypeLoad)
                {
                    // A new MeterConfiguration only borrows the chosen TariffSection for display.
                    // Nothing is written back.
                    MeterConfiguration meterConfig = new MeterConfiguration(0);

                    if (globalData.MeterConfig == null)
                    {
                        meterConfig.TariffSection = globalData.DefaultMeterConfig.TariffSection;
                    }
                    else
                    {
                        meterConfig.TariffSection = globalData.MeterConfig.TariffSection;
                    }

                    toolStrip.Items.Add("Tariff Type : " + meterConfig.TariffSection.TariffInfo.TariffType.ToString() + "            ");

                    // ImportExport shows both the import and the export scheme.
                    if (meterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import || meterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                    {
                        toolStrip.Items.Add("Charging Scheme Import E1 : " + meterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType.ToString() + "            ");
                    }

                    if (meterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export || meterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                    {
                        toolStrip.Items.Add("Charging Scheme Export E1: " + meterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType.ToString() + "         ");
                    }

                    // Multi-element meters also show a fixed second import scheme.
                    if (globalData.IsMultiElement)
                    {
                        toolStrip.Items.Add("Charging Scheme Import E2 : TOU");
                    }
                }
            }
        }

        private void PrintClick_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // Key of the selected node, used for validation before the PDF is made.
                string key = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
                // The search starts from the parent of the selected node.
                panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode.Parent);

                string pdfFileName = string.Empty;
                bool isPreview = false;
                bool isSaveConfiguration = false;

                // A call coming from Save configuration is recognised by the menu text. The PDF
                // then goes beside the saved tariff file, and errors are not reported here.
                if (sender.ToString().Contains("Save configuration.."))
                {
                    // Only the Save item has that text, so a click on the Print item always takes
                    // the preview path.
                    isSaveConfiguration = true;
                }

                if (isSaveConfiguration)
                {
                    // For example, "C:\t\meter.j42" gives "C:\t\meter.PDF".
                    pdfFileName = Path.Combine(Path.GetDirectoryName(lfilename), Path.GetFileNameWithoutExtension(lfilename)) + ".PDF";
                }
                else
                {
                    // Preview PDFs go to Documents\ConfigViewPDF under the user profile. The
                    // folder is created on first use.
                    pdfFileName = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ConfigViewPDF");
                    isPreview = true;

                    if (!Directory.Exists(pdfFileName))
                    {
                        Directory.CreateDirectory(pdfFileName);
                    }
                }

                // Validation runs again here, so a save followed by its PDF validates twice. A
                // failure gives no PDF and no message.
                if (ValidateConfiguredData(panelMeterFrame, key))
                {
                    PrintWrapper printWrapper = new PrintWrapper();

                    if (!isSaveConfiguration)
                    {
                        // Preview PDFs are named by the current tick count, so repeated previews
                        // do not overwrite each other.
                        pdfFileName = Path.Combine(pdfFileName, DateTime.Now.Ticks.ToString() + ".PDF");
                    }

                    // isPreview is true only for a direct print. For a save, the PDF goes beside
                    // the tariff file.
                    int result = printWrapper.SavePDFReportFile(pdfFileName, isPreview);

                    if (!isSaveConfiguration)
                    {
                        // Errors are reported only for a direct print. The save path ignores the
                        // result.
                        if (result != 0)
                        {
                            MessageBox.Show("Error in file generation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        MessageBox.Show("PDF file has been saved at " + pdfFileName, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {
            toolStrip.Items.Clear();
        }

        public override void AddChilds(XmlNodeList nodes)
        {
        }

        public override void SetLanguage(CultureInfo cultureInfo)
        {
        }

        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
        }

        public override void WritePersistData(XmlWriter writer)
        {
            base.WritePersistData(writer);

            // Each child in childFramesLB is cast to PanelMeterFrame. Any other item type makes
            // the foreach throw.
            foreach (PanelMeterFrame meterFrame in childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                meterFrame.WritePersistData(writer);
                writer.WriteEndElement();
            }
        }

        public override string GetPath()
        {
            // The folder that holds the running assembly.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public void SaveAllConfig(object sender, EventArgs e)
        {
            // Passes the Save item as the sender, so menuTsmi_Click takes the full save branch
            // with validation, the file name, the CRC and the PDF.
            menuTsmi_Click(_saveBatchFileTsmi, e);
        }

        /// <summary>
        /// Runs the load, validate and save path without the UI, using the given variable file and
        /// XML. Returns false on validation failure, a failed save or any exception.
        /// </summary>
        public bool PerformUnitTest(string varfile, string xmlFile, string NewFileNameWithPath, string productName)
        {
            // The same setup as loadMeter_Click, but without the tree or any dialog.
            GlobalData globalData = new GlobalData();
            globalData.IsOperationTypeLoad = true;
            GlobalDataInfo.gGlobalData = globalData;
            GlobalDataInfo.UpdatedOnLoad = false;

            try
            {
                // The form is never shown. Its values and the global data are set by direct calls.
                AddMeterForm addMeterForm = new AddMeterForm(productName);
                addMeterForm.SetControlValues();
                // The XML name is set before LoadGlobalData runs.
                globalData.LoadTariffFileName = xmlFile;
                addMeterForm.LoadGlobalData(varfile, productName);

                // The frame is not added to the tree. It only supplies the pages for loading and
                // validation.
                panelMeterFrame = new PanelMeterFrame(this);

                if (GlobalDataInfo.blnSetDefaultConfig)
                {
                    LoadDefaultConfigurationData(panelMeterFrame);
                }
                else
                {
                    LoadConfigurationData(panelMeterFrame);
                }

                // Uses GlobalDataInfo.ProductInfoKey, not the selected node, to find the data to
                // validate and save.
                if (ValidateConfiguredData(panelMeterFrame, GlobalDataInfo.ProductInfoKey))
                {
                    // Removes the last four characters of the given name, for example "out.xml"
                    // becomes "out". The name must be at least 4 characters long.
                    string tariffFileName = NewFileNameWithPath.Remove(NewFileNameWithPath.Length - 4);
                    int retval;

                    if (GlobalDataInfo.blnSetDefaultConfig)
                    {
                        retval = SaveDefaultConfigurationFile(tariffFileName, GlobalDataInfo.ProductInfoKey);
                    }
                    else
                    {
                        retval = SaveConfigurationFile(tariffFileName, GlobalDataInfo.ProductInfoKey);
                    }

                    if (retval != (int)ErrorConstants.CONFIGRATION_SUCCESS)
                    {
                        return false;
                    }

                    // The CRC is appended only after a successful save, as in menuTsmi_Click. No
                    // PDF is produced.
                    CommonLibrary.AppendCRCToFile(tariffFileName);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "PerformUnitTest " + ex.Message);
                // Any exception is logged and reported as false, the same result as a failed
                // validation.
                return false;
            }
        }

        /// <summary>
        /// Designer layout: panel1 is docked at the bottom of contentPanel, and the list's
        /// SelectedIndexChanged event is wired to an empty handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            this.panel1 = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            this.childFramesLB.Size = new System.Drawing.Size(661, 602);
            this.childFramesLB.SelectedIndexChanged += new System.EventHandler(this.childFramesLB_SelectedIndexChanged);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Size = new System.Drawing.Size(661, 607);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 381);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(661, 226);
            this.panel1.TabIndex = 0;
            // 
            // MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MainFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Size = new System.Drawing.Size(661, 631);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created only in standalone mode or under FPAT without a load file. Otherwise it stays
        /// null.
        /// </summary>
        private ToolStripMenuItem _addMeterContextTsmi;
        /// <summary>
        /// Created only in standalone mode or under FPAT with a load file. Otherwise it stays null.
        /// </summary>
        private ToolStripMenuItem _loadMeterContextTsmi;

        private Panel panel1;


    }

}
