/*
 * Lets the user pick a configuration file, loads it through the selected meter's application
 * controller, and copies chosen parts of it into that meter's present configuration. LoadFile is
 * reached from the file-select button or, when the frame becomes visible, from command-line
 * arguments. It checks the product id, or in auto unit test mode adopts the file's product id. It
 * then fills the checked list with one pre-checked entry per part found in the file, calls
 * applyBtn_Click at once, and moves the tree selection before clicking another plug-in. List
 * entries are matched by their resource text, so the strings added in LoadFile and compared in
 * applyBtn_Click must stay identical.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigViewSPM.Properties;
using System.Configuration;
using Evnevio.Components.Common;

namespace ConfigViewSPM.Frames
{
    public partial class LoadConfigurationFrame : JalnoDor.BaseReadingFrame
    {
        /// <summary>
        /// Controls created and laid out by InitializeComponent; the file information group box and
        /// the apply button start hidden there.
        /// </summary>
        private GroupBox selectFileGbx;
        private Label configurationFileLabelLbl;
        private GroupBox configurationFileInformationGbx;
        private Button selectFileBtn;
        private Label configurationFileLbl;
        private GroupBox configurationNameGbx;
        private Label configurationNameLbl;
        private GroupBox saveConfigurationGbx;
        private CheckedListBox replaceConfigurationLbx;
        private Button clearAllBtn;
        private Button selectAllBtn;
        private Label configurationPartSelectionMessageLbl;
        private Button applyBtn;
        private FadingLabel readingErrorFLl;

        /// <summary>
        /// Static copy of the main frame passed to the constructor; each new instance overwrites
        /// it.
        /// </summary>
        public static MainFrame _mainFrame2 = null;
        private MainFrame _mainFrame = null;
        /// <summary>
        /// Data of the last loaded file, set by LoadFile; applyBtn_Click reads its parts when
        /// copying them into the meter configuration.
        /// </summary>
        private ESL.EliteConfigLibrary.ELT_Cfg_o_MainConfigData _mainConfigData = null;

        public LoadConfigurationFrame(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _mainFrame2 = mainFrame;
            InitializeComponent();
        }

        /// <summary>
        /// Clears the part list first so entries from a previously loaded file do not remain; if
        /// the dialog is cancelled the list stays empty and nothing is loaded.
        /// </summary>
        private void selectFileBtn_Click(object sender, EventArgs e)
        {
            replaceConfigurationLbx.Items.Clear();

            OpenFileDialog openFdl = new OpenFileDialog();
            openFdl.Filter = Properties.Resources.ConfigurationFileFilter;
            openFdl.Title = Resources.OpenConfigurationFileCaption;
            openFdl.Multiselect = false;
            if (openFdl.ShowDialog() == DialogResult.OK)
            {
                LoadFile(sender, e, openFdl.FileName);
            }
        }

        /// <summary>
        /// sender and e are only forwarded to applyBtn_Click and the plug-in DoClick calls. Any
        /// exception raised in the steps below is shown in an error message box, and the remaining
        /// steps are skipped.
        /// </summary>
        public void LoadFile(object sender, EventArgs e, string FileName)
        {
            try
            {
                // The path is shown before loading, so it stays visible even if loading then
                // fails.
                configurationFileLbl.Text = FileName;
                // Replaced by the controller's result when a meter frame is selected; otherwise
                // this empty instance remains and nothing else happens.
                _mainConfigData = new ESL.EliteConfigLibrary.ELT_Cfg_o_MainConfigData();

                // A missing AutoUnitTest key gives a null string, which Convert.ToBoolean turns
                // into false; text other than true or false throws and is reported by the catch
                // below.
                bool autoUnitTest = Convert.ToBoolean(ConfigurationSettings.AppSettings["AutoUnitTest"]);
                PanelMeterFrame panelFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
                if (panelFrame != null)
                {
                    PanelMeter panelMeter = panelFrame.PanelMeter;
                    _mainConfigData = panelMeter.ApplicationController.LoadConfiguration(FileName);
                    if (!autoUnitTest)
                    {
                        // On a product mismatch the fading error label is shown and the method
                        // returns before any list entries are added or anything is applied.
                        if (panelMeter.ProductId != _mainConfigData.Product_ID)
                        {
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.FadingEnabled = true;
                            return;
                        }
                        else
                        {
                            readingErrorFLl.Visible = false;
                            readingErrorFLl.FadingEnabled = false;
                        }
                    }
                    else
                    {
                        // Test mode skips the product check and makes the meter take the file's
                        // product id, so the product lookup in applyBtn_Click finds the options
                        // for the file's product.
                        panelMeter.ProductId = _mainConfigData.Product_ID;
                    }

                    // Each part present in the file adds one entry, checked by default; for
                    // example, a file holding only ConfigName and EnergyDef yields two checked
                    // entries. The name label is updated only when a name exists.
                    if (_mainConfigData.ConfigName != null)
                    {
                        configurationNameLbl.Text = _mainConfigData.ConfigName;
                        replaceConfigurationLbx.Items.Add(Resources.ConfigurationName, true);
                    }
                    if (_mainConfigData.EnergyDef != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.EnergyDefinition, true);
                    }
                    if (_mainConfigData.MaxDemand != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.MaximumDemand, true);
                    }
                    if (_mainConfigData.LoadSurvey != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.DataLogging, true);
                    }
                    if (_mainConfigData.BillingDates != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.BillingDates, true);
                    }
                    if (_mainConfigData.EgySnapshots != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.EnergySnapshots, true);
                    }
                    if (_mainConfigData.DSTDefinitions != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.DSTDefinitions, true);
                    }
                    if (_mainConfigData.MetroLED != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.MetroLED, true);
                    }
                    if (_mainConfigData.DisplayConfigs != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.DisplayConfig, true);
                    }
                    if (_mainConfigData.ModbusSettings != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.ModbusCommunication, true);
                    }
                    if (_mainConfigData.ModuleConfig != null)
                    {
                        replaceConfigurationLbx.Items.Add(Resources.ModuleCardInformation, true);
                    }

                    // Applies straight away; since every entry was added checked, all parts found
                    // in the file are copied unless the list already held entries.
                    applyBtn_Click(sender, e);

                    // Selects the first child of the meter's tree node before a plug-in is
                    // clicked.
                    TreeNode meterTreeNode = panelFrame.treeNode;
                    TreeNode treeNode = meterTreeNode.FirstNode;
                    _mainFrame.treeNode.TreeView.SelectedNode = treeNode;
                    if (!autoUnitTest)
                    {
                        // Outside test mode, clicks the plug-in stored in the Tag of that node's
                        // first child; in test mode, clicks the one stored in the save
                        // configuration menu item's Tag. Both Tags must hold a CeweMCPlugIn.
                        TreeNode childNode = treeNode.FirstNode;
                        JalnoDor.CeweMCPlugIn newFrame = childNode.Tag as JalnoDor.CeweMCPlugIn;
                        newFrame.DoClick(e);
                    }
                    else
                    {
                        JalnoDor.CeweMCPlugIn newFrame = (JalnoDor.CeweMCPlugIn)_mainFrame.SaveConfigurationTsmi.Tag;
                        newFrame.DoClick(e);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by the Select All and Clear All buttons; the sender decides whether every entry
        /// is checked or unchecked.
        /// </summary>
        private void clearOrSelectAllBtn_Click(object sender, EventArgs e)
        {
            bool selectItem = false;

            Button btn = sender as Button;
            if (btn != null)
            {
                if (btn == selectAllBtn)
                {
                    selectItem = true;
                }
                else if (btn == clearAllBtn)
                {
                    selectItem = false;
                }
                else
                {
                    // A button other than these two returns without touching checks or selection.
                    return;
                }

                for (int x = 0; x < replaceConfigurationLbx.Items.Count; x++)
                {
                    replaceConfigurationLbx.SetItemChecked(x, selectItem);
                }
            }
            // Removes the highlight, which is separate from the check state; this also runs when
            // the sender is not a button.
            replaceConfigurationLbx.SelectedIndex = -1;
        }

        /// <summary>
        /// Resets the meter's Modbus-related settings and starts a new configuration, then copies
        /// each checked part from _mainConfigData onto it.
        /// </summary>
        private void applyBtn_Click(object sender, EventArgs e)
        {
            PanelMeterFrame panelFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);

            // Energy, demand, snapshot and load survey bitmasks are zeroed and the LED code set to
            // "FF" before NewConfiguration runs on the meter.
            panelFrame.PanelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0;
            panelFrame.PanelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDBitMask = 0;
            panelFrame.PanelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotBitmask = 0;
            panelFrame.PanelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask = 0;
            panelFrame.PanelMeter.LedModbusConfiguration.MetroLEDCode = "FF";
            panelFrame.PanelMeter.NewConfiguration();

            ConfigViewSPM.ConfigOptionProvider.EnergyRegisterSection energyRegisterSection = null;
            ESL.EliteConfigLibrary.ELT_Cfg_o_EnergyRegisterChannels energyRegisterChannel = null;
            List<EnergyRegisterHelper> tmpEnergyType = new List<EnergyRegisterHelper>();

            // Finds the options for the meter's product id and, in its energy register section,
            // builds one helper per channel; every helper gets the section's first energy class
            // type code.
            for (int x = 0; x < _mainFrame.ConfigurationOptions.Products.Count; x++)
            {
                if (_mainFrame.ConfigurationOptions.Products[x].Id == panelFrame.PanelMeter.ProductId)
                {
                    for (int y = 0; y < _mainFrame.ConfigurationOptions.Products[x].Sections.Count; y++)
                    {
                        if (_mainFrame.ConfigurationOptions.Products[x].Sections[y].Number == Convert.ToInt32(ConfigViewSPM.ConfigOptionProvider.SectionNumber.EnergyRegister))
                        {
                            energyRegisterSection = (ConfigViewSPM.ConfigOptionProvider.EnergyRegisterSection)_mainFrame.ConfigurationOptions.Products[x].Sections[y];

                            for (int z = 0; z < energyRegisterSection.Channel.Count; z++)
                            {
                                energyRegisterChannel = new ESL.EliteConfigLibrary.ELT_Cfg_o_EnergyRegisterChannels();
                                energyRegisterChannel.ClassType = energyRegisterSection.EnergyClassType[0].Code;
                                energyRegisterChannel.Code = energyRegisterSection.Channel[z].Code.ToString();
                                energyRegisterChannel.Description = energyRegisterSection.Channel[z].Description.ToString();
                                energyRegisterChannel.Annunciator = energyRegisterSection.Channel[z].Annunciator;
                                energyRegisterChannel.Index = energyRegisterSection.Channel[z].Index;
                                energyRegisterChannel.ModbusBitMask = energyRegisterSection.Channel[z].ModbusBitMask;
                                energyRegisterChannel.TypeCategory = energyRegisterSection.Channel[z].TypeCategory;

                                tmpEnergyType.Add(new EnergyRegisterHelper(energyRegisterChannel));
                            }
                        }
                    }
                }
            }

            // For each energy selected in the file, the first option channel with the same code
            // supplies the description, Modbus bit mask and type category for a new helper.
            if (_mainConfigData.EnergyDef != null)
            {
                foreach (ESL.EliteConfigLibrary.ELT_Cfg_o_EnergyRegisterChannels tmpEnergyChannel in _mainConfigData.EnergyDef.SelectedEnergies)
                {
                    EnergyRegisterHelper toDisplay = new EnergyRegisterHelper(tmpEnergyChannel);

                    foreach (EnergyRegisterHelper temp in tmpEnergyType)
                    {
                        if (toDisplay.EnergyType.Code == temp.EnergyType.Code)
                        {
                            toDisplay.EnergyType.Description = temp.EnergyType.Description;
                            toDisplay.EnergyType.ModbusBitMask = temp.EnergyType.ModbusBitMask;
                            toDisplay.EnergyType.TypeCategory = temp.EnergyType.TypeCategory;

                            break;
                        }
                    }
                }
            }

            if (panelFrame != null)
            {
                foreach (object item in replaceConfigurationLbx.CheckedItems)
                {
                    string itemString = Convert.ToString(item);

                    // InvokeTariff is copied once per checked entry, so it is set whenever at
                    // least one entry is checked and left unchanged when none is.
                    panelFrame.PanelMeter.PanelMeterConfiguration.InvokeTariff = _mainConfigData.InvokeTariff;

                    // Entries are identified by their display text; each matches at most one
                    // branch, and text matching none of them is ignored.
                    if (itemString.Equals(Resources.ConfigurationName))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.ConfigName = _mainConfigData.ConfigName;
                    }
                    else if (itemString.Equals(Resources.EnergyDefinition))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.EnergyDef = _mainConfigData.EnergyDef;
                    }
                    else if (itemString.Equals(Resources.MaximumDemand))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.MaxDemand = _mainConfigData.MaxDemand;
                    }
                    else if (itemString.Equals(Resources.DataLogging))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.LoadSurvey = _mainConfigData.LoadSurvey;
                    }
                    else if (itemString.Equals(Resources.BillingDates))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.BillingDates = _mainConfigData.BillingDates;
                    }
                    else if (itemString.Equals(Resources.EnergySnapshots))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.EgySnapshots = _mainConfigData.EgySnapshots;
                    }
                    else if (itemString.Equals(Resources.DSTDefinitions))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.DSTDefinitions = _mainConfigData.DSTDefinitions;
                    }
                    else if (itemString.Equals(Resources.MetroLED))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.MetroLED = _mainConfigData.MetroLED;
                    }
                    else if (itemString.Equals(Resources.DisplayConfig))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.DisplayConfigs = _mainConfigData.DisplayConfigs;
                    }
                    else if (itemString.Equals(Resources.ModbusCommunication))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.ModbusSettings = _mainConfigData.ModbusSettings;
                    }
                    else if (itemString.Equals(Resources.ModuleCardInformation))
                    {
                        panelFrame.PanelMeter.PanelMeterConfiguration.ModuleConfig = _mainConfigData.ModuleConfig;
                    }
                }
            }
        }

        /// <summary>
        /// Each time the frame is shown, the file label and error label are reset.
        /// </summary>
        private void LoadConfigurationFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                configurationFileLbl.Text = "...";
                readingErrorFLl.Visible = false;
                readingErrorFLl.FadingEnabled = false;

                // The singleton holds the command-line arguments; when they report a correct
                // launch and their product name equals the main frame caption, the given tariff
                // file is loaded automatically.
                ObteVan.LibraryCommandLineArguments libraryCommandLineArguments = VelriNex.GenricClass.Singleton<ObteVan.LibraryCommandLineArguments>.Instance;
                if (libraryCommandLineArguments.FISPATLaunchCorrectly)
                {
                    if (libraryCommandLineArguments.FPATProductName == _mainFrame.Caption)
                    {
                        LoadFile(sender, e, libraryCommandLineArguments.FPATLoadTariffFileName);
                    }
                }
            }
        }
    }
}
