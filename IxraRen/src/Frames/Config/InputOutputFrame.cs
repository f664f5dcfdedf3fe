/*
 * Edits the IO pin configuration of a panel meter: the user picks an IO variant, a pin type, a pin
 * number, a function and its options, and Update turns them into an IOConfigurationRecord that the
 * controller validates and stores. All data lives in the controller's shared
 * FObjConfigurationData, and the record list is rebuilt from it after each change. Load runs
 * SetUpGUI, EnableDisableControls and SetUpValues in that order. Combo changes then cascade from
 * pin type to pins and functions, then to sub-functions, then to pulse length and inversion. Read
 * and Apply run the controller's transfer on a pool thread and show a modal progress dialog, and
 * the callbacks marshal results back with Invoke.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IxraRen.ResourceFile;
using VelriNex.ConfigurationData;
using Spark.Extensions;
#endregion

namespace IxraRen.Frames.Config
{
    ///<summary>
    ///This Class is used to Input and Output details for the meters
    ///</summary>
    public class InputOutputFrame : JalnoDor.BaseConfigFrame
    {
        PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Source of all configuration data: every method reaches the shared FObjConfigurationData
        /// through _panelMeter.FObjController. It must therefore be set, by the one-argument
        /// constructor, before Load runs.
        /// </summary>
        PanelMeter _panelMeter = null;
        /// <summary>
        /// Result of the last read or write, or of a failed pre-check in the Apply handler.
        /// SetFailureStatus turns it into the dialog's status line. It starts at -1 before any
        /// operation.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Progress dialog shared by the status methods. SetUpProgress and CommsBusyState replace
        /// it with a fresh instance, and the success and failure methods update whichever instance
        /// is current.
        /// </summary>
        private Forms.ConnectionStatusForm frmStatus = null;
        /// <summary>
        /// Kept as fields so that each completion callback can call EndInvoke on the same delegate
        /// instance that BeginInvoke was called on.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;
        private ConfigurationDelegate _GetConfigurationDelegate;
        /// <summary>
        /// Holds whichever status method is about to be marshalled to the UI thread with Invoke.
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Looks up the strings this frame compares and displays. It is created in SetUpGUI, so it
        /// is null until Load has run.
        /// </summary>
        private System.Resources.ResourceManager resources;
        /// <summary>
        /// en-GB culture, set in Load and used to parse the pulse constant after commas have been
        /// turned into dots.
        /// </summary>
        private System.Globalization.CultureInfo en_Culture;

        /// <summary>
        /// True only while a configurable pin type is selected on a meter of type 4. SetUpFunctions
        /// then leaves the energy pulse function out of the function list.
        /// </summary>
        public bool ConfigurableIO = false;

        /// <summary>
        /// Constructor to Initialize Components
        /// </summary>
        public InputOutputFrame()
        {
            // Leaves _panelMeter null. The Load handler reads it, so this constructor suits only
            // uses where Load does not run against a meter.
            InitializeComponent();
            // An alpha of 0 makes the help button's flat border fully transparent.
            this.btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        ///<summary>
        ///Constructor that Initializes the PanelMeter and the UserControl PanelMeterFrame on Opening of this plugin
        ///</summary> 
        public InputOutputFrame(PanelMeterFrame panelMeterFrame)
        {
            // Meter taken from the owning frame; every handler below depends on it.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            this.btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        #region Form Methods

        private void contentPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Status message
        /// </summary>
        /// <param name="Aflag"></param>
        private void SetStatusMessage(bool Aflag)
        {
            // Fading is turned off so the message stays on screen. True marks an error: only the
            // colour turns red, and the caller supplies the text. False restores the green
            // informational text.
            FdgLblErrMsg.FadingEnabled = false;
            if (Aflag)
            {
                FdgLblErrMsg.ForeColor = Color.Red;
            }
            else
            {
                FdgLblErrMsg.ForeColor = Color.Green;
                FdgLblErrMsg.Text = ResourceFile.Rx_IODefinition.RS_IODefinitionInfo;
            }
        }

        private void UpdatePulseInputNote()
        {
            // Skips the update when the weight is empty or zero, so the division below never runs
            // with a zero divisor.
            if (string.IsNullOrEmpty(txtBxPlsInputWeight.Text) || Convert.ToDouble(txtBxPlsInputWeight.Text) == 0
                || string.IsNullOrEmpty(nmUpDwnMultiplier.Value.ToString()))
                return;

            // The value per pulse is the reciprocal of the weight, cast to float, times ten to the
            // power of the multiplier (the designer limits the multiplier to -7 through 7).
            // Example: weight 1000 with multiplier 3 gives 0.001 × 1000 = 1; weight 200 with
            // multiplier 1 gives 0.05.
            double lWh = (float)(1d / Convert.ToDouble(txtBxPlsInputWeight.Text)) * Math.Pow(10d, (double)nmUpDwnMultiplier.Value);
            // The resource format receives, in this order, the pin number, the value rounded to
            // three places and the unit text.
            this.lblPulseInputNote.Text = string.Format(ResourceFile.Rx_InputOutputFrame.lblPulseInputNote, CmbxPinNumber.Text, Math.Round(lWh, 3).ToString(), this.cmbBxPlsInputUnit.Text);
        }

        /// <summary>
        /// Set up controls
        /// </summary>
        private void SetUpGUI()
        {
            // Created first because nearly every later step looks strings up through it.
            this.resources = new System.Resources.ResourceManager(this.GetType());
            // Initial dialog instance, so the status methods have something to update even before
            // a progress dialog has been shown.
            frmStatus = new Forms.ConnectionStatusForm();
            lblNote.Text = Rx_InputOutputFrame.Note1;
            SetStatusMessage(false);
            // Sizes the frame to 95% of the first screen's working area, using integer division.
            // For a 1920 × 1040 area that is 1824 × 988.
            this.Height = (System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Height * 95) / 100;
            this.Width = (System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Width * 95) / 100;

            // Meter types 1 to 4 get the pulse-input captions and limits, the two extra list
            // columns and the alarm LED option. Any other type hides the alarm LED button.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    txtBxPlsInputOffset.Visible = false;
                    lblOffset.Visible = false;
                    lblHistoricalPrdNote.Text = Rx_InputOutputFrame.lblHistoricalPrdNote;
                    lblPlsInputMultiplier.Text = Rx_InputOutputFrame.lblMultiplierCaption;
                    // The weight caption shows the allowed range from FIOPulseWeightLimit, and the
                    // box starts at its default. The offset box is filled the same way, although
                    // it is hidden for these types.
                    lblWeight.Text = Rx_InputOutputFrame.lblWeightCaption + " ( " + _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FIOPulseWeightLimit.FMin
                        + " to " + _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FIOPulseWeightLimit.FMax + " )";
                    txtBxPlsInputWeight.Text = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FIOPulseWeightLimit.FDefault.ToString();
                    lblOffset.Text = Rx_InputOutputFrame.lblOffsetCaption + " ( up to " + _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FIOPulseOffsetLimit.FMax + " )";
                    txtBxPlsInputOffset.Text = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FIOPulseOffsetLimit.FDefault.ToString();

                    pnlIOFunction2.Visible = true;
                    pnlIOFunction2.Visible = true;
                    // Preselects fixed entries in the designer-filled duration lists. Each list
                    // holds 14 items, so indexes 6 and 10 exist.
                    cmbBxMinDuration.SelectedIndex = 6;
                    cmbBxMaxDuration.SelectedIndex = 10;
                    cmbBxPlsInputUnit.SelectedIndex = 0;

                    // Adds the pulse length and inverted columns after the four designer columns.
                    // These match the two extra sub-items that PopulateSelectedIORecord adds when
                    // the meter type is non-zero.
                    LvSelIORecord.Columns.Insert(4, Rx_InputOutputFrame.PulseLengthCaption, 92);
                    LvSelIORecord.Columns.Insert(5, Rx_InputOutputFrame.Inverted, 60);
                    // With high resolution the multiplier caption names a pulse weight instead.
                    lblMultiplier.Text = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported ? 
                        Rx_InputOutputFrame.lblPulseWeight : Rx_InputOutputFrame.lblMultiplier;

                    rdbAlarmLED.Visible = true;
                    // The alarm LED choice stays hidden for sub-product meters, and
                    // PopulateSelectedIORecord leaves their alarm LED rows out as well.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported)
                    {
                        rdbAlarmLED.Visible = false;
                    }
                    break;

                default:
                    rdbAlarmLED.Visible = false;
                    break;
            }

            this.applyBtn.Enabled = true;
            this.readBtn.Enabled = true;

            // Offline mode disables reading from and writing to the meter; editing stays possible.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                this.applyBtn.Enabled = false;
                this.readBtn.Enabled = false;
            }

            // For meter type 4 the pulse length box starts at the minimum of 20 when the stored
            // value is lower. The stored FPulseLengthProQ changes only when EnergyPulseProQ later
            // parses the box.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4
                && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseLengthProQ < 20)
            {
                txtPulseLengthProQ.Text = "20";
            }

        }
       
        /// <summary>
        /// SetNote
        /// </summary>
        private void SetNote()
        {
            // The note group is shown only when the header carries a non-zero version type or
            // meter version.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID != 0 ||
                _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVersionId != 0)
            {
                grpbxNote.Visible = true;
            }
            else
            {
                grpbxNote.Visible = false;
            }

            // Chooses the note text from the meter type and, for types 1 and 2, from the code of
            // the selected IO variant. When high resolution is not supported, a multiplier hint is
            // appended as the next numbered line.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:

                    // Relies on cmbxIOVariant being bound to IOVariantType items, as
                    // FillVaraintTypeComboBox sets up. With no selection the cast yields null and
                    // the property access throws.
                    switch (((IOVariantType)cmbxIOVariant.SelectedItem).FIOVariantCode)
                    {
                        case 0:
                            lblNote.Text = string.Empty;
                            break;

                        case 6:
                            lblNote.Text = Rx_InputOutputFrame.Note_IOType6;

                            // Sub-product meters replace the variant 6 text with another note.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported)
                            {
                                lblNote.Text = Rx_InputOutputFrame.Note_IOType9;
                            }

                            if (!_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                                lblNote.Text += Environment.NewLine + "3. " + Rx_InputOutputFrame.Note_MultiplierValue;
                            break;

                        case 7:
                            // Inside this branch only type 2 takes the first text; type 1 takes
                            // the second.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 2 || 
                                _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 3)
                            {
                                this.lblNote.Text = Rx_InputOutputFrame.Note_IOType7OP4Config;
                            }
                            else
                            {
                                this.lblNote.Text = Rx_InputOutputFrame.Note_IOType7;
                            }

                            if (!_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                                lblNote.Text += Environment.NewLine + "3. " + Rx_InputOutputFrame.Note_MultiplierValue;
                            break;

                        case 8:
                            lblNote.Text = Rx_InputOutputFrame.Note_IOType8;

                            if (!_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                                lblNote.Text += Environment.NewLine + "2. " + Rx_InputOutputFrame.Note_MultiplierValue;
                            break;

                        case 9:
                            // Variant 9 sets a note only for meter variant code 2. Otherwise, and
                            // for variant codes not listed here, the previous text stays.
                            if(_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == (MeterVariantCode)2)
                                lblNote.Text = Rx_InputOutputFrame.Note_IOType9VarBasic;
                            break;
                    }
                    break;

                case 3:
                    lblNote.Text = Rx_InputOutputFrame.Note_IOType_Summator100;
                    break;

                case 4:                    
                    // Type 4 takes its note from this frame's own resource file rather than from
                    // the generated resource class.
                    lblNote.Text = resources.GetString("Note2");
                    break;
            }
        }

        /// <summary>
        /// Enable Disable Controls
        /// </summary>
        private void EnableDisableControls()
        {
            // The register mask panel is shown when the list of supported sub-sections contains 3
            // or 4.
            pnlRegMask.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(3) >= 0 ? true
                : _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(4) >= 0 ? true : false;

            // Sub-product type 2 hides the configurable-input choice, so output is the only
            // configurable direction left.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported &&
                _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID == 2)
            {
                this.rdbtnInput.Visible = false;
            }
        }
        #endregion

        /// <summary>
        ///  Form loading
        /// </summary>
        void InputOutputFrame_Load(object sender, EventArgs e)
        {
            // en_Culture, and the resources created in SetUpGUI, must exist before SetUpValues
            // runs, because its handlers use both.
            en_Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
            SetUpGUI();
            EnableDisableControls();
            SetUpValues();
            // Marks the IO section visited and configured as soon as it is opened. The
            // VisibleChanged handler uses FIsVisited to decide whether to reload.
            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FIsVisited = true;
            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FIsConfigured = true;
        }

        /// <summary>
        /// Populate selected io record
        /// </summary>
        private void PopulateSelectedIORecord()
        {
            // The thread culture's name drives the translation branches below. The current culture
            // is replaced by a new instance with the same name.
            System.Globalization.CultureInfo customCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(customCulture.Name);
            String FSubFunctionNameVar = "";

            // Rebuilds the list from scratch in a fixed order: output, input, configurable, then
            // alarm LED records. Columns 0-3 are pin, pin type, function and sub-function. Columns
            // 4 and 5 (pulse length and inverted) are filled only for non-zero meter types.
            LvSelIORecord.Items.Clear();
            ListViewItem lvItem;
            bool IsOption = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != 0;
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Count; i++)
            {
                lvItem = LvSelIORecord.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPinNo.ToString());
                lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPinType);
                lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName);
                // For German and Swedish cultures the English sub-function wording is replaced and
                // written back into the record. The stored configuration keeps the translated text
                // from then on.
                if (customCulture.Name == "de-DE")
                {
                    FSubFunctionNameVar = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName.Replace("PULSE CONSTANT : ", "IMPULS KONSTANTE :").Replace("ENERGY TYPE", "ENERGIETYP");
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName = FSubFunctionNameVar;
                }
                else if (customCulture.Name == "sv-SE")
                {
                    FSubFunctionNameVar = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName.Replace("PULSE CONSTANT : ", "PULS KONSTANT :").Replace("ENERGY TYPE", "ENERGI TYP");
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName = FSubFunctionNameVar;
                }

                lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName);

                if (IsOption)
                {
                    lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPulseLength);

                    // Pins with no function show a dash for inversion, and that dash is also
                    // stored in the record.
                    if(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName.Equals("---"))
						_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted ="---";
						
                    // Yes and No are translated for German and Swedish and written back into the
                    // record. Later rebuilds therefore find the translated value and take the last
                    // branch.
                    if ((customCulture.Name == "de-DE" || customCulture.Name == "sv-SE")  && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted == "Yes")
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted = "Ja";
                        lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted);
                    }
					else if ((customCulture.Name == "de-DE" || customCulture.Name == "sv-SE") && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted == "No")
                    {
                        if (customCulture.Name == "de-DE")
                        {
                            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted = "Nein";
                        }

                        if (customCulture.Name == "sv-SE")
                        {
                            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted = "Nej";
                        }
                        lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted);
                    }
                    else
                    {
                        lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted);
                    }
                }
            }

            // Input records are listed as stored, without translation or dash handling.
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.Count; i++)
            {
                lvItem = LvSelIORecord.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FPinNo.ToString());
                lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FPinType);
                lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FFunctionName);
                lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FSubFunctionName);

                if (IsOption)
                {
                    lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FPulseLength);
                    lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FIsInverted);
                }
            }

            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord.Count; i++)
            {
                // For meter variant code 2 with IO variant 9, the first two configurable records
                // are not listed. FillPinNumberControl leaves out pins 1 and 2 under the same
                // condition.
                if (!(_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == (MeterVariantCode)2
                    && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode == 9
                    && (i == 0 || i == 1)))
                {
                    lvItem = LvSelIORecord.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FPinNo.ToString());
                    lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FPinType);
                    lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FFunctionName);
                    lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FSubFunctionName);

                    if (IsOption)
                    {
                        lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FPulseLength);
                        // Rows without a function, and configurable inputs, get a dash for
                        // inversion, and the dash is stored back into the record.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FFunctionName.Equals(resources.GetString("Dash"))
                            || _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FPinType.Contains(resources.GetString("ConfigurableInput")))
							{
							_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FIsInverted = resources.GetString("Dash");
							}
                        lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FIsInverted);
                    }
                }
            }

            if (IsOption)
            {
                // Sub-product meters end here, so their alarm LED records are never listed.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported)
                {
                    return;
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord != null)
                {
                    for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord.Count; i++)
                    {
                        lvItem = LvSelIORecord.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FPinNo.ToString());
                        lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FPinType);
                        lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FFunctionName);
                        // Alarm LED rows have no sub-function, so a fixed placeholder fills that
                        // column.
                        lvItem.SubItems.Add("--");

                        if (IsOption)
                        {
                            lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FPulseLength);
                            lvItem.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FIsInverted);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Getting IO Types
        /// </summary>
        private string getSelectedIOType()
        {
            // Returns the caption of the checked pin-type button, falling back to the fixed-output
            // caption when none is checked. GetPinTypeCode and AssignRecord both work from this
            // caption.
            if (rdbFixedInput.Checked)
            {
                return rdbFixedInput.Text;
            }
            else if (rdbConfigurableIO.Checked)
            {
                return rdbConfigurableIO.Text;
            }
            else if (rdbAlarmLED.Checked)
            {
                return rdbAlarmLED.Text;
            }
            else
            {
                return rdbFixedOutput.Text;
            }
        }

        /// <summary>
        /// Setting IO Types
        /// </summary>
        private void SetIOTypeCheckedProperty(string aPinType)
        {
            // Only enabled buttons are touched, so a pin type the variant does not offer cannot be
            // selected. Setting Checked raises the shared CheckedChanged handler, which refills
            // pin numbers and functions.
            try
            {
                if (rdbFixedOutput.Enabled)
                {
                    rdbFixedOutput.Checked = aPinType == resources.GetString("FixedOutput");
                }

                if (rdbFixedInput.Enabled)
                {
                    rdbFixedInput.Checked = aPinType == resources.GetString("FixedInput");
                }

                if (rdbConfigurableIO.Enabled)
                {
                    // Configurable matches by substring, so both configurable-input and
                    // configurable-output rows select this button.
                    rdbConfigurableIO.Checked = aPinType.Contains("Configurable Output") || aPinType.Contains(resources.GetString("Configurable"));
                }

                if (rdbAlarmLED.Enabled)
                {
                    rdbAlarmLED.Checked = aPinType == resources.GetString("AlarmLED");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame.cs", "SetIOTypeCheckedProperty :" + ex.Message);
            }
        }

        /// <summary>
        /// Enable/Disable IO Type
        /// </summary>
        private void EnableDisableIOType()
        {
            // All four types start disabled and are re-enabled from the variant's FConfigPinType
            // list. That list may hold English, Swedish or German names for the same type.
            rdbFixedInput.Enabled = false;
            rdbFixedOutput.Enabled = false;
            rdbConfigurableIO.Enabled = false;
            rdbAlarmLED.Enabled = false;
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FConfigPinType.Count; i++)
            {
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FConfigPinType[i])
                {
                    case "Fixed Output":
                    case "fast utgång":
                    case "Feste Ausgabe":
                        rdbFixedOutput.Enabled = true;
                        break;

                    case "Fixed Input":
                    case "fast ingång":
                    case "Feste Eingabe":
                        rdbFixedInput.Enabled = true;
                        break;

                    case "Configurable Input Output":
                    case "Konfigurerbar ingång Utgång":
                    case "Konfigurierbarer Eingang Ausgang":
                        rdbConfigurableIO.Enabled = true;
                        break;

                    case "Alarm LED":
                    case "larm LED":
                    case "Alarm-LED":
                        rdbAlarmLED.Enabled = true;
                        break;

                    default:
                        break;
                }
            }
            // The first listed pin type becomes the checked one; an empty list leaves every button
            // disabled and unchanged.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FConfigPinType.Count > 0)
            {
                SetIOTypeCheckedProperty(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FConfigPinType[0]);
            }
        }

        /// <summary>
        /// Populate Controls
        /// </summary>
        private void PopulateControls()
        {
            SetUpPinTypeOptions();
        }

        /// <summary>
        /// Setup pintype option
        /// </summary>
        private void SetUpPinTypeOptions()
        {
            // Order matters here. The pin type must be chosen before its code is looked up. Pins
            // are filled before functions, so FillPinNumberControl still sees the previously
            // selected function name.
            EnableDisableIOType();
            int ConfigType = PririNo.ConfigurationUtility.GetPinTypeCode(_panelMeter.FObjController.FObjConfigurationData, getSelectedIOType());
            FillPinNumberControl(ConfigType);
            SetUpFunctions(ConfigType);
        }

        /// <summary>
        /// Fill pinnumber control
        /// </summary>
        /// <param name="AConfigType"></param>
        private void FillPinNumberControl(int AConfigType)
        {
            // Maps the pin type code to a pin count. Code 0 uses the output pin count, 1 the input
            // count, 2 the configurable count and 3 the alarm LED count, with its own caption.
            // Only code 2 shows the input/output direction group.
            int lPinCount = 0;
            CmbxPinNumber.Enabled = false;
            CmbxPinNumber.Items.Clear();
            switch (AConfigType)
            {
                case 0:
                    grpbxConfType.Visible = false;
                    this.lblIODescription.Visible = false;
                    lblOtptPinNo.Text = resources.GetString("IONumber");
                    lPinCount = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOOutputPin;
                    break;

                case 1:
                    grpbxConfType.Visible = false;
                    this.lblIODescription.Visible = false;
                    lblOtptPinNo.Text = resources.GetString("IONumber");
                    lPinCount = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOInputPin;
                    break;

                case 2:
                    grpbxConfType.Visible = true;
                    this.lblIODescription.Visible = true;
                    lblOtptPinNo.Text = resources.GetString("IONumber");
                    lPinCount = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOConfigurablePin;
                    // The direction group is enabled unless IO variant 9 is selected. SetUpValues
                    // also disables it for meter variant 2 with variant 9.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode != 9)
                    {
                        grpbxConfType.Enabled = true;
                    }
                    break;

                case 3:
                    grpbxConfType.Visible = false;
                    this.lblIODescription.Visible = false;
                    lblOtptPinNo.Text = resources.GetString("AlarmLED");
                    lPinCount = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxIOAlarmLEDPin;
                    break;
            }

            // For meter type 4 with the energy pulse function selected, the pin count is that
            // function's pulse master code instead of the type's count.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && 
                this.CmbxFuncName.Text == resources.GetString("EnergyPulse"))
            {
                    lPinCount = GetMasterIOCode(this.CmbxFuncName.Text);
            }

            // Pins are numbered from 1. For meter variant 2 with IO variant 9, pins 1 and 2 are
            // left out except for alarm LEDs. Example: 4 configurable pins under that condition
            // give the list 3, 4.
            for (int i = 1; i <= lPinCount; i++)
            {
                if (!(_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == (MeterVariantCode)2
                    && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode == 9
                    && (i == 1 || i == 2)
                    && AConfigType != 3))
                {
                    CmbxPinNumber.Items.Add(i.ToString());
                }
            }

            // The combo is enabled, with its first pin selected, only when at least one pin is
            // listed. Selecting a pin raises the pin handler, which refreshes the pulse input
            // note.
            if (CmbxPinNumber.Items.Count > 0)
            {
                CmbxPinNumber.Enabled = true;
                CmbxPinNumber.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Setup functions
        /// </summary>
        /// <param name="AFunctionType"></param>
        private void SetUpFunctions(int AFunctionType)
        {
            // A configurable pin type is turned into the function pin type of the chosen direction
            // before master entries are matched.
            if (AFunctionType == 2)
            {
                AFunctionType = configurableTypeIO(AFunctionType);
            }

            CmbxFuncName.Items.Clear();
            CmbxFuncName.Enabled = true;
            // Lists every master function of that pin type. Meter type 4 also drops the energy
            // pulse function while ConfigurableIO is set.
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster.Count; i++)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FIOPinType == AFunctionType && !(ConfigurableIO == true && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FIOFunctionName == resources.GetString("EnergyPulse")))
                    {
                        CmbxFuncName.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FIOFunctionName);
                    }
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FIOPinType == AFunctionType)
                {
                    CmbxFuncName.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FIOFunctionName);
                }
            }
            // Selecting the first function raises CmbxFuncName_SelectedIndexChanged, and the
            // sub-function controls are then filled for its code. With no matching function, both
            // combos stay empty.
            if (CmbxFuncName.Items.Count > 0)
            {
                CmbxFuncName.SelectedIndex = 0;
                FillSubFunctionControl(GetMasterIOCode(CmbxFuncName.Text));
            }
        }

        /// <summary>
        /// Getting MasterIOCode
        /// </summary>
        private int GetMasterIOCode(string name)
        {
            // Returns FIOPulseMstCode of the first master entry with exactly this function name.
            // First throws when no entry matches, for example when the function combo is empty.
            return _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster.Where(row => row.FIOFunctionName == name).Select(row => row.FIOPulseMstCode).AsEnumerable().First();
        }

        private void CmbxSbFnName_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For code 2 on meter type 4, shows the text boxes and unit combo for pulse constant and
        /// pulse length and hides the combos. Otherwise it restores the combos and refills pulse
        /// lengths for code 2, and for code 1 unless the sub-function contains the remote control
        /// text.
        /// </summary>
        public void DisplayAndHideControlProQ(int IOCode)
        {
            if (IOCode == 2 &&
                    _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                BindPulseConstantUnitProQ();
                CmbxSbOptionName.Visible = false;
                cmbBxHzValue.Visible = false;
                cmbBxPulseLengthMS.Visible = false;
                cmbBxPulseLength.Visible = false;
                lblUnitProQ.Visible = true;
                this.txtPulseConstantProQ.Visible = true;
                this.txtPulseLengthProQ.Visible = true;
                this.cmbxUnitProQ.Visible = true;

                // The captions swap: the multiplier label now names the pulse length, and the
                // pulse length label names the pulse constant.
                lblMultiplier.Text = resources.GetString("PulseLengthCaptionMS");
                lblPulseLength.Text = resources.GetString("PulseConstant");

                this.pnlLED.Visible = true;
                this.lblHelpEvents.Visible = true;
            }
            else
            {
                lblMultiplier.Text = resources.GetString("Multiplier");
                lblPulseLength.Text = resources.GetString("PulseLengthCaptionSec");

                CmbxSbOptionName.Visible = true;
                cmbBxHzValue.Visible = true;
                cmbBxPulseLengthMS.Visible = true;
                cmbBxPulseLength.Visible = true;
                lblUnitProQ.Visible = false;
                this.txtPulseConstantProQ.Visible = false;
                this.txtPulseLengthProQ.Visible = false;
                this.cmbxUnitProQ.Visible = false;

                if (IOCode == 2 ||
                    (IOCode == 1 && !(CmbxSbFnName.Text.ToUpper().Contains(Rx_InputOutputFrame.RemoteControl))))
                {
                    FillPulseLengthValues(IOCode, true);
                }
            }
        }

        private void CmbxFuncName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised for every change, including the programmatic selection in SetUpFunctions, so
            // the control layout always follows the selected function.
            int IOCode = GetMasterIOCode(CmbxFuncName.Text);

            DisplayAndHideControlProQ(IOCode);
        }

        /// <summary>
        /// Only meter types 1 to 4 react. The sub-function choice sets the pulse length, pulse
        /// weight and inversion options. Meter type 4 stops after offering inversion, for every
        /// code except 8.
        /// </summary>
        private void CmbxSbFnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:

                    int IOCode = GetMasterIOCode(CmbxFuncName.Text);

                    DisplayAndHideControlProQ(IOCode);

                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 
                        && IOCode != 8)
                    {
                        FillInvertedPulseValue(true);
                        return;
                    }

                    // Pulse lengths are rebuilt for code 2, and for code 1 unless the sub-function
                    // is a remote control.
                    if (IOCode == 2 ||
                        (IOCode == 1 && !(CmbxSbFnName.Text.ToUpper().Contains(Rx_InputOutputFrame.RemoteControl))))
                    {
                        FillPulseLengthValues(IOCode, true);
                    }

                    // With high resolution, the option list is rebuilt from the pulse weights of
                    // the chosen energy type.
                    if (IOCode == 2
                        && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                    {
                        FillPulseWeightValues(_panelMeter.FObjController.FObjConfigurationData);
                    }


                    // Codes 8, 9 and 12, and remote-control sub-functions of code 1, have no
                    // inversion and no pulse length. Every other code offers the yes/no inversion
                    // choice.
                    switch (IOCode)
                    {
                        case 8:
                        case 9:
                        case 12:
                            FillInvertedPulseValue(false);
                            FillPulseLengthValues(0, false);
                            break;

                        case 1:
                            if (CmbxSbFnName.Text.ToUpper().Contains(Rx_InputOutputFrame.RemoteControl))
                            {
                                FillInvertedPulseValue(false);
                                FillPulseLengthValues(0, false);
                            }
                            else
                            {
                                FillInvertedPulseValue(true);
                            }
                            break;

                        default:
                            FillInvertedPulseValue(true);
                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Fills the option controls for functions whose master entry has sub-function code 2,
        /// choosing the controls by function code.
        /// </summary>
        private void PopulateSubFunctionControl(int AIOCode)
        {
            this.pnlLED.Visible = false;
            switch (AIOCode)
            {
                // Code 2 lists energy parameters and multipliers and preselects the multiplier
                // named 1; when that name is absent, IndexOf gives -1 and nothing is selected.
                // Selecting the first energy parameter raises CmbxSbFnName_SelectedIndexChanged.
                case 2:
                    CmbxSbOptionName.Enabled = true;
                    for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListEnergyPulseParam.Count; i++)
                    {
                        CmbxSbFnName.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListEnergyPulseParam[i].FParameterName);
                    }

                    for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListMultiplier.Count; i++)
                    {
                        CmbxSbOptionName.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListMultiplier[i].FParameterName);
                    }

                    CmbxSbOptionName.SelectedIndex = CmbxSbOptionName.Items.IndexOf("1");
                    CmbxSbFnName.SelectedIndex = 0;

                    // The option list then depends on the meter. High resolution replaces it with
                    // pulse weights, and type 4 shows the help panel. Other meters append the
                    // multiplier names and select the one with parameter code 20, or index 0 when
                    // none has that code.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                    {
                        FillPulseWeightValues(_panelMeter.FObjController.FObjConfigurationData);
                    }
                    else if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        GbRegMask.Visible = true;
                        pnlLED.Visible = true;
                        lblHelpEvents.Visible = true;
                        lblHelpEvents.Text = resources.GetString("RS_HELP_EnergyPulseProQ");
                    }
                    else
                    {
                        for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListMultiplier.Count; i++)
                        {
                            CmbxSbOptionName.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListMultiplier[i].FParameterName);
                        }

                        var multiplier = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListMultiplier.Where(row => row.FParameterCode
                            == 20)
                            .Select(row => row.FParameterName).AsEnumerable().FirstOrDefault();

                        if (string.IsNullOrEmpty(multiplier))
                        {
                            multiplier = string.Empty;
                        }

                        CmbxSbOptionName.SelectedIndex = (CmbxSbOptionName.Items.IndexOf(multiplier) == -1)
                          ? 0 : CmbxSbOptionName.Items.IndexOf(multiplier);
                    }

                    // Type 4 keeps the help panel and hides the register mask panel. Other types
                    // hide the whole group unless the high-resolution step below shows it again.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        GbRegMask.Visible = true;
                        pnlLED.Visible = true;
                        lblHelpEvents.Visible = true;
                        lblHelpEvents.Text = resources.GetString("RS_HELP_EnergyPulseProQ");
                        this.pnlRegMask.Visible = false;
                    }
					else
                    {
                        this.pnlRegMask.Visible = false;
                        GbRegMask.Visible = false;
                    }

                    if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported 
                        && AIOCode == 2)
                    {
                        pnlLED.Visible = true;
                        lblHelpEvents.Text = Rx_InputOutputFrame.RS_HELP_EnergyPulse;
                        GbRegMask.Visible = true;
                    }

                    break;

                // Code 3 lists MD registers 1 to FMaxMDRegister as check boxes. AssignRecord later
                // stores the positions that are checked.
                case 3:
                    pnlRegMask.Enabled = true;
                    CmbxSbOptionName.Enabled = false;
                    CmbxSbFnName.Items.Clear();
                    CmbxSbFnName.Enabled = false;
                    this.pnlRegMask.Visible = true;
                    GbRegMask.Visible = true;

                    RegValues.Items.Clear();
                    for (int i = 1; i <= _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxMDRegister; i++)
                    {
                        RegValues.Items.Add(resources.GetString("MDRegister") + i);
                    }
                    FillInvertedPulseValue(true);
                    break;

                // Code 4 does the same with rate registers 1 to FMaxRateRegister.
                case 4:
                    pnlRegMask.Enabled = true;
                    CmbxSbOptionName.Enabled = false;
                    CmbxSbFnName.Items.Clear();
                    CmbxSbFnName.Enabled = false;
                    this.pnlRegMask.Visible = true;
                    GbRegMask.Visible = true;

                    RegValues.Items.Clear();
                    for (int i = 1; i <= _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FMaxRateRegister; i++)
                    {
                        RegValues.Items.Add(resources.GetString("RateRegister") + i);
                    }
                    FillInvertedPulseValue(true);
                    break;

                // Code 10 shows the LED help text under the alarm LED caption, with no register
                // list and no inversion.
                case 10:
                    {
                        this.pnlLED.Visible = true;
                        lblHelpEvents.Text = resources.GetString("RS_HELP_LED");
                        CmbxSbOptionName.Enabled = false;
                        CmbxSbFnName.Items.Clear();
                        CmbxSbFnName.Enabled = false;
                        RegValues.Items.Clear();

                        GbRegMask.Visible = true;
                        GbRegMask.Text = resources.GetString("AlarmLEDCaption");
                        FillInvertedPulseValue(false);
                    }
                    break;

                // Code 11 shows the historical period panel with its minimum and maximum duration
                // lists, without inversion.
                case 11:
                    {
                        pnlRegMask.Visible = false;
                        CmbxSbOptionName.Enabled = false;
                        CmbxSbFnName.Items.Clear();
                        CmbxSbFnName.Enabled = false;

                        this.pnlHistoricalPeriod.Visible = true;
                        GbRegMask.Visible = true;
                        GbRegMask.Text = Rx_InputOutputFrame.HistoricalPeriodCaption;
                        FillInvertedPulseValue(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Resets to the seconds panel with an empty, disabled list. Only when aIsFill is true is a
        /// list built: seconds for code 1, or milliseconds per frequency for code 2.
        /// </summary>
        private void FillPulseLengthValues(int aIOCode, bool aIsFill)
        {
            pnlPulseLengthSec.Visible = true;
            cmbBxPulseLength.Items.Clear();
            cmbBxPulseLength.Enabled = false;
            pnlPulseLngthMS.Visible = false;
            if (aIsFill)
            {
                switch (aIOCode)
                {
                    case 1:
                        pnlPulseLengthSec.Visible = true;
                        lblPulseLength.Text = Rx_InputOutputFrame.PulseLengthCaptionSec;

                        // Offers 2 to 15 seconds as boxed ints and selects 10. SelectedItem
                        // matches because the items are ints as well.
                        for (int Index = 2; Index <= 15; Index++)
                        {
                            cmbBxPulseLength.Items.Add(Index);
                        }

                        cmbBxPulseLength.SelectedItem = 10;
                        cmbBxPulseLength.Enabled = true;
                        break;

                    case 2:
                        var lFirstRecord2 = 0;
                        pnlPulseLngthMS.Visible = true;
                        pnlPulseLengthSec.Visible = false;
                        // FillHzValue clears the frequency list and selects its first entry. That
                        // raises cmbBxHzValue_SelectedIndexChanged, which binds the millisecond
                        // list for that frequency before the lookup below.
                        FillHzValue();
                        // Preselects the 80 ms entry at that frequency, or index 0 when no such
                        // entry exists.
                        var lIOPulseLengthMaster = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListPulseLength.Where(row => row.FIOHzValue
                                    == Convert.ToInt32(cmbBxHzValue.SelectedItem.ToString().Replace(resources.GetString("Hz"), ""))
                                    && row.FIOPulseLengthValue == 80).AsEnumerable().FirstOrDefault();

                        cmbBxPulseLengthMS.SelectedIndex = (lIOPulseLengthMaster == null) ? lFirstRecord2 : cmbBxPulseLengthMS.Items.IndexOf(lIOPulseLengthMaster);
                        cmbBxPulseLengthMS.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Lists each distinct frequency once, in first-seen order, with the Hz suffix. At least
        /// one pulse length entry is needed, because index 0 is selected. Types 2 and 3 cannot
        /// change the frequency.
        /// </summary>
        private void FillHzValue()
        {
            cmbBxHzValue.Items.Clear();
            List<int> lListHzValue = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListPulseLength.Select(row => row.FIOHzValue).AsEnumerable().Distinct().ToList();
            for (int lIndex = 0; lIndex < lListHzValue.Count; lIndex++)
            {
                cmbBxHzValue.Items.Add(lListHzValue[lIndex].ToString() + resources.GetString("Hz"));
            }
            cmbBxHzValue.SelectedIndex = 0;

            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 2:
                case 3:
                    cmbBxHzValue.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Binds the millisecond list to the pulse length entries of one frequency. The display and
        /// value member names come from resources.
        /// </summary>
        private void FillPulseValueForSelectedHz(int AHzValue)
        {
            List<VelriNex.ConfigurationData.IOPulseLengthMaster> lIOPulseLengthMasterList = new List<IOPulseLengthMaster>();
            lIOPulseLengthMasterList = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListPulseLength.Where(row => row.FIOHzValue
                        == AHzValue).AsEnumerable().ToList();
            cmbBxPulseLengthMS.DataSource = lIOPulseLengthMasterList;
            cmbBxPulseLengthMS.DisplayMember = resources.GetString("FIOPulseLengthValue");
            cmbBxPulseLengthMS.ValueMember = resources.GetString("FIOPulseLengthCode");
        }

        private void cmbBxHzValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Removes the suffix added in FillHzValue and parses the rest as an int.
            FillPulseValueForSelectedHz(Convert.ToInt32(cmbBxHzValue.SelectedItem.ToString().Replace(resources.GetString("Hz"), "")));
        }

        /// <summary>
        /// The data source is cleared before Items.Clear, because WinForms does not allow Items to
        /// change while a data source is set. When filled, the keys are the No and Yes texts and
        /// the values their descriptions, with No selected.
        /// </summary>
        private void FillInvertedPulseValue(bool aIsFill)
        {
            cmbBxInverted.Enabled = false;
            cmbBxInverted.DataSource = null;
            cmbBxInverted.Items.Clear();
            if (aIsFill)
            {
                List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
                values.Add(new KeyValuePair<string, string>(resources.GetString("No"), resources.GetString("NoRelayclosedwhenactive")));
                values.Add(new KeyValuePair<string, string>(resources.GetString("Yes"), resources.GetString("YesRelayopenwhenactive")));
                cmbBxInverted.DataSource = new BindingSource(values, null);
                cmbBxInverted.DisplayMember = resources.GetString("Value");
                cmbBxInverted.ValueMember = resources.GetString("Key");
                cmbBxInverted.Enabled = true;
                cmbBxInverted.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Resets all sub-function controls, then handles every master entry whose FIOFunctionCode
        /// equals the given code, which callers obtain from GetMasterIOCode. Each entry is handled
        /// by its sub-function code: 0 gives no options, 1 a plain list, and 2
        /// PopulateSubFunctionControl.
        /// </summary>
        private void FillSubFunctionControl(int AIOCode)
        {
            CmbxSbFnName.Items.Clear();
            CmbxSbOptionName.Items.Clear();
            pnlRegMask.Visible = false;
            RegValues.Items.Clear();
            GbRegMask.Visible = false;
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:

                    // For meter types 1 to 4 the pulse input and historical panels are hidden and
                    // the pulse length list is cleared.
                    pnlPulseInput.Visible = false;
                    pnlHistoricalPeriod.Visible = false;
                    FillPulseLengthValues(0, false);
                    lblPulseLength.Text = Rx_InputOutputFrame.PulseLengthCaptionMS;
                    break;
            }

            GbRegMask.Text = Rx_InputOutputFrame.RateRegisterCaption;

            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster.Count; i++)
            {

                if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FIOFunctionCode == AIOCode)
                {
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FIOSubFunctionCode)
                    {
                        case 0:
                            pnlRegMask.Enabled = false;
                            CmbxSbFnName.Enabled = false;
                            CmbxSbOptionName.Enabled = false;
                            break;

                        case 1:
                            pnlRegMask.Enabled = false;
                            CmbxSbFnName.Enabled = true;
                            CmbxSbOptionName.Enabled = false;

                            for (int j = 0; j < _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FListIOSubFunction.Count; j++)
                            {
                                CmbxSbFnName.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FListIOMaster[i].FListIOSubFunction[j].FSubFunctionName);
                            }

                            // Selecting index 0 raises CmbxSbFnName_SelectedIndexChanged, which
                            // sets pulse length and inversion for the first sub-function.
                            if (CmbxSbFnName.Items.Count > 0)
                            {
                                CmbxSbFnName.Enabled = true;
                                CmbxSbFnName.SelectedIndex = 0;
                            }
                            else
                            {
                                CmbxSbFnName.Enabled = false;
                            }

                            // Function code 6 also shows the alarm output help and offers
                            // inversion.
                            if (AIOCode == 6)
                            {
                                this.pnlLED.Visible = true;
                                lblHelpEvents.Text = Rx_InputOutputFrame.RS_HELP_AlarmOutput;
                                GbRegMask.Visible = true;
                                FillInvertedPulseValue(true);
                            }

                            break;

                        case 2:
                            pnlRegMask.Enabled = false;
                            CmbxSbFnName.Enabled = true;
                            PopulateSubFunctionControl(AIOCode);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Raised only by a user selection, unlike SelectedIndexChanged. For meter type 4 the pins
        /// are refilled with the output count, or the energy pulse count. The direction controls
        /// are shown unless fixed output is checked.
        /// </summary>
        private void CmbxFuncName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FillSubFunctionControl(GetMasterIOCode(CmbxFuncName.Text));

            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 4:
                    FillPinNumberControl(0);
                    if (rdbFixedOutput.Checked != true)
                    {
                        lblIODescription.Visible = true;
                        grpbxConfType.Visible = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Shared by all four pin-type buttons. CheckedChanged fires both for the button losing the
        /// check and for the one gaining it, so this runs twice per switch and the second run sees
        /// the final choice.
        /// </summary>
        private void rdbFixedOutput_CheckedChanged(object sender, EventArgs e)
        {
            int ConfigType = PririNo.ConfigurationUtility.GetPinTypeCode(_panelMeter.FObjController.FObjConfigurationData, getSelectedIOType());

            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && ConfigType == 2)
            {
                ConfigurableIO = true;
            }
            else
            {
                ConfigurableIO = false;
            }
            FillPinNumberControl(ConfigType);
            SetUpFunctions(ConfigType);
        }

        /// <summary>
        /// Copies the form into a record: pin number, pin type, function name, a sub-function text
        /// built per function code, and, for meter types 1 to 4, pulse length and inversion. A
        /// configurable type is split into input or output by the direction buttons.
        /// LvSelIORecord_ItemSelectionChanged parses these formats back.
        /// </summary>
        private void AssignRecord(IOConfigurationRecord AObjTemp)
        {
            AObjTemp.FPinNo = Convert.ToInt32(CmbxPinNumber.Text);
            AObjTemp.FPinType = getSelectedIOType();
            AObjTemp.FSubOptionName = resources.GetString("Dash");

            if (AObjTemp.FPinType == resources.GetString("ConfigurableInputOutput"))
            {
                if (rdbtnInput.Checked)
                {
                    AObjTemp.FPinType = resources.GetString("ConfigurableInput");
                }
                else
                {
                    AObjTemp.FPinType = resources.GetString("ConfigurableOutput");
                }
            }
            AObjTemp.FFunctionName = CmbxFuncName.Text;

            if (AObjTemp.FPinType == (resources.GetString("ConfigurableInputOutput")))
            {
                AObjTemp.FIsConfigurable = true;
            }
            string lText = String.Empty;

            var lFunctionCode = GetMasterIOCode(CmbxFuncName.Text);

            switch (lFunctionCode)
            {
                case 3:
                case 4:
                case 10:

                    // For register functions, the checked positions (1-based) become a comma list,
                    // prefixed when the function name contains the alarm text. Example: items 1
                    // and 3 checked give "1,3", after the trailing comma is cut. Nothing checked
                    // gives "---".
                    if (AObjTemp.FFunctionName.ToUpper().Contains(resources.GetString("Alarm")))
                    {
                        lText = resources.GetString("Alarmwithdash");
                    }

                    for (int i = 0; i < RegValues.Items.Count; i++)
                    {
                        if (RegValues.GetItemChecked(i))
                        {
                            lText = lText + (i + 1).ToString() + ",";
                        }
                    }

                    if (lText != "")
                    {
                        AObjTemp.FSubFunctionName = lText.Substring(0, lText.Length - 1);
                    }
                    else
                    {
                        AObjTemp.FSubFunctionName = "---";
                    }
                    
                    break;

                case 2:

                    // Type 4 stores the energy type and the current pulse constant with the unit
                    // word for FPulseUnit: 0 kilo, 1 mega, 2 giga. Any other value leaves the unit
                    // blank.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        string unit = "";
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit == 0)
                        {
                            unit = resources.GetString("kilo");
                        }
                        else if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit == 1)
                        {
                            unit = resources.GetString("mega");
                        }
                        else if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit == 2)
                        {
                            unit = resources.GetString("giga");
                        }

                        AObjTemp.FSubFunctionName = resources.GetString("Energytypewithcoln") + CmbxSbFnName.Text + resources.GetString("PulseConstantwithextrachar")
                                    + _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ.ToString() + " " + unit;
                    }
                    else
                    {
                        // Other meters store the energy type together with the multiplier, or with
                        // the pulse weight under high resolution. The ENERGY TYPE label is what
                        // PopulateSelectedIORecord replaces for German and Swedish.
                        AObjTemp.FSubFunctionName = "ENERGY TYPE : " + CmbxSbFnName.Text + ", MULTIPLIER : " + CmbxSbOptionName.Text;
						if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                        {
                            AObjTemp.FSubFunctionName = "ENERGY TYPE : " + CmbxSbFnName.Text + ", PULSE WEIGHT : " + CmbxSbOptionName.Text;
                        }
                    }

                    break;

                case 11:

                    // Historical period stores the minimum and maximum durations, each followed by
                    // the seconds suffix.
                    AObjTemp.FSubFunctionName = Rx_InputOutputFrame.Minimum + " : " + cmbBxMinDuration.Text + resources.GetString("Secwithcomma")
                                                + " " + Rx_InputOutputFrame.Maximum + " : " + cmbBxMaxDuration.Text + resources.GetString("SecBeforeSpace");
                    break;

                default:
                    // Any other function stores the selected sub-function, or "---" when none is
                    // selected.
                    AObjTemp.FSubFunctionName = CmbxSbFnName.Text;
                    if (AObjTemp.FSubFunctionName == "")
                    {
                        AObjTemp.FSubFunctionName = "---";
                    }
                    break;
            }

            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:

                    // The pulse length text depends on the function. Code 1 stores seconds unless
                    // it is a remote control. Code 2 stores the ProQ length in ms on type 4, and
                    // otherwise frequency and milliseconds joined by a comma. An empty result is
                    // stored as a dash.
                    string InvertOption = "";
                    switch (lFunctionCode)
                    {
                        case 1:
                            if (!(CmbxSbFnName.Text.ToUpper().Contains(Rx_InputOutputFrame.RemoteControl)))
                                InvertOption = cmbBxPulseLength.Text + resources.GetString("Sec");
                            break;

                        case 2:
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                            {
                                InvertOption = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseLengthProQ.ToString() + resources.GetString("MS");
                            }
                            else
                            {
                                InvertOption = cmbBxHzValue.Text + "," + cmbBxPulseLengthMS.Text + resources.GetString("MS");
                            }
                            break;

                        default:
                            InvertOption = string.Empty;
                            break;
                    }

                    if (InvertOption != "")
                        AObjTemp.FPulseLength = InvertOption;
                    else
                        AObjTemp.FPulseLength = resources.GetString("Dash");
                    // With a bound inverted list, the stored value is the selected key (the No or
                    // Yes text), not its description. When the list is unbound the combo text is
                    // used, and an empty text becomes a dash.
                    if (cmbBxInverted.Items.Count > 0)
                    {
                        KeyValuePair<string, string> lTypeCode = (KeyValuePair<string, string>)cmbBxInverted.SelectedItem;
                        AObjTemp.FIsInverted = lTypeCode.Key;
                    }
                    else
                        AObjTemp.FIsInverted = cmbBxInverted.Text;
                    if (AObjTemp.FIsInverted == "")
                        AObjTemp.FIsInverted = resources.GetString("Dash");
                    break;

            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Meter type 3 rejects fixed-output pins 3 and 4 unless IO is disabled.
            if (!chkBxDisableIO.Checked)
            {
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case 3:

                        if (rdbFixedOutput.Checked == true)
                        {
                            if (CmbxPinNumber.Text == "3" || CmbxPinNumber.Text == "4")
                            {
                                MessageBox.Show(Rx_InputOutputFrame.RS_OUTPUT_3_4_NotAllowed, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        break;
                }
            }

            IOConfigurationRecord aObjTemp = new IOConfigurationRecord();
            AssignRecord(aObjTemp);

            // The controller validates against the IO section number. A result of 0 stores the
            // record and rebuilds the list; any other code is shown in red as its result-code
            // message.
            int li_Err = _panelMeter.FObjController.ValidateRecord(aObjTemp, _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionNumber);
            if (li_Err == 0)
            {
                _panelMeter.FObjController.UpdateIORecord(aObjTemp);
                PopulateSelectedIORecord();
                SetStatusMessage(false);
            }
            else
            {
                FdgLblErrMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(li_Err);
                SetStatusMessage(true);
            }
        }

        private void LvSelIORecord_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the selected row back into the editors in this order: pin type; energy pulse
        /// values on meter type 4; pin number and function; then sub-function, pulse length and
        /// inversion parsed from the row's columns. Any exception is logged and leaves the editors
        /// partly updated.
        /// </summary>
        private void LvSelIORecord_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                System.Globalization.CultureInfo customCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(customCulture.Name);
                // Ignores multi-selection, and rows whose function is empty or "---".
                if (LvSelIORecord.SelectedItems.Count != 1)
                    return;
                if (e.ItemIndex != -1)
                {
                    if (string.IsNullOrEmpty(e.Item.SubItems[2].Text) || e.Item.SubItems[2].Text == "---")
                        return;
                    // Configurable rows set the direction buttons before the pin type is checked.
                    if (e.Item.SubItems[1].Text.Contains(resources.GetString("Configurable")))
                    {
                        rdbtnInput.Checked = e.Item.SubItems[1].Text == resources.GetString("ConfigurableInput");
                        rdbtnOutput.Checked = e.Item.SubItems[1].Text == resources.GetString("ConfigurableOutput");
                        e.Item.SubItems[1].Text.Replace(resources.GetString("Configurable"), "");
                    }
                    SetIOTypeCheckedProperty(e.Item.SubItems[1].Text);

                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4
                        && e.Item.SubItems[2].Text == resources.GetString("EnergyPulse"))
                    {
                        // The unit handler is detached while the stored unit is selected, so
                        // selecting it does not run the unit conversion.
                        cmbxUnitProQ.SelectedIndexChanged -= new System.EventHandler(this.cmbxUnitProQ_SelectedIndexChanged);
                        cmbxUnitProQ.SelectedIndex = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit;
                        cmbxUnitProQ.SelectedIndexChanged += new System.EventHandler(this.cmbxUnitProQ_SelectedIndexChanged);

                        string pulseLength = e.Item.SubItems[4].Text;
                        txtPulseLengthProQ.Text = pulseLength.Trim().ToUpper().Replace(resources.GetString("MSwithoutSpace"), "");
                        // Expects the text AssignRecord writes for type 4. Part 1 holds the energy
                        // type followed by the pulse-constant label, which is removed. Part 2
                        // holds the constant and its unit word; removing the word leaves the
                        // number for the text box.
                        string[] SubFunctionParts = e.Item.SubItems[3].Text.Split(':');
                        string sTemp = SubFunctionParts[1].Trim().Replace(resources.GetString("Pulseconstantwithcomma"), "");
                        string unit = "";
                        if (SubFunctionParts[2].Contains("kilo"))
                        {
                            unit = SubFunctionParts[2].ToString().Replace(resources.GetString("kilo"), "");
                        }
                        if (SubFunctionParts[2].Contains("mega"))
                        {
                            unit = SubFunctionParts[2].ToString().Replace(resources.GetString("mega"), "");
                        }
                        if (SubFunctionParts[2].Contains("giga"))
                        {
                            unit = SubFunctionParts[2].ToString().Replace(resources.GetString("giga"), "");
                        }
                        this.txtPulseConstantProQ.Text = unit;

                        FillSubFunctionControl(GetMasterIOCode(resources.GetString("EnergyPulse")));
                        var energyPulseParam = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListEnergyPulseParam.Where(m => m.FParameterName == sTemp.ToString()).FirstOrDefault();
                        CmbxSbFnName.SelectedItem = energyPulseParam.FParameterName;
                    }

                    // Pins and functions are refilled for the row's pin type before the row's pin
                    // and function are selected by their text.
                    int configType = PririNo.ConfigurationUtility.GetPinTypeCode(_panelMeter.FObjController.FObjConfigurationData, getSelectedIOType());
                    FillPinNumberControl(configType);
                    SetUpFunctions(configType);

                    this.CmbxPinNumber.SelectedIndex = this.CmbxPinNumber.Items.IndexOf(e.Item.SubItems[0].Text);
                    this.CmbxFuncName.SelectedIndex = this.CmbxFuncName.Items.IndexOf(e.Item.SubItems[2].Text);

                    var fuctionCode = GetMasterIOCode(CmbxFuncName.Text);

                    FillSubFunctionControl(fuctionCode);
                    string SubFunctionName = e.Item.SubItems[3].Text;
                    switch (fuctionCode)
                    {
                        // Register lists reverse AssignRecord: the alarm prefix is removed, and
                        // each number n checks item n - 1. Example: "1,3" checks items 0 and 2.
                        case 3:
                        case 4:
                        case 10:
                            SubFunctionName = SubFunctionName.Trim().ToUpper().Replace(resources.GetString("Alarmwithdash"), "");
                            string[] regs = SubFunctionName.Split(',');
                            for (int i = 0; i < regs.Length; i++)
                            {
                                RegValues.SetItemChecked(Convert.ToInt32(regs[i]) - 1, true);
                            }
                            break;

                        // Energy pulse: part 0 holds the energy type, and part 1 holds the
                        // multiplier or, under high resolution, the pulse weight.
                        case 2:
                            string[] Subfnname = SubFunctionName.Split(',');
                            CmbxSbFnName.SelectedIndex = CmbxSbFnName.Items.IndexOf(Subfnname[0].Trim().Replace(resources.GetString("Energytypewithcoln"), "").Trim());
                            CmbxSbOptionName.SelectedIndex = CmbxSbOptionName.Items.IndexOf(Subfnname[1].Trim().Replace(resources.GetString("Multiplieronlycoln"), "").Trim());
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                            {
                                CmbxSbOptionName.SelectedIndex = CmbxSbOptionName.Items.IndexOf(Subfnname[1].Trim().Replace("PULSE WEIGHT : ", ""));
                            }
                            break;

                        // Historical period: each part loses its seconds suffix and label before
                        // the matching duration item is selected.
                        case 11:
                            string[] options = SubFunctionName.Split(',');
                            cmbBxMinDuration.SelectedIndex = cmbBxMinDuration.Items.IndexOf(options[0].Trim().Replace(resources.GetString("SecBeforeSpace"), "").ToUpper().Replace(resources.GetString("MinimumwithColon"), "").Trim());
                            cmbBxMaxDuration.SelectedIndex = cmbBxMaxDuration.Items.IndexOf(options[1].Trim().Replace(resources.GetString("SecBeforeSpace"), "").ToUpper().Replace(resources.GetString("Maximumwithcolon"), "").Trim());
                            break;

                        default:
                            CmbxSbFnName.SelectedIndex = CmbxSbFnName.Items.IndexOf(SubFunctionName);
                            break;
                    }

                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            string strTemp;
                            // In the pulse length column, a value containing the MS text is
                            // frequency and milliseconds separated by a comma, and both combos are
                            // set from it. Otherwise the leading number before the first space
                            // selects the seconds entry. Type 4 skips this because its length
                            // lives in the text box.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != 4)
                            {
                                strTemp = e.Item.SubItems[4].Text;
                                if (!string.IsNullOrEmpty(strTemp) && strTemp != resources.GetString("Dash"))
                                {
                                    if (strTemp.Contains(resources.GetString("MS")))
                                    {
                                        this.cmbBxHzValue.SelectedIndex = this.cmbBxHzValue.Items.IndexOf(strTemp.Split(',')[0]);
                                        var lIOPulseLengthMaster = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListPulseLength.Where(row => row.FIOHzValue == Convert.ToInt32(strTemp.Split(',')[0].Replace(resources.GetString("Hz"), ""))
                                                && row.FIOPulseLengthValue == Convert.ToInt32(strTemp.Split(',')[1].Replace(resources.GetString("MS"), ""))).AsEnumerable().FirstOrDefault();
                                        cmbBxPulseLengthMS.SelectedIndex = cmbBxPulseLengthMS.Items.IndexOf(lIOPulseLengthMaster);
                                    }
                                    else
                                    {
                                        this.cmbBxPulseLength.SelectedIndex = this.cmbBxPulseLength.Items.IndexOf(Convert.ToInt32(strTemp.Split(' ')[0]));
                                    }
                                }
                            }
                            strTemp = e.Item.SubItems[5].Text;

                            // For type 4 the Yes/No text is translated for German and Swedish so
                            // that it matches the inverted list's keys. A dash or empty value
                            // leaves the current selection.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                            {
                                if (customCulture.Name == "de-DE" && (strTemp == "No"))
                                {
                                    strTemp = "Nein";
                                }
								if ((customCulture.Name == "de-DE" || customCulture.Name == "sv-SE") && (strTemp == "Yes"))
                                {
                                    strTemp = "Ja";
                                }
                                if (customCulture.Name == "sv-SE" && (strTemp == "No"))
                                {
                                    strTemp = "Nej";
                                }
                            }

                            if (!(string.IsNullOrEmpty(strTemp) || strTemp == resources.GetString("Dash")))
                            {
                                this.cmbBxInverted.SelectedValue = strTemp;
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "LvSelIORecord_ItemSelectionChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Blanks every text field of a record with the dash text; the caller then sets the pin
        /// number and type.
        /// </summary>
        private void EmptyIORecord(IOConfigurationRecord AObjIORecord)
        {
            AObjIORecord.FFunctionName = resources.GetString("Dash");
            AObjIORecord.FSubFunctionName = resources.GetString("Dash");
            AObjIORecord.FSubOptionName = resources.GetString("Dash");
            AObjIORecord.FPulseLength = resources.GetString("Dash");
            AObjIORecord.FIsInverted = resources.GetString("Dash");

        }

        /// <summary>
        /// Sends, for each selected row, a blank record with the same pin to UpdateIORecord. Any
        /// configurable type is sent as the plain configurable text.
        /// </summary>
        private void ClearSelectedFunction()
        {
            int lItemIndex = -1;
            int lPinNo = -1;
            string lPinType = "";
            foreach (ListViewItem lObjItem in LvSelIORecord.SelectedItems)
            {
                lItemIndex = lObjItem.Index;
                lPinNo = Convert.ToInt32(this.LvSelIORecord.Items[lItemIndex].Text);
                lPinType = this.LvSelIORecord.Items[lItemIndex].SubItems[this.ColPinType.Index].Text;
                IOConfigurationRecord lObjIORecord = new IOConfigurationRecord();
                EmptyIORecord(lObjIORecord);
                lObjIORecord.FPinNo = lPinNo;
                if (lPinType.ToUpper().Contains(resources.GetString("ConfigurableUpper")))
                {
                    lObjIORecord.FPinType = resources.GetString("Configurable");
                }
                else
                {
                    lObjIORecord.FPinType = lPinType;
                }
                _panelMeter.FObjController.UpdateIORecord(lObjIORecord);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection; otherwise it clears the selected records and
            // rebuilds the list.
            if (LvSelIORecord.SelectedItems.Count == 0) return;
            ClearSelectedFunction();
            PopulateSelectedIORecord();
        }

        /// <summary>
        /// Runs on a pool thread when the write ends. EndInvoke returns the result, which is kept
        /// for SetFailureStatus. The matching status method runs on the UI thread through Invoke
        /// with operation code 17, and then the meter status and progress are updated.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            int lResult = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = lResult;
            if (lResult == 0)
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            }
            else
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            }
            this.Invoke(this.UpdateProgressFormDelegate, new object[] { 17 });
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(lResult);
        }

        /// <summary>
        /// Set Up progress
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetUpProgress(int OpnCode)
        {
            // Creates a new dialog, fills it with the texts for the operation code, and blocks in
            // ShowDialog until it closes. The Read and Apply handlers call this through Invoke
            // right after starting the transfer.
            string lLocalText1 = "";
            string lLocalText2 = "";
            string lLocalText3 = "";
            frmStatus = new Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref lLocalText1, ref lLocalText2, ref lLocalText3);
            frmStatus.SetOperationMessage(lLocalText1);
            frmStatus.SetStatusMessage(lLocalText2);
            frmStatus.SetResultMessage(lLocalText3);
            frmStatus.ShowDialog();
        }


        /// <summary>
        /// Set Up Success
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetSuccessStatus(int OpnCode)
        {
            // Fills the success texts, stops the animation, enables OK and sets DialogResult,
            // which closes the modal dialog. The variant combo stays locked until the frame is
            // shown again.
            string lLocalText1 = "";
            string lLocalText2 = "";
            string lLocalText3 = "";
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref lLocalText1, ref lLocalText2, ref lLocalText3);
            frmStatus.SetOperationMessage(lLocalText1);
            frmStatus.SetStatusMessage(lLocalText2);
            frmStatus.SetResultMessage(lLocalText3);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            cmbxIOVariant.Enabled = false;
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Setup Failure
        /// </summary>
        /// <param name="Opncode"></param>
        public void SetFailureStatus(int Opncode)
        {
            // Takes the status line from FStatusCode rather than from the operation texts. The
            // dialog stays open until the user presses OK.
            string lLocalText1 = "";
            string lLocalText2 = "";
            string lLocalText3 = "";
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref lLocalText1, ref lLocalText2, ref lLocalText3);
            frmStatus.SetOperationMessage(lLocalText1);
            lLocalText2 = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(lLocalText2);
            frmStatus.SetResultMessage(lLocalText3);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;

        }

        /// <summary>
        /// Shows a fresh failure dialog, using the status message for code 17, when the port check
        /// fails.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string lLocalText1 = "";
            string lLocalText2 = "";
            string lLocalText3 = "";
            frmStatus = new Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref lLocalText1, ref lLocalText2, ref lLocalText3);
            frmStatus.SetOperationMessage(lLocalText1);
            lLocalText2 = ZalviLin.StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(lLocalText2);
            frmStatus.SetResultMessage(lLocalText3);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();

        }

        /// <summary>
        /// Read completion. On success the status is shown and SetUpValues reloads the controls
        /// from the data just read, both on the UI thread.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int lResult = 0;
            lResult = ((ConfigurationDelegate)_GetConfigurationDelegate).EndInvoke(ar);
            FStatusCode = lResult;
            if (lResult == 0)
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                this.Invoke(this.UpdateProgressFormDelegate, new object[] { 18 });
                this.Invoke(new UpdateHandler(SetUpValues));
            }
            else
            {
                this.UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                this.Invoke(this.UpdateProgressFormDelegate, new object[] { 18 });
            }

            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(lResult);
        }

        /// <summary>
        /// Signature shared by the controller's GetConfigurationData and SetConfigurationData,
        /// invoked asynchronously with the section block number.
        /// </summary>
        delegate int ConfigurationDelegate(int ASectionNo);
        private delegate void UpdateHandler();
        private delegate void UpdateProgressForm(int OpnCode);
        /// <summary>
        /// Rebuilds the whole form from the configuration: variant combo, pin types with their pins
        /// and functions, the record list, the disable flag and its effects, the note, and the type
        /// 4 unit. It is called from Load, after a successful read, and from VisibleChanged when a
        /// reload is pending.
        /// </summary>
        private void SetUpValues()
        {
            FillVaraintTypeComboBox();
            PopulateControls();
            PopulateSelectedIORecord();
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    // The checkbox shows the negation of the result of SetIsDisableIOValue.
                    chkBxDisableIO.Checked = !(PririNo.ConfigurationUtility.SetIsDisableIOValue(_panelMeter.FObjController.FObjConfigurationData));
                    break;

                default:
                    chkBxDisableIO.Checked = false;
                    chkBxDisableIO.Visible = false;
                    break;
            }

            // Called directly because setting Checked to its current value raises no event. When
            // the box is checked, this clears every IO record.
            chkBxDisableIO_CheckedChanged(null, null);

            SetNote();
            if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsNOIOWithDisabledOption)
            {
                EnableDisableNoIO();
            }

            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                BindPulseConstantUnitProQ();
                // Detaches the unit handler so that restoring the stored unit does not convert the
                // pulse constant.
                cmbxUnitProQ.SelectedIndexChanged -= new System.EventHandler(this.cmbxUnitProQ_SelectedIndexChanged);
                cmbxUnitProQ.SelectedIndex = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit;
                cmbxUnitProQ.SelectedIndexChanged += new System.EventHandler(this.cmbxUnitProQ_SelectedIndexChanged);
            }

            // Meter variant 2 with IO variant 9 locks the direction to output.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == (MeterVariantCode)2
                && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode == 9)
            {
                grpbxConfType.Enabled = false;
                rdbtnOutput.Checked = true;
            }

        }

        /// <summary>
        /// Checks the port first and shows a busy dialog when it is unavailable. Otherwise it
        /// starts GetConfigurationData for the IO block on a pool thread and shows the progress
        /// dialog, which ReadConfigurationCallBack closes on success.
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            this.UpdateProgressStatusPlugIn(-1);
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState((int)ZalviLin.ConstantDeclaration.OperationType.ReadConfiguration);
                return;
            }

            _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
            _GetConfigurationDelegate.BeginInvoke((int)ZalviLin.ConstantDeclaration.ConfigurationSectionBlock.IOs, new AsyncCallback(ReadConfigurationCallBack), null);
            this.UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            this.Invoke(UpdateProgressFormDelegate, new object[] { (int)ZalviLin.ConstantDeclaration.OperationType.ReadConfiguration });
        }

        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // Checks run in this order: port, access level, section status. The write starts only
            // when all of them pass.
            try
            {
                this.UpdateProgressStatusPlugIn(-1);

                if (_panelMeter.FObjController.CheckComport() == false)
                {
                    CommsBusyState((int)ZalviLin.ConstantDeclaration.OperationType.WriteConfiguration);
                    return;
                }

                // An access-level failure sets the status code and shows the failure dialog
                // without contacting the meter.
                if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ZalviLin.ConstantDeclaration.ApplyIOsAccessLevel, false))
                {
                    FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_CONFIG_ACCESSRIGHTS;
                    SetFailureStatus((int)ZalviLin.ConstantDeclaration.OperationType.WriteConfiguration);
                    frmStatus.ShowDialog();
                    return;
                }

                List<KeyValuePair<int, int>> objListsec = new List<KeyValuePair<int, int>>();
                // SectionStatusBeforeApplyingTar decides whether the section can be written. On
                // false it fills objListsec with per-section status codes, which are handled
                // below.
                if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)SEMDLMSConstants.ConstantDeclaration.DLMSDefaultSection.IOs_Section,
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionNumber, ref objListsec))
                {
                    // When events and IOs started out related, the user must confirm, with No as
                    // the default button. The relationship status is then set to 2.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.IsEventAndIOInitiallyRelated)
                    {
                        if (System.Windows.Forms.MessageBox.Show(Rx_InputOutputFrame.ExistingIOmsg + Environment.NewLine +
                            Rx_InputOutputFrame.WantContinue, Rx_InputOutputFrame.Information, MessageBoxButtons.YesNo, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                        _panelMeter.FObjController.FObjConfigurationData.FObjCommonInfo.FRelationShipStatus = (ZalviLin.ConstantDeclaration.RelationShipStatus)2;
                    }

                    // When an energy pulse function is selected, the user must also confirm, again
                    // with No as the default.
                    if (_panelMeter.FObjController.IsEnergyPulseFunctionSelected())
                    {
                        if (System.Windows.Forms.MessageBox.Show(Rx_InputOutputFrame.RS_MSG_EnergyPulse, "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Marks the current section and starts the write. SetUpProgress then blocks in
                    // ShowDialog until SetConfigurationCallBack closes it or the user presses OK.
                    _panelMeter.FObjController.FObjConfigurationData.FObjCommonInfo.FCurrentSection = (ZalviLin.ConstantDeclaration.CurrentSection)1;
                    _SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                    _SetConfigurationDelegate.BeginInvoke((int)ZalviLin.ConstantDeclaration.ConfigurationSectionBlock.IOs, new AsyncCallback(SetConfigurationCallBack), null);
                    this.UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { (int)ZalviLin.ConstantDeclaration.OperationType.WriteConfiguration });
                }
                else
                {
                    // Finds the status recorded for this frame's section number and maps it to a
                    // result code. Meter types 2 and 3 use the alarm variants of the two display
                    // codes, and any unlisted value becomes the not-visited code.
                    var AppliedStatus = objListsec.Where(row => row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionNumber).Select(row => row.Value).AsEnumerable().FirstOrDefault();
                    if (AppliedStatus == (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NOIOCONFIGURATION)
                    {
                        FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NOIOCONFIGURATION;
                    }
                    else if (AppliedStatus == (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NOEVENTCONFIGURATION)
                    {
                        FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NOEVENTCONFIGURATION;
                    }
                    else if (AppliedStatus == (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NODISPLAYCONFIGURATION)
                    {
                        FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NODISPLAYCONFIGURATION;
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 2 ||
                        _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 3)
                        {
                            FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NODISPLAYCONFIGURATIONALARM;
                        }
                    }
                    else if (AppliedStatus == (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NOEVENTDISPLAYCONFIGURATION)
                    {
                        FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NOEVENTDISPLAYCONFIGURATION;
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 2 ||
                           _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 3)
                        {
                            FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_NOEVENTDISPLAYCONFIGURATIONALARM;
                        }
                    }
                    else if (AppliedStatus == (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_TARIFFFULLCONFIG)
                    {
                        FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_TARIFFFULLCONFIG;
                    }
                    else if (AppliedStatus == (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_TARIFFTABLECONFIG)
                    {
                        FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_TARIFFTABLECONFIG;
                    }
                    else if (AppliedStatus == (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_VALUE_ECEPTION)
                    {
                        FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_VALUE_ECEPTION;

                    }
                    else
                    {
                        FStatusCode = (int)ZalviLin.ConstantDeclaration.ResultCode.RESULTCODE_CONFIG_SECTION_NOT_VISITED;
                    }
                    this.SetFailureStatus((int)ZalviLin.ConstantDeclaration.OperationType.WriteConfiguration);
                    frmStatus.ShowDialog();
                }
            }
            finally
            {
				// Runs on every exit, including the early returns. On the write path it runs only
				// after the progress dialog closes.
				_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FIsApplyOnline = false;
            }
        }

        /// <summary>
        /// Turns the configurable pin type code into the function pin type of the chosen direction:
        /// output subtracts 2, input subtracts 1. Example: code 2 gives 0 for output and 1 for
        /// input, the codes FillPinNumberControl uses for the output and input pin counts.
        /// </summary>
        private int configurableTypeIO(int FunctionType)
        {
            if (rdbtnOutput.Checked == true)
            {
                FunctionType -= 2;
            }
            else
            {
                FunctionType--;
            }
            return FunctionType;
        }


        /// <summary>
        /// Only the output button has this handler, but it fires on both check and uncheck, so
        /// choosing input runs it too. The pulse input note is refreshed when input is chosen.
        /// </summary>
        private void rdbtnOutput_CheckedChanged(object sender, EventArgs e)
        {
            int ConfigType = PririNo.ConfigurationUtility.GetPinTypeCode(_panelMeter.FObjController.FObjConfigurationData, getSelectedIOType());
            FillPinNumberControl(ConfigType);
            SetUpFunctions(ConfigType);

            if (rdbtnInput.Checked)
            {
                this.UpdatePulseInputNote();
            }
        }

        /// <summary>
        /// Binds the variant combo to a copied list of the definition's variant types. It selects
        /// the one whose code equals FSelectedIOVariantCode, or none when no code matches.
        /// </summary>
        public void FillVaraintTypeComboBox()
        {
            cmbxIOVariant.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FIOVariantType.Select(row => row).AsEnumerable().ToList();
            cmbxIOVariant.DisplayMember = resources.GetString("FIOVariantName");
            cmbxIOVariant.ValueMember = resources.GetString("FIOVariantCode");
            cmbxIOVariant.SelectedItem = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FIOVariantType.Where(row => row.FIOVariantCode
                == _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode).AsEnumerable().FirstOrDefault();
        }

        /// <summary>
        /// A user change of variant stores the new code and lets the controller rebuild the IO
        /// records for it. It then refreshes pin types, functions, the list and the note. A warning
        /// asks for the entries to be refilled when the events section was already configured.
        /// </summary>
        private void cmbxIOVariant_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this._panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode = ((IOVariantType)cmbxIOVariant.SelectedItem).FIOVariantCode;
            _panelMeter.FObjController.UpdateIORecords(_panelMeter.FObjController.FObjConfigurationData);
            SetUpPinTypeOptions();
            int lPinTypeCode = PririNo.ConfigurationUtility.GetPinTypeCode(_panelMeter.FObjController.FObjConfigurationData, getSelectedIOType());
            SetUpFunctions(lPinTypeCode);
            PopulateSelectedIORecord();
            SetNote();
            if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsNOIOWithDisabledOption)
            {
                EnableDisableNoIO();
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == (MeterVariantCode)2
                && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode == 9)
            {
                grpbxConfType.Enabled = false;
                rdbtnOutput.Checked = true;
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjSectionInfo.FIsConfigured == true)
            {
                System.Windows.Forms.MessageBox.Show((resources.GetString("RefillEntries")), resources.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Changes to the pin number, multiplier, weight text and unit all refresh the pulse input
        /// note. The last three are wired to nmUpDwnMultiplier_ValueChanged in the designer.
        /// </summary>
        private void CmbxPinNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdatePulseInputNote();
        }

        private void nmUpDwnMultiplier_ValueChanged(object sender, EventArgs e)
        {
            this.UpdatePulseInputNote();
        }

        /// <summary>
        /// Parses the first character of the name as the code, for example 9 from a name starting
        /// with 9. It throws on an empty name or a non-digit first character.
        /// </summary>
        private int GetVariantIOCode(string name)
        {
            return Convert.ToInt32(name.Substring(0, 1));
        }

        private void txtBxPlsInputWeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = AllowIntegers(sender, e);
        }

        private void txtBxPlsInputOffset_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = AllowIntegers(sender, e);
        }

        /// <summary>
        /// Returns true, which marks the key as handled and drops it, for anything except the
        /// digits 0-9 (codes 48-57) and backspace (8).
        /// </summary>
        private bool AllowIntegers(object sender, KeyPressEventArgs e)
        {
            bool lChanged;
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 0x8)
                {
                    lChanged = true;
                }
                else
                {
                    lChanged = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "AllowIntegers :" + ex.Message);
                lChanged = false;
            }
            return lChanged;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }

        /// <summary>
        /// Runs on every show and every hide. A reload flagged after a read is done once, whatever
        /// the visibility. When the frame is shown, the help context and status are refreshed, and
        /// under high resolution so are the pulse weight options and the list.
        /// </summary>
        private void InputOutputFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this._panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FIsVisited
                && _panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FCallSetUpValuesAfterReadConfiguration)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FCallSetUpValuesAfterReadConfiguration = false;
                this.SetUpValues();
            }
            if (this.Visible == true)
            {
                JalnoDor.BaseListboxFrame.HelpContextID = "119";
                cmbxIOVariant.Enabled = true;
                UpdateProgressStatusPlugIn(-1);
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
					case 4:
                        this.btnHelp.Visible = true;
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                        {
                            // Recomputes the scaling and pulse weight options, then rebuilds the
                            // list and, if energy pulse is selected, its option lists.
                            PririNo.ConfigurationUtility.GetScalingDiagnosedValue(_panelMeter.FObjController.FObjConfigurationData);
                            PririNo.ConfigurationUtility.CalculatePulseWeightOptions(_panelMeter.FObjController.FObjConfigurationData);
                            PopulateSelectedIORecord();

                            var li_Functioncode = GetMasterIOCode(CmbxFuncName.Text);
                            if (li_Functioncode == 2)
                            {
                                CmbxSbOptionName.Items.Clear();
                                CmbxSbFnName.Items.Clear();
                                PopulateSubFunctionControl(li_Functioncode);
                            }
                        }
                        break;
                    default:
                        this.btnHelp.Visible = false;
                        break;
                }
            }
            System.Globalization.CultureInfo customCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(customCulture.Name);
            this.pnlIOFunction2.Visible = true;

            // Type 4 shows the pulse constant as FPulseConstantProQ / 100, the lower end of the
            // allowed range; setting the text runs the TextChanged check. Example: a constant of
            // 500 shows 5, and the help reads "5 to 500".
            if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FCommonPulseConstantProQ = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ;
                this.txtPulseConstantProQ.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 100F);
                _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FCommonPulseConstantProQ = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ;
                this.pnlLED.Visible = true;
                // resources is null until SetUpGUI has run, so the range text is only set after
                // that.
                if (resources != null)
                {
                    lblHelpEvents.Text = resources.GetString("PulseRangeMsg") + " " + (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 100F) + " to " + _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ;
                }
                lblHelpEvents.Visible = true;
                // The current value is read back from the text using the current culture and
                // rounded to five places.
                _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ = (float)Math.Round(Convert.ToSingle(this.txtPulseConstantProQ.Text, System.Globalization.CultureInfo.CurrentCulture), 5);
            }
        }

        /// <summary>
        /// Blanks every listed record, the same way ClearSelectedFunction blanks the selected ones.
        /// </summary>
        private void ClearAllIOFunction()
        {
            int lItemIndex = -1;
            int lPinNo = -1;
            string lPinType = "";

            foreach (ListViewItem lObjItem in LvSelIORecord.Items)
            {
                lItemIndex = lObjItem.Index;
                lPinNo = Convert.ToInt32(this.LvSelIORecord.Items[lItemIndex].Text);
                lPinType = this.LvSelIORecord.Items[lItemIndex].SubItems[this.ColPinType.Index].Text;
                IOConfigurationRecord lObjIORecord = new IOConfigurationRecord();
                EmptyIORecord(lObjIORecord);
                lObjIORecord.FPinNo = lPinNo;
                if (lPinType.ToUpper().Contains(resources.GetString("ConfigurableUpper")))
                {
                    lObjIORecord.FPinType = resources.GetString("Configurable");
                }
                else
                {
                    lObjIORecord.FPinType = lPinType;
                }
                _panelMeter.FObjController.UpdateIORecord(lObjIORecord);
            }
        }

        /// <summary>
        /// Disabling IO locks editing, blanks all IO records, and clears the digital output fields
        /// of every event alarm record. The flag is stored either way. Unchecking does not bring
        /// the cleared records back.
        /// </summary>
        private void chkBxDisableIO_CheckedChanged(object sender, EventArgs e)
        {

            btnUpdate.Enabled = !chkBxDisableIO.Checked;
            btnClear.Enabled = !chkBxDisableIO.Checked;
            LvSelIORecord.Enabled = !chkBxDisableIO.Checked;
            if (chkBxDisableIO.Checked)
            {
                ClearAllIOFunction();
                PopulateSelectedIORecord();
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEventEnable != null)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.Select(row => row).AsEnumerable().ToList().ForEach(row =>
                    {
                        row.FDigitalOutput = string.Empty;
                        row.FDigitalOPKey = string.Empty;
                    });
                }
            }
            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FDisableIOConfiguration = chkBxDisableIO.Checked;
        }

        /// <summary>
        /// Only meter type 2 is handled: the option is enabled, and variant 0 forces IO disabled
        /// and locks the pin, alarm LED, function and the checkbox itself.
        /// </summary>
        private void EnableDisableNoIO()
        {
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 2:
                    chkBxDisableIO.Enabled = true;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode == 0)
                    {
                        CmbxPinNumber.Enabled = false;
                        rdbAlarmLED.Enabled = false;
                        CmbxFuncName.Enabled = false;
                        chkBxDisableIO.Checked = true;
                        chkBxDisableIO.Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Setting pulse constant 
        /// </summary>
        private void txtPulseConstantProQ_TextChanged(object sender, EventArgs e)
        {
            // Checks a typed pulse constant. Text ending in E or + is reported without parsing,
            // and an empty text throws in Substring and is logged. Otherwise commas become dots,
            // and when nominal power is set the value, rounded to three places, must lie in
            // FPulseConstantProQ / 100 to FPulseConstantProQ. Example: a limit of 500 accepts 5 to
            // 500, so 4 shows the error. Every parsed value is stored as current.
            try
            {
                string pulsePointValue = txtPulseConstantProQ.Text;
                string checkString = pulsePointValue.Substring(pulsePointValue.Length - 1);
                if (checkString == "E" || checkString == "+")
                {
                    FdgLblErrMsg.Text = resources.GetString("CorrectValueMsg");
                    FdgLblErrMsg.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    float txtValue = (float)Math.Round(Convert.ToSingle(txtPulseConstantProQ.Text.Replace(",", "."), en_Culture), 3);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ != 0)
                    {
                        float pulseUpperLimit = Convert.ToSingle(Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ, 3));
                        float pulseLowerLimit = Convert.ToSingle(Math.Round((pulseUpperLimit / 100), 3));
                        if (txtValue < pulseLowerLimit || txtValue > pulseUpperLimit)
                        {
                            FdgLblErrMsg.Text = resources.GetString("CorrectValueMsg");
                            FdgLblErrMsg.ForeColor = System.Drawing.Color.Red;
                            this.txtPulseConstantProQ.Focus();
                            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ = txtValue;
                        }
                        else
                        {
                            FdgLblErrMsg.ForeColor = System.Drawing.Color.Green;
                            FdgLblErrMsg.Text = ResourceFile.Rx_IODefinition.RS_IODefinitionInfo;
                            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ = txtValue;
                        }
                    }
                    else
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ = txtValue;
                        lblHelpEvents.Text = Rx_InputOutputFrame.RS_HELP_EnergyPulse;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "txtPulseConstantProQ_TextChanged :" + ex.Message);
            }
        }

        private void txtPulseLengthProQ_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This function will used to bind the unit(Kilo or Mega or Giga) for Pulse Constant.
        /// </summary>
        private void BindPulseConstantUnitProQ()
        {
            // Fills the unit list with kilo, mega and giga at indexes 0-2, matching FPulseUnit. It
            // selects kilo with the handler detached, so no conversion runs.
            try
            {
                cmbxUnitProQ.Items.Clear();
                cmbxUnitProQ.Items.Insert(0, new ComboItem("kilo", 0));
                cmbxUnitProQ.Items.Insert(1, new ComboItem("mega", 1));
                cmbxUnitProQ.Items.Insert(2, new ComboItem("giga", 2));
                cmbxUnitProQ.SelectedIndexChanged -= new System.EventHandler(this.cmbxUnitProQ_SelectedIndexChanged);
                cmbxUnitProQ.SelectedIndex = 0;
                cmbxUnitProQ.SelectedIndexChanged += new System.EventHandler(this.cmbxUnitProQ_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "BindPulseConstantUnitProQ :-" + ex.Message);
            }
        }

        /// <summary>
        /// This function will used to change the Unit(Kilo or Mega or Giga) for Pulse Constant.
        /// </summary>
        private void cmbxUnitProQ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts FPulseConstantProQ from the unit in FPulseUnit to the selected one: it
            // divides by the old factor (1000, 1e6 or 1e9), multiplies by the new one, then stores
            // the new unit. Example: 5 in kilo switched to mega gives 5 / 1000 × 1e6 = 5000.
            // Reselecting the same unit changes nothing.
            int previousSelectedIndex = -1;
            // For Getting previous Pulse Unit
            previousSelectedIndex = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit;

            if (cmbxUnitProQ.SelectedIndex == 0)
            {
                if (previousSelectedIndex == 1)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 1000000);
                }
                else if (previousSelectedIndex == 2)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 1000000000);
                }
                if (previousSelectedIndex != 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ * 1000);
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FCommonPulseConstantProQ = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ;
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit = 0;
                }

            }
            else if (cmbxUnitProQ.SelectedIndex == 1)
            {
                if (previousSelectedIndex == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 1000);
                }
                else if (previousSelectedIndex == 2)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 1000000000);
                }
                if (previousSelectedIndex != 1)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ * 1000000);
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FCommonPulseConstantProQ = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ;
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit = 1;

                }

            }
            else if (cmbxUnitProQ.SelectedIndex == 2)
            {
                if (previousSelectedIndex == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 1000);
                }
                else if (previousSelectedIndex == 1)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 1000000);
                }
                if (previousSelectedIndex != 2)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ = (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ * 1000000000);
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FCommonPulseConstantProQ = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ;
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseUnit = 2;

                }

            }

            // The range shown runs from constant/100, rounded to two places, plus 0.01 up to
            // constant − 0.01; a constant of 500 gives 5.01 to 499.99. When the lower limit is
            // below 1, a unit-change hint is shown instead. Otherwise the text is set to the lower
            // limit, which runs the TextChanged check.
            float lowerLimit = (float)Math.Round((_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 100), 2) + 0.01f;
            float heigherLimit = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ - 0.01f;
            if (lowerLimit < 1 || heigherLimit < 0)
            {
                lblHelpEvents.Text = resources.GetString("PulseUnitChange");
            }
            else
            {
                lblHelpEvents.Text = resources.GetString("PulseRangeMsg") + " " + lowerLimit + "  to  " + heigherLimit;
                txtPulseConstantProQ.Text = lowerLimit.ToString();
            }
            // Set after the text, so the converted constant becomes current rather than the value
            // the TextChanged check stored.
            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ;
            this.pnlLED.Visible = true;
            this.lblHelpEvents.Visible = true;
        }

        private void txtPulseConstantProQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = AllowIntegersPulseConstant(sender, e);
        }

        /// <summary>
        /// Starts from the digit-and-backspace filter, then also drops any non-digit that is not a
        /// control character. The second check can only add rejections.
        /// </summary>
        private void txtPulseLengthProQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = AllowIntegers(sender, e);

            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != (char)9)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Works like AllowIntegers but also accepts a dot (code 0x2E). A second dot is dropped
        /// when the box already contains one.
        /// </summary>
        private bool AllowIntegersPulseConstant(object sender, KeyPressEventArgs e)
        {
            bool lChanged;
            try
            {
                if (e.KeyChar == '.' && ((TextBox)sender).Text.Contains(e.KeyChar))
                {
                    lChanged = true;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 0x2E && e.KeyChar != 0x8)
                    {
                        lChanged = true;
                    }
                    else
                    {
                        lChanged = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "AllowIntegersPulseConstant :" + ex.Message);
                lChanged = false;
            }
            return lChanged;
        }

        /// <summary>
        /// Leaving either ProQ box, or clicking into it, re-runs EnergyPulseProQ. This validating
        /// handler never cancels.
        /// </summary>
        private void txtPulseLengthProQ_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                EnergyPulseProQ();
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "txtPulseLengthProQ_Validating :" + ex.Message);
            }
        }

        private void txtPulseLengthProQ_Click(object sender, EventArgs e)
        {
            try
            {
                EnergyPulseProQ();
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "txtPulseLengthProQ_Click :" + ex.Message);
            }
        }

        private void txtPulseConstantProQ_Click(object sender, EventArgs e)
        {
            try
            {
                EnergyPulseProQ();
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "txtPulseConstantProQ_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Setting pulse width 
        /// </summary>
        public int EnergyPulseProQ()
        {
            // Returns 0 when the length was accepted, and 99999 when it was empty or outside 20 to
            // 1000. An out-of-range value is replaced by 20, both in the box and in the data.
            int editStatus = 0;

            try
            {
                if (this.txtPulseLengthProQ.Text != "")
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseLengthProQ = Convert.ToInt32(this.txtPulseLengthProQ.Text, System.Globalization.CultureInfo.InvariantCulture);

                    if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseLengthProQ >= 20 && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseLengthProQ <= 1000)
                    {
                        // Here we are caliculating max pulse constant. 
                        PririNo.ConfigurationUtility.GetMaxPulseConstantProQ(_panelMeter.FObjController.FObjConfigurationData);
                        // With nominal power set, the box gets the new lower limit formatted with
                        // two decimals; a constant of 500 gives 5.01. The help range starts at 1
                        // when that limit is below 1. A constant of 2.01 or less shows the
                        // unit-change hint instead.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ != 0)
                        {
                            txtPulseConstantProQ.Text = ((Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 100, 2)) + 0.01).ToString("#0.00");
                            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FCommonPulseConstantProQ = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ;
                            this.pnlLED.Visible = true;
                            float lowerLimit = (float)Math.Round((_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ / 100), 2) + 0.01f;
                            float heigherLimit = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantProQ - 0.01f;

                            if (heigherLimit > 2)
                            {
                                if (lowerLimit < 1)
                                {
                                    lblHelpEvents.Text = resources.GetString("PulseRangeMsg") + " 1   to  " + heigherLimit;
                                }
                                else
                                {
                                    lblHelpEvents.Text = resources.GetString("PulseRangeMsg") + " " + lowerLimit + " to  " + heigherLimit;
                                }
                            }
                            else
                            {
                                lblHelpEvents.Text = resources.GetString("PulseUnitChange");
                            }
                            lblHelpEvents.Visible = true;
                            // Parsed back from the formatted text with the current culture and
                            // kept as the current pulse constant.
                            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ = (float)Math.Round(Convert.ToSingle(txtPulseConstantProQ.Text), 5);
                        }
                        else
                        {
                            lblHelpEvents.Text = Rx_InputOutputFrame.RS_HELP_EnergyPulse;
                        }
                    }
                    else
                    {
                        FdgLblErrMsg.Text = resources.GetString("PulseLengthMsg");
                        FdgLblErrMsg.ForeColor = System.Drawing.Color.Red;
                        editStatus = 99999;
                        this.txtPulseLengthProQ.Text = "20";
                        _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FPulseLengthProQ = Convert.ToInt32(this.txtPulseLengthProQ.Text, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    FdgLblErrMsg.Text = resources.GetString("PulseLengthMsg");
                    FdgLblErrMsg.ForeColor = System.Drawing.Color.Red;
                    editStatus = 99999;
                }

                return editStatus;
            }
            catch (Exception ex)
            {
                Logger.Log("InputOutputFrame", "EnergyPulseProQ :" + ex.Message);
            }

            return editStatus;
        }

        /// <summary>
        /// Fills the pulse weight options for the selected energy type
        /// </summary>
        private void FillPulseWeightValues(VelriNex.Cfg_ConfigurationData AObjCFGData)
        {
            // Rebuilds the option list as each multiplier name followed by the unit of the energy
            // parameter matching the selected energy type, ignoring case. With no match, nothing
            // is appended. It then selects the entry for parameter code 20, or index 0.
            CmbxSbOptionName.Items.Clear();

            var lMultiplierText = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListEnergyPulseParam.Where(row => row.FParameterName.ToUpper().Equals(CmbxSbFnName.Text.ToUpper()))
                                                                                                                               .Select<Cfg_Parameters, string>(row => row.FParameterUnit).AsEnumerable().FirstOrDefault();

            for (int lIndex = 0;
                lIndex <= _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListMultiplier.Count - 1;
                lIndex++)
            {

                CmbxSbOptionName.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListMultiplier[lIndex].FParameterName + lMultiplierText);
            }

            var multiplier = _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjListMultiplier.Where(row => row.FParameterCode == 20)
                             .Select(row => row.FParameterName).AsEnumerable().FirstOrDefault();

            multiplier = multiplier + lMultiplierText;
            CmbxSbOptionName.SelectedIndex = (CmbxSbOptionName.Items.IndexOf(multiplier) == -1)
              ? 0: CmbxSbOptionName.Items.IndexOf(multiplier);
        }

        /// <summary>
        /// Disposes the designer's component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-built layout: text, sizes and positions come from the resource file through
        /// ApplyResources. It wires all four pin-type buttons to rdbFixedOutput_CheckedChanged, and
        /// both the weight text and the unit combo to nmUpDwnMultiplier_ValueChanged. It sets the
        /// multiplier range to -7 through 7, since the minimum's flag word has the sign bit set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResources = new System.ComponentModel.ComponentResourceManager(typeof(InputOutputFrame));
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblErrMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.Register = new System.Windows.Forms.GroupBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label3 = new System.Windows.Forms.Label();
            this.lblVariantType = new System.Windows.Forms.Label();
            this.lblOtptPinNo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbAlarmLED = new System.Windows.Forms.RadioButton();
            this.rdbConfigurableIO = new System.Windows.Forms.RadioButton();
            this.rdbFixedInput = new System.Windows.Forms.RadioButton();
            this.rdbFixedOutput = new System.Windows.Forms.RadioButton();
            this.lblIODescription = new System.Windows.Forms.Label();
            this.lblIODescr = new System.Windows.Forms.Label();
            this.cmbxIOVariant = new System.Windows.Forms.ComboBox();
            this.grpbxConfType = new System.Windows.Forms.GroupBox();
            this.rdbtnOutput = new System.Windows.Forms.RadioButton();
            this.rdbtnInput = new System.Windows.Forms.RadioButton();
            this.CmbxPinNumber = new System.Windows.Forms.ComboBox();
            this.grpBxIOFunction = new System.Windows.Forms.GroupBox();
            this.pnlIOFunction2 = new System.Windows.Forms.Panel();
            this.cmbBxInverted = new System.Windows.Forms.ComboBox();
            this.pnlPulseLngth = new System.Windows.Forms.Panel();
            this.pnlPulseLngthMS = new System.Windows.Forms.Panel();
            this.cmbBxPulseLengthMS = new System.Windows.Forms.ComboBox();
            this.cmbBxHzValue = new System.Windows.Forms.ComboBox();
            this.pnlPulseLengthSec = new System.Windows.Forms.Panel();
            this.cmbxUnitProQ = new System.Windows.Forms.ComboBox();
            this.cmbBxPulseLength = new System.Windows.Forms.ComboBox();
            this.lblUnitProQ = new System.Windows.Forms.Label();
            this.txtPulseConstantProQ = new System.Windows.Forms.TextBox();
            this.lblPulseLength = new System.Windows.Forms.Label();
            this.lblInverted = new System.Windows.Forms.Label();
            this.pnlIOFunction1 = new System.Windows.Forms.Panel();
            this.CmbxSbOptionName = new System.Windows.Forms.ComboBox();
            this.txtPulseLengthProQ = new System.Windows.Forms.TextBox();
            this.lblSubFunctionName = new System.Windows.Forms.Label();
            this.lbFuncName = new System.Windows.Forms.Label();
            this.CmbxSbFnName = new System.Windows.Forms.ComboBox();
            this.lblMultiplier = new System.Windows.Forms.Label();
            this.CmbxFuncName = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.LvSelIORecord = new System.Windows.Forms.ListView();
            this.ColPin = new System.Windows.Forms.ColumnHeader();
            this.ColPinType = new System.Windows.Forms.ColumnHeader();
            this.ColFuncName = new System.Windows.Forms.ColumnHeader();
            this.ColSbFn = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.GbBtnUpdt = new System.Windows.Forms.GroupBox();
            this.chkBxDisableIO = new System.Windows.Forms.CheckBox();
            this.lblIOInMeter = new System.Windows.Forms.Label();
            this.lblIOTypeInMeter = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.GbRegMask = new System.Windows.Forms.GroupBox();
            this.pnlLED = new System.Windows.Forms.Panel();
            this.lblHelpEvents = new System.Windows.Forms.Label();
            this.pnlHistoricalPeriod = new System.Windows.Forms.Panel();
            this.lblHistoricalPrdNote = new System.Windows.Forms.Label();
            this.cmbBxMaxDuration = new System.Windows.Forms.ComboBox();
            this.lblMinDuration = new System.Windows.Forms.Label();
            this.cmbBxMinDuration = new System.Windows.Forms.ComboBox();
            this.lblMaxDuraton = new System.Windows.Forms.Label();
            this.pnlRegMask = new System.Windows.Forms.Panel();
            this.RegValues = new System.Windows.Forms.CheckedListBox();
            this.pnlPulseInput = new System.Windows.Forms.Panel();
            this.lblPulseInputNote = new System.Windows.Forms.Label();
            this.txtBxPlsInputOffset = new System.Windows.Forms.TextBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.txtBxPlsInputWeight = new System.Windows.Forms.TextBox();
            this.lblWeight = new System.Windows.Forms.Label();
            this.nmUpDwnMultiplier = new System.Windows.Forms.NumericUpDown();
            this.cmbBxPlsInputUnit = new System.Windows.Forms.ComboBox();
            this.lblPlsInputMultiplier = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlIOFunctionDetail = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTipInputOutput = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.paneltbIODetail = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.Register.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpbxConfType.SuspendLayout();
            this.grpBxIOFunction.SuspendLayout();
            this.pnlIOFunction2.SuspendLayout();
            this.pnlPulseLngth.SuspendLayout();
            this.pnlPulseLngthMS.SuspendLayout();
            this.pnlPulseLengthSec.SuspendLayout();
            this.pnlIOFunction1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.GbBtnUpdt.SuspendLayout();
            this.GbRegMask.SuspendLayout();
            this.pnlLED.SuspendLayout();
            this.pnlHistoricalPeriod.SuspendLayout();
            this.pnlRegMask.SuspendLayout();
            this.pnlPulseInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmUpDwnMultiplier)).BeginInit();
            this.grpbxNote.SuspendLayout();
            this.pnlIOFunctionDetail.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.paneltbIODetail.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            componentResources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            componentResources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            componentResources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // noConnectionPnl
            // 
            componentResources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel2);
            componentResources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.contentPanel_Paint);
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrMsg);
            componentResources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            componentResources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipInputOutput.SetToolTip(this.btnHelp, componentResources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblErrMsg
            // 
            componentResources.ApplyResources(this.FdgLblErrMsg, "FdgLblErrMsg");
            this.FdgLblErrMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrMsg.ChangeRate = 5;
            this.FdgLblErrMsg.FadingEnabled = false;
            this.FdgLblErrMsg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FdgLblErrMsg.HeightAutoResize = false;
            this.FdgLblErrMsg.Interval = 16;
            this.FdgLblErrMsg.Name = "FdgLblErrMsg";
            // 
            // Register
            // 
            this.Register.Controls.Add(this.splitContainer2);
            componentResources.ApplyResources(this.Register, "Register");
            this.Register.Name = "Register";
            this.Register.TabStop = false;
            // 
            // splitContainer2
            // 
            componentResources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label3);
            this.splitContainer2.Panel1.Controls.Add(this.lblVariantType);
            this.splitContainer2.Panel1.Controls.Add(this.lblOtptPinNo);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.lblIODescr);
            this.splitContainer2.Panel2.Controls.Add(this.cmbxIOVariant);
            this.splitContainer2.Panel2.Controls.Add(this.grpbxConfType);
            this.splitContainer2.Panel2.Controls.Add(this.CmbxPinNumber);
            // 
            // label3
            // 
            componentResources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblVariantType
            // 
            componentResources.ApplyResources(this.lblVariantType, "lblVariantType");
            this.lblVariantType.Name = "lblVariantType";
            // 
            // lblOtptPinNo
            // 
            componentResources.ApplyResources(this.lblOtptPinNo, "lblOtptPinNo");
            this.lblOtptPinNo.Name = "lblOtptPinNo";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbAlarmLED);
            this.panel1.Controls.Add(this.rdbConfigurableIO);
            this.panel1.Controls.Add(this.rdbFixedInput);
            this.panel1.Controls.Add(this.rdbFixedOutput);
            this.panel1.Controls.Add(this.lblIODescription);
            componentResources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // rdbAlarmLED
            // 
            componentResources.ApplyResources(this.rdbAlarmLED, "rdbAlarmLED");
            this.rdbAlarmLED.Name = "rdbAlarmLED";
            this.rdbAlarmLED.UseVisualStyleBackColor = true;
            this.rdbAlarmLED.CheckedChanged += new System.EventHandler(this.rdbFixedOutput_CheckedChanged);
            // 
            // rdbConfigurableIO
            // 
            componentResources.ApplyResources(this.rdbConfigurableIO, "rdbConfigurableIO");
            this.rdbConfigurableIO.Name = "rdbConfigurableIO";
            this.rdbConfigurableIO.UseVisualStyleBackColor = true;
            this.rdbConfigurableIO.CheckedChanged += new System.EventHandler(this.rdbFixedOutput_CheckedChanged);
            // 
            // rdbFixedInput
            // 
            componentResources.ApplyResources(this.rdbFixedInput, "rdbFixedInput");
            this.rdbFixedInput.Name = "rdbFixedInput";
            this.rdbFixedInput.UseVisualStyleBackColor = true;
            this.rdbFixedInput.CheckedChanged += new System.EventHandler(this.rdbFixedOutput_CheckedChanged);
            // 
            // rdbFixedOutput
            // 
            componentResources.ApplyResources(this.rdbFixedOutput, "rdbFixedOutput");
            this.rdbFixedOutput.Name = "rdbFixedOutput";
            this.rdbFixedOutput.UseVisualStyleBackColor = true;
            this.rdbFixedOutput.CheckedChanged += new System.EventHandler(this.rdbFixedOutput_CheckedChanged);
            // 
            // lblIODescription
            // 
            componentResources.ApplyResources(this.lblIODescription, "lblIODescription");
            this.lblIODescription.Name = "lblIODescription";
            // 
            // lblIODescr
            // 
            componentResources.ApplyResources(this.lblIODescr, "lblIODescr");
            this.lblIODescr.Name = "lblIODescr";
            // 
            // cmbxIOVariant
            // 
            this.cmbxIOVariant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxIOVariant.FormattingEnabled = true;
            componentResources.ApplyResources(this.cmbxIOVariant, "cmbxIOVariant");
            this.cmbxIOVariant.Name = "cmbxIOVariant";
            this.cmbxIOVariant.SelectionChangeCommitted += new System.EventHandler(this.cmbxIOVariant_SelectionChangeCommitted);
            // 
            // grpbxConfType
            // 
            this.grpbxConfType.Controls.Add(this.rdbtnOutput);
            this.grpbxConfType.Controls.Add(this.rdbtnInput);
            componentResources.ApplyResources(this.grpbxConfType, "grpbxConfType");
            this.grpbxConfType.Name = "grpbxConfType";
            this.grpbxConfType.TabStop = false;
            // 
            // rdbtnOutput
            // 
            componentResources.ApplyResources(this.rdbtnOutput, "rdbtnOutput");
            this.rdbtnOutput.Checked = true;
            this.rdbtnOutput.Name = "rdbtnOutput";
            this.rdbtnOutput.TabStop = true;
            this.rdbtnOutput.UseVisualStyleBackColor = true;
            this.rdbtnOutput.CheckedChanged += new System.EventHandler(this.rdbtnOutput_CheckedChanged);
            // 
            // rdbtnInput
            // 
            componentResources.ApplyResources(this.rdbtnInput, "rdbtnInput");
            this.rdbtnInput.Name = "rdbtnInput";
            this.rdbtnInput.UseVisualStyleBackColor = true;
            // 
            // CmbxPinNumber
            // 
            this.CmbxPinNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxPinNumber.FormattingEnabled = true;
            componentResources.ApplyResources(this.CmbxPinNumber, "CmbxPinNumber");
            this.CmbxPinNumber.Name = "CmbxPinNumber";
            this.CmbxPinNumber.SelectedIndexChanged += new System.EventHandler(this.CmbxPinNumber_SelectedIndexChanged);
            // 
            // grpBxIOFunction
            // 
            this.grpBxIOFunction.Controls.Add(this.pnlIOFunction2);
            this.grpBxIOFunction.Controls.Add(this.pnlIOFunction1);
            componentResources.ApplyResources(this.grpBxIOFunction, "grpBxIOFunction");
            this.grpBxIOFunction.Name = "grpBxIOFunction";
            this.grpBxIOFunction.TabStop = false;
            // 
            // pnlIOFunction2
            // 
            this.pnlIOFunction2.Controls.Add(this.cmbBxInverted);
            this.pnlIOFunction2.Controls.Add(this.pnlPulseLngth);
            this.pnlIOFunction2.Controls.Add(this.lblPulseLength);
            this.pnlIOFunction2.Controls.Add(this.lblInverted);
            componentResources.ApplyResources(this.pnlIOFunction2, "pnlIOFunction2");
            this.pnlIOFunction2.Name = "pnlIOFunction2";
            // 
            // cmbBxInverted
            // 
            this.cmbBxInverted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxInverted.FormattingEnabled = true;
            this.cmbBxInverted.Items.AddRange(new object[] {
            componentResources.GetString("cmbBxInverted.Items"),
            componentResources.GetString("cmbBxInverted.Items1")});
            componentResources.ApplyResources(this.cmbBxInverted, "cmbBxInverted");
            this.cmbBxInverted.Name = "cmbBxInverted";
            // 
            // pnlPulseLngth
            // 
            this.pnlPulseLngth.Controls.Add(this.pnlPulseLngthMS);
            this.pnlPulseLngth.Controls.Add(this.pnlPulseLengthSec);
            componentResources.ApplyResources(this.pnlPulseLngth, "pnlPulseLngth");
            this.pnlPulseLngth.Name = "pnlPulseLngth";
            // 
            // pnlPulseLngthMS
            // 
            this.pnlPulseLngthMS.Controls.Add(this.cmbBxPulseLengthMS);
            this.pnlPulseLngthMS.Controls.Add(this.cmbBxHzValue);
            componentResources.ApplyResources(this.pnlPulseLngthMS, "pnlPulseLngthMS");
            this.pnlPulseLngthMS.Name = "pnlPulseLngthMS";
            // 
            // cmbBxPulseLengthMS
            // 
            componentResources.ApplyResources(this.cmbBxPulseLengthMS, "cmbBxPulseLengthMS");
            this.cmbBxPulseLengthMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxPulseLengthMS.FormattingEnabled = true;
            this.cmbBxPulseLengthMS.Items.AddRange(new object[] {
            componentResources.GetString("cmbBxPulseLengthMS.Items"),
            componentResources.GetString("cmbBxPulseLengthMS.Items1"),
            componentResources.GetString("cmbBxPulseLengthMS.Items2"),
            componentResources.GetString("cmbBxPulseLengthMS.Items3"),
            componentResources.GetString("cmbBxPulseLengthMS.Items4")});
            this.cmbBxPulseLengthMS.Name = "cmbBxPulseLengthMS";
            // 
            // cmbBxHzValue
            // 
            this.cmbBxHzValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxHzValue.FormattingEnabled = true;
            this.cmbBxHzValue.Items.AddRange(new object[] {
            componentResources.GetString("cmbBxHzValue.Items"),
            componentResources.GetString("cmbBxHzValue.Items1"),
            componentResources.GetString("cmbBxHzValue.Items2"),
            componentResources.GetString("cmbBxHzValue.Items3"),
            componentResources.GetString("cmbBxHzValue.Items4")});
            componentResources.ApplyResources(this.cmbBxHzValue, "cmbBxHzValue");
            this.cmbBxHzValue.Name = "cmbBxHzValue";
            this.cmbBxHzValue.SelectedIndexChanged += new System.EventHandler(this.cmbBxHzValue_SelectedIndexChanged);
            // 
            // pnlPulseLengthSec
            // 
            this.pnlPulseLengthSec.Controls.Add(this.cmbxUnitProQ);
            this.pnlPulseLengthSec.Controls.Add(this.cmbBxPulseLength);
            this.pnlPulseLengthSec.Controls.Add(this.lblUnitProQ);
            this.pnlPulseLengthSec.Controls.Add(this.txtPulseConstantProQ);
            componentResources.ApplyResources(this.pnlPulseLengthSec, "pnlPulseLengthSec");
            this.pnlPulseLengthSec.Name = "pnlPulseLengthSec";
            // 
            // cmbxUnitProQ
            // 
            this.cmbxUnitProQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxUnitProQ.FormattingEnabled = true;
            componentResources.ApplyResources(this.cmbxUnitProQ, "cmbxUnitProQ");
            this.cmbxUnitProQ.Name = "cmbxUnitProQ";
            this.cmbxUnitProQ.SelectedIndexChanged += new System.EventHandler(this.cmbxUnitProQ_SelectedIndexChanged);
            // 
            // cmbBxPulseLength
            // 
            this.cmbBxPulseLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxPulseLength.FormattingEnabled = true;
            this.cmbBxPulseLength.Items.AddRange(new object[] {
            componentResources.GetString("cmbBxPulseLength.Items"),
            componentResources.GetString("cmbBxPulseLength.Items1"),
            componentResources.GetString("cmbBxPulseLength.Items2"),
            componentResources.GetString("cmbBxPulseLength.Items3"),
            componentResources.GetString("cmbBxPulseLength.Items4")});
            componentResources.ApplyResources(this.cmbBxPulseLength, "cmbBxPulseLength");
            this.cmbBxPulseLength.Name = "cmbBxPulseLength";
            // 
            // lblUnitProQ
            // 
            componentResources.ApplyResources(this.lblUnitProQ, "lblUnitProQ");
            this.lblUnitProQ.Name = "lblUnitProQ";
            // 
            // txtPulseConstantProQ
            // 
            componentResources.ApplyResources(this.txtPulseConstantProQ, "txtPulseConstantProQ");
            this.txtPulseConstantProQ.Name = "txtPulseConstantProQ";
            this.txtPulseConstantProQ.Click += new System.EventHandler(this.txtPulseConstantProQ_Click);
            this.txtPulseConstantProQ.TextChanged += new System.EventHandler(this.txtPulseConstantProQ_TextChanged);
            this.txtPulseConstantProQ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPulseConstantProQ_KeyPress);
            // 
            // lblPulseLength
            // 
            componentResources.ApplyResources(this.lblPulseLength, "lblPulseLength");
            this.lblPulseLength.Name = "lblPulseLength";
            // 
            // lblInverted
            // 
            componentResources.ApplyResources(this.lblInverted, "lblInverted");
            this.lblInverted.Name = "lblInverted";
            // 
            // pnlIOFunction1
            // 
            this.pnlIOFunction1.Controls.Add(this.CmbxSbOptionName);
            this.pnlIOFunction1.Controls.Add(this.txtPulseLengthProQ);
            this.pnlIOFunction1.Controls.Add(this.lblSubFunctionName);
            this.pnlIOFunction1.Controls.Add(this.lbFuncName);
            this.pnlIOFunction1.Controls.Add(this.CmbxSbFnName);
            this.pnlIOFunction1.Controls.Add(this.lblMultiplier);
            this.pnlIOFunction1.Controls.Add(this.CmbxFuncName);
            componentResources.ApplyResources(this.pnlIOFunction1, "pnlIOFunction1");
            this.pnlIOFunction1.Name = "pnlIOFunction1";
            // 
            // CmbxSbOptionName
            // 
            this.CmbxSbOptionName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxSbOptionName.FormattingEnabled = true;
            componentResources.ApplyResources(this.CmbxSbOptionName, "CmbxSbOptionName");
            this.CmbxSbOptionName.Name = "CmbxSbOptionName";
            // 
            // txtPulseLengthProQ
            // 
            componentResources.ApplyResources(this.txtPulseLengthProQ, "txtPulseLengthProQ");
            this.txtPulseLengthProQ.Name = "txtPulseLengthProQ";
            this.txtPulseLengthProQ.Click += new System.EventHandler(this.txtPulseLengthProQ_Click);
            this.txtPulseLengthProQ.TextChanged += new System.EventHandler(this.txtPulseLengthProQ_TextChanged);
            this.txtPulseLengthProQ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPulseLengthProQ_KeyPress);
            this.txtPulseLengthProQ.Validating += new System.ComponentModel.CancelEventHandler(this.txtPulseLengthProQ_Validating);
            // 
            // lblSubFunctionName
            // 
            componentResources.ApplyResources(this.lblSubFunctionName, "lblSubFunctionName");
            this.lblSubFunctionName.Name = "lblSubFunctionName";
            // 
            // lbFuncName
            // 
            componentResources.ApplyResources(this.lbFuncName, "lbFuncName");
            this.lbFuncName.Name = "lbFuncName";
            // 
            // CmbxSbFnName
            // 
            this.CmbxSbFnName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxSbFnName.FormattingEnabled = true;
            componentResources.ApplyResources(this.CmbxSbFnName, "CmbxSbFnName");
            this.CmbxSbFnName.Name = "CmbxSbFnName";
            this.CmbxSbFnName.SelectedIndexChanged += new System.EventHandler(this.CmbxSbFnName_SelectedIndexChanged);
            this.CmbxSbFnName.SelectionChangeCommitted += new System.EventHandler(this.CmbxSbFnName_SelectionChangeCommitted);
            // 
            // lblMultiplier
            // 
            componentResources.ApplyResources(this.lblMultiplier, "lblMultiplier");
            this.lblMultiplier.Name = "lblMultiplier";
            // 
            // CmbxFuncName
            // 
            this.CmbxFuncName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxFuncName.FormattingEnabled = true;
            componentResources.ApplyResources(this.CmbxFuncName, "CmbxFuncName");
            this.CmbxFuncName.Name = "CmbxFuncName";
            this.CmbxFuncName.SelectedIndexChanged += new System.EventHandler(this.CmbxFuncName_SelectedIndexChanged);
            this.CmbxFuncName.SelectionChangeCommitted += new System.EventHandler(this.CmbxFuncName_SelectionChangeCommitted);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.LvSelIORecord);
            componentResources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // LvSelIORecord
            // 
            this.LvSelIORecord.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColPin,
            this.ColPinType,
            this.ColFuncName,
            this.ColSbFn});
            componentResources.ApplyResources(this.LvSelIORecord, "LvSelIORecord");
            this.LvSelIORecord.FullRowSelect = true;
            this.LvSelIORecord.GridLines = true;
            this.LvSelIORecord.LargeImageList = this.imageList1;
            this.LvSelIORecord.Name = "LvSelIORecord";
            this.LvSelIORecord.StateImageList = this.imageList1;
            this.LvSelIORecord.UseCompatibleStateImageBehavior = false;
            this.LvSelIORecord.View = System.Windows.Forms.View.Details;
            this.LvSelIORecord.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.LvSelIORecord_ItemSelectionChanged);
            this.LvSelIORecord.Click += new System.EventHandler(this.LvSelIORecord_Click);
            // 
            // ColPin
            // 
            componentResources.ApplyResources(this.ColPin, "ColPin");
            // 
            // ColPinType
            // 
            componentResources.ApplyResources(this.ColPinType, "ColPinType");
            // 
            // ColFuncName
            // 
            componentResources.ApplyResources(this.ColFuncName, "ColFuncName");
            // 
            // ColSbFn
            // 
            componentResources.ApplyResources(this.ColSbFn, "ColSbFn");
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            componentResources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // GbBtnUpdt
            // 
            this.GbBtnUpdt.Controls.Add(this.chkBxDisableIO);
            this.GbBtnUpdt.Controls.Add(this.lblIOInMeter);
            this.GbBtnUpdt.Controls.Add(this.lblIOTypeInMeter);
            this.GbBtnUpdt.Controls.Add(this.btnClear);
            this.GbBtnUpdt.Controls.Add(this.btnUpdate);
            componentResources.ApplyResources(this.GbBtnUpdt, "GbBtnUpdt");
            this.GbBtnUpdt.Name = "GbBtnUpdt";
            this.GbBtnUpdt.TabStop = false;
            // 
            // chkBxDisableIO
            // 
            componentResources.ApplyResources(this.chkBxDisableIO, "chkBxDisableIO");
            this.chkBxDisableIO.Name = "chkBxDisableIO";
            this.chkBxDisableIO.UseVisualStyleBackColor = true;
            this.chkBxDisableIO.CheckedChanged += new System.EventHandler(this.chkBxDisableIO_CheckedChanged);
            // 
            // lblIOInMeter
            // 
            componentResources.ApplyResources(this.lblIOInMeter, "lblIOInMeter");
            this.lblIOInMeter.Name = "lblIOInMeter";
            // 
            // lblIOTypeInMeter
            // 
            componentResources.ApplyResources(this.lblIOTypeInMeter, "lblIOTypeInMeter");
            this.lblIOTypeInMeter.Name = "lblIOTypeInMeter";
            // 
            // btnClear
            // 
            componentResources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnUpdate
            // 
            componentResources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // GbRegMask
            // 
            this.GbRegMask.Controls.Add(this.pnlLED);
            this.GbRegMask.Controls.Add(this.pnlHistoricalPeriod);
            this.GbRegMask.Controls.Add(this.pnlRegMask);
            this.GbRegMask.Controls.Add(this.pnlPulseInput);
            componentResources.ApplyResources(this.GbRegMask, "GbRegMask");
            this.GbRegMask.Name = "GbRegMask";
            this.GbRegMask.TabStop = false;
            // 
            // pnlLED
            // 
            this.pnlLED.Controls.Add(this.lblHelpEvents);
            componentResources.ApplyResources(this.pnlLED, "pnlLED");
            this.pnlLED.Name = "pnlLED";
            // 
            // lblHelpEvents
            // 
            componentResources.ApplyResources(this.lblHelpEvents, "lblHelpEvents");
            this.lblHelpEvents.ForeColor = System.Drawing.Color.Blue;
            this.lblHelpEvents.Name = "lblHelpEvents";
            // 
            // pnlHistoricalPeriod
            // 
            this.pnlHistoricalPeriod.Controls.Add(this.lblHistoricalPrdNote);
            this.pnlHistoricalPeriod.Controls.Add(this.cmbBxMaxDuration);
            this.pnlHistoricalPeriod.Controls.Add(this.lblMinDuration);
            this.pnlHistoricalPeriod.Controls.Add(this.cmbBxMinDuration);
            this.pnlHistoricalPeriod.Controls.Add(this.lblMaxDuraton);
            componentResources.ApplyResources(this.pnlHistoricalPeriod, "pnlHistoricalPeriod");
            this.pnlHistoricalPeriod.Name = "pnlHistoricalPeriod";
            // 
            // lblHistoricalPrdNote
            // 
            componentResources.ApplyResources(this.lblHistoricalPrdNote, "lblHistoricalPrdNote");
            this.lblHistoricalPrdNote.Name = "lblHistoricalPrdNote";
            // 
            // cmbBxMaxDuration
            // 
            this.cmbBxMaxDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxMaxDuration.FormattingEnabled = true;
            this.cmbBxMaxDuration.Items.AddRange(new object[] {
            componentResources.GetString("cmbBxMaxDuration.Items"),
            componentResources.GetString("cmbBxMaxDuration.Items1"),
            componentResources.GetString("cmbBxMaxDuration.Items2"),
            componentResources.GetString("cmbBxMaxDuration.Items3"),
            componentResources.GetString("cmbBxMaxDuration.Items4"),
            componentResources.GetString("cmbBxMaxDuration.Items5"),
            componentResources.GetString("cmbBxMaxDuration.Items6"),
            componentResources.GetString("cmbBxMaxDuration.Items7"),
            componentResources.GetString("cmbBxMaxDuration.Items8"),
            componentResources.GetString("cmbBxMaxDuration.Items9"),
            componentResources.GetString("cmbBxMaxDuration.Items10"),
            componentResources.GetString("cmbBxMaxDuration.Items11"),
            componentResources.GetString("cmbBxMaxDuration.Items12"),
            componentResources.GetString("cmbBxMaxDuration.Items13")});
            componentResources.ApplyResources(this.cmbBxMaxDuration, "cmbBxMaxDuration");
            this.cmbBxMaxDuration.Name = "cmbBxMaxDuration";
            // 
            // lblMinDuration
            // 
            componentResources.ApplyResources(this.lblMinDuration, "lblMinDuration");
            this.lblMinDuration.Name = "lblMinDuration";
            // 
            // cmbBxMinDuration
            // 
            this.cmbBxMinDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxMinDuration.FormattingEnabled = true;
            this.cmbBxMinDuration.Items.AddRange(new object[] {
            componentResources.GetString("cmbBxMinDuration.Items"),
            componentResources.GetString("cmbBxMinDuration.Items1"),
            componentResources.GetString("cmbBxMinDuration.Items2"),
            componentResources.GetString("cmbBxMinDuration.Items3"),
            componentResources.GetString("cmbBxMinDuration.Items4"),
            componentResources.GetString("cmbBxMinDuration.Items5"),
            componentResources.GetString("cmbBxMinDuration.Items6"),
            componentResources.GetString("cmbBxMinDuration.Items7"),
            componentResources.GetString("cmbBxMinDuration.Items8"),
            componentResources.GetString("cmbBxMinDuration.Items9"),
            componentResources.GetString("cmbBxMinDuration.Items10"),
            componentResources.GetString("cmbBxMinDuration.Items11"),
            componentResources.GetString("cmbBxMinDuration.Items12"),
            componentResources.GetString("cmbBxMinDuration.Items13")});
            componentResources.ApplyResources(this.cmbBxMinDuration, "cmbBxMinDuration");
            this.cmbBxMinDuration.Name = "cmbBxMinDuration";
            // 
            // lblMaxDuraton
            // 
            componentResources.ApplyResources(this.lblMaxDuraton, "lblMaxDuraton");
            this.lblMaxDuraton.Name = "lblMaxDuraton";
            // 
            // pnlRegMask
            // 
            this.pnlRegMask.Controls.Add(this.RegValues);
            componentResources.ApplyResources(this.pnlRegMask, "pnlRegMask");
            this.pnlRegMask.Name = "pnlRegMask";
            // 
            // RegValues
            // 
            componentResources.ApplyResources(this.RegValues, "RegValues");
            this.RegValues.FormattingEnabled = true;
            this.RegValues.Name = "RegValues";
            // 
            // pnlPulseInput
            // 
            this.pnlPulseInput.Controls.Add(this.lblPulseInputNote);
            this.pnlPulseInput.Controls.Add(this.txtBxPlsInputOffset);
            this.pnlPulseInput.Controls.Add(this.lblOffset);
            this.pnlPulseInput.Controls.Add(this.txtBxPlsInputWeight);
            this.pnlPulseInput.Controls.Add(this.lblWeight);
            this.pnlPulseInput.Controls.Add(this.nmUpDwnMultiplier);
            this.pnlPulseInput.Controls.Add(this.cmbBxPlsInputUnit);
            this.pnlPulseInput.Controls.Add(this.lblPlsInputMultiplier);
            this.pnlPulseInput.Controls.Add(this.lblUnit);
            componentResources.ApplyResources(this.pnlPulseInput, "pnlPulseInput");
            this.pnlPulseInput.Name = "pnlPulseInput";
            // 
            // lblPulseInputNote
            // 
            componentResources.ApplyResources(this.lblPulseInputNote, "lblPulseInputNote");
            this.lblPulseInputNote.Name = "lblPulseInputNote";
            // 
            // txtBxPlsInputOffset
            // 
            componentResources.ApplyResources(this.txtBxPlsInputOffset, "txtBxPlsInputOffset");
            this.txtBxPlsInputOffset.Name = "txtBxPlsInputOffset";
            this.txtBxPlsInputOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBxPlsInputOffset_KeyPress);
            // 
            // lblOffset
            // 
            componentResources.ApplyResources(this.lblOffset, "lblOffset");
            this.lblOffset.Name = "lblOffset";
            // 
            // txtBxPlsInputWeight
            // 
            componentResources.ApplyResources(this.txtBxPlsInputWeight, "txtBxPlsInputWeight");
            this.txtBxPlsInputWeight.Name = "txtBxPlsInputWeight";
            this.txtBxPlsInputWeight.TextChanged += new System.EventHandler(this.nmUpDwnMultiplier_ValueChanged);
            this.txtBxPlsInputWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBxPlsInputWeight_KeyPress);
            // 
            // lblWeight
            // 
            componentResources.ApplyResources(this.lblWeight, "lblWeight");
            this.lblWeight.Name = "lblWeight";
            // 
            // nmUpDwnMultiplier
            // 
            componentResources.ApplyResources(this.nmUpDwnMultiplier, "nmUpDwnMultiplier");
            this.nmUpDwnMultiplier.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.nmUpDwnMultiplier.Minimum = new decimal(new int[] {
            7,
            0,
            0,
            -2147483648});
            this.nmUpDwnMultiplier.Name = "nmUpDwnMultiplier";
            this.nmUpDwnMultiplier.ValueChanged += new System.EventHandler(this.nmUpDwnMultiplier_ValueChanged);
            // 
            // cmbBxPlsInputUnit
            // 
            this.cmbBxPlsInputUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxPlsInputUnit.FormattingEnabled = true;
            this.cmbBxPlsInputUnit.Items.AddRange(new object[] {
            componentResources.GetString("cmbBxPlsInputUnit.Items"),
            componentResources.GetString("cmbBxPlsInputUnit.Items1"),
            componentResources.GetString("cmbBxPlsInputUnit.Items2")});
            componentResources.ApplyResources(this.cmbBxPlsInputUnit, "cmbBxPlsInputUnit");
            this.cmbBxPlsInputUnit.Name = "cmbBxPlsInputUnit";
            this.cmbBxPlsInputUnit.SelectedIndexChanged += new System.EventHandler(this.nmUpDwnMultiplier_ValueChanged);
            // 
            // lblPlsInputMultiplier
            // 
            componentResources.ApplyResources(this.lblPlsInputMultiplier, "lblPlsInputMultiplier");
            this.lblPlsInputMultiplier.Name = "lblPlsInputMultiplier";
            // 
            // lblUnit
            // 
            componentResources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.lblNote);
            componentResources.ApplyResources(this.grpbxNote, "grpbxNote");
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.TabStop = false;
            // 
            // lblNote
            // 
            componentResources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // pnlIOFunctionDetail
            // 
            this.pnlIOFunctionDetail.Controls.Add(this.tableLayoutPanel1);
            componentResources.ApplyResources(this.pnlIOFunctionDetail, "pnlIOFunctionDetail");
            this.pnlIOFunctionDetail.Name = "pnlIOFunctionDetail";
            // 
            // tableLayoutPanel1
            // 
            componentResources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.GbRegMask, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpBxIOFunction, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // toolTipInputOutput
            // 
            this.toolTipInputOutput.IsBalloon = true;
            // 
            // paneltbIODetail
            // 
            this.paneltbIODetail.Controls.Add(this.grpbxNote);
            this.paneltbIODetail.Controls.Add(this.groupBox3);
            this.paneltbIODetail.Controls.Add(this.GbBtnUpdt);
            this.paneltbIODetail.Controls.Add(this.pnlIOFunctionDetail);
            this.paneltbIODetail.Controls.Add(this.Register);
            this.paneltbIODetail.Controls.Add(this.pnlStatusMsg);
            componentResources.ApplyResources(this.paneltbIODetail, "paneltbIODetail");
            this.paneltbIODetail.Name = "paneltbIODetail";
            // 
            // tableLayoutPanel2
            // 
            componentResources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.paneltbIODetail, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // InputOutputFrame
            // 
            componentResources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InputOutputFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(componentResources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.InputOutputFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.InputOutputFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.Register.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpbxConfType.ResumeLayout(false);
            this.grpbxConfType.PerformLayout();
            this.grpBxIOFunction.ResumeLayout(false);
            this.pnlIOFunction2.ResumeLayout(false);
            this.pnlIOFunction2.PerformLayout();
            this.pnlPulseLngth.ResumeLayout(false);
            this.pnlPulseLngthMS.ResumeLayout(false);
            this.pnlPulseLengthSec.ResumeLayout(false);
            this.pnlPulseLengthSec.PerformLayout();
            this.pnlIOFunction1.ResumeLayout(false);
            this.pnlIOFunction1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.GbBtnUpdt.ResumeLayout(false);
            this.GbBtnUpdt.PerformLayout();
            this.GbRegMask.ResumeLayout(false);
            this.pnlLED.ResumeLayout(false);
            this.pnlLED.PerformLayout();
            this.pnlHistoricalPeriod.ResumeLayout(false);
            this.pnlHistoricalPeriod.PerformLayout();
            this.pnlRegMask.ResumeLayout(false);
            this.pnlPulseInput.ResumeLayout(false);
            this.pnlPulseInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmUpDwnMultiplier)).EndInit();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.pnlIOFunctionDetail.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.paneltbIODetail.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Container for the non-control components created with it, such as the tool tip and the
        /// image list; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private System.Windows.Forms.GroupBox Register;
        private System.Windows.Forms.GroupBox grpBxIOFunction;
        private System.Windows.Forms.Label lbFuncName;
        private System.Windows.Forms.ComboBox CmbxFuncName;
        private System.Windows.Forms.Label lblSubFunctionName;
        private System.Windows.Forms.ComboBox CmbxSbFnName;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblMultiplier;
        /// <summary>
        /// Lists every IO record. The columns are pin, pin type, function and sub-function, plus
        /// pulse length and inverted for non-zero meter types.
        /// </summary>
        private System.Windows.Forms.ListView LvSelIORecord;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label lblOtptPinNo;
        /// <summary>
        /// Pin numbers as strings counted from 1, filled by FillPinNumberControl.
        /// </summary>
        private System.Windows.Forms.ComboBox CmbxPinNumber;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox GbBtnUpdt;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ColumnHeader ColPin;
        private System.Windows.Forms.ColumnHeader ColPinType;
        private System.Windows.Forms.ColumnHeader ColFuncName;
        private System.Windows.Forms.ColumnHeader ColSbFn;
        private System.Windows.Forms.GroupBox GbRegMask;
        private Evnevio.Components.Common.FadingLabel FdgLblErrMsg;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label lblNote;
        /// <summary>
        /// Bound to IOVariantType items; SelectionChangeCommitted stores the chosen code.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbxIOVariant;
        private System.Windows.Forms.Label lblVariantType;
        private System.Windows.Forms.GroupBox grpbxConfType;
        private System.Windows.Forms.RadioButton rdbtnOutput;
        private System.Windows.Forms.RadioButton rdbtnInput;
        /// <summary>
        /// Checked list of register names. The checked positions become the sub-function text.
        /// </summary>
        private System.Windows.Forms.CheckedListBox RegValues;
        private System.Windows.Forms.Label lblIOTypeInMeter;
        private System.Windows.Forms.Label lblIODescr;
        private System.Windows.Forms.Label lblIODescription;
        private System.Windows.Forms.Label lblIOInMeter;
        private System.Windows.Forms.Panel pnlIOFunctionDetail;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlRegMask;
        private System.Windows.Forms.ComboBox CmbxSbOptionName;
        private System.Windows.Forms.Panel pnlIOFunction1;
        private System.Windows.Forms.Panel pnlIOFunction2;
        /// <summary>
        /// Bound to Yes/No key-value pairs by FillInvertedPulseValue; otherwise it holds the
        /// designer items.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBxInverted;
        private System.Windows.Forms.Label lblPulseLength;
        private System.Windows.Forms.ComboBox cmbBxPulseLength;
        private System.Windows.Forms.Label lblInverted;
        private System.Windows.Forms.Panel pnlHistoricalPeriod;
        private System.Windows.Forms.ComboBox cmbBxMaxDuration;
        private System.Windows.Forms.Label lblMinDuration;
        private System.Windows.Forms.ComboBox cmbBxMinDuration;
        private System.Windows.Forms.Label lblMaxDuraton;
        private System.Windows.Forms.Label lblHistoricalPrdNote;
        private System.Windows.Forms.Panel pnlPulseInput;
        private System.Windows.Forms.ComboBox cmbBxPlsInputUnit;
        private System.Windows.Forms.Label lblPlsInputMultiplier;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.NumericUpDown nmUpDwnMultiplier;
        private System.Windows.Forms.TextBox txtBxPlsInputWeight;
        private System.Windows.Forms.Label lblWeight;
        private System.Windows.Forms.TextBox txtBxPlsInputOffset;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.Label lblPulseInputNote;
        private System.Windows.Forms.ComboBox cmbBxHzValue;
        private System.Windows.Forms.Panel pnlPulseLngth;
        private System.Windows.Forms.Panel pnlPulseLengthSec;
        /// <summary>
        /// Bound to the pulse length entries of the selected frequency, so its items are
        /// IOPulseLengthMaster objects.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBxPulseLengthMS;
        private System.Windows.Forms.Panel pnlPulseLngthMS;
        private System.Windows.Forms.ToolTip toolTipInputOutput;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdbFixedInput;
        private System.Windows.Forms.RadioButton rdbFixedOutput;
        private System.Windows.Forms.RadioButton rdbAlarmLED;
        private System.Windows.Forms.RadioButton rdbConfigurableIO;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Checked means IO is disabled: editing is locked and all IO records are blanked.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBxDisableIO;
        private System.Windows.Forms.Panel paneltbIODetail;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblHelpEvents;
        private System.Windows.Forms.Panel pnlLED;
        /// <summary>
        /// Pulse constant for meter type 4, in the unit selected in cmbxUnitProQ.
        /// </summary>
        private System.Windows.Forms.TextBox txtPulseConstantProQ;
        /// <summary>
        /// Pulse length in milliseconds for meter type 4, accepted from 20 to 1000 by
        /// EnergyPulseProQ.
        /// </summary>
        private System.Windows.Forms.TextBox txtPulseLengthProQ;
        private System.Windows.Forms.ComboBox cmbxUnitProQ;
        private System.Windows.Forms.Label lblUnitProQ;
    }
}
