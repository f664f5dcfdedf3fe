/*
 * Lets the user choose which sections of the selected meter's configuration to write out, packs
 * them into a TAR that is zipped next to the chosen path and, under one license and product-code
 * condition, also produces an object file and a commissioning file whose CRC may be recomputed.
 * Each time the frame becomes visible it recomputes per-section "configured" flags in the panel
 * meter from the data held, and the list's ItemCheck handler reads those flags to refuse checks on
 * empty sections. The save button first enforces dependencies between sections, then takes the
 * output path either from a command-line singleton or from a dialog, and calls SaveFile,
 * optionally SaveObjectFile, and finally constructs a Report with a pdf path. List items are
 * addressed by fixed positions 0 to 9 throughout, so the designer order and every index test must
 * stay in step. A static hidden list carries check states to an automated unit-test save path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JalnoDor;
using ObteVan;
using System.Linq;
using Path = System.IO.Path;

namespace ConfigViewSPM.Frames
{
    /// <summary>
    /// Item positions used everywhere: 0 name, 1 energy definition, 2 maximum demand, 3 energy
    /// snapshots, 4 load profile, 5 metrological LED, 6 billing dates, 7 DST definitions, 8 display
    /// configuration, 9 modules or, after Load swaps it, the appended last item. Reordering the
    /// designer items would change what SaveFile stores and what saveBtn_Click validates.
    /// </summary>
    public class SaveConfigurationFrame : BaseReadingFrame
    {
        #region Private Fields
        /// <summary>
        /// String array to hold Not supported sections
        /// </summary>
        private string[] words;

        /// <summary>
        /// Enabled Fore Color
        /// </summary>
        Color EnabledForeColor = SystemColors.WindowText;

        /// <summary>
        /// Enabled Back Color
        /// </summary>
        Color EnabledBackColor = SystemColors.Window;

        /// <summary>
        /// Disabled Fore Color
        /// </summary>
        Color DisabledForeColor = Color.DarkGray;

        /// <summary>
        /// Disabled Back Color
        /// </summary>
        Color DisabledBackColor = Color.WhiteSmoke;

        /// <summary>
        /// Not Supported Section
        /// </summary>
        private string NotSupportedSections;

        /// <summary>
        /// Configuration Name
        /// </summary>
        string _configName = string.Empty;

        /// <summary>
        /// The main frame/plug-in
        /// </summary>
        private MainFrame _mainFrame = null;

        /// <summary>
        /// Clem file path and name
        /// </summary>
        string strVarFile = string.Empty;


        /// <summary>
        /// Field NewFileNameWithPath.
        /// </summary>
        string newFileForUT = string.Empty;

        /// <summary>
        /// Field isReadingUnitSupported.
        /// </summary>
        private bool isReadingUnitSupported = false;

        #endregion

        #region Construction and Finalization

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveConfigurationFrame"/> class.
        /// </summary>
        /// <param name="mainFrame">The main frame/plug-in.</param>
        public SaveConfigurationFrame(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        #region Configuration Frame event/methods

        /// <summary>
        /// SOH visible changed event handler.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">Event arguments.</param>
        private void SaveConfigurationFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Hidden on every visibility change, including when the frame is being hidden, so a
            // message from an earlier save does not reappear on return.
            readingErrorFLl.Visible = false;
            if (Visible)
            {
                readingErrorFLl.Visible = false;

                // Each visit starts without a chosen Clem file; the command-line block below may
                // fill it again.
                txtSelectHashFile.Text = "";

                // Enable/Disable save configuration items based on respective panel frame has configured with valid value or not
                EnableDisableConfigItems();

                // If configuration name is not available from the meter file, then, all the items in the configuration will be 
                // enabled which will break the meaning of this frame.
                if (_configName == "")
                    configurationNameEdt.Text = null;

                // By default, select 'Invoke Configuration' on download items
                invokeOnDownload.Checked = true;

                // Enable/Disable save button
                if (saveConfigurationLvw.CheckedItems.Count == 0)
                    saveBtn.Enabled = false;
                else
                    saveBtn.Enabled = true;

                // The argument object is a process-wide singleton, so these are the same values
                // saveBtn_Click reads when it decides between the command-line path and the
                // dialog.
                LibraryCommandLineArguments instance = VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance;

                if (instance.FISPATLaunchCorrectly)
                {
                    // The path is filled in only when the launch was correct and the product name
                    // passed in equals this main frame's caption; otherwise the user picks the
                    // file with the browse button.
                    if (instance.FPATProductName == _mainFrame.Caption)
                    {
                        txtSelectHashFile.Text = instance.FPATClemFileName;
                    }
                }
            }
        }

        /// <summary>
        /// The enable/disable configuration items.
        /// </summary>
        private void EnableDisableConfigItems()
        {
            // Recomputes each section's ConfigurationHasChanged flag from the data now held, then
            // enables and checks or greys and unchecks each list item. The flags must be written
            // before any Checked assignment, because setting Checked raises
            // saveConfigurationLvw_ItemCheck, which reverts a check whenever the matching flag is
            // false.
            PanelMeterFrame meterFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
            PanelMeter panelMeter = null;
            if (meterFrame != null)
                panelMeter = meterFrame.PanelMeter;

            // Energy definition
            if (panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count != 0)
                panelMeter.ConfigurationHasChanged["EnergyDefinitionConfigFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["EnergyDefinitionConfigFrame"] = false;

            // Maximum demand
            if (panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Count != 0)
                panelMeter.ConfigurationHasChanged["MaximumDemandConfigFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["MaximumDemandConfigFrame"] = false;

            // Energy snapshot
            if (panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Count != 0)
                panelMeter.ConfigurationHasChanged["EnergySnapshotConfigFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["EnergySnapshotConfigFrame"] = false;

            // Load profile
            if (BitConverter.ToInt32(panelMeter.PanelMeterConfiguration.LoadSurvey.LSEnergyBitMask, 0) != 0 ||
                panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Count != 0 ||
                panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Count != 0)
                panelMeter.ConfigurationHasChanged["DataLoggingConfigFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["DataLoggingConfigFrame"] = false;

            // Billing Dates
            if (panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue.Count != 0 || panelMeter.PanelMeterConfiguration.BillingDates.RemoveBillingDates)
                panelMeter.ConfigurationHasChanged["BillingDatesConfigFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["BillingDatesConfigFrame"] = false;

            // DST Definitions
            if (panelMeter.PanelMeterConfiguration.DSTDefinitions.DSTDate.Count != 0 || panelMeter.PanelMeterConfiguration.DSTDefinitions.RemoveDST)
                panelMeter.ConfigurationHasChanged["DSTDefinitionConfigFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["DSTDefinitionConfigFrame"] = false;

            // Metrological LED
            if (panelMeter.PanelMeterConfiguration.MetroLED.Code != "FF")
                panelMeter.ConfigurationHasChanged["MetrologicalLEDConfigFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["MetrologicalLEDConfigFrame"] = false;

            // Display config
            if (panelMeter.PanelMeterConfiguration.DisplayConfigs.DispGroup.Count != 0)
                panelMeter.ConfigurationHasChanged["DisplayConfigurationFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["DisplayConfigurationFrame"] = false;

            // Card config
            if (panelMeter.PanelMeterConfiguration.ModuleConfig.AnalogOutputs.Count != 0 ||
                panelMeter.PanelMeterConfiguration.ModuleConfig.CounterPulseInputs.Count != 0 ||
                panelMeter.PanelMeterConfiguration.ModuleConfig.PulseOutputs2.Count != 0 ||
                panelMeter.PanelMeterConfiguration.ModuleConfig.ModuleCardInfo.Count != 0)
                panelMeter.ConfigurationHasChanged["ModulesConfigFrame"] = true;
            else
                panelMeter.ConfigurationHasChanged["ModulesConfigFrame"] = false;

            // InvokeTariff 0, 1 and 2 select the matching radio button, and any other value leaves
            // the radios as they were. Checking a radio raises invokeOnDownload_CheckedChanged,
            // which writes the same value back to the configuration.
            if (panelMeter.PanelMeterConfiguration.InvokeTariff == 0)
                invokeOnDownload.Checked = true;
            else if (panelMeter.PanelMeterConfiguration.InvokeTariff == 1)
                invokeOnNextBillingCurrent.Checked = true;
            else if (panelMeter.PanelMeterConfiguration.InvokeTariff == 2)
                invokeOnNextBillingNew.Checked = true;

            // index walks the fixed item positions listed in the class comment.
            int index = 0;
            // A null ConfigName leaves the text box as it is but records an empty _configName,
            // which VisibleChanged then uses to blank the text box.
            if (panelMeter.PanelMeterConfiguration.ConfigName != null)
            {
                // Assigning Text raises configurationNameEdt_TextChanged, which already updates
                // item 0 and writes the name back; the block below repeats the item 0 update from
                // the resulting text.
                configurationNameEdt.Text = panelMeter.PanelMeterConfiguration.ConfigName;
                _configName = panelMeter.PanelMeterConfiguration.ConfigName;
            }
            else
                _configName = "";

            // Configuration Name
            if (configurationNameEdt.Text.Length > 0)
            {
                // Item 0 depends only on the text box: any non-empty name enables and checks it,
                // and an empty one greys and unchecks it.
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Energy definition
            index = 1;
            // Items 1 to 4 also clear their Tag when greyed; items 5 to 9 keep theirs.
            if (panelMeter.ConfigurationHasChanged["EnergyDefinitionConfigFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Tag = null;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Maximum demand
            index = 2;
            // Maximum demand counts as configured when its IndexValue list has any entry.
            if (panelMeter.ConfigurationHasChanged["MaximumDemandConfigFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Tag = null;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Energy snapshots
            index = 3;
            if (panelMeter.ConfigurationHasChanged["EnergySnapshotConfigFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Tag = null;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Load profile
            index = 4;
            // Load profile counts as configured when the first four bytes of the energy bit mask
            // are not all zero or either parameter list has an entry.
            if (panelMeter.ConfigurationHasChanged["DataLoggingConfigFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Tag = null;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Metrological LED
            index = 5;
            // Metrological LED counts as configured for any code other than "FF".
            if (panelMeter.ConfigurationHasChanged["MetrologicalLEDConfigFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Billing dates
            index = 6;
            // Billing dates also count as configured when removal is requested with an empty date
            // list, so a removal can be saved.
            if (panelMeter.ConfigurationHasChanged["BillingDatesConfigFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // DST definition
            index = 7;
            // DST definitions follow the same rule: dates present or RemoveDST set.
            if (panelMeter.ConfigurationHasChanged["DSTDefinitionConfigFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Display Configuration
            index = 8;
            if (panelMeter.ConfigurationHasChanged["DisplayConfigurationFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Modules Configuration
            index = 9;
            // Position 9 is driven by the modules flag whatever the item's text, so after Load
            // swaps the last item it is still governed by ModulesConfigFrame.
            if (panelMeter.ConfigurationHasChanged["ModulesConfigFrame"])
            {
                saveConfigurationLvw.Items[index].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[index].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[index].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[index].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[index].Checked = false;
            }

            // Convert.ToBoolean returns false for a missing (null) setting, so the copy runs only
            // when AutoUnitTest is set to true; text that is neither true nor false throws a
            // FormatException.
            bool isAutoUnitTest = Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["AutoUnitTest"]);
            if (isAutoUnitTest)
            {
                // Copies every item's check state into the static saveConfigLvwTemp list, one item
                // per position whose text is not used, so SaveConfigFileForUnitTest can restore
                // them by index; that method clears the list after each use so later copies start
                // at index 0.
                for (int i = 0; saveConfigurationLvw.Items.Count > i; i++)
                {
                    saveConfigLvwTemp.Items.Add("A");
                    saveConfigLvwTemp.Items[i].Checked = saveConfigurationLvw.Items[i].Checked;
                }
            }
        }


        /// <summary>
        /// Clears the or select all button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void clearOrSelectAllBtn_Click(object sender, EventArgs e)
        {
            // Shared by both buttons; the sender decides whether every item is checked or
            // unchecked.
            bool selectAll = false;
            var control = sender as Button;
            if (null != control)
            {
                if (control == selectAllBtn)
                {
                    selectAll = true;
                }
                else if (control == clearAllBtn)
                {
                    selectAll = false;
                }
                else
                {
                    // A button other than these two returns without changes; a sender that is not
                    // a Button skips the loop but still refreshes the button states below.
                    return;
                }

                // Each assignment raises saveConfigurationLvw_ItemCheck, which refuses checks on
                // greyed items, so Select All ends up checking only configured sections, and item
                // 0 only when a name is entered.
                foreach (ListViewItem item in saveConfigurationLvw.Items)
                {
                    item.Checked = selectAll;
                }
            }

            // Select All stays enabled while any item is unchecked, and Clear All while any item
            // is checked; after Select All with greyed items, Select All therefore remains
            // enabled.
            selectAllBtn.Enabled = saveConfigurationLvw.CheckedItems.Count < saveConfigurationLvw.Items.Count;
            clearAllBtn.Enabled = saveConfigurationLvw.CheckedItems.Count > 0;
        }
        #endregion Event Handlers

        #region Save Configuration
        /// <summary>
        /// COnfiguration save button click event.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">Event arguments.</param>
        private void saveBtn_Click(object sender, System.EventArgs e)
        {
            // Validates the selection, then writes the chosen sections. Every exception raised
            // below ends in the catch, which shows its message in the status label instead of
            // propagating.
            readingErrorFLl.Visible = false;
            // Stays false unless the user agrees to save commissioning. It decides whether
            // SaveObjectFile also builds commissioning data, and it is passed to the Report.
            bool isCommChanged = false;
            try
            {
                #region "Common Implementation"

                readingErrorFLl.Visible = false;
                PanelMeterFrame meterFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
                PanelMeter panelMeter = null;
                // Without a selected meter frame and panel meter, nothing is saved and no message
                // is shown.
                if (meterFrame != null && meterFrame.PanelMeter != null)
                {
                    panelMeter = meterFrame.PanelMeter;
                }
                else
                {
                    return;
                }

                // && binds tighter than ||, so this reads as (code 12 and feature 0) or (code 2
                // and feature 60), the same test used before SaveObjectFile and in Load. Only
                // under it is a Clem file required and commissioning offered.
                if (BaseListboxFrame.BaseProductCode == 12 && _mainFrame.LicenseInfo.Features[0] || (BaseListboxFrame.BaseProductCode == 2 && _mainFrame.LicenseInfo.Features[60]))
                {
                    if (txtSelectHashFile.Text == "")
                    {
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.Text = "Select Clem file before saving configuration";
                        readingErrorFLl.ForeColor = Color.Red;
                        return;
                    }

                    // With no commissioning change, No aborts the whole save and Yes continues
                    // without commissioning. With a change, No still saves, but without
                    // commissioning.
                    if (!panelMeter.CommissioningHasChanged)
                    {
                        DialogResult result = MessageBox.Show("Are you sure want to continue without commissioning?", "Warning",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == DialogResult.No)
                        {
                            return;
                        }
                        else
                        {
                            isCommChanged = false;
                        }
                    }
                    else
                    {
                        DialogResult resultCom = MessageBox.Show("Are you sure want to save commissioning with configuration?", "Warning",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (resultCom == DialogResult.No)
                        {
                            isCommChanged = false;
                        }
                        else
                        {
                            isCommChanged = true;
                        }
                    }
                }

                // Takes the not-supported list of the first product whose Id equals the meter's
                // ProductId. Entries are compared below as exact strings such as "2", "3" or "17".
                for (int i = 0; i < _mainFrame.ConfigurationOptions.Products.Count; i++)
                {
                    if (panelMeter.ProductId == _mainFrame.ConfigurationOptions.Products[i].Id)
                    {
                        NotSupportedSections = _mainFrame.ConfigurationOptions.Products[i].NotSupportedSection;
                        words = NotSupportedSections.Split(new[] { ','});
                        break;
                    }
                }

                // Maximum demand, energy snapshots, load profile or metrological LED (items 2 to
                // 5) can be saved only together with energy definition (item 1), unless "2" is
                // listed as not supported.
                if (saveConfigurationLvw.Items[2].Checked || saveConfigurationLvw.Items[3].Checked || saveConfigurationLvw.Items[4].Checked || saveConfigurationLvw.Items[5].Checked)
                {
                    if (!(words.Contains("2")))
                    {
                        if (!(saveConfigurationLvw.Items[1].Checked))
                        {
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.Text = "Energy Definition section is necessary to save " +
                                "to be able to save this configuration";
                            readingErrorFLl.ForeColor = Color.Red;
                            return;
                        }
                    }
                }
                // Modules (item 9) also need energy definition when the module configuration has
                // pulse outputs but no analog outputs, again unless "2" is listed.
                if (saveConfigurationLvw.Items[9].Checked)
                {
                    if (panelMeter.PanelMeterConfiguration.ModuleConfig.AnalogOutputs.Count == 0 && panelMeter.PanelMeterConfiguration.ModuleConfig.PulseOutputs2.Count != 0)
                    {
                        if (!(words.Contains("2")))
                        {
                            if (!(saveConfigurationLvw.Items[1].Checked))
                            {
                                readingErrorFLl.Visible = true;
                                readingErrorFLl.Text = "Energy Definition section is necessary to save " +
                                                       "to be able to save this configuration";
                                readingErrorFLl.ForeColor = Color.Red;
                                return;
                            }
                        }
                    }


                }

                // Saving energy definition requires items 3 and 4, item 2 unless "3" is listed,
                // and item 5 unless "17" is listed. strTemp collects the missing names, with a
                // leading comma whenever an earlier name may already be present, and the test at
                // the end decides whether the message is shown.
                if (saveConfigurationLvw.Items[1].Checked)
                {
                    string strTemp = "Configure ";
                    if (!(words.Contains("3")))
                    {
                        if (!(saveConfigurationLvw.Items[2].Checked))
                            strTemp = strTemp + "Maximum Demand";
                    }
                    // Example: with words = {"3"}, items 1, 4 and 5 checked and item 3 unchecked,
                    // maximum demand is skipped, this branch appends "Energy Snapshot" without a
                    // comma, and items 4 and 5 add nothing. The final test then fails on item 3
                    // and shows "Configure Energy Snapshot section to be able to save
                    // configuration".
                    if (!(saveConfigurationLvw.Items[3].Checked))
                    {
                        if (saveConfigurationLvw.Items[2].Checked && !((words.Contains("3"))))
                            strTemp = strTemp + "Energy Snapshot";
                        else
                        {
                            if (words.Contains("3"))
                                strTemp = strTemp + "Energy Snapshot";
                            else
                                strTemp = strTemp + ", Energy Snapshot";
                        }
                    }
                    // Load profile is added without a comma only when every name before it is
                    // satisfied; otherwise ", " separates it from an earlier missing name.
                    if (!(saveConfigurationLvw.Items[4].Checked))
                    {
                        if (saveConfigurationLvw.Items[2].Checked && !((words.Contains("3"))) && saveConfigurationLvw.Items[3].Checked)
                            strTemp = strTemp + "Load Profile";
                        else
                        {
                            if (words.Contains("3") && saveConfigurationLvw.Items[3].Checked)
                                strTemp = strTemp + "Load Profile";
                            else
                                strTemp = strTemp + ", Load Profile";
                        }
                    }
                    if (!(words.Contains("17")))
                    {
                        if (!(saveConfigurationLvw.Items[5].Checked))
                        {

                            if (saveConfigurationLvw.Items[2].Checked && !((words.Contains("3")))
                                && saveConfigurationLvw.Items[3].Checked && saveConfigurationLvw.Items[4].Checked)
                                strTemp = strTemp + "Metrological LED";
                            else
                            {
                                if (words.Contains("3") && saveConfigurationLvw.Items[3].Checked && saveConfigurationLvw.Items[4].Checked)
                                    strTemp = strTemp + "Metrological LED";
                                else
                                    strTemp = strTemp + ", Metrological LED";
                            }
                        }
                    }

                    // Fails when item 3 or 4 is unchecked, when item 2 is unchecked while "3" is
                    // not listed, or when item 5 is unchecked while "17" is not listed. Each of
                    // these cases left a name in strTemp.
                    if (!((saveConfigurationLvw.Items[2].Checked || words.Contains("3")) && (saveConfigurationLvw.Items[3].Checked && saveConfigurationLvw.Items[4].Checked)) || (!(saveConfigurationLvw.Items[5].Checked) && !(words.Contains("17"))))
                    {
                        strTemp = strTemp + " section to be able to save configuration";
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.Text = strTemp;
                        readingErrorFLl.ForeColor = Color.Red;
                        return;
                    }
                }

                // Same singleton as in VisibleChanged. After a correct command-line launch the
                // output path comes from it instead of a dialog.
                LibraryCommandLineArguments instance = VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance;

                if (instance.FISPATLaunchCorrectly)
                {
                    // If the launch was correct but the product name differs from this caption,
                    // neither this block nor the dialog branch runs, so nothing is saved.
                    if (instance.FPATProductName == _mainFrame.Caption)
                    {
                        txtSelectHashFile.Text = instance.FPATClemFileName;
                        // The Clem file's folder is searched for *.VDE files. The first entry
                        // returned becomes strVarFile, the variable file that SaveObjectFile and
                        // the reading-unit step read.
                        string[] strFileName = Directory.GetFiles(Path.GetDirectoryName(txtSelectHashFile.Text), "*.VDE");
                        if (strFileName.Length == 0)
                        {
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.Text = "Variable file not exists with Clem";
                            readingErrorFLl.ForeColor = Color.Red;
                            txtSelectHashFile.Text = "";
                            return;
                        }
                        else
                            strVarFile = strFileName[0].ToString();

                        // SaveFile writes the zip first; SaveObjectFile then derives the
                        // commissioning path from the same output path.
                        SaveFile(panelMeter, instance.FPATSaveTariffFileName);

                        if (BaseListboxFrame.BaseProductCode == 12 && _mainFrame.LicenseInfo.Features[0] || BaseListboxFrame.BaseProductCode == 2 && _mainFrame.LicenseInfo.Features[60])
                        {
                            SaveObjectFile(instance.FPATSaveTariffFileName, isCommChanged);
                        }

                        // The output path with its extension changed to pdf, e.g. C:\cfg\A1.xyz
                        // becomes C:\cfg\A1.pdf. The Report also gets isReadingUnitSupported,
                        // which SaveObjectFile sets, so it must be constructed after that call.
                        string pdfPathName = Path.ChangeExtension(instance.FPATSaveTariffFileName, "pdf");
                        Report pdfFile = new Report(meterFrame, pdfPathName, isCommChanged, isReadingUnitSupported);
                    }
                }

                #endregion

                #region "Manual Implementation"

                else
                {
                    // Manual path: the user picks the output file, and Cancel ends without writing
                    // anything. After OK the steps match the command-line branch.
                    SaveFileDialog dialog = new SaveFileDialog { Filter = ConfigViewSPM.Properties.Resources.ConfigurationFileFilter, Title = ConfigViewSPM.Properties.Resources.SaveConfigurationFileCaption };
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        SaveFile(panelMeter, dialog.FileName);

                        if (BaseListboxFrame.BaseProductCode == 12 && _mainFrame.LicenseInfo.Features[0] || BaseListboxFrame.BaseProductCode == 2 && _mainFrame.LicenseInfo.Features[60])
                        {
                            SaveObjectFile(dialog.FileName, isCommChanged);
                        }

                        string pdfPathName = Path.ChangeExtension(dialog.FileName, "pdf");
                        Report pdfFile = new Report(meterFrame, pdfPathName, isCommChanged, isReadingUnitSupported);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Covers failures in validation, file access and generation alike. Files written
                // before the failure stay on disk.
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
            }
        }
        #endregion

        /// <summary>
        /// Save Object File
        /// </summary>
        /// <param name="FilePath">Save Object File Path.</param>
        private void SaveObjectFile(string FilePath, bool ISCommChanged)
        {
            // Builds the object file for the output path and, when commissioning was confirmed,
            // finishes the commissioning file beside it. The capability strings stay empty when no
            // configured product matches the meter's id.
            bool bSuccess = false;
            string energySuppBitMask = string.Empty;
            string suppConfigBitMask = string.Empty;
            string suppFeatBitMask = string.Empty;
            string suppMinMaxReadingParam = string.Empty;
            string suppInstReadingParam = string.Empty;
            string suppOnOffEvents = string.Empty;
            string mdResetCount = string.Empty;
            string ImportExportType = string.Empty;
            ConfigOptionProvider.MultiLineDisplaySection sectionMultiParams = null;

            PanelMeterFrame meterFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
            if (meterFrame != null)
            {
                try
                {
                    #region Supported_ValueObject
                    // Copies the capability strings of the first product with the meter's id and
                    // finds its multi-line display section; the loop stops at that product.
                    for (int i = 0; i < meterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
                    {
                        if (meterFrame.MainFrame.ConfigurationOptions.Products[i].Id == meterFrame.PanelMeter.ProductId)
                        {
                            energySuppBitMask = meterFrame.MainFrame.ConfigurationOptions.Products[i].MainEnergySuppBitMask;
                            suppConfigBitMask = meterFrame.MainFrame.ConfigurationOptions.Products[i].SuppConfigBitMask;
                            suppFeatBitMask = meterFrame.MainFrame.ConfigurationOptions.Products[i].SuppFeaturesBitMask;
                            suppMinMaxReadingParam = meterFrame.MainFrame.ConfigurationOptions.Products[i].SuppMinMaxReadingParam;
                            suppInstReadingParam = meterFrame.MainFrame.ConfigurationOptions.Products[i].SuppInstReadingParam;
                            suppOnOffEvents = meterFrame.MainFrame.ConfigurationOptions.Products[i].SuppOnOffParam;
                            mdResetCount = meterFrame.MainFrame.ConfigurationOptions.Products[i].MDResetCount;
                            ImportExportType = meterFrame.MainFrame.ConfigurationOptions.Products[i].ImportExportType;

                            for (int j = 0; j < meterFrame.MainFrame.ConfigurationOptions.Products[i].Sections.Count; j++)
                            {
                                if (meterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.MultiLineDisplay))
                                {
                                    sectionMultiParams = (ConfigOptionProvider.MultiLineDisplaySection)meterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                                    break;
                                }
                            }
                            break;
                        }
                    }


                    string strOutput = string.Empty;
                    byte[] byteArr = new byte[2];
                    List<string> multiLineReadings = new List<string>();

                    // Each display item becomes a 16-bit code: the group number's low 4 bits in
                    // the top nibble, ORed with the item number. Example: group 3 and item 37
                    // (0x25) give 0x3025, added to multiLineReadings as "3025".
                    for (int i = 0; i < sectionMultiParams.DisplayGroups.Count; i++)
                    {
                        for (int j = 0; j < sectionMultiParams.DisplayGroups[i].DisplayItems.Count; j++)
                        {

                            Int32 GroupNumber = Int32.Parse(sectionMultiParams.DisplayGroups[i].Number.ToString());
                            // Masking keeps the group within 0 to 15, so after the shift by 12 it
                            // occupies only bits 12 to 15.
                            GroupNumber = GroupNumber & 0x000F;
                            Int32 uReading = Int32.Parse(sectionMultiParams.DisplayGroups[i].DisplayItems[j].Number.ToString());
                            Int32 uReading1 = GroupNumber << 12;
                            Int32 _SusParam = uReading | uReading1;
                            byteArr = BitConverter.GetBytes(_SusParam);

                            List<byte> byteList = new List<byte>();
                            {
                                byteList.Add(byteArr[1]); byteList.Add(byteArr[0]);
                            }
                            // Only the two low bytes of the little-endian array are printed, high
                            // byte first, always as four uppercase hex digits.
                            strOutput = byteArr[1].ToString("X2") + byteArr[0].ToString("X2");
                            multiLineReadings.Add(strOutput);
                        }
                    }

                    #endregion

                    // The commissioning file sits beside the output file and takes the Clem file's
                    // extension. For example, output C:\cfg\A1.xyz with Clem D:\c\R5.HDE gives
                    // C:\cfg\A1.HDE. Any existing file there is deleted first.
                    string commissioningFilePath = Path.ChangeExtension(FilePath, Path.GetExtension(txtSelectHashFile.Text));
                    if (File.Exists(commissioningFilePath))
                        File.Delete(commissioningFilePath);
                    // Receives the variable file, Clem path, output path, commissioning path,
                    // capability strings and display codes. Its boolean result picks the message
                    // below.
                    bSuccess = meterFrame.PanelMeter.ApplicationController.GenerateObjFile(meterFrame.PanelMeter.ProductId, strVarFile,
                    txtSelectHashFile.Text, FilePath, commissioningFilePath, energySuppBitMask, suppFeatBitMask, suppConfigBitMask,
                    suppMinMaxReadingParam, suppInstReadingParam, suppOnOffEvents, mdResetCount, ImportExportType, multiLineReadings);
                    if (!bSuccess)
                    {
                        readingErrorFLl.Text = Convert.ToString("Could not create Object file");
                        readingErrorFLl.FadingEnabled = true;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = Color.Red;
                    }
                    else
                    {
                        if (ISCommChanged)
                        {
                            #region check clem file for reading unit support

                            // The Clem name is compared ordinally with the trimmed, upper-cased
                            // AppSettings value. A name sorting at or after it appends the unit
                            // lines to the commissioning file and sets isReadingUnitSupported for
                            // the Report.
                            string supportedClem = System.Configuration.ConfigurationManager.AppSettings["ReadingEngPwrUnitSupportedClem"].Trim().ToUpper();
                            string clemName = Path.GetFileNameWithoutExtension(txtSelectHashFile.Text);
                            if (string.CompareOrdinal(clemName, supportedClem) >= 0)
                            {
                                isReadingUnitSupported = true;
                                UpdateObjFileWithReadingUnitParam(commissioningFilePath, strVarFile, meterFrame.PanelMeter.ProductId);
                            }
                            else
                                isReadingUnitSupported = false;

                            // bSuccess is replaced by this result, so the message after this block
                            // reports the commissioning step rather than GenerateObjFile.
                            bSuccess = meterFrame.PanelMeter.ApplicationController.GenerateCommissioningFile(commissioningFilePath);

                            List<string> objFileDataLines = new List<string>(System.IO.File.ReadAllLines(commissioningFilePath));
                            int address228Check = -1;
                            int address228CheckForPower = -1;

                            // Looks for an address 00000228 line holding either of two values; the
                            // second search runs only when the first finds nothing.
                            address228Check = objFileDataLines.FindIndex(line => line.StartsWith("00000228 00A0"));
                            if(address228Check == -1)
                                address228CheckForPower = objFileDataLines.FindIndex(line => line.StartsWith("00000228 B000"));
                            
                            if ((Secure.Commissioning.Model.CommissioningParameter.Mtype == Secure.Commissioning.Model.MeterType.EL440 || address228Check != -1) || address228CheckForPower != -1)
                            {
                                int indexnext = objFileDataLines.FindIndex(line => line.StartsWith("00000228"));
                                if (indexnext != -1)
                                {
                                    objFileDataLines[indexnext] = "00000228 0000";
                                    System.IO.File.WriteAllLines(commissioningFilePath, objFileDataLines.ToArray());
                                    ReGenerateCRCDataForCommissioning(objFileDataLines, commissioningFilePath);
                                }
                            }
                            #endregion
                        }

                        if (bSuccess)
                        {
                            readingErrorFLl.Text = Convert.ToString("File created successfully");
                            readingErrorFLl.FadingEnabled = false;
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.ForeColor = Color.Green;
                        }
                        else
                        {
                            readingErrorFLl.Text = Convert.ToString("Could not create Object file");
                            readingErrorFLl.FadingEnabled = true;
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.ForeColor = Color.Red;
                        }
                    }
                    // Runs after both the success and the failure message, and whether or not
                    // commissioning was requested; an exception thrown earlier skips it.
                    ObteVan.CommonLibrary.AppendCRCToFile(commissioningFilePath);
                }
                catch (Exception ex)
                {
                    readingErrorFLl.Text = ex.Message;
                    readingErrorFLl.FadingEnabled = true;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Save File
        /// </summary>
        /// <param name="panelMeter">PanelMeter object</param>
        /// <param name="filePath">Save config file path.</param>
        private void SaveFile(PanelMeter panelMeter, string filePath)
        {
            // Builds a TAR of the checked sections inside a working folder named after the output
            // file, zips that folder next to it, and deletes the folder. Example: C:\cfg\A1.xyz
            // gives folder C:\cfg\A1, TAR C:\cfg\A1\A1.TAR and zip C:\cfg\A1.zip; the chosen
            // extension itself is not used.
            string dirName = string.Empty;
            string fileName = string.Empty;
            string directoryPath = string.Empty;
            string strTarPathName = string.Empty;
            string zipFileName = string.Empty;
            string hashingKey = string.Empty;
            dirName = Path.GetDirectoryName(filePath);
            fileName = Path.GetFileNameWithoutExtension(filePath);
            directoryPath = dirName + "\\" + fileName;
            // An existing folder of that name is reused. It is deleted recursively after zipping,
            // so any other files already in it are removed too.
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            strTarPathName = directoryPath + "\\" + fileName + ".TAR";
            zipFileName = dirName + "\\" + fileName + ".zip";
            hashingKey = "ZIP_HASHING_KEY_PLACEHOLDER";

            // Only checked sections are copied in; the other sections keep what a new
            // ELT_Cfg_o_MainConfigData holds.
            ESL.EliteConfigLibrary.ELT_Cfg_o_MainConfigData selectedConfig =
                new ESL.EliteConfigLibrary.ELT_Cfg_o_MainConfigData();

            // Each item index maps to one section. Product id and invoke mode are assigned inside
            // the loop, so they are filled only when at least one item is checked.
            foreach (ListViewItem item in saveConfigurationLvw.Items)
            {
                if (item.Checked)
                {
                    if (item.Index == 0)
                        selectedConfig.ConfigName = configurationNameEdt.Text;
                    if (item.Index == 1)
                        selectedConfig.EnergyDef = panelMeter.PanelMeterConfiguration.EnergyDef;
                    if (item.Index == 2)
                        selectedConfig.MaxDemand = panelMeter.PanelMeterConfiguration.MaxDemand;
                    if (item.Index == 3)
                        selectedConfig.EgySnapshots = panelMeter.PanelMeterConfiguration.EgySnapshots;
                    if (item.Index == 4)
                        selectedConfig.LoadSurvey = panelMeter.PanelMeterConfiguration.LoadSurvey;
                    if (item.Index == 5)
                        selectedConfig.MetroLED = panelMeter.PanelMeterConfiguration.MetroLED;
                    if (item.Index == 6)
                        selectedConfig.BillingDates = panelMeter.PanelMeterConfiguration.BillingDates;
                    if (item.Index == 7)
                        selectedConfig.DSTDefinitions = panelMeter.PanelMeterConfiguration.DSTDefinitions;
                    if (item.Index == 8)
                        selectedConfig.DisplayConfigs = panelMeter.PanelMeterConfiguration.DisplayConfigs;
                    if (item.Index == 9)
                        selectedConfig.ModuleConfig = panelMeter.PanelMeterConfiguration.ModuleConfig;
                    selectedConfig.Product_ID = panelMeter.ProductId;

                    // Invoke mode is read from the radio buttons at save time: 0 immediately after
                    // download, 1 next billing date in the current table, 2 next billing date in
                    // the new table. These are the same values invokeOnDownload_CheckedChanged
                    // stores.
                    if (invokeOnDownload.Checked)
                        selectedConfig.InvokeTariff = 0;
                    else if (invokeOnNextBillingCurrent.Checked)
                        selectedConfig.InvokeTariff = 1;
                    else if (invokeOnNextBillingNew.Checked)
                        selectedConfig.InvokeTariff = 2;
                }
            }
            // The TAR must exist in the folder before ZipFile runs, and the folder must be zipped
            // before it is deleted.
            panelMeter.ApplicationController.GenerateConfiguration(selectedConfig, strTarPathName);


            ESL.EliteConfigLibrary.ELT_Cfg_e_Utility.ZipFile(directoryPath, zipFileName, hashingKey);
            if (Directory.Exists(directoryPath))
            {
                Directory.Delete(directoryPath, true);
            }
            // Success is reported as soon as zipping returns; SaveObjectFile may then replace this
            // message with its own.
            readingErrorFLl.Text = Convert.ToString("File created successfully");
            readingErrorFLl.Visible = true;
            readingErrorFLl.ForeColor = Color.Green;

        }

        #endregion

        #region "Save Config Items -State"
        /// <summary>
        /// Save configuration list view item check.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">Event arguments.</param>
        private void saveConfigurationLvw_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            #region "Disable Items"
            // ItemCheck fires before the state changes. Unchecking (CurrentValue is Checked) is
            // always allowed, and a check is refused by setting NewValue back to CurrentValue.
            if (e.CurrentValue == CheckState.Checked)
            {
            }
            else
            {
                // Item 0 can be checked only while a configuration name is entered.
                if (e.Index == 0)
                {
                    // Configuration Name
                    if (!(configurationNameEdt.Text.Length > 0))
                        e.NewValue = e.CurrentValue;
                }
                else
                {
                    PanelMeterFrame meterFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
                    PanelMeter panelMeter = null;
                    if (meterFrame != null)
                        panelMeter = meterFrame.PanelMeter;

                    // Items are matched by text, not by index, so the item that Load appends is
                    // handled by its own case.
                    switch (saveConfigurationLvw.Items[e.Index].Text)
                    {
                        case "Energy Definition":
                            if (!panelMeter.ConfigurationHasChanged["EnergyDefinitionConfigFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                        case "Maximum Demand":
                            if (!panelMeter.ConfigurationHasChanged["MaximumDemandConfigFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                        case "Energy Snapshots":
                            if (!panelMeter.ConfigurationHasChanged["EnergySnapshotConfigFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                        case "Load Profile":
                            if (!panelMeter.ConfigurationHasChanged["DataLoggingConfigFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                        case "Billing Dates":
                            if (!panelMeter.ConfigurationHasChanged["BillingDatesConfigFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                        case "DST Definitions":
                            if (!panelMeter.ConfigurationHasChanged["DSTDefinitionConfigFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                        case "Metrological LED":
                            if (!panelMeter.ConfigurationHasChanged["MetrologicalLEDConfigFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                        case "Display Configuration":
                            if (!panelMeter.ConfigurationHasChanged["DisplayConfigurationFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                        case "Input / Output Modules":
                            if (!panelMeter.ConfigurationHasChanged["ModulesConfigFrame"])
                                e.NewValue = e.CurrentValue;
                            break;
                      // The appended item is gated by the modules flag. When a check is refused,
                      // the error appears unless that item is the current selection, a case
                      // saveConfigurationLvw_Click already reports.
                      case "Max Demand Controller":
                            if (!panelMeter.ConfigurationHasChanged["ModulesConfigFrame"])
                            {
                                e.NewValue = e.CurrentValue;
                         
                                if (saveConfigurationLvw.SelectedItems.Count == 0)
                                    MessageBox.Show("It is not possible to select 'Max Demand Controller' section for preparing configuration file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                else if (saveConfigurationLvw.SelectedItems[0].Text != "Max Demand Controller")
                                    MessageBox.Show("It is not possible to select 'Max Demand Controller' section for preparing configuration file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            break;
                      }
                }
                // Enable/Disable select and clear button based on selection
                selectAllBtn.Enabled = saveConfigurationLvw.CheckedItems.Count < saveConfigurationLvw.Items.Count;
                clearAllBtn.Enabled = saveConfigurationLvw.CheckedItems.Count > 0;

            }
            #endregion
        }
        #endregion

        #region "Configuration Name Change"
        /// <summary>
        /// Configuration name textchange event.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">Event arguments.</param>
        private void configurationNameEdt_TextChanged(object sender, System.EventArgs e)
        {
            // Also wired to the text box's Click. Item 0 follows whether a name is present;
            // checking it passes ItemCheck because the text is already non-empty.
            if (configurationNameEdt.Text.Length > 0)
            {
                saveConfigurationLvw.Items[0].ForeColor = EnabledForeColor;
                saveConfigurationLvw.Items[0].BackColor = EnabledBackColor;
                saveConfigurationLvw.Items[0].Checked = true;
            }
            else
            {
                saveConfigurationLvw.Items[0].ForeColor = DisabledForeColor;
                saveConfigurationLvw.Items[0].BackColor = DisabledBackColor;
                saveConfigurationLvw.Items[0].Checked = false;
            }
            PanelMeterFrame meterFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
            PanelMeter panelMeter = null;
            if (meterFrame != null && meterFrame.PanelMeter != null)
            {
                panelMeter = meterFrame.PanelMeter;
            }
            else
            {
                return;
            }
            // Writing the name back lets EnableDisableConfigItems restore it the next time the
            // frame becomes visible.
            panelMeter.PanelMeterConfiguration.ConfigName = configurationNameEdt.Text;
        }
        #endregion

        #region "Save Config Items Check"
        /// <summary>
        /// Save configuration list view item checked.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">Event arguments.</param>
        private void saveConfigurationLvw_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            #region "Enable/Disable Save Button"
            // ItemChecked fires after the change, so CheckedItems is current here. Save is enabled
            // only while at least one item is checked.
            if (saveConfigurationLvw.CheckedItems.Count == 0)
                saveBtn.Enabled = false;
            else
                saveBtn.Enabled = true;
            #endregion
        }
        #endregion

        #region "Configuration Invoke"
        /// <summary>
        /// Invoke configuration changed event.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">Event arguments.</param>
        private void invokeOnDownload_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all three radios and raised for the one being unchecked as well as the one
            // checked. Reading all three each time stores the value of whichever is checked.
            // Setting invokeOnDownload in VisibleChanged also arrives here and stores 0.
            PanelMeterFrame meterFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
            PanelMeter panelMeter = null;
            if (meterFrame != null && meterFrame.PanelMeter != null)
            {
                panelMeter = meterFrame.PanelMeter;
            }
            else
            {
                return;
            }

            // If no radio is checked, InvokeTariff keeps its previous value.
            if (invokeOnDownload.Checked)
                panelMeter.PanelMeterConfiguration.InvokeTariff = 0;
            else if (invokeOnNextBillingCurrent.Checked)
                panelMeter.PanelMeterConfiguration.InvokeTariff = 1;
            else if (invokeOnNextBillingNew.Checked)
                panelMeter.PanelMeterConfiguration.InvokeTariff = 2;
        }
        #endregion

        #region Select Hash Key File
        /// <summary>
        /// HDE select button click event.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">Event arguments.</param>
        private void BtnSelectHashFile_Click(object sender, EventArgs e)
        {
            // Lets the user pick the Clem file and requires a *.VDE file in the same folder.
            // Without one, the path is cleared and an error is shown; otherwise the first match
            // becomes strVarFile.
            readingErrorFLl.Visible = false;
            openFileDialog.Filter = ConfigViewSPM.Properties.Resources.OutputFileFilter;
            openFileDialog.DefaultExt = "HDE";
            // Starts the dialog with a wildcard name built from DefaultExt, here "*.HDE".
            openFileDialog.FileName = string.Format("*.{0}", openFileDialog.DefaultExt);
            DialogResult diaolog = openFileDialog.ShowDialog();

            if (diaolog == DialogResult.OK)
            {
                txtSelectHashFile.Text = openFileDialog.FileName;
                string[] strFileName = Directory.GetFiles(Path.GetDirectoryName(openFileDialog.FileName), "*.VDE");
                if (strFileName.Length == 0)
                {
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.Text = "Variable file not exists with Clem";
                    readingErrorFLl.ForeColor = Color.Red;
                    txtSelectHashFile.Text = "";
                }
                else
                    strVarFile = strFileName[0].ToString();

            }
        }

        #endregion

            /// <summary>
            /// For any caption other than the one string compared, the last list item is removed
            /// and a new unchecked item is appended in its place, so position 9 then shows that
            /// section. The Clem group is shown only under the same license condition used in
            /// saveBtn_Click.
            /// </summary>
            private void SaveConfigurationFrame_Load(object sender, EventArgs e)
        {
            #region Max Demand Handling
            if (!string.Equals(_mainFrame.Caption, "Elite 440"))
            {
             
            int itemsListKountt = saveConfigurationLvw.Items.Count;
            // Example: with ten items, index 9 is removed and the new item becomes index 9 again.
            saveConfigurationLvw.Items.Remove(saveConfigurationLvw.Items[itemsListKountt - 1]);
            saveConfigurationLvw.Items.Add("Max Demand Controller");
            saveConfigurationLvw.Items[itemsListKountt - 1].Checked = false;
            }
            #endregion  

            // saveGbx starts hidden from the designer. Without this condition it stays hidden, and
            // saveBtn_Click likewise skips the Clem file requirement.
            if ((BaseListboxFrame.BaseProductCode == 12 && _mainFrame.LicenseInfo.Features[0]) || (BaseListboxFrame.BaseProductCode == 2 && _mainFrame.LicenseInfo.Features[60]))
            {
                saveGbx.Enabled = true;
                saveGbx.Visible = true;
            }
            
        }

        /// <summary>
        /// Saves without dialogs for automated tests. It restores the check states that
        /// EnableDisableConfigItems copied into the static list, reloads the name and calls
        /// SaveFile. The list is emptied whether or not the save succeeds; when it is empty, the
        /// current checks are used unchanged.
        /// </summary>
        public void SaveConfigFileForUnitTest(string newFileNameWithPath)
        {
            PanelMeter panelMeter = null;
            try
            {
                PanelMeterFrame meterFrame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
                if (meterFrame != null && meterFrame.PanelMeter != null)
                {
                    panelMeter = meterFrame.PanelMeter;
                }
                else
                {
                    return;
                }

                for (int i = 0; saveConfigLvwTemp.Items.Count > i; i++)
                {
                    // Setting Checked goes through ItemCheck, so greyed items stay unchecked
                    // whatever the copied state says.
                    saveConfigurationLvw.Items[i].Checked = saveConfigLvwTemp.Items[i].Checked;
                }

                // Assigning the name raises TextChanged, which can check or uncheck item 0 after
                // the restore above.
                configurationNameEdt.Text = panelMeter.PanelMeterConfiguration.ConfigName;
                SaveFile(panelMeter, newFileNameWithPath);
                saveConfigLvwTemp.Items.Clear();
            }
            catch (Exception ex)
            {
                saveConfigLvwTemp.Items.Clear();
                // The list is cleared before rethrowing, so a later run does not line up against
                // stale states.
                throw ex;
            }
        }

        private void saveConfigurationLvw_Click(object sender, EventArgs e)
        {      
            try
            {
                // For any caption other than the one compared, clicking the appended last item
                // reports that it cannot be chosen. Any exception is shown in the status label.
                if (!string.Equals(_mainFrame.Caption, "Elite 440"))
                {
                    if (saveConfigurationLvw.SelectedItems.Count > 0)
                    {
                        if (saveConfigurationLvw.SelectedItems[0].Text == "Max Demand Controller")
                        {
                            MessageBox.Show("It is not possible to select 'Max Demand Controller' section for preparing configuration file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                readingErrorFLl.Visible = true;
                readingErrorFLl.Text = ex.ToString();
                readingErrorFLl.ForeColor = Color.Red;
            }
        }

        #region PO Integration

        //Regenerate the crc to save config file.
        private void ReGenerateCRCDataForCommissioning(List<string> objFileDataLines, string OBJFILE)
        {
            #region "variable for energy definition param"

            int index;
            string tempCRC = string.Empty;
            // Concatenates the second space-separated field of each line from the first 00000220
            // line through the first 00000243 line, inclusive. Example: "00000220 12AB" and
            // "00000221 34" contribute "12AB34", hex text that GetCRCV41ForData parses into bytes.
            index = objFileDataLines.FindIndex(line => line.StartsWith("00000220"));
            int endindex = objFileDataLines.FindIndex(line => line.StartsWith("00000243"));
            while (index <= endindex)
            {
                tempCRC = tempCRC + objFileDataLines[index].Split(' ')[1];
                ++index;

            }
            #endregion
            // The value is computed from the lines passed in; the file is then read again and its
            // 00000248 line is replaced with the four-digit result. When no such line exists, the
            // file is left unchanged.
            string generatedCRC = ReGenerateCRC(tempCRC);
            objFileDataLines = new List<string>(System.IO.File.ReadAllLines(OBJFILE));

            index = objFileDataLines.FindIndex(line => line.StartsWith("00000248"));
            if (index != -1)
            {
                objFileDataLines[index] = "00000248 " + generatedCRC;
                System.IO.File.WriteAllLines(OBJFILE, objFileDataLines.ToArray());
            }
        }


        //Regenerate the CRC
        private string ReGenerateCRC(string crcCalc)
        {

            // Converts the 16-bit value to hex text through the commissioning library, then
            // left-pads it to four characters.
            List<Secure.Commissioning.Model.Parameter> viewConfigList = new List<Secure.Commissioning.Model.Parameter>();
            ushort crcV = GetCRCV41ForData(crcCalc);
            string strCrCV41 = Secure.Configuration.Commissioning.Conversion.ConvertushortToHex(crcV);
            strCrCV41 = EditListWithUserInputValues(strCrCV41);
            return strCrCV41;
        }

        /// <summary>
        /// Left-pads with zeros to four characters, e.g. "A3" becomes "0A3" and then "00A3".
        /// Strings of four or more characters are returned unchanged.
        /// </summary>
        public string EditListWithUserInputValues(string hexCRC)
        {
            int index = 0;

            if (4 > hexCRC.Length)
            {
                index = hexCRC.Length;
                while (index !=4)
                {

                        hexCRC = "0" + hexCRC;

                    index++;
                }
            }

            return hexCRC;
        }

        //method call for CRC for energy definition param
        public UInt16 GetCRCV41ForData(string S)
        {
            // Bitwise CRC-16, most significant bit first, with polynomial 4129 (0x1021), initial
            // value 0 and no final XOR. Example: hex "01" starts at 0x0100, reaches 0x8000 after
            // seven shifts, and the eighth shift with the XOR gives 0x1021.
            int i;
            UInt16 crc;
            UInt16 gen_poly = 0;
            byte c;
            crc = gen_poly;

            byte[] bytes = Secure.Configuration.Commissioning.Conversion.HexStringToByteArray(S);
            for (i = 0; i <= bytes.Length - 1; i++)
            {
                // Moving the byte into the high 8 bits lets the 0x8000 test see its top bit first.
                crc = (UInt16)(crc ^ (bytes[i] << 8));
                for (c = 0; c <= 7; c++)
                {
                    // 32768 is bit 15. The shift is done in int, and the ushort cast drops the bit
                    // moved past bit 15.
                    if ((crc & 32768) != 0)
                        crc = (UInt16)((crc << 1) ^ 4129);
                    else
                        crc = (UInt16)(crc << 1);
                }
            }
            return (crc);
        }

        /// <summary>
        /// Appends one or two lines to the commissioning file. Each line is an address read from
        /// the Clem variable file as at least eight uppercase hex digits, a space, and a unit value
        /// padded to two characters.
        /// </summary>
        private void UpdateObjFileWithReadingUnitParam(string OBJFILE, string ClemVariableFile, string productId)
        {
            int readingValue;
            string strHex;
            string strEnergyUnitParam = string.Empty;
            string strPowerUnitParam = string.Empty;

            readingValue = (int)ESL.EliteConfigLibrary.ELT_Cfg_e_Utility.GetFileVariable(ClemVariableFile, ConfigViewSPM.Properties.Resources.AddressReadingEnergyUnit);
            // Example: address 420 formats as "1A4" and is padded to "000001A4"; with a unit of 3
            // the line becomes "000001A4 03".
            strHex = string.Format("{0:X}", readingValue);

            if (strHex.Length < 8)
            {
                strHex = strHex.PadLeft(8, '0');
            }
            strEnergyUnitParam = strHex + " " + Convert.ToString(Secure.Commissioning.Model.CommissioningParameter.UnitEnergy).PadLeft(2, '0');

            // The power-unit address and value are read only when the product id is not "441", and
            // the same test skips writing that line below.
            if (productId != "441")
            {
                readingValue = (int)ESL.EliteConfigLibrary.ELT_Cfg_e_Utility.GetFileVariable(ClemVariableFile, ConfigViewSPM.Properties.Resources.AddressReadingPowerUnit);
                strHex = string.Format("{0:X}", readingValue);

                if (strHex.Length < 8)
                {
                    strHex = strHex.PadLeft(8, '0');
                }
                strPowerUnitParam = strHex + " " + Convert.ToString(Secure.Commissioning.Model.CommissioningParameter.UnitPower).PadLeft(2, '0');
            }

            // AppendText adds to the end of the existing file, so these lines follow what
            // GenerateObjFile wrote and are in place before GenerateCommissioningFile runs.
            using (System.IO.StreamWriter sw = System.IO.File.AppendText(OBJFILE))
            {
                sw.WriteLine(strEnergyUnitParam);

                if (productId != "441")
                {
                    sw.WriteLine(strPowerUnitParam);
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds designer components such as the tool tip and the fading status label, and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTip;
        /// <summary>
        /// Status label for every error and success message in the frame. SaveObjectFile turns
        /// fading off for its success message and on for its failures.
        /// </summary>
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;
        private Panel panel1;
        private Label listViewInformation2Lbl;
        private Label listViewInformation1Lbl;
        private GroupBox groupBox3;
        private GroupBox invokeConfigurationGbx;
        private RadioButton invokeOnNextBillingNew;
        private RadioButton invokeOnNextBillingCurrent;
        private RadioButton invokeOnDownload;
        private GroupBox configurationNameGbx;
        private Label configurationLengthLbl;
        private TextBox configurationNameEdt;
        private GroupBox saveConfigurationGbx;
        private ListView saveConfigurationLvw;
        private ColumnHeader columnHeader1;
        private Button clearAllBtn;
        private Button selectAllBtn;
        private GroupBox saveGbx;
        private Button saveBtn;
        private TextBox txtSelectHashFile;
        private Label lblSelectClem;
        private Button BtnSelectHashFile;
        private OpenFileDialog openFileDialog;
        private GroupBox grpSave;
        /// <summary>
        /// Static, so it is shared by every instance of the frame. It holds only check states
        /// copied from saveConfigurationLvw for SaveConfigFileForUnitTest.
        /// </summary>
        private static ListView saveConfigLvwTemp = new ListView();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only components added to the container are disposed; the static saveConfigLvwTemp is
            // not among them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ListViewItem listViewItem1 = new ListViewItem("Configuration Name");
            ListViewItem listViewItem2 = new ListViewItem("Energy Definition");
            ListViewItem listViewItem3 = new ListViewItem("Maximum Demand");
            ListViewItem listViewItem4 = new ListViewItem("Energy Snapshots");
            ListViewItem listViewItem5 = new ListViewItem("Load Profile");
            ListViewItem listViewItem6 = new ListViewItem("Metrological LED");
            ListViewItem listViewItem7 = new ListViewItem("Billing Dates");
            ListViewItem listViewItem8 = new ListViewItem("DST Definitions");
            ListViewItem listViewItem9 = new ListViewItem("Display Configuration");
            ListViewItem listViewItem10 = new ListViewItem("Input / Output Modules");
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTip = new ToolTip(this.components);
            this.configurationNameEdt = new TextBox();
            this.saveConfigurationLvw = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.clearAllBtn = new Button();
            this.selectAllBtn = new Button();
            this.saveBtn = new Button();
            this.panel1 = new Panel();
            this.grpSave = new GroupBox();
            this.saveGbx = new GroupBox();
            this.txtSelectHashFile = new TextBox();
            this.lblSelectClem = new Label();
            this.BtnSelectHashFile = new Button();
            this.listViewInformation2Lbl = new Label();
            this.listViewInformation1Lbl = new Label();
            this.saveConfigurationGbx = new GroupBox();
            this.configurationNameGbx = new GroupBox();
            this.configurationLengthLbl = new Label();
            this.groupBox3 = new GroupBox();
            this.invokeConfigurationGbx = new GroupBox();
            this.invokeOnNextBillingNew = new RadioButton();
            this.invokeOnNextBillingCurrent = new RadioButton();
            this.invokeOnDownload = new RadioButton();
            this.openFileDialog = new OpenFileDialog();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpSave.SuspendLayout();
            this.saveGbx.SuspendLayout();
            this.saveConfigurationGbx.SuspendLayout();
            this.configurationNameGbx.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.invokeConfigurationGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Controls.Add(this.readingErrorFLl);
            this.contentPanel.Size = new Size(558, 600);
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = Color.Transparent;
            this.readingErrorFLl.BorderStyle = BorderStyle.Fixed3D;
            this.readingErrorFLl.ChangeRate = -2;
            this.readingErrorFLl.Dock = DockStyle.Top;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.readingErrorFLl.ForeColor = Color.FromArgb(145, 255, 0, 0);
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new Point(0, 0);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new Size(558, 16);
            this.readingErrorFLl.TabIndex = 9;
            this.readingErrorFLl.Text = "Configure energy Definition section first";
            this.readingErrorFLl.TextAlign = ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // configurationNameEdt
            // 
            this.configurationNameEdt.Location = new Point(6, 15);
            this.configurationNameEdt.MaxLength = 8;
            this.configurationNameEdt.Name = "configurationNameEdt";
            this.configurationNameEdt.Size = new Size(122, 20);
            this.configurationNameEdt.TabIndex = 0;
            this.toolTip.SetToolTip(this.configurationNameEdt, "Enter the configuration name with maximum 8 characters");
            this.configurationNameEdt.TextChanged += new EventHandler(this.configurationNameEdt_TextChanged);
            this.configurationNameEdt.Click += new EventHandler(this.configurationNameEdt_TextChanged);
            // 
            // saveConfigurationLvw
            // 
            this.saveConfigurationLvw.CheckBoxes = true;
            this.saveConfigurationLvw.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.saveConfigurationLvw.FullRowSelect = true;
            this.saveConfigurationLvw.GridLines = true;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listViewItem3.StateImageIndex = 0;
            listViewItem4.StateImageIndex = 0;
            listViewItem5.StateImageIndex = 0;
            listViewItem6.StateImageIndex = 0;
            listViewItem7.StateImageIndex = 0;
            listViewItem8.StateImageIndex = 0;
            listViewItem9.StateImageIndex = 0;
            listViewItem10.StateImageIndex = 0;
            this.saveConfigurationLvw.Items.AddRange(new ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10});
            this.saveConfigurationLvw.Location = new Point(12, 68);
            this.saveConfigurationLvw.MultiSelect = false;
            this.saveConfigurationLvw.Name = "saveConfigurationLvw";
            this.saveConfigurationLvw.Size = new Size(281, 194);
            this.saveConfigurationLvw.TabIndex = 0;
            this.toolTip.SetToolTip(this.saveConfigurationLvw, "Select which parts of the configuration that should be saved to the file");
            this.saveConfigurationLvw.UseCompatibleStateImageBehavior = false;
            this.saveConfigurationLvw.View = View.Details;
            this.saveConfigurationLvw.ItemChecked += new ItemCheckedEventHandler(this.saveConfigurationLvw_ItemChecked);
            this.saveConfigurationLvw.ItemCheck += new ItemCheckEventHandler(this.saveConfigurationLvw_ItemCheck);
            this.saveConfigurationLvw.Click += new EventHandler(this.saveConfigurationLvw_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = ConfigViewSPM.Properties.Resources.InvalidDay;
            this.columnHeader1.Width = 277;
            // 
            // clearAllBtn
            // 
            this.clearAllBtn.Location = new Point(12, 268);
            this.clearAllBtn.Name = "clearAllBtn";
            this.clearAllBtn.Size = new Size(75, 23);
            this.clearAllBtn.TabIndex = 1;
            this.clearAllBtn.Text = "&Clear All";
            this.toolTip.SetToolTip(this.clearAllBtn, "Uncheck all items in the list above");
            this.clearAllBtn.UseVisualStyleBackColor = true;
            this.clearAllBtn.Click += new EventHandler(this.clearOrSelectAllBtn_Click);
            // 
            // selectAllBtn
            // 
            this.selectAllBtn.Location = new Point(93, 268);
            this.selectAllBtn.Name = "selectAllBtn";
            this.selectAllBtn.Size = new Size(75, 23);
            this.selectAllBtn.TabIndex = 2;
            this.selectAllBtn.Text = "Select &All";
            this.toolTip.SetToolTip(this.selectAllBtn, "Check all items in the list above");
            this.selectAllBtn.UseVisualStyleBackColor = true;
            this.selectAllBtn.Click += new EventHandler(this.clearOrSelectAllBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.saveBtn.Location = new Point(477, 11);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new Size(75, 25);
            this.saveBtn.TabIndex = 0;
            this.saveBtn.Text = "&Save";
            this.toolTip.SetToolTip(this.saveBtn, "Save the selected combination of configuration parts to file");
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new EventHandler(this.saveBtn_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpSave);
            this.panel1.Controls.Add(this.saveGbx);
            this.panel1.Controls.Add(this.listViewInformation2Lbl);
            this.panel1.Controls.Add(this.listViewInformation1Lbl);
            this.panel1.Controls.Add(this.saveConfigurationGbx);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(558, 584);
            this.panel1.TabIndex = 14;
            // 
            // grpSave
            // 
            this.grpSave.Controls.Add(this.saveBtn);
            this.grpSave.Dock = DockStyle.Top;
            this.grpSave.Location = new Point(0, 401);
            this.grpSave.Name = "grpSave";
            this.grpSave.Size = new Size(558, 47);
            this.grpSave.TabIndex = 20;
            this.grpSave.TabStop = false;
            // 
            // saveGbx
            // 
            this.saveGbx.BackColor = Color.Transparent;
            this.saveGbx.Controls.Add(this.txtSelectHashFile);
            this.saveGbx.Controls.Add(this.lblSelectClem);
            this.saveGbx.Controls.Add(this.BtnSelectHashFile);
            this.saveGbx.Dock = DockStyle.Top;
            this.saveGbx.Location = new Point(0, 336);
            this.saveGbx.Name = "saveGbx";
            this.saveGbx.Size = new Size(558, 65);
            this.saveGbx.TabIndex = 19;
            this.saveGbx.TabStop = false;
            this.saveGbx.Visible = false;
            // 
            // txtSelectHashFile
            // 
            this.txtSelectHashFile.BackColor = Color.White;
            this.txtSelectHashFile.Location = new Point(9, 30);
            this.txtSelectHashFile.Name = "txtSelectHashFile";
            this.txtSelectHashFile.ReadOnly = true;
            this.txtSelectHashFile.Size = new Size(507, 20);
            this.txtSelectHashFile.TabIndex = 13;
            // 
            // lblSelectClem
            // 
            this.lblSelectClem.AutoSize = true;
            this.lblSelectClem.Location = new Point(6, 10);
            this.lblSelectClem.Name = "lblSelectClem";
            this.lblSelectClem.Size = new Size(82, 13);
            this.lblSelectClem.TabIndex = 12;
            this.lblSelectClem.Text = "Select Clem File";
            // 
            // BtnSelectHashFile
            // 
            this.BtnSelectHashFile.Location = new Point(522, 28);
            this.BtnSelectHashFile.Name = "BtnSelectHashFile";
            this.BtnSelectHashFile.Size = new Size(30, 23);
            this.BtnSelectHashFile.TabIndex = 11;
            this.BtnSelectHashFile.Text = "...";
            this.BtnSelectHashFile.UseVisualStyleBackColor = true;
            this.BtnSelectHashFile.Click += new EventHandler(this.BtnSelectHashFile_Click);
            // 
            // listViewInformation2Lbl
            // 
            this.listViewInformation2Lbl.Dock = DockStyle.Top;
            this.listViewInformation2Lbl.ForeColor = Color.Blue;
            this.listViewInformation2Lbl.Location = new Point(0, 319);
            this.listViewInformation2Lbl.Name = "listViewInformation2Lbl";
            this.listViewInformation2Lbl.Size = new Size(558, 17);
            this.listViewInformation2Lbl.TabIndex = 3;
            this.listViewInformation2Lbl.Text = "* Items appearing grey are not configured and hence cannot be saved in the configuration file.";
            // 
            // listViewInformation1Lbl
            // 
            this.listViewInformation1Lbl.Dock = DockStyle.Top;
            this.listViewInformation1Lbl.ForeColor = Color.Blue;
            this.listViewInformation1Lbl.Location = new Point(0, 298);
            this.listViewInformation1Lbl.Name = "listViewInformation1Lbl";
            this.listViewInformation1Lbl.Size = new Size(558, 21);
            this.listViewInformation1Lbl.TabIndex = 2;
            this.listViewInformation1Lbl.Text = "* From the above list select the items you wish to save in the configuration file.";
            // 
            // saveConfigurationGbx
            // 
            this.saveConfigurationGbx.BackColor = Color.Transparent;
            this.saveConfigurationGbx.Controls.Add(this.saveConfigurationLvw);
            this.saveConfigurationGbx.Controls.Add(this.configurationNameGbx);
            this.saveConfigurationGbx.Controls.Add(this.groupBox3);
            this.saveConfigurationGbx.Controls.Add(this.clearAllBtn);
            this.saveConfigurationGbx.Controls.Add(this.selectAllBtn);
            this.saveConfigurationGbx.Dock = DockStyle.Top;
            this.saveConfigurationGbx.Location = new Point(0, 0);
            this.saveConfigurationGbx.Name = "saveConfigurationGbx";
            this.saveConfigurationGbx.Size = new Size(558, 298);
            this.saveConfigurationGbx.TabIndex = 14;
            this.saveConfigurationGbx.TabStop = false;
            // 
            // configurationNameGbx
            // 
            this.configurationNameGbx.Controls.Add(this.configurationLengthLbl);
            this.configurationNameGbx.Controls.Add(this.configurationNameEdt);
            this.configurationNameGbx.Location = new Point(12, 19);
            this.configurationNameGbx.Name = "configurationNameGbx";
            this.configurationNameGbx.Size = new Size(281, 41);
            this.configurationNameGbx.TabIndex = 0;
            this.configurationNameGbx.TabStop = false;
            this.configurationNameGbx.Text = "Configuration Name";
            // 
            // configurationLengthLbl
            // 
            this.configurationLengthLbl.AutoSize = true;
            this.configurationLengthLbl.Location = new Point(143, 18);
            this.configurationLengthLbl.Name = "configurationLengthLbl";
            this.configurationLengthLbl.Size = new Size(135, 13);
            this.configurationLengthLbl.TabIndex = 1;
            this.configurationLengthLbl.Text = "Maximum 8 characters only";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = Color.Transparent;
            this.groupBox3.Controls.Add(this.invokeConfigurationGbx);
            this.groupBox3.Location = new Point(299, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(253, 283);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Visible = false;
            // 
            // invokeConfigurationGbx
            // 
            this.invokeConfigurationGbx.Controls.Add(this.invokeOnNextBillingNew);
            this.invokeConfigurationGbx.Controls.Add(this.invokeOnNextBillingCurrent);
            this.invokeConfigurationGbx.Controls.Add(this.invokeOnDownload);
            this.invokeConfigurationGbx.Location = new Point(6, 19);
            this.invokeConfigurationGbx.Name = "invokeConfigurationGbx";
            this.invokeConfigurationGbx.Size = new Size(241, 216);
            this.invokeConfigurationGbx.TabIndex = 1;
            this.invokeConfigurationGbx.TabStop = false;
            this.invokeConfigurationGbx.Text = "Invoke Configuration";
            // 
            // invokeOnNextBillingNew
            // 
            this.invokeOnNextBillingNew.Location = new Point(11, 111);
            this.invokeOnNextBillingNew.Name = "invokeOnNextBillingNew";
            this.invokeOnNextBillingNew.Size = new Size(224, 34);
            this.invokeOnNextBillingNew.TabIndex = 2;
            this.invokeOnNextBillingNew.TabStop = true;
            this.invokeOnNextBillingNew.Text = "On the next billing date in the new configuration table";
            this.invokeOnNextBillingNew.UseVisualStyleBackColor = true;
            this.invokeOnNextBillingNew.CheckedChanged += new EventHandler(this.invokeOnDownload_CheckedChanged);
            // 
            // invokeOnNextBillingCurrent
            // 
            this.invokeOnNextBillingCurrent.Location = new Point(11, 58);
            this.invokeOnNextBillingCurrent.Name = "invokeOnNextBillingCurrent";
            this.invokeOnNextBillingCurrent.Size = new Size(224, 40);
            this.invokeOnNextBillingCurrent.TabIndex = 1;
            this.invokeOnNextBillingCurrent.TabStop = true;
            this.invokeOnNextBillingCurrent.Text = "On the next billing date in the current configuration table";
            this.invokeOnNextBillingCurrent.UseVisualStyleBackColor = true;
            this.invokeOnNextBillingCurrent.CheckedChanged += new EventHandler(this.invokeOnDownload_CheckedChanged);
            // 
            // invokeOnDownload
            // 
            this.invokeOnDownload.AutoSize = true;
            this.invokeOnDownload.Checked = true;
            this.invokeOnDownload.Location = new Point(11, 27);
            this.invokeOnDownload.Name = "invokeOnDownload";
            this.invokeOnDownload.Size = new Size(153, 17);
            this.invokeOnDownload.TabIndex = 0;
            this.invokeOnDownload.TabStop = true;
            this.invokeOnDownload.Text = "Immediately after download";
            this.invokeOnDownload.UseVisualStyleBackColor = true;
            this.invokeOnDownload.CheckedChanged += new EventHandler(this.invokeOnDownload_CheckedChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Clem variable files|*.VDE|Hash Info files|*.HDE";
            this.openFileDialog.Multiselect = true;
            // 
            // SaveConfigurationFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Save configuration";
            this.MinimumSize = new Size(550, 535);
            this.Name = "SaveConfigurationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInType = CewePlugInType.MENUSTRIP_PLUGIN;
            this.Size = new Size(558, 624);
            this.Load += new EventHandler(this.SaveConfigurationFrame_Load);
            this.VisibleChanged += new EventHandler(this.SaveConfigurationFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.grpSave.ResumeLayout(false);
            this.saveGbx.ResumeLayout(false);
            this.saveGbx.PerformLayout();
            this.saveConfigurationGbx.ResumeLayout(false);
            this.configurationNameGbx.ResumeLayout(false);
            this.configurationNameGbx.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.invokeConfigurationGbx.ResumeLayout(false);
            this.invokeConfigurationGbx.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
