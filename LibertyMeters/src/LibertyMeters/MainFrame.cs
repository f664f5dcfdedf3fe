/*
 * Builds the Liberty 150 meter frame, its context and save/print menu items, and the handlers that
 * remove a meter panel or save its configuration. Menu enabled states come from the shared
 * LibraryCommandLineArguments singleton (SetArguments), which is read once while the frame is
 * constructed. Per-meter data lives in GlobalDataInfo.GlobalDataDic under a key derived from the
 * selected tree node, and both handlers use that key. Saving goes through menuTsmi_Click:
 * field-mode data is handed to SaveFieldConfig; otherwise the data is validated, written, given a
 * CRC, and then a PDF report and images are produced. The target file comes either from the
 * command line, after which the process exits, or from a SaveFileDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using ESL.Hawk;
using JalnoDor;
using LibertyMeters.Frames;
using LibertyMeters.DataOperation;
using LibertyMeters.PrintConfiguration;
using LibertyMeters.Common;
using ObteVan;
using MigraDocCore.DocumentObjectModel;
using LibertyMeters.Forms;
using LibertyMeters.Properties;
using System.Linq;
using VelriNex.GenricClass;
using System.Resources;
using CommonLibrary = LibertyMeters.Common.CommonLibrary;

namespace LibertyMeters
{
    public partial class MainFrame : BaseListboxFrame
    {
        #region Variable declaration

        /// <summary>
        /// Created again on each save; it supplies the family list that maps the selected product
        /// name to its file type.
        /// </summary>
        DataFilter ObjDataFilter;

        private System.Windows.Forms.MenuStrip _menuStrip;
        private System.Windows.Forms.ToolStripMenuItem _saveBatchFileTsmi;
        private System.Windows.Forms.ToolStripMenuItem _PrintConfigTsmi;

        internal const string ProdName = "ConfigView";

        private Frames.PanelMeterFrame panelMeterFrame;

        private System.Windows.Forms.ToolStripMenuItem _addMeterContextTsmi;
        private System.Windows.Forms.ToolStripMenuItem _loadMeterContextTsmi;
        private System.Windows.Forms.ToolStripMenuItem _ConfigurationModeContextTsmi;
        private bool IsAutoSave = false;
        
        /// <summary>
        /// The agent is built when the field is initialised, with ProdName and the plugin launch
        /// mode, before the constructor body runs.
        /// </summary>
        private DesktopAgent _desktopAgent = new DesktopAgent(12, ProdName, Modes.LAUNCHMODE_PLUGIN, "");
	    private ESL.Hawk.LicenseInfo _licenseInfo = null; // A structure that contains product licensing info.

        /// <summary>
        /// Defines whether we're performing a print or save operation
        /// </summary>
        private bool PrintOperation = false;

        // Declare a Local StringWriter:
        private StringWriter stringwriter;
        // Declare a Local XmlTextWriter:
        private XmlTextWriter xmlTextWriter;

        // to store Toolname from command line
        private LibraryCommandLineArguments SetArguments = Singleton<LibraryCommandLineArguments>.Instance;
        #endregion
        public MainFrame()
        {
            // The default method and the available methods are both set to HHREAD.
            _desktopAgent.DefaultMethod = (ESL.Hawk.Method)ESL.Hawk.Method.HHREAD;
            _desktopAgent.AvailableMethods = (ESL.Hawk.Method)ESL.Hawk.Method.HHREAD;

            Caption = "Liberty 150 Meters";

            InitializeComponent();

            // CreateMenuItems reads SetArguments to choose enabled states, so the command-line
            // singleton must already be filled before this frame is constructed.
            CreateMenuItems();
            CreateToolBarItems();
        }

        /// <summary>
        /// Create Liberty 150 Meters custom menu items.
        /// </summary>
        public void CreateMenuItems()
        {
            #region Create item in the context menu: Add Custom Meter configuration.

            // Tag holds this frame so the click handlers can reach the owning frame from the menu
            // item.
            _addMeterContextTsmi = new System.Windows.Forms.ToolStripMenuItem("New Configuration - Factory Mode", null, new System.EventHandler(addMeter_Click));
		                _addMeterContextTsmi.Enabled = true;
		                _addMeterContextTsmi.Tag = this;
                        ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

            _loadMeterContextTsmi = new System.Windows.Forms.ToolStripMenuItem("Load Configuration - Factory Mode", null, new System.EventHandler(loadMeter_Click));
                        _loadMeterContextTsmi.Enabled = true;
                        _loadMeterContextTsmi.Tag = this;
                        ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);

            #endregion

            // Save configuration menu
            _saveBatchFileTsmi = new System.Windows.Forms.ToolStripMenuItem("Save configuration", null, new EventHandler(menuTsmi_Click));
                // Kept in fields so the enabled rules below can change them, and so menuTsmi_Click
                // can check that the sender is _saveBatchFileTsmi.
                _saveBatchFileTsmi.Tag = this;

                _PrintConfigTsmi = new System.Windows.Forms.ToolStripMenuItem("Print configuration", null, new EventHandler(PrintClick_Click));
                _PrintConfigTsmi.Tag = this;

            // Context menu for Field Configuration Mode
                _ConfigurationModeContextTsmi = new System.Windows.Forms.ToolStripMenuItem("Field Mode Configuration", null, new System.EventHandler(FieldMode_Click));
                _ConfigurationModeContextTsmi.Enabled = true;
                _ConfigurationModeContextTsmi.Tag = this;
                ContextMenuStripItem.Items.Add(_ConfigurationModeContextTsmi);

            // When launched with valid arguments and a load tariff name, only loading is offered
            // and creating a new factory configuration is disabled.
            if (SetArguments.FISPATLaunchCorrectly == true)
            {
                if (!(SetArguments.FPATLoadTariffFileName == string.Empty))
                {
                    _loadMeterContextTsmi.Enabled = true;
                    _addMeterContextTsmi.Enabled = false;
                }
            }

            // A save name of "PP" disables both save and print, and any other non-empty name
            // enables both; a null or empty name leaves them as created.
            if (!string.IsNullOrEmpty(SetArguments.FPATSaveTariffFileName))
            {
                if (SetArguments.FPATSaveTariffFileName == "PP")
                {
                    _saveBatchFileTsmi.Enabled = false;
                    _PrintConfigTsmi.Enabled = false;
                }
                else
                {
                    _saveBatchFileTsmi.Enabled = true;
                    _PrintConfigTsmi.Enabled = true;
                }
            }

            // A null save name also differs from "PP", so after a correct launch field mode stays
            // enabled only when the save name is exactly "PP".
            if (SetArguments.FPATSaveTariffFileName != "PP" && SetArguments.FISPATLaunchCorrectly == true)
            {
                _ConfigurationModeContextTsmi.Enabled = false;
            }
        }

        #region Handling menu items clicks.

        /// <summary>
        /// Removes the meter panel picked from the sender and re-enables the creation menus so that
        /// a new configuration can be started.
        /// </summary>
        internal void removeMeter_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem senderTaskMenu = sender as ToolStripMenuItem;
                PanelMeterFrame panel = null;
                // An item named "Context" carries its panel in Tag; for any other item the panel
                // is found from the tree's selected node.
                if (senderTaskMenu.Name.Equals("Context"))
                {
                    panel = senderTaskMenu.Tag as PanelMeterFrame;
                }
                else
                {
                    panel = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                }
                if (null != panel)
                {
                    _addMeterContextTsmi.Enabled = true;
                    _loadMeterContextTsmi.Enabled = true;
                    _ConfigurationModeContextTsmi.Enabled = true;
                    // The key always comes from the selected node, even when the panel came from
                    // Tag; Dictionary.Remove does not throw when the key is absent.
                    GlobalDataInfo.GlobalDataDic.Remove(CommonFunctions.GetProductDictationaryKey(treeNode.TreeView.SelectedNode));
                    RemoveDynamicChildPlugIn(panel, this.treeNode);
                    RemoveChildPlugIn(panel);

                    _loadMeterContextTsmi.Enabled = true;
                    _addMeterContextTsmi.Enabled = true;
                    _ConfigurationModeContextTsmi.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Saves the configuration of the selected meter node to a tariff file, plus a PDF report
        /// and images.
        /// </summary>
        private void menuTsmi_Click(object sender, System.EventArgs e)
        {
            string dicKeyName = CommonFunctions.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            // The dictionary indexer throws when the selected node has no entry, and this lookup
            // runs before the try block.
            GlobalData gd = GlobalDataInfo.GlobalDataDic[dicKeyName];

            // Field-mode configurations are saved by SaveFieldConfig, and none of the factory save
            // steps below run for them.
            if (gd.blnSwitchToFieldMode == true)
            {
                SaveFieldConfig(sender, e);             
                return;
            }
            ObjDataFilter = new DataFilter();
            List<LibertyMetersMasterData.FamilyMaster> famList = new List<LibertyMetersMasterData.FamilyMaster>(ObjDataFilter.GetGBSMProductListSupported());

            PrintWrapper ObjPrintWrapper = new PrintWrapper();

            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem ItemtaskMenu = sender as ToolStripMenuItem;
                    PanelMeterFrame panel = GetMeterFrame(this.treeNode.TreeView.SelectedNode);

                    // The save runs only for the save item and only when ValidateConfiguredData
                    // accepts the panel's data.
                    if (ItemtaskMenu == _saveBatchFileTsmi && ValidateConfiguredData(panel,dicKeyName))
                    {
                        #region SaveTariff file
                        if (SetArguments.FISPATLaunchCorrectly == true)
                        {
                            // When launched this way but the product is not "Liberty 150" or no
                            // save name is given, nothing is saved and the method ends.
                            if (SetArguments.FPATProductName == "Liberty 150" && !string.IsNullOrEmpty(SetArguments.FPATSaveTariffFileName))
                            {
                                // The extension becomes "J" plus the family's FileType, e.g.
                                // "C:\out\tariff.txt" with FileType "AB" gives
                                // "C:\out\tariff.JAB"; First throws if no family matches, and the
                                // catch below logs that.
                                SetArguments.FPATSaveTariffFileName = Path.ChangeExtension(SetArguments.FPATSaveTariffFileName, "J" + famList.First(p => p.FamilyName == gd.selectedproductname).FileType);

                                // The target folder is created when missing, so a command-line
                                // path may point to a folder that does not exist yet.
                                if (!Directory.Exists(Path.GetDirectoryName(SetArguments.FPATSaveTariffFileName)))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(SetArguments.FPATSaveTariffFileName));
                                }

                                // Issave is set before the progress window is built, because the
                                // window takes it as its constructor argument.
                                Issave = true;
                                FrmProgress loadingThread = ShowWaitWindow(new FrmProgress(Issave));

                                // A return value of 0 means the configuration file was written;
                                // any other value shows SaveError and keeps the application
                                // running.
                                if (SaveConfigurationFile(SetArguments.FPATSaveTariffFileName, dicKeyName) == 0)
                                {
                                    // The CRC is appended to the tariff file right after it is
                                    // written, before any PDF or image output.
                                    CommonLibrary.AppendCRCToFile(SetArguments.FPATSaveTariffFileName);
                                    // Everything after the last '.' is replaced, e.g.
                                    // "C:\out\tariff.JAB" gives "C:\out\tariff.PDF"; Path.Combine
                                    // with one argument returns it unchanged.
                                    string filePath = SetArguments.FPATSaveTariffFileName.Substring(0, SetArguments.FPATSaveTariffFileName.LastIndexOf('.')) +  ".PDF";
                                    int result = ObjPrintWrapper.SavePDFReportFile(Path.Combine(filePath), false);
                                    DisplayImagesInPDF(Path.Combine(SetArguments.FPATSaveTariffFileName.Substring(0, SetArguments.FPATSaveTariffFileName.LastIndexOf('.'))));
                                    // The progress window is closed only after the PDF and images
                                    // are written, so it stays visible for the whole save.
                                    loadingThread.Close();

                                    // A result of 99 shows the PDFOpen information message and any
                                    // other non-zero value shows PDFerror; the save itself still
                                    // counts as done in both cases.
                                    if (result == 99)
                                    {
                                        MessageBox.Show(Resources.PDFOpen.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else if (result != 0)
                                    {
                                        MessageBox.Show(Resources.PDFerror.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    MessageBox.Show(Resources.CmdSave.ToString() + SetArguments.FPATSaveTariffFileName, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    // In command-line mode a successful save ends the whole
                                    // process, with exit code -1, once the confirmation is closed.
                                    Environment.Exit(-1);
                                }
                                else
                                {
                                    loadingThread.Close();
                                    MessageBox.Show(Resources.SaveError.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                return;
                            }

                        }
                        else
                        {
                            #region SaveTarif
                            string spath = famList.First(p => p.FamilyName == gd.selectedproductname).FileType;

                            SaveFileDialog sfd = new SaveFileDialog();
                            sfd.FileName = gd.ConfigurationNameConfig.configname;
                            // Without a bitmask the dialog offers .crd files; otherwise it offers
                            // .J plus the family FileType, and Windows matches the lowercase
                            // pattern regardless of case.
                            if (gd.ConfigurationBitMask == null)
                            {
                                sfd.Filter = "Tariff files (*.crd)|*.crd";
                            }
                            else
                            {
                                sfd.Filter = "Tariff files (*.J" + famList.First(p => p.FamilyName == gd.selectedproductname).FileType + ")|*.j" + famList.First(p => p.FamilyName == gd.selectedproductname).FileType;
                            }

                            // Cancelling the dialog skips the save entirely and shows no message.
                            if (sfd.ShowDialog() == DialogResult.OK)
                            {
                                Issave = true;
                                FrmProgress loadingThread = ShowWaitWindow(new FrmProgress(Issave));

                                if (SaveConfigurationFile(sfd.FileName, dicKeyName) == 0)
                                {
                                    CommonLibrary.AppendCRCToFile(sfd.FileName);
                                    // The PDF path is derived the same way as in command-line
                                    // mode, from the chosen name up to its last '.'.
                                    int result = ObjPrintWrapper.SavePDFReportFile(Path.Combine(sfd.FileName.Substring(0, sfd.FileName.LastIndexOf('.')) + ".PDF"), false);
                                    DisplayImagesInPDF(Path.Combine(sfd.FileName.Substring(0, sfd.FileName.LastIndexOf('.'))));
                                    loadingThread.Close();

                                    if (result == 99)
                                    {
                                        MessageBox.Show(Resources.PDFOpen.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else if (result != 0)
                                    {
                                        MessageBox.Show(Resources.PDFerror.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    // Success is confirmed after any PDF message, and the
                                    // application keeps running.
                                    MessageBox.Show(Resources.SaveSuccess.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    loadingThread.Close();
                                    MessageBox.Show(Resources.SaveError.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            #endregion
                            return;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the save, including a family lookup that matches nothing, are
                // only logged, and the user sees no message.
                Spark.Extensions.Logger.Log("MainFrame", "menuTsmi_Click :" + ex.Message);
            }
        }
        #endregion

    }

    #region Partial Class implementation for Mainframe
    public partial class MainFrame
    {
        /// <summary>
        /// Designer container for this part of the class.
        /// </summary>
        private IContainer components; 

        /// <summary>
        /// Object instance for delegate class ShowProgress 
        /// </summary>
        private ShowProgress showProgressDelegate;

        //Set a bool to decide whether it is a Save or Autosave operation
        private bool Issave = false;

        /// <summary>
        /// Parameterless callback type used for the showProgressDelegate field.
        /// </summary>
        public delegate void ShowProgress();

        private Panel panel1;
    }
    #endregion
}
