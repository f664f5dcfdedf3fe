/*
 * Holds one panel-meter configuration in the tree and runs its whole life cycle. The constructor
 * obtains a LicenseInfo from a DesktopAgent, or for the CONFIGVIEW product code starts file
 * logging instead, then builds the context-menu and toolbar items and sets three supported
 * cultures. Adding, loading or auto-adding a meter each run a GeneralSettingForm dialog, create a
 * PanelMeterFrame in the shared panelMeterFrame field, attach it under this node, disable the add
 * and load items and refresh the status text. Saving and printing first pass
 * ValidateConfiguredData. When the command-line singleton reports a correct launch, load and save
 * use fixed file names instead of file dialogs.
 */
using JalnoDor;
using ESL.Hawk;
using VelriNex;
using PririNo;
using ObteVan;
using IxraRen.Forms;
using IxraRen.Frames;
using IxraRen.Frames.Reading;
using IxraRen.Properties;
using ZalviLin;
using SEMDLMSReading;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace IxraRen
{
    /// <summary>
    /// Class of MainFrame
    /// </summary>
    /// <seealso cref="JalnoDor.BaseListboxFrame" />
    public class MainFrame : BaseListboxFrame
    {
        /// <summary>
        /// Produces the LicenseInfo kept in _licenseInfo. The constructor sets its methods to RSA
        /// before running it. For the CONFIGVIEW product code it is never run and _licenseInfo
        /// stays null, which is why the summation-feature checks further down test _licenseInfo for
        /// null first.
        /// </summary>
        private DesktopAgent _desktopAgent = new DesktopAgent(2, ProdName, default(Modes), "");
        /// <summary>
        /// Shared singleton of command-line values. FISPATLaunchCorrectly, FPATProductName and the
        /// load and save file names decide whether the add, load, save and AddChilds handlers use
        /// fixed file paths or ask the user.
        /// </summary>
        LibraryCommandLineArguments SetArguments = GenricClass.Singleton<LibraryCommandLineArguments>.Instance;
        private System.Windows.Forms.MenuStrip _menuStrip;
        private System.Windows.Forms.ToolStripMenuItem _saveBatchFileTsmi;
        /// <summary>
        /// The one meter frame created by addMeter_Click, loadMeter_Click or AddChilds.
        /// PrintClick_Click, ValidateLV4Configuration, ValidateDefraudMeteringOnMagnet and Dispose
        /// read this field directly rather than the selected tree node, so they expect it to be
        /// set. Several handlers declare a local of the same name that hides this field.
        /// </summary>
        private IxraRen.Frames.PanelMeterFrame panelMeterFrame;

        //Constant
        internal const String ProdName = "MCubed";

        /// <summary>
        /// Enabled when created and again on removal, and disabled as soon as a meter frame is
        /// created. While a meter is attached, the context menu therefore offers no further add or
        /// load.
        /// </summary>
        private ToolStripMenuItem _addMeterContextTsmi;
        private System.Windows.Forms.ToolStripMenuItem _loadMeterContextTsmi;
        private ToolStripMenuItem _PrintMeterContextTsmi;
        private ToolStripMenuItem _removeMeterTsmi;
        LicenseInfo _licenseInfo;
        /// <summary>
        /// Created in CreateToolBarItems. It is hidden when a newly attached meter's controller is
        /// in offline mode and shown otherwise, and it is enabled or disabled per tree level in
        /// InsertToolBarItems.
        /// </summary>
        private ToolStripMenuItem _comSettingsToolStripTsmi;
        private ToolStripMenuItem _printToolStripTsmi;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        /// <summary>
        /// Initializes a new instance of the <see cref="MainFrame" /> class.
        /// </summary>
        public MainFrame()
        {
            // These must be set before Execute or ExecuteWithoutGUI runs a few lines below,
            // because both read the agent's configured methods.
            _desktopAgent.DefaultMethod = Method.RSA;
            _desktopAgent.AvailableMethods = Method.RSA;
            // Every product code other than CONFIGVIEW gets a LicenseInfo. CONFIGVIEW gets no
            // LicenseInfo, only logging, and only when logging to file is not already on.
            if (BaseProductCode != (int)ESecureEnergy.APPLICATION_PRODUCT_CODE.CONFIGVIEW)
            {
                //CAB-3106 avoid license check in case of free license product key
                if (BaseListboxFrame.FreeLicenseProductKey)
                {
                    // With a free-licence key the agent runs without its dialog, and Success is
                    // forced to true. RemoveToolBarItems then treats the result like a successful
                    // check and removes the toolbar items.
                    _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                    _licenseInfo.Success = true;
                }
                else
                {
                    _licenseInfo = _desktopAgent.Execute();
                }
            }
            else
            {
                //Initializes Log file for ConfigView
                if (!Logger.LogInFile)
                {
                    InitialiseLogComponent_StandaloneConfigView();
                }
            }
            // Designer layout runs first. Then the context-menu items and the toolbar items are
            // created; their fields are used later by the click handlers and by the insert and
            // remove overrides.
            InitializeComponent();
            CreateMenuItems();
            CreateToolBarItems();

            #region CultureInfo
            // Clearing before adding leaves exactly three cultures in the list, whatever the base
            // class put there.
            SupportedLanguages.Clear();
            SupportedLanguages.Add(new CultureInfo("en-GB"));
            SupportedLanguages.Add(new CultureInfo("sv-SE"));
            SupportedLanguages.Add(new CultureInfo("de-DE"));
            // The thread keeps the same culture name but gets a new CultureInfo built from it. For
            // example, a thread in "de-DE" receives a fresh "de-DE" instance.
            CultureInfo currentDefaultCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(currentDefaultCultureInfo.Name);
            #endregion
        }

        #region V012+
        /// <summary>
        /// Before normal disposal, the controller's connection is closed if a meter frame exists
        /// and its tree-node text, upper-cased, contains any of the six listed names. Because the
        /// literals are upper-case, the match ignores letter case. Designer components are disposed
        /// only on a managed dispose, and the base class is disposed last in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (panelMeterFrame != null &&
                (panelMeterFrame.treeNode.Text.ToUpper().Contains("PROMETER 100")
                || panelMeterFrame.treeNode.Text.ToUpper().Contains("APEX 200")
                || panelMeterFrame.treeNode.Text.ToUpper().Contains("PROQ 100")
                || panelMeterFrame.treeNode.Text.ToUpper().Contains("APEX 150")
                || panelMeterFrame.treeNode.Text.ToUpper().Contains("APEX 100")
                || panelMeterFrame.treeNode.Text.ToUpper().Contains("SUMMATOR")))
            {
                panelMeterFrame.PanelMeter.FObjController.CLoseConnectionOnDispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is private method used to initialize logs in ConfigView
        /// </summary>
        private void InitialiseLogComponent_StandaloneConfigView()
        {
            try
            {
                // The log folder is a fixed subfolder of the machine-wide common application data
                // folder. Logger.Start receives a file prefix and a daily period.
                string directoryPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + "ConfigView";

                Spark.Extensions.Logger.Start("ConfigView-", LogPeriod.Daily, directoryPath, true);
            }
            catch (Exception ex)
            {
                // Any failure here escapes the constructor, so no MainFrame is created when
                // logging cannot start.
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Creates the menu items.
        /// </summary>
        public void CreateMenuItems()
        {
            // Ctrl+N shortcut. Tag is this frame, so addMeter_Click can reach the tree node that
            // the new meter is attached under.
            _addMeterContextTsmi = new ToolStripMenuItem(Resources.AddMeter, null, addMeter_Click, Keys.N | Keys.Control);
            _addMeterContextTsmi.Enabled = true;
            _addMeterContextTsmi.Tag = this;
            this.ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

            // Ctrl+L shortcut. Tag is this frame, as for the add item, and loadMeter_Click reads
            // the node text from it.
            _loadMeterContextTsmi = new ToolStripMenuItem("Load Configuration...", null, loadMeter_Click, Keys.L | Keys.Control);
            _loadMeterContextTsmi.Enabled = true;
            _loadMeterContextTsmi.Tag = this;
            this.ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);
            // This item is not put in the context menu. InsertMenuItems puts it at the top of the
            // archive menu and RemoveMenuItems takes it out. Its Tag is read in menuTsmi_Click.
            _saveBatchFileTsmi = new ToolStripMenuItem("Save Configuration..", null, menuTsmi_Click, Keys.S | Keys.Control);
            _saveBatchFileTsmi.Tag = this;
        }

        #region Removing the Form
        /// <summary>
        /// Removes the meter_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        internal void removeMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                PanelMeterFrame panelMeterFrame = null;
                if (tsmi.Name.Equals("Context"))
                {
                    panelMeterFrame = tsmi.Tag as PanelMeterFrame;
                }
                else
                {
                    panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                }
                if (panelMeterFrame != null)
                {
                    // Re-enables add and load so another meter can be attached once this one is
                    // gone.
                    _addMeterContextTsmi.Enabled = true;
                    _loadMeterContextTsmi.Enabled = true;

                    // The frame is removed from the dynamic children under this node first, then
                    // from the child plug-ins. Its reading data is cleared last, on the frame
                    // object still held in the local.
                    RemoveDynamicChildPlugIn(panelMeterFrame, this.treeNode);
                    RemoveChildPlugIn(panelMeterFrame);

                    panelMeterFrame.PanelMeter.FObjController.FObjDLMSReadingData = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Menus the tsmi_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuTsmi_Click(object sender, EventArgs e)
        {
            try
            {
                string text = string.Empty;

                #region Window Controls
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                    PanelMeterFrame panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);

                    //095 Tariff file PAT-PPQ onwards
                    if (tsmi == _saveBatchFileTsmi)
                    {
                        text = (tsmi.Tag as CeweMCPlugIn).treeNode.Text;
                        // On a failed check the validators have already shown their own message
                        // boxes, and this handler does nothing more.
                        if (ValidateConfiguredData(panelMeterFrame))
                        {
                            SaveStatusForm saveStatusForm = new SaveStatusForm();
                            saveStatusForm.SetConfigurationObject(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData);
                            saveStatusForm.SetPanelMeterFram(panelMeterFrame);
                            if (saveStatusForm.ShowDialog() == DialogResult.OK)
                            {
                                // In command-line mode a save happens only when the product name
                                // matches one of the six names and a save file name is given.
                                // Otherwise no file dialog is shown either, and nothing is saved.
                                if (SetArguments.FISPATLaunchCorrectly)
                                {
                                    if ((SetArguments.FPATProductName.ToUpper().Equals("APEX 100")
                                        || SetArguments.FPATProductName.ToUpper().Equals("PROMETER 100")
                                        || SetArguments.FPATProductName.ToUpper().Equals("APEX 200")
                                        || SetArguments.FPATProductName.ToUpper().Equals("APEX 150")
                                        || SetArguments.FPATProductName.ToUpper().Contains("SUMMATOR")
                                        || SetArguments.FPATProductName.ToUpper().Equals("PROQ 100"))
                                        && !string.IsNullOrEmpty(SetArguments.FPATSaveTariffFileName))
                                    {
                                        // Forces the extension to TAR, adding it if absent. For
                                        // example, "C:\out\cfg.xml" becomes "C:\out\cfg.TAR" and
                                        // "C:\out\cfg" becomes "C:\out\cfg.TAR". The target folder
                                        // is created when missing.
                                        SetArguments.FPATSaveTariffFileName = Path.ChangeExtension(SetArguments.FPATSaveTariffFileName, "TAR");
                                        if (!Directory.Exists(Path.GetDirectoryName(SetArguments.FPATSaveTariffFileName)))
                                        {
                                            Directory.CreateDirectory(Path.GetDirectoryName(SetArguments.FPATSaveTariffFileName));
                                        }
                                        // A result of 0 is success. After the user closes the
                                        // message, Environment.Exit ends the whole process with
                                        // exit code -1. Result 259 shows nothing, and any other
                                        // code is shown as an error text from ResultCodeDesc.
                                        int _REFMU_Result = panelMeterFrame.PanelMeter.FObjController.SaveConfigurationFile(SetArguments.FPATSaveTariffFileName);
                                        if (_REFMU_Result == 0)
                                        {
                                            if (MessageBox.Show("File saved successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                                            {
                                                //Close this courtain.
                                                Environment.Exit(-1);
                                            }
                                        }
                                        else if (_REFMU_Result != 259)
                                        {
                                            MessageBox.Show(ResultCodeDesc.GetResultCodeMessage(_REFMU_Result), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        // Returns so that no other save path runs after a
                                        // command-line save.
                                        return;
                                    }
                                }
                                else
                                {
                                    // Interactive save. Four meter types get an XML filter and,
                                    // when their configuration-name section is marked configured,
                                    // a suggested file name; for example, the name "Site1" gives
                                    // "Site1.XML". Every other meter type gets a TAR filter with
                                    // no suggested name.
                                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                                    switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                                    {
                                        case (int)EDLMSMeterType.PROMETER_100_STANDALONEMETER:
                                        case (int)EDLMSMeterType.APEX_150:
                                        case (int)EDLMSMeterType.APEX_200:
                                        case (int)EDLMSMeterType.PROQ_POWERQUALITYMETER:
                                            saveFileDialog.Filter = "Xml files (*.XML)|*.XML";
                                            if (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FObjSectionInfo.FIsConfigured)
                                            {
                                                saveFileDialog.FileName = panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FConfigName + ".XML";
                                            }
                                            break;
                                        default:
                                            saveFileDialog.Filter = "Tar files (*.TAR)|*.TAR";
                                            break;
                                    }
                                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                                    {
                                        // Result 0 reports success and 236 is shown as
                                        // information, not as an error. 259 shows nothing, and any
                                        // other code is shown as an error text.
                                        int _REFMU_Result = panelMeterFrame.PanelMeter.FObjController.SaveConfigurationFile(saveFileDialog.FileName);
                                        if (_REFMU_Result == 0)
                                        {
                                            MessageBox.Show("File saved successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        //095 pat
                                        else if (_REFMU_Result == 236)
                                        {
                                            MessageBox.Show(ResultCodeDesc.GetResultCodeMessage(236), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else if (_REFMU_Result != 259)
                                        {
                                            MessageBox.Show(ResultCodeDesc.GetResultCodeMessage(_REFMU_Result), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "menuTsmi_Click :" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns false after the first failing check, and each failing check has already shown
        /// its own message. Every check is skipped for the APEX_150 meter type. The wire-type and
        /// magnet checks it calls read the panelMeterFrame field rather than this parameter.
        /// GetValidationCode runs only when every check has passed, and its return value is not
        /// used.
        /// </summary>
        private bool ValidateConfiguredData(PanelMeterFrame panelMeterFrame)
        {
            if ((panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != ((int)EDLMSMeterType.APEX_150)))
            {
                // The LV4 rules apply only when the configuration supports the LV4 section. The
                // options flag selects the "LV4" wire-type name. Otherwise, for the two listed
                // product codes, the "LV (3P4W)" name is checked along with the defrauded-metering
                // rule.
                if (ConfigurationUtility.IsSectionSupported(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, (int)ESecureEnergy.LV4ENABLEDSECTIONID.LV4CONFIGURATION) == true)
                {
                    if (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported == true)
                    {
                        if (!ValidateLV4Configuration("LV4"))
                        {
                            return false;
                        }
                    }
                    else if (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FProductCode == VelriNex.ConfigurationData.ProductCode.PROMETER_V12 || panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FProductCode == VelriNex.ConfigurationData.ProductCode.PROMETER_V014)
                    {
                        if (!ValidateLV4Configuration("LV (3P4W)"))
                        {
                            return false;
                        }
                        if (!ValidateDefraudMeteringOnMagnet())
                        {
                            return false;
                        }
                    }
                }
                // The scaling check applies to every meter type that reaches this point. The CT/VT
                // ratio check below runs only when the header's version type ID is 1.
                if (panelMeterFrame.PanelMeter.FObjController.DiagnoseScalingDetails() == false)
                {
                    MessageBox.Show("Measuring power exceed the limit value, Power value should be less than to 14,400,000,000 VA. Please check input parameters", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID == 1)
                {
                    if (panelMeterFrame.PanelMeter.FObjController.ScalingCalculatedPowerValue() == false)
                    {
                        MessageBox.Show("Invalid CT/VT Ratio, Please check input parameters", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            panelMeterFrame.PanelMeter.FObjController.GetValidationCode();
            return true;
        }


        #region ContextMenuStrip

        /// <summary>
        /// Removes the menu items.
        /// </summary>
        /// <param name="menuStrip">The menu strip.</param>
        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            (menuStrip.Items["archiveToolStripMenuItem"] as ToolStripMenuItem).DropDownItems.Remove(_saveBatchFileTsmi);
        }

        /// <summary>
        /// Inserts the menu items.
        /// </summary>
        /// <param name="menuStrip">The menu strip.</param>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            // Sets the help context and keeps the menu strip. The save item goes to the first
            // position of the archive menu only when the selected node is below the tree root: at
            // Level 0 it is not added, at Level 1 or deeper it is.
            BaseListboxFrame.HelpContextID = ((int)ESecureEnergy.HELPFILE_ID.PARAMETERS_SETTING).ToString();
            _menuStrip = menuStrip;

            ToolStripMenuItem mi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            int index = 0;
            PanelMeterFrame panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                mi.DropDownItems.Insert(index++, _saveBatchFileTsmi);
            }
        }

        /// <summary>
        /// Loads the meter_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void loadMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                try
                {
                    panelMeterFrame = null;
                    CeweMCPlugIn childPlugIn = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;

                    List<string> meterNamesList = new List<string>();
                    meterNamesList.Add(childPlugIn.treeNode.Text);

                    ///091 - Command Line Argument for Libraries
                    if (SetArguments.FISPATLaunchCorrectly)
                    {
                        if ((SetArguments.FPATProductName.ToUpper().Equals("APEX 100")
                            || SetArguments.FPATProductName.ToUpper().Equals("PROMETER 100")
                            || SetArguments.FPATProductName.ToUpper().Equals("APEX 200")
                            || SetArguments.FPATProductName.ToUpper().Equals("APEX 150")
                            || SetArguments.FPATProductName.ToUpper().Contains("SUMMATOR")
                            || SetArguments.FPATProductName.ToUpper().Equals("PROQ 100"))
                            && !string.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                        {
                            // The settings form is opened in load mode with the command-line file,
                            // so no file dialog appears on this path.
                            GeneralSettingForm generalSettingForm = new GeneralSettingForm(meterNamesList);
                            generalSettingForm.IsOperationTypeLoad = true;
                            generalSettingForm.LoadTariffFileName = SetArguments.FPATLoadTariffFileName;
                            if (generalSettingForm.ShowDialog() == DialogResult.OK)
                            {
                                _addMeterContextTsmi.Enabled = false;
                                _loadMeterContextTsmi.Enabled = false;
                                panelMeterFrame = new PanelMeterFrame(this);

                                (panelMeterFrame as CeweMCPlugIn).Caption = (panelMeterFrame as CeweMCPlugIn).Caption + "-" + meterNamesList[0].ToString();
                                this.AddDynamicChildPlugIn(panelMeterFrame, childPlugIn.treeNode);
                                this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));

                                //+091 - expand treeview for apex series
                                if ((SetArguments.FPATProductName.ToUpper().Equals("APEX 100")
                                     || SetArguments.FPATProductName.ToUpper().Equals("PROMETER 100")
                                     || SetArguments.FPATProductName.ToUpper().Equals("APEX 150")
                                     || SetArguments.FPATProductName.ToUpper().Equals("APEX 200"))
                                    )
                                {
                                    this.treeNode.ExpandAll();
                                }
                                else if (SetArguments.FPATProductName.ToUpper().Equals("PROQ 100"))
                                {
                                    this.treeNode.Collapse();
                                }
                            }
                            else
                            {
                                return;
                            }
                            (panelMeterFrame as CeweMCPlugIn).StatusPanel = this.StatusPanel;
                        }
                        else
                        {
                            // This command-line path offers only TAR files and does not run
                            // CommonLibrary.ValidateConfigurationFile.
                            OpenFileDialog openFileDialog = new OpenFileDialog();
                            openFileDialog.Filter = "Tar files (*.TAR)|*.TAR";
                            if (openFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                GeneralSettingForm generalSettingForm = new GeneralSettingForm(meterNamesList);
                                generalSettingForm.IsOperationTypeLoad = true;
                                generalSettingForm.LoadTariffFileName = openFileDialog.FileName;
                                if (generalSettingForm.ShowDialog() == DialogResult.OK)
                                {
                                    _addMeterContextTsmi.Enabled = false;
                                    _loadMeterContextTsmi.Enabled = false;
                                    panelMeterFrame = new PanelMeterFrame(this);

                                    (panelMeterFrame as CeweMCPlugIn).Caption = (panelMeterFrame as CeweMCPlugIn).Caption + "-" + meterNamesList[0].ToString();
                                    this.AddDynamicChildPlugIn(panelMeterFrame, childPlugIn.treeNode);
                                    this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                                    this.treeNode.ExpandAll();
                                    // The caption is the frame's base caption, "-", and the node
                                    // text, and the node is collapsed only when that whole string
                                    // matches this literal exactly.
                                    if ((panelMeterFrame as CeweMCPlugIn).Caption == "Power Quality Meter-ProQ 100")
                                    {
                                        this.treeNode.Collapse();
                                    }
                                }
                                else
                                {
                                    return;
                                }
                                (panelMeterFrame as CeweMCPlugIn).StatusPanel = this.StatusPanel;
                            }
                        }
                    }
                    else
                    {
                        OpenFileDialog openFileDialog = new OpenFileDialog();
                        // Outside command-line mode, both TAR and XML files are accepted. An
                        // invalid file is reported and the handler stops before any form or frame
                        // is created.
                        openFileDialog.Filter = "Tariff files (*.TAR, *.XML)|*.TAR;*.XML";
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (!CommonLibrary.ValidateConfigurationFile(openFileDialog.FileName))
                            {
                                MessageBox.Show("Tariff Configuration file is invalid...");
                                return;
                            }
                            GeneralSettingForm generalSettingForm = new GeneralSettingForm(meterNamesList);
                            generalSettingForm.IsOperationTypeLoad = true;
                            generalSettingForm.LoadTariffFileName = openFileDialog.FileName;
                            if (generalSettingForm.ShowDialog() == DialogResult.OK)
                            {
                                _addMeterContextTsmi.Enabled = false;
                                _loadMeterContextTsmi.Enabled = false;
                                panelMeterFrame = new PanelMeterFrame(this);

                                (panelMeterFrame as CeweMCPlugIn).Caption = (panelMeterFrame as CeweMCPlugIn).Caption + "-" + meterNamesList[0].ToString();
                                this.AddDynamicChildPlugIn(panelMeterFrame, childPlugIn.treeNode);
                                if (panelMeterFrame != null)
                                {
                                    {
                                        // Offline, the connection item is hidden. Two meter types
                                        // get a status text built with the offline flag, and all
                                        // others get an empty status text. Online, the connection
                                        // item is shown, the status is refreshed, and four meter
                                        // types have their event-alarm list cleaned.
                                        if (panelMeterFrame.PanelMeter.FObjController.IsOfflineMode)
                                        {
                                            _comSettingsToolStripTsmi.Visible = false;
                                            switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                                            {
                                                case (int)EDLMSMeterType.PROQ_POWERQUALITYMETER:
                                                case (int)EDLMSMeterType.APEX_200:
                                                    this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, panelMeterFrame.PanelMeter.FObjController.IsOfflineMode, false, string.Empty));
                                                    break;
                                                default:
                                                    this.UpdateMeterStatusDetailPlugIn(string.Empty);
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            _comSettingsToolStripTsmi.Visible = true;
                                            this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                                            switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                                            {
                                                case (int)EDLMSMeterType.PROMETER_100_STANDALONEMETER:
                                                case (int)EDLMSMeterType.APEX_200:
                                                case (int)EDLMSMeterType.APEX_150:
                                                case (int)EDLMSMeterType.PROQ_POWERQUALITYMETER:
                                                    ValidateAndCleanEventMergedList(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData);
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                    }
                                    // Runs after the branch above only when online, so the offline
                                    // status text is kept.
                                    if (!panelMeterFrame.PanelMeter.FObjController.IsOfflineMode)
                                        this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                                    // The expand-then-collapse pair leaves one meter caption
                                    // collapsed and every other caption fully expanded.
                                    this.treeNode.ExpandAll();
                                    if ((panelMeterFrame as CeweMCPlugIn).Caption == "Power Quality Meter-ProQ 100")
                                    {
                                        this.treeNode.Collapse();
                                    }
                                }
                            }
                            else
                            {
                                return;
                            }
                            (panelMeterFrame as CeweMCPlugIn).StatusPanel = this.StatusPanel;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Spark.Extensions.Logger.Log("MainFrame", "loadMeter_Click :" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Edits the record list in place. Because the caller passes the controller's own
        /// configuration object, the removed records are gone from the configuration the controller
        /// holds. Example: a record with an empty digital output, LED1 null, LED2 false and logging
        /// null is removed. The same record is kept if it is a power-factor one with a null
        /// restoration limit.
        /// </summary>
        private void ValidateAndCleanEventMergedList(Cfg_ConfigurationData aObjConfigurationData)
        {
            //S31 stabilisation:clear events which has alarmEvent Off/On but relay state and led state is same
            //in case of qa configuration having invalid alarmeventon/off in previous version and restoration is false and parametername by power factor and voltage reversal avoid cleaning those events before displaying.
            if (aObjConfigurationData.FObjEventEnable != null && aObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord != null && aObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.Count > 0)
            {
                // Drops every record that drives nothing, meaning no digital output, neither LED
                // set and no event logging; a null LED or logging flag counts as not set.
                // Power-factor and voltage-reversal alarm records with no restoration limit are kept.
                aObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.RemoveAll(e => !(e.FRestorationLimit == null && (e.FMainParameterCode == (int)EParameterCode.POWERFACTOR || e.FMainParameterCode == (int)EParameterCode.VOLTAGEREVERSAL)) && string.IsNullOrEmpty(e.FDigitalOutput) && e.FLED1 != true && e.FLED2 != true && e.FIsEventLogging != true);
            }
        }


        #endregion

        /// <summary>
        /// Adds the meter_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void addMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                //Diagnostics tab not in readonly mode - reset connection string so that AddMeter is performed in offline
                BaseConnectionProperty = string.Empty;
                try
                {
                    CeweMCPlugIn childPlugIn = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;

                    List<string> meterNamesList = new List<string>();
                    meterNamesList.Add(childPlugIn.treeNode.Text);

                    GeneralSettingForm generalSettingForm = new GeneralSettingForm(meterNamesList);//091
                    generalSettingForm.LoadTariffFileName = string.Empty;
                    if (SetArguments.FISPATLaunchCorrectly)
                    {
                        if ((SetArguments.FPATProductName.ToUpper().Equals("APEX 100")
                            || SetArguments.FPATProductName.ToUpper().Equals("PROMETER 100")
                            || SetArguments.FPATProductName.ToUpper().Equals("APEX 200")
                            || SetArguments.FPATProductName.ToUpper().Equals("APEX 150")
                            || SetArguments.FPATProductName.ToUpper().Contains("SUMMATOR")
                            || SetArguments.FPATProductName.ToUpper().Equals("PROQ 100")
                           )
                            && !string.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                        {
                            generalSettingForm.IsOperationTypeLoad = true;
                            generalSettingForm.LoadTariffFileName = SetArguments.FPATLoadTariffFileName;
                        }
                    }
                    if (generalSettingForm.ShowDialog() == DialogResult.OK)
                    {
                        _addMeterContextTsmi.Enabled = false;
                        _loadMeterContextTsmi.Enabled = false;
                        // The CONFIGVIEW product switches the new controller to standalone before
                        // the frame is named and attached under the node.
                        panelMeterFrame = new PanelMeterFrame(this);
                        #region V012+
                        if (BaseProductCode == (int)ESecureEnergy.APPLICATION_PRODUCT_CODE.CONFIGVIEW)
                        {
                            panelMeterFrame.PanelMeter.FObjController.Standalone(true);
                        }
                        #endregion
                        (panelMeterFrame as CeweMCPlugIn).Caption = (panelMeterFrame as CeweMCPlugIn).Caption + "-" + meterNamesList[0].ToString();

                        this.AddDynamicChildPlugIn(panelMeterFrame, childPlugIn.treeNode);
                        if (panelMeterFrame != null)
                        {
                            if (panelMeterFrame.PanelMeter.FObjController.IsOfflineMode)
                            {
                                _comSettingsToolStripTsmi.Visible = false;
                                switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                                {
                                    case (int)EDLMSMeterType.PROQ_POWERQUALITYMETER:
                                    case (int)EDLMSMeterType.APEX_200:
                                        this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, panelMeterFrame.PanelMeter.FObjController.IsOfflineMode, false, string.Empty));
                                        break;
                                    default:
                                        this.UpdateMeterStatusDetailPlugIn(string.Empty);
                                        break;
                                }
                            }
                            else
                            {
                                _comSettingsToolStripTsmi.Visible = true;
                                this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                                switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                                {
                                    case (int)EDLMSMeterType.PROMETER_100_STANDALONEMETER:
                                    case (int)EDLMSMeterType.PROQ_POWERQUALITYMETER:
                                    case (int)EDLMSMeterType.APEX_200:
                                    case (int)EDLMSMeterType.APEX_150:
                                        ValidateAndCleanEventMergedList(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData);
                                        break;
                                    default:
                                        break;
                                }

                            }
                        }
                        this.treeNode.ExpandAll();
                        if ((panelMeterFrame as CeweMCPlugIn).Caption == "Power Quality Meter-ProQ 100")
                        {
                            this.treeNode.Collapse();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Spark.Extensions.Logger.Log("MainFrame", "addMeter_Click :" + ex.Message);
                }
            }
        }

        private void NameMeter(PanelMeterFrame panelMeterFrame)
        {
        }

        /// <summary>
        /// Renames/Changes the name of the Meter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        internal void renameMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                PanelMeterFrame panelMeterFrame = null;
                if (tsmi.Name.Equals("Rename"))
                {
                    panelMeterFrame = tsmi.Tag as PanelMeterFrame;
                }
                else
                {
                    panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                }
                if (panelMeterFrame != null)
                {
                    List<string> meterNames = new List<string>();
                    foreach (TreeNode treeNode in this.treeNode.TreeView.Nodes)
                    {
                        if (treeNode.Text == "Panel Meters")
                        {
                            foreach (TreeNode item in treeNode.Nodes)
                            {
                                meterNames.Add(item.Text);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the meter frame.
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
            return GetMeterFrame(treeNode.Parent);
        }

        /// <summary>
        /// Wired to the list box's SelectedIndexChanged in InitializeComponent. A selection change
        /// does nothing here.
        /// </summary>
        private void childFramesLB_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region Toolbar
        /// <summary>
        /// Creates the tool bar items.
        /// </summary>
        private void CreateToolBarItems()
        {
            // Both toolbar items are created once, here. Their Enabled state is set each time
            // InsertToolBarItems runs. The shortcuts are Ctrl+Alt+C for the connection item and
            // Ctrl+P for print.
            _comSettingsToolStripTsmi = new ToolStripMenuItem(Resources.ComSettings, Resources.ConnectMeter, comSettingsClick_Click, Keys.C | Keys.Control | Keys.Alt);
            _printToolStripTsmi = new ToolStripMenuItem(Resources.Print, Resources.Printer, PrintClick_Click, Keys.P | Keys.Control);
        }

        /// <summary>
        /// Inserts the tool bar items.
        /// </summary>
        /// <param name="toolStrip">The tool strip.</param>
        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
            //Com settings should be enabled only for avaliable DLMSMeterType and communication port should be available for meters supporting principal interfaces.
            if (this.treeNode.TreeView.SelectedNode.Level > (int)OStandard.LncPItemslvl.Len_GroupMeterConfigurationLVL)
            {
                PanelMeterFrame panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                toolStrip.Items.Add(_comSettingsToolStripTsmi);
                toolStrip.Items.Add(_printToolStripTsmi);
                switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)EDLMSMeterType.PROMETER_100_STANDALONEMETER:
                    case (int)EDLMSMeterType.APEX_150:
                        if (this.treeNode.TreeView.SelectedNode.Tag is InstantaneousReadingFrame)
                        {
                            _comSettingsToolStripTsmi.Enabled = false;
                        }
                        else
                        {
                            _comSettingsToolStripTsmi.Enabled = true;
                        }
                        break;
                    default:
                        _comSettingsToolStripTsmi.Enabled = true;
                        break;
                }
                _printToolStripTsmi.Enabled = true;
            }
            else if (this.treeNode.TreeView.SelectedNode.Level >= (int)OStandard.LncPItemslvl.Len_TabLVL)
            {
                PanelMeterFrame panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                toolStrip.Items.Add(_comSettingsToolStripTsmi);
                toolStrip.Items.Add(_printToolStripTsmi);
                switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)EDLMSMeterType.PROMETER_100_STANDALONEMETER:
                    case (int)EDLMSMeterType.APEX_150:
                        if (this.treeNode.TreeView.SelectedNode.Tag is InstantaneousReadingFrame)
                        {
                            _comSettingsToolStripTsmi.Enabled = false;
                        }
                        break;
                    default:
                        break;
                }
                // At these levels both items end up disabled, whatever the meter type.
                _comSettingsToolStripTsmi.Enabled = false;
                _printToolStripTsmi.Enabled = false;

            }
        }

        /// <summary>
        /// Coms the settings click_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        internal void comSettingsClick_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                PanelMeterFrame panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                List<string> meterNamesList = new List<string>();
                meterNamesList.Add(this.treeNode.Text);
                GeneralSettingForm generalSettingForm = new GeneralSettingForm(meterNamesList);
                generalSettingForm.IsDisplayOnlyConnectionForm = true;
                generalSettingForm.ObjController = panelMeterFrame.PanelMeter.FObjController;
                if (generalSettingForm.ShowDialog() == DialogResult.OK)
                {
                    this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                }
            }
        }

        //092 Print
        /// <summary>
        /// Prints the click_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        internal void PrintClick_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                if (ValidateConfiguredData(panelMeterFrame))
                {
                    string _fileName = string.Empty;
                    _fileName = string.IsNullOrEmpty(panelMeterFrame.PanelMeter.FObjController.MeterProductName) ? "Print" : panelMeterFrame.PanelMeter.FObjController.MeterProductName.Replace(" ", "");

                    _fileName += "_Configuration.PDF";//j043 pat file
                    int _REFMU_Result = panelMeterFrame.PanelMeter.FObjController.PrintConfigurationFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), _fileName), true);
                    if (_REFMU_Result != 0)
                    {
                        MessageBox.Show(ResultCodeDesc.GetResultCodeMessage(_REFMU_Result), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes the items for the CONFIGVIEW product code, or for any other product code when
        /// the licence result has Success set. The free-key path forces Success, so its items are
        /// removed too. Short-circuit evaluation means _licenseInfo, which is null for CONFIGVIEW,
        /// is only read for other product codes.
        /// </summary>
        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {
            if (((BaseProductCode != (int)ESecureEnergy.APPLICATION_PRODUCT_CODE.CONFIGVIEW) && _licenseInfo.Success) ||
                (BaseProductCode == (int)ESecureEnergy.APPLICATION_PRODUCT_CODE.CONFIGVIEW)) //CAB-3106 avoid license check in case of free license product key
            {
                toolStrip.Items.Remove(_comSettingsToolStripTsmi);
                toolStrip.Items.Remove(_printToolStripTsmi);
            }
        }

        /// <summary>
        /// Adds the child plug ins.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        public override void AddChilds(XmlNodeList nodes)
        {
            DialogResult generalSettingForm;
            List<string> meterNamesList = new List<string>();
            meterNamesList.Add(this.treeNode.Text);
            GeneralSettingForm gsfDLMS = new GeneralSettingForm(meterNamesList);
            //CONFIGVIEW READS NEW METER DETAILS DIRECTLY ON RETRIVE THE DETAILS,IF METER CONFIGURED LOADS THE CONFIGURATION
            gsfDLMS.ReadMeterDetailsAtBackend();
            if (gsfDLMS.FStatusCode == 0)
            {
                generalSettingForm = DialogResult.OK;
            }
            else
            {
                if (gsfDLMS != null)
                {
                    gsfDLMS.Dispose();
                    gsfDLMS = null;
                }
                GeneralSettingForm generalSettingForm1 = new GeneralSettingForm(meterNamesList);
                generalSettingForm1.LoadTariffFileName = string.Empty;
                //091 open form if FPATLaunchCorrectly is true, take dlmsType from commandline file, open form and load tariffFile
                if (SetArguments.FISPATLaunchCorrectly)
                {
                    if ((SetArguments.FPATProductName.ToUpper().Equals("APEX 100")
                        || SetArguments.FPATProductName.ToUpper().Equals("PROMETER 100")
                        || SetArguments.FPATProductName.ToUpper().Equals("APEX 200")
                        || SetArguments.FPATProductName.ToUpper().Equals("APEX 150")
                        || SetArguments.FPATProductName.ToUpper().Contains("SUMMATOR")
                        || SetArguments.FPATProductName.ToUpper().Equals("PROQ 100")
                       )
                        && !string.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                    {
                        generalSettingForm1.IsOperationTypeLoad = true;
                        generalSettingForm1.LoadTariffFileName = SetArguments.FPATLoadTariffFileName;
                    }
                }
                generalSettingForm = generalSettingForm1.ShowDialog();
            }
            if (generalSettingForm == DialogResult.OK)
            {
                _addMeterContextTsmi.Enabled = false;
                _loadMeterContextTsmi.Enabled = false;
                panelMeterFrame = new PanelMeterFrame(this);
                #region V012+
                if (BaseProductCode == (int)ESecureEnergy.APPLICATION_PRODUCT_CODE.CONFIGVIEW)
                {
                    panelMeterFrame.PanelMeter.FObjController.Standalone(true);
                }
                #endregion
                CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                (panelMeterFrame as CeweMCPlugIn).Caption = panelMeterFrame.ChangeLanguage(cultureInfo) + "-" + meterNamesList[0].ToString();

                this.AddDynamicChildPlugIn(panelMeterFrame, treeNode);
                if (panelMeterFrame != null)
                {
                    if (panelMeterFrame.PanelMeter.FObjController.IsOfflineMode)
                    {
                        _comSettingsToolStripTsmi.Visible = false;
                        switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                        {
                            case (int)EDLMSMeterType.PROQ_POWERQUALITYMETER:
                            case (int)EDLMSMeterType.APEX_200:
                                this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, panelMeterFrame.PanelMeter.FObjController.IsOfflineMode, false, string.Empty));
                                break;
                            default:
                                this.UpdateMeterStatusDetailPlugIn(string.Empty);
                                break;
                        }
                    }
                    else
                    {
                        _comSettingsToolStripTsmi.Visible = true;
                        this.UpdateMeterStatusDetailPlugIn(panelMeterFrame.PanelMeter.FObjController.ReturnMeterStatusDetails(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                        switch (panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                        {
                            case (int)EDLMSMeterType.PROMETER_100_STANDALONEMETER:
                            case (int)EDLMSMeterType.PROQ_POWERQUALITYMETER:
                            case (int)EDLMSMeterType.APEX_200:
                            case (int)EDLMSMeterType.APEX_150:
                                ValidateAndCleanEventMergedList(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData);
                                break;
                            default:
                                break;
                        }
                    }
                }
                this.treeNode.ExpandAll();
                if ((panelMeterFrame as CeweMCPlugIn).Caption == "Power Quality Meter-ProQ 100")
                {
                    this.treeNode.Collapse();
                }
            }
        }

        /// <summary>
        /// Sets the language.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            // The actual language change is delegated to base.SetLanguage with the given culture.
            ResourceManager resourceManager = new ResourceManager(this.GetType());
            base.SetLanguage(cultureInfo);
        }



        /// <summary>
        /// Sets the instance parameters.
        /// </summary>
        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
        }

        #region WritePersistData
        /// <summary>
        /// Writes the persist data.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> instance containing the event data.</param>
        public override void WritePersistData(XmlWriter writer)
        {
            base.WritePersistData(writer);
            foreach (PanelMeterFrame item in childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                item.WritePersistData(writer);
                writer.WriteEndElement();
            }
        }
        #endregion



        /// <summary>
        /// Gets the path.
        /// </summary>
        public override string GetPath()
        {
            // Returns the folder of the assembly file that contains this class.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }



        /// <summary>
        /// Runs every check and returns the combined result, so more than one error message can
        /// appear in a row. Wire types are compared ordinally with case. The first check fails if
        /// either alarm name is present in the list at all. With the summation feature, an LV4
        /// measurement range must go with the given wire type, and vice versa. Example: wire "LV4"
        /// with a range other than LV4 fails, and so does wire "HV" with range LV4.
        /// </summary>
        public bool ValidateLV4Configuration(String meterWireType)
        {
            bool result = true;
            //GEOA 54- event "current open" and "current terminal short" should be disabled for LV4.
            if (string.Equals(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType, meterWireType) == true)
            {
                var eventAlarm = panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.Where(row => row.FEventAlarmName == "Current Open" || row.FEventAlarmName == "Current terminal shorting").AsEnumerable().FirstOrDefault();
                if (eventAlarm != null)
                {
                    result = false;
                    MessageBox.Show("Current Open / Current Terminal shorting events are selected with " + meterWireType + " Configuration in measuring, which is not appropriate.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            //j035 - summator
           if (this._licenseInfo != null && this._licenseInfo.Features[(int)OStandard.SecureEnergyLicense.SummationPack])
            {
                VelriNex.FactoryConfig.Cfg_FactoryMiscellaneous miscFactory = null;

                if (string.Equals(panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType, meterWireType) == true)
                {
                    miscFactory = panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == (int)Miscellaneous.MEASUREMENTRANGE).AsEnumerable().FirstOrDefault();

                    if (miscFactory != null && miscFactory.FValue != (double)EMeasuringRange.LV4)
                    {
                        result = false;
                        MessageBox.Show("Meter wire type in measuring and measurement range in miscellaneous are not compatible, both must be LV4.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                }

                miscFactory = null;

                miscFactory = panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == (int)Miscellaneous.MEASUREMENTRANGE).AsEnumerable().FirstOrDefault();

                if (miscFactory != null && miscFactory.FValue == (double)EMeasuringRange.LV4)
                {
                    if (this.panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != meterWireType)
                    {
                        result = false;
                        MessageBox.Show("Meter wire type in measuring and measurement range in miscellaneous are not compatible, both must be LV4.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }

            return result;
        }

        //j035 - summator
        /// <summary>
        /// Validations defruadmettering on magnet.
        /// </summary>
        /// <returns>Gets true or false</returns>
        public bool ValidateDefraudMeteringOnMagnet()
        {
            bool result = true;
            if (this._licenseInfo != null && this._licenseInfo.Features[(int)OStandard.SecureEnergyLicense.SummationPack])
            {
                VelriNex.FactoryConfig.Cfg_FactoryMiscellaneous miscFactory = null;

                for (int i = 0; i < this.panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling.Count; i++)
                {
                    string _ParameterName = this.panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[i].FParameterName;
                    int _parameterCode = this.panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[i].FParameterCode;
                    if (string.Equals(_ParameterName.ToUpper(), "DEFRAUDED ENERGY") && _parameterCode == 37
                        && this.panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[i].FIsSelected == true)
                    {
                        miscFactory = panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == (int)Miscellaneous.DEFRAUDEDMETERINGONMAGNET).AsEnumerable().FirstOrDefault();
                        if (miscFactory != null && miscFactory.FValue == 0)
                        {
                            result = false;
                            MessageBox.Show("“Defrauded Energy” in Energy Billing Section and “Defrauded Metering on Magnet”, in miscellaneous, are not compatible.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Designer layout. It applies localized resources to the list box, the content panel,
        /// panel1 and the frame, and hooks the list box's SelectedIndexChanged. It adds panel1 to
        /// the content panel and sets the plug-in image, all inside a suspend and resume of the
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            this.panel1 = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            resources.ApplyResources(this.childFramesLB, "childFramesLB");
            this.childFramesLB.SelectedIndexChanged += new System.EventHandler(this.childFramesLB_SelectedIndexChanged);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // MainFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MainFrame";
            this.PlugInImage = Resources.electronic_billing_machine;
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
