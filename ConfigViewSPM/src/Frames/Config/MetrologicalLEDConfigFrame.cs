/*
 * Lets the user pick which configured energy register drives a panel meter's metrological LED, and
 * reads or writes that setting over the meter connection. On load it finds the connected product
 * among the configuration options and keeps three things from it: its not-supported section list,
 * a catalog of energy register channels, and the LED flash options. Showing the frame fills the
 * drop-down from the selected energies and preselects the one that matches the stored LED code and
 * mask. Hiding it copies a changed choice back into the shared panel meter configuration. Reading
 * pulls the energy and LED settings from the meter, while applying writes the energy-dependent
 * configuration first and the LED setting second; both check the product variant before doing
 * anything.
 */
using JalnoDor;
using ConfigViewSPM.ConfigOptionProvider;
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ConfigViewSPM.Frames.Config
{
    /// <summary>
    /// obSectionData and words are only filled in the Load handler, so the visibility, read and
    /// apply paths all depend on Load having run first.
    /// </summary>
    public class MetrologicalLEDConfigFrame : BaseConfigFrame
    {
        #region Variables Declaration

        #region private variables

        /// <summary>
        /// Set by CheckForChanges whenever the drop-down selection matches a flash option. It is
        /// read when the frame is hidden, to decide whether the selection is copied back and what
        /// is reported in ConfigurationHasChanged.
        /// </summary>
        private Boolean _hasChanges = false;
        private PanelMeter _panelMeter = null;
        private PanelMeterFrame _panelMeterFrame = null;
        private MBS_o_MeterGeneralInformation objMeterInformation = null;
        /// <summary>
        /// Catalog of every energy channel that the product's energy register section offers, built
        /// in Load. readBtn_Click matches the meter's bit positions against it to rebuild the
        /// selected energies.
        /// </summary>
        private List<EnergyRegisterHelper> energySelections = new List<EnergyRegisterHelper>();
        /// <summary>
        /// Holds the LED settings last read from the meter, or a fresh object before any read.
        /// applyBtn_Click overwrites only its code and mask code before sending it back, so its
        /// other fields keep their read values.
        /// </summary>
        private MBS_o_ConfigMetroLED _ledConfigInfo = new MBS_o_ConfigMetroLED();
        MeterGeneralInformationForm meterGeneralInfoForm = null;
        /// <summary>
        /// Flash options of the product's metrological LED section. An option's Description links a
        /// drop-down entry to that option's Code, MaskCode and ID.
        /// </summary>
        private MetrologicalLEDSection obSectionData;
        /// <summary>
        /// The product's NotSupportedSection text split on commas. ConfigureEnergy looks in it for
        /// "3", "33" and "10" to drop the max demand, snapshot and load profile requirements.
        /// </summary>
        private string[] words;
        /// <summary>
        /// Number of flash options, set in Load. It stays int.MinValue until the LED section is
        /// found.
        /// </summary>
        private int optionCount = int.MinValue;

        #endregion private variables

        #region Components

        private IContainer components = null;

        #endregion Components

        #region Controls

        private Button nextBtn;
        private Button previousBtn;
        private Evnevio.Components.Common.FadingLabel readingErrorMessageLbl;
        private GroupBox metrologicalLEDGbx;
        private ComboBox cmbBoxMetroLed;
        private ToolTip toolTip1;

        #endregion Controls

        #endregion Variables Declaration

        /// <summary>
        /// Takes the panel meter from the hosting frame. The hosting frame itself is kept for tree
        /// navigation and for the configuration options read in Load.
        /// </summary>
        public MetrologicalLEDConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        #region Events Functions

        /// <summary>
        /// Serves both as the visibility handler and as a refresh that readBtn_Click calls
        /// directly. Showing the frame rebuilds the drop-down from the current configuration;
        /// hiding it commits the selection.
        /// </summary>
        private void MetrologicalLEDConfigFrame_VisibleChanged(Object sender, EventArgs e)
        {
            if (Visible)
            {
                // Anchors the apply and read buttons to the right edge. For example, with a width
                // of 576, apply sits at x 456 and read at x 339.
                applyBtn.Location = new Point(this.Size.Width - 120, applyBtn.Location.Y);
                readBtn.Location = new Point(this.Size.Width - 237, readBtn.Location.Y);
                readBtn.Enabled = true;
                readingErrorMessageLbl.Visible = false;

                // Items are rebuilt on every showing, so the list follows edits made in the energy
                // definition section.
                cmbBoxMetroLed.Items.Clear();

                // With no selected energies the drop-down stays empty and a red warning asks for
                // the energy selection instead.
                if (_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0)
                {
                    foreach (ELT_Cfg_o_EnergyRegisterChannels energy in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                    {
                        cmbBoxMetroLed.Items.Add(new EnergyRegisterHelper(energy));
                    }
                }
                else
                {
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.Text = Properties.Resources.EnergySelectionMessage;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }

                //Display the data
                ELT_Cfg_o_MetrologicalLED led = _panelMeter.PanelMeterConfiguration.MetroLED;
                // An LED code of "FF" skips preselection and disables apply. Any other code is
                // looked up as the flash option whose Code and MaskCode both match the stored LED.
                if (led.Code != "FF")
                {
                    foreach (FlasOnOption data in obSectionData.FlasOnOption)
                    {
                        if (data.Code == led.Code && data.MaskCode == led.LEDMaskCode)
                        {
                            foreach (ELT_Cfg_o_EnergyRegisterChannels energy in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                            {
                                if (energy.Description == data.Description)
                                {
                                    // The index into SelectedEnergies equals the drop-down index
                                    // because the items were added in that same order. Setting it
                                    // raises SelectedIndexChanged, which runs CheckForChanges and
                                    // so sets _hasChanges.
                                    cmbBoxMetroLed.SelectedIndex = _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.IndexOf(energy);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                else
                {
                    applyBtn.Enabled = false;
                }
            }
            else
            {
                // Only when the flag is set is the selection written back. The flash option is
                // matched by Description, and its values are mirrored into both the configuration
                // object and the Modbus LED object.
                if (_hasChanges)
                {
                    foreach (FlasOnOption data in obSectionData.FlasOnOption)
                    {
                        if (cmbBoxMetroLed.SelectedItem != null)
                        {
                            if (cmbBoxMetroLed.SelectedItem.ToString() == data.Description)
                            {
                                _panelMeter.PanelMeterConfiguration.MetroLED.ID = data.ID;
                                _panelMeter.PanelMeterConfiguration.MetroLED.LEDMaskCode = data.MaskCode;
                                _panelMeter.PanelMeterConfiguration.MetroLED.Code = data.Code;
                                _panelMeter.LedModbusConfiguration.MetroLedMaskCode = data.MaskCode;
                                _panelMeter.LedModbusConfiguration.MetroLEDCode = data.Code;

                                break;
                            }
                        }
                    }
                }

                // Recorded under the frame's Name so the host can tell which sections have pending
                // edits.
                _panelMeter.ConfigurationHasChanged[this.Name] = _hasChanges;

            }
        }

        /// <summary>
        /// Runs on every selection change and finds the flash option whose Description equals the
        /// selected text. Both branches enable apply and set _hasChanges, so any matched selection
        /// counts as a change. If no option matches, neither apply nor the flag is touched.
        /// </summary>
        private void CheckForChanges()
        {
            foreach (FlasOnOption data in obSectionData.FlasOnOption)
            {
                if (cmbBoxMetroLed.SelectedItem.ToString() == data.Description)
                {
                    if (_panelMeter.PanelMeterConfiguration.MetroLED.ID == data.ID
                        && _panelMeter.PanelMeterConfiguration.MetroLED.LEDMaskCode==data.MaskCode)
                    {
                        applyBtn.Enabled = true;  //Eventhough the value is not changed need to be able to desconfigure the meter
                        _hasChanges = true;
                    }
                    else
                    {
                        applyBtn.Enabled = true;
                        _hasChanges = true;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the meter's identity, then its energy-dependent and LED settings, and reflects
        /// them into the frame. Errors are shown in the fading label rather than passed on to the
        /// caller.
        /// </summary>
        protected override void readBtn_Click(Object sender, EventArgs e)
        {
            readingErrorMessageLbl.Visible = false;
            try
            {
                // exceptionMsg carries failures that GetMeterGeneralInformation reports without
                // throwing. The label for them only shows while the frame is visible.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = this.Visible;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
            catch (Exception exp)
            {
                readingErrorMessageLbl.Text = exp.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = Color.Red;
            }

            if (objMeterInformation != null)
            {
                // Variant check: the three characters after the first '-' of the product code must
                // equal ProductId. For example, a code "XX-123-Y" yields "123". Without a '-',
                // IndexOf gives -1 and the first three characters are compared.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1,3) == _panelMeter.ProductId)
                {
                    try
                    {
                        try
                        {
                            // SelectedEnergies is cleared before the read, so a failed read leaves
                            // it empty rather than holding the previous list.
                            _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
                            MBS_o_EnergyDependentConfigData objEnergyDependentConfigInfo = new MBS_o_EnergyDependentConfigData();

                            objEnergyDependentConfigInfo = _panelMeter.ApplicationController.GetEnergyDependentConfigInfo();

                            _panelMeter.EnergyDefModbusConfiguration = objEnergyDependentConfigInfo;


                            List<int> indexes = new List<int>();
                            // Each set bit of the meter's energy mask becomes an index. On a
                            // little-endian platform, a mask of 5 (binary 101) gives indexes 0 and
                            // 2.
                            if (objEnergyDependentConfigInfo.MbsEDConfig.EnergyBitMask != 0)
                            {
                                byte[] bytes = BitConverter.GetBytes(objEnergyDependentConfigInfo.MbsEDConfig.EnergyBitMask);
                                BitArray bits = new BitArray(bytes);
                                for (int c = 0; c < bits.Count; c++)
                                {
                                    if (bits[c]) indexes.Add(c);
                                }
                            }

                            foreach (int index in indexes)
                            {
                                foreach (EnergyRegisterHelper energyRegister in energySelections)
                                {
                                    if (index == energyRegister.EnergyType.ModbusBitMask)
                                    {
                                        // Channel is the position among the set bits, not the bit
                                        // number: with indexes 0 and 2, bit 2 becomes channel 1.
                                        // Set bits with no catalog entry are skipped.
                                        energyRegister.Channel = indexes.IndexOf(index);
                                        _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Add(energyRegister.EnergyType);
                                        break;
                                    }
                                }
                            }

                        }
                        catch (Exception)
                        {
                            // Any failure in the energy read is replaced by this fixed message,
                            // which the outer handler catches and shows in red.
                            throw new Exception("Could not read energy information");
                        }

                        // The LED code and mask are copied into both the Modbus LED object and the
                        // configuration, so the refresh below can preselect the matching entry.
                        _ledConfigInfo = _panelMeter.ApplicationController.GetLedConfigInfo();
                        _panelMeter.LedModbusConfiguration = _ledConfigInfo;
                        _panelMeter.PanelMeterConfiguration.MetroLED.Code = _ledConfigInfo.MetroLEDCode;
                        _panelMeter.PanelMeterConfiguration.MetroLED.LEDMaskCode = _ledConfigInfo.MetroLedMaskCode;
                        // Refreshes the drop-down from the values just read. A null selection
                        // afterwards means no entry could be preselected, for example because the
                        // code and mask matched no option or that option's energy is not among
                        // those read.
                        MetrologicalLEDConfigFrame_VisibleChanged(sender, e);
                        if (cmbBoxMetroLed.SelectedItem == null)
                        {
                            readingErrorMessageLbl.Text = "Configured energy for metrological led is not from the configured energy list in energy definition";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                        }
                        else 
                        {
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigReadSuccessful + System.DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Green;
                        }
                    }
                    catch (Exception exp)
                    {
                        readingErrorMessageLbl.Text = exp.Message;
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = Color.Red;
                    }
                }
                else
                {
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the chosen LED setting. After the same identity and variant checks as reading, it
        /// requires a selection and runs ConfigureEnergy. The LED setting is sent only when that
        /// returns exactly "Configured".
        /// </summary>
        protected override void applyBtn_Click(Object sender, EventArgs e)
        {
            readingErrorMessageLbl.Visible = false;
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = this.Visible;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
            catch (Exception exp)
            {
                readingErrorMessageLbl.Text = exp.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = Color.Red;
            }

            if (objMeterInformation != null)
            {
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    bool isConfigured = false;
                    string res = string.Empty; 

                    try
                    {
                        if (cmbBoxMetroLed.SelectedItem == null)
                        {
                            readingErrorMessageLbl.Text = "Select the energy for metrological led";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                        res = ConfigureEnergy();
                        // Any other result, including "Failed" when a warning is declined, is
                        // shown as the error and stops before the LED write.
                        if (res != "Configured")
                        {
                            isConfigured = false;
                            readingErrorMessageLbl.Text = res;
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                        // Pauses 300 ms between the energy write and the LED write.
                        System.Threading.Thread.Sleep(300);
                   
                        // Copies only the mask code and code of the option matching the selected
                        // text. If none matches, _ledConfigInfo is sent with its previous values.
                        for (int counter = 0; counter < obSectionData.FlasOnOption.Count; counter++)
                        {
                            if (cmbBoxMetroLed.SelectedItem.ToString() == obSectionData.FlasOnOption[counter].Description)
                            {
                                _ledConfigInfo.MetroLedMaskCode = obSectionData.FlasOnOption[counter].MaskCode;
                                _ledConfigInfo.MetroLEDCode = obSectionData.FlasOnOption[counter].Code;
                                break;
                            }
                        }

                        // The boolean result picks the green success or red failure text.
                        // Exceptions from here on are shown with an energy configuration prefix.
                        isConfigured = _panelMeter.ApplicationController.PerformLEDConfig(_ledConfigInfo);

                        if (isConfigured)
                        {
                            readingErrorMessageLbl.ForeColor = Color.Green;
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigSuccessful + System.DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                        }
                        else
                        {
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigFailed + System.DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                        }
                    }
                    catch (Exception exp)
                    {
                        readingErrorMessageLbl.ForeColor = Color.Red;
                        readingErrorMessageLbl.Text = "Energy dependent configuration failed. " + exp.Message;
                        readingErrorMessageLbl.Visible = true;
                    }
                }
                else
                {
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the energy, max demand and snapshot bit masks from the current configuration and
        /// stores them in the panel meter's energy-dependent Modbus object. It then checks that
        /// each required section is configured and, after confirmation, writes the object to the
        /// meter. Returns "Configured" on success, "Failed" when declined or rejected, or otherwise
        /// an error text.
        /// </summary>
        private string ConfigureEnergy()
        {
            DialogResult dialogResult;
            string errorMsg = string.Empty ;
            ushort energyBitMask = 0;
            ushort energyRegister = 0;
            ushort MDBitMask = 0;

            foreach (ELT_Cfg_o_EnergyRegisterChannels energy in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
            {
                // Sets bit ModbusBitMask for each selected energy; values outside 0..15 add no
                // bit. For example, energies with ModbusBitMask 0 and 3 give 1 | 8 = 9.
                for (int c = 0; c < 16; c++)
                {
                    if (energy.ModbusBitMask == c)
                    {
                        energyRegister = (ushort)(energyRegister | (1 << c));
                        break;
                    }
                }
            }

            _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = energyRegister;

            // Builds the max demand mask the same way from its index list: indexes 1 and 2 give 6.
            foreach (int maxdemand in _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue)
            {
                for (int c = 0; c < 16; c++)
                {
                    if (maxdemand == c)
                    {
                        MDBitMask = (ushort)(MDBitMask | (1 << c));
                        break;
                    }
                }
            }

            _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask = MDBitMask;

            // Builds the snapshot mask the same way from the daily snapshot index list.
            foreach (int snapshots in _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue)
            {
                for (int c = 0; c < 16; c++)
                {
                    if (snapshots == c)
                    {
                        energyBitMask = (ushort)(energyBitMask | (1 << c));
                        break;
                    }
                }
            }

            _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask = energyBitMask;

            // A zero energy mask always blocks. The other three checks apply only when their
            // section number is absent from words. Each returned text ends up in the label through
            // applyBtn_Click.
            if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask==0)
            {
                return errorMsg = "Configure Energy Definition section to be able to configure Metrological Led";
            }
            if (!words.Contains("3"))
            {
                if (_panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask == 0)
                {
                    return errorMsg = "Configure Maximum Demand section to be able to configure Metrological Led";
                }
            }
            if (!words.Contains("33"))
            {
                if (_panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask == 0)
                {
                    return errorMsg = "Configure Daily Snapshot section to be able to configure Metrological Led";
                }
            }
            if (!words.Contains("10"))
            {
                if (_panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask == 0)
                {
                    return errorMsg = "Configure Load Profile section to be able to configure Metrological Led";
                }
            }

            try
            {
                bool isConfiged = false;
                // After the earlier returns every clause of the conditions below already holds, so
                // the confirmation prompts are reached whenever execution gets this far. The two
                // branches differ only in the warning text.
                if (!words.Contains("3"))
                {
                    if ((_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0)
                    && (_panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask != 0)
                    && (words.Contains("33") || _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0)
                    && (words.Contains("10") || _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0))
                    {
                        // Products "000", "447" and "448" get a second, energy configuration
                        // warning after a Yes on the first. Both must be answered Yes for the
                        // write to happen.
                        if (_panelMeter.ProductId != "000" && _panelMeter.ProductId != "447" && _panelMeter.ProductId != "448")
                        {
                            dialogResult = MessageBox.Show(Properties.Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            dialogResult = MessageBox.Show(Properties.Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (dialogResult == DialogResult.Yes)
                            {
                                dialogResult = MessageBox.Show(Properties.Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
  
                            }
                        }
                        if (dialogResult == DialogResult.Yes)
                        {
                            isConfiged = _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                        }
                    }
                }
                else
                {
                    if ((_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0)
                    && (words.Contains("33") || _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0)
                    && (words.Contains("10") || _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0))
                    {
                        if (_panelMeter.ProductId != "000" && _panelMeter.ProductId != "447" && _panelMeter.ProductId != "448")
                        {
                            dialogResult = MessageBox.Show(Properties.Resources.WarningSupportedSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            dialogResult = MessageBox.Show(Properties.Resources.WarningSupportedSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (dialogResult == DialogResult.Yes)
                            {
                                dialogResult = MessageBox.Show(Properties.Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
    
                            }
                        }
                        if (dialogResult == DialogResult.Yes)
                        {
                            isConfiged = _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                        }
                    }
                }

                // A declined prompt and a false result from PerformEnergyConfig both give
                // "Failed".
                if (isConfiged)
                {
                    errorMsg = "Configured";
                }
                else
                {
                    errorMsg = "Failed";
                }
            }
            catch (Exception exp)
            {
                // The failure is shown here and also returned, so applyBtn_Click shows the same
                // text again.
                readingErrorMessageLbl.ForeColor = Color.Red;
                readingErrorMessageLbl.Text = "Configuration could not be performed. " + exp.Message;
                readingErrorMessageLbl.Visible = true;
                return errorMsg = "Configuration could not be performed. " + exp.Message;
            }

            return errorMsg;
        }

        /// <summary>
        /// Clicks the previous tree sibling's plug-in to switch sections. Load hides this button
        /// when there is no previous node.
        /// </summary>
        private void previousBtn_Click(Object sender, EventArgs e)
        {
            CeweMCPlugIn previusNode = treeNode.PrevNode.Tag as CeweMCPlugIn;
            previusNode.DoClick(e);
        }

        /// <summary>
        /// On the last node, it clicks the plug-in behind the save configuration menu item instead
        /// of a sibling.
        /// </summary>
        private void nextBtn_Click(Object sender, EventArgs e)
        {
            if (treeNode.NextNode == null)
            {
                CeweMCPlugIn Curr = (CeweMCPlugIn)_panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag;
                Curr.DoClick(e);
            }
            else
            {
                CeweMCPlugIn node = treeNode.NextNode.Tag as CeweMCPlugIn;
                node.DoClick(e);
            }
        }

        /// <summary>
        /// Finds the connected product among the configuration options by Id, then scans its
        /// sections. The energy register section feeds energySelections and the metrological LED
        /// section sets obSectionData. If no product matches, words and obSectionData stay null.
        /// </summary>
        private void MetrologicalLEDConfigFrame_Load(Object sender, EventArgs e)
        {
            previousBtn.Visible = treeNode.PrevNode != null;
            nextBtn.Visible = true;

            for (int count = 0; count < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; count++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[count].Id == _panelMeter.ProductId)
                {
                    string data = _panelMeterFrame.MainFrame.ConfigurationOptions.Products[count].NotSupportedSection.ToString();
                    words = data.Split(',');
                    for (int sectioncount = 0; sectioncount < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[count].Sections.Count; sectioncount++)
                    {
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[count].Sections[sectioncount].Number == Convert.ToInt32(SectionNumber.EnergyRegister))
                        {
                            EnergyRegisterSection sectionData = (EnergyRegisterSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[count].Sections[sectioncount];
                            for (int counterValue = 0; counterValue < sectionData.Channel.Count; counterValue++)
                            {
                                ELT_Cfg_o_EnergyRegisterChannels obenergyRegDisplay = new ELT_Cfg_o_EnergyRegisterChannels();
                                // Every channel gets the class type code of the section's first
                                // class type entry.
                                obenergyRegDisplay.ClassType = sectionData.EnergyClassType[0].Code;
                                obenergyRegDisplay.Code = sectionData.Channel[counterValue].Code.ToString();
                                obenergyRegDisplay.Description = sectionData.Channel[counterValue].Description.ToString();
                                obenergyRegDisplay.Annunciator = sectionData.Channel[counterValue].Annunciator;
                                obenergyRegDisplay.Index = sectionData.Channel[counterValue].Index;
                                obenergyRegDisplay.ModbusBitMask = sectionData.Channel[counterValue].ModbusBitMask;
                                obenergyRegDisplay.TypeCategory = sectionData.Channel[counterValue].TypeCategory;
                                // Entries are appended, so each run of Load adds its channels to
                                // the catalog.
                                energySelections.Add(new EnergyRegisterHelper(obenergyRegDisplay));
                            }
                            
                        }
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[count].Sections[sectioncount].Number == Convert.ToInt32(SectionNumber.MetrologicalLED))
                        {
                            obSectionData = (MetrologicalLEDSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[count].Sections[sectioncount];
                            optionCount = obSectionData.FlasOnOption.Count;
                        }                    
                    }
                }
            }
        }

        private void cmbBoxMetroLed_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckForChanges();
        }
        #endregion Events Functions

        #region Method to Dispose unmanaged resources

        /// <summary>
        /// Disposes the designer container, to which the tooltip was added, before base disposal.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Method to Dispose unmanaged resources

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: puts the navigation buttons in the bottom panel and the drop-down in
        /// the group box. It wires Load, VisibleChanged, the drop-down and both navigation
        /// handlers. The read button starts disabled and is enabled each time the frame is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.readingErrorMessageLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.metrologicalLEDGbx = new System.Windows.Forms.GroupBox();
            this.cmbBoxMetroLed = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.metrologicalLEDGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(450, 6);
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip1.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Enabled = false;
            this.readBtn.Location = new System.Drawing.Point(333, 6);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip1.SetToolTip(this.readBtn, "Read configuration from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.metrologicalLEDGbx);
            this.contentPanel.Controls.Add(this.readingErrorMessageLbl);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(92, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 4;
            this.nextBtn.Text = "&Next";
            this.toolTip1.SetToolTip(this.nextBtn, "Move to the next section");
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(11, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 3;
            this.previousBtn.Text = "&Previous";
            this.toolTip1.SetToolTip(this.previousBtn, "Move to the previous section");
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // readingErrorMessageLbl
            // 
            this.readingErrorMessageLbl.BackColor = System.Drawing.Color.Transparent;
            this.readingErrorMessageLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorMessageLbl.ChangeRate = 2;
            this.readingErrorMessageLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorMessageLbl.FadingEnabled = true;
            this.readingErrorMessageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            this.readingErrorMessageLbl.HeightAutoResize = true;
            this.readingErrorMessageLbl.Interval = 16;
            this.readingErrorMessageLbl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorMessageLbl.Name = "readingErrorMessageLbl";
            this.readingErrorMessageLbl.Size = new System.Drawing.Size(576, 16);
            this.readingErrorMessageLbl.TabIndex = 1;
            this.readingErrorMessageLbl.Text = "Error";
            this.readingErrorMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMessageLbl.Visible = false;
            // 
            // metrologicalLEDGbx
            // 
            this.metrologicalLEDGbx.Controls.Add(this.cmbBoxMetroLed);
            this.metrologicalLEDGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.metrologicalLEDGbx.Location = new System.Drawing.Point(0, 16);
            this.metrologicalLEDGbx.Name = "metrologicalLEDGbx";
            this.metrologicalLEDGbx.Size = new System.Drawing.Size(576, 98);
            this.metrologicalLEDGbx.TabIndex = 2;
            this.metrologicalLEDGbx.TabStop = false;
            this.metrologicalLEDGbx.Text = "Metrological LED flashing based on";
            // 
            // cmbBoxMetroLed
            // 
            this.cmbBoxMetroLed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxMetroLed.FormattingEnabled = true;
            this.cmbBoxMetroLed.Location = new System.Drawing.Point(12, 41);
            this.cmbBoxMetroLed.Name = "cmbBoxMetroLed";
            this.cmbBoxMetroLed.Size = new System.Drawing.Size(340, 21);
            this.cmbBoxMetroLed.TabIndex = 5;
            this.cmbBoxMetroLed.SelectedIndexChanged += new System.EventHandler(this.cmbBoxMetroLed_SelectedIndexChanged);
            // 
            // MetrologicalLEDConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Metrological LED";
            this.Name = "MetrologicalLEDConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Load += new System.EventHandler(this.MetrologicalLEDConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.MetrologicalLEDConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.metrologicalLEDGbx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

    }
}
