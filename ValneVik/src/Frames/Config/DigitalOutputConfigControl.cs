/*
 * Edits one digital output's settings (function, energy type, unit, pulse constant, pulse length
 * and inversion) and converts between a DigitalOutputControlConfig and the values shown.
 * UpdateParameters loads a config into the widgets, GetParameters writes them back, and HasChanges
 * compares them after checking that both numeric edits are in range. The pulse constant is stored
 * as the shown value divided by _currentUnitMultiplier × 3600, and changing the unit rescales the
 * shown number so the stored value stays the same. Edit, checkbox and combo changes all end in
 * ChangeControlEvent, and the DoAddPrintParameters methods supply captions and values for
 * printing.
 */
namespace ValneVik.Frames.Config
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;

    using ValneVik.Components;
    using ValneVik.Properties;

    using Evnevio.EvviFen;
    using Evnevio.EvviFen.Configuration;
    using Evnevio.EvviFen.Communication;

    using Evnevio.Components.Common;

    public class DigitalOutputConfigControl : UserControl
    {
        public delegate void ChangeControlEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Event raised on functionCbo selectedIndex change and energyTypeCbo selectedIndex change 
        /// and unitCbo selectedIndex change or inverted checkBox change or checkedValue change
        /// or pulseConstanteEdit change or pulseLengthEdit change
        /// if it raised it lead to _Config deep change (only function and energytype and inverted 
        /// and pulseConstant and pulseLength are affected).
        /// In such cases the event could handle double changes: name defining and changes recording
        /// </summary>
        public event ChangeControlEventHandler ChangeControlEvent;
        /// <summary>
        /// Raises ChangeControlEvent with this control as sender and null event args, whatever
        /// sender and e are passed in, so handlers always receive null for e.
        /// </summary>
        protected void OnChangeControlEvent(object sender, EventArgs e)
        {
            if (ChangeControlEvent != null)
            {
                ChangeControlEvent(this, null);
            }
        }

        private bool _controlValidationOK = true;
        /// <summary>
        /// Config being edited. It is null until UpdateParameters runs, and the pulse-mode default
        /// search in functionCbo_SelectedIndexChanged is skipped while it is null.
        /// </summary>
        private DigitalOutputControlConfig _config;
        /// <summary>
        /// Taken from the config in UpdateParameters and read by DoAddPrintParametersValues, so
        /// UpdateParameters must run before values are printed.
        /// </summary>
        private DigitalHardware _hardware;
        /// <summary>
        /// Scale between stored and shown pulse constant: shown = stored × multiplier × 3600. The
        /// initial 1000 matches unit index 0, and unitCbo_SelectedIndexChanged keeps it in step
        /// with the unit combo (1000, 1,000,000 or 1,000,000,000, or 1 with no unit selected).
        /// </summary>
        private float _currentUnitMultiplier = 1000;

        private IContainer components;
        private GroupBox controlGB;
        private Label pulseLbl;
        private Label pulseConstantLbl;
        private Label energyTypeLbl;
        private Label functionLbl;
        private Label pulseConstantUnitLbl;
        internal ComboBox energyTypeCbo;
        internal ComboBox functionCbo;
        internal CheckBox invertedChk;
        private Label pulseLengthUnitLbl;
        private Label pulseLengthLbl;
        private UIntTextBox pulseLengthEdt;
        private FloatTextBox pulseConstantEdt;
        private ToolTip digitalOutputControlTtp;
        private stringList toolTipSL;
        private ComboBox unitCbo;
        private Label unitLbl;
        private ErrorProvider dOutputFrameEpr;
        private stringList errorProviderSL;

        public DigitalOutputConfigControl()
        {
            MainFrame.LogDebugString(
                MainFrame.FormatLogMessage(
                "Creating Digital output control.",
                new StackFrame(true)));

            InitializeComponent();

            // Moving from no selection to index 0 runs functionCbo_SelectedIndexChanged, which
            // sets the dependent widgets' state and raises ChangeControlEvent while _config is
            // still null.
            functionCbo.SelectedIndex = 0;
            energyTypeCbo.SelectedIndex = -1;
            unitCbo.SelectedIndex = 0;

            // Tooltips use the edits' bounds as they are at this point, which are the designer
            // values, because the bounds below are set afterwards. SetLanguage and
            // UpdateParameters rebuild the tooltips with the bounds set here.
            DoUpdateControl();

            // Replaces the designer's pulse constant range of 0 to 1E+13.
            // functionCbo_SelectedIndexChanged later moves MinValue between 0 and 0.01 depending
            // on the function.
            pulseConstantEdt.MinValue = 0.01f;
            pulseConstantEdt.MaxValue = 99999f;
            pulseLengthEdt.MinValue = 10;
            pulseLengthEdt.MaxValue = 1000;

            MainFrame.LogDebugString(
                MainFrame.FormatLogMessage(
                "Finished creating Digital output control.",
                new StackFrame(true)));
        }

        public void SetLanguage(CultureInfo cultureInfo)
        {
            SuspendLayout();
            Helpers.ApplyCulture(this, cultureInfo);
            // Tooltip texts are rebuilt after the culture is applied, because they are formatted
            // from toolTipSL templates and the edits' bounds.
            DoUpdateControl();
            ResumeLayout();
        }

        private void DoUpdateControl()
        {
            // toolTipSL items 0 and 1 are format templates that take each edit's minimum and
            // maximum. The float maximum goes through its text, so the double carries the printed
            // digits rather than the float's widened binary value.
            this.digitalOutputControlTtp.SetToolTip(
                this.pulseConstantEdt,
                string.Format(
                toolTipSL.Items[0],
                MainFrame.GetDisplayFormat(pulseConstantEdt.MinValue),
                MainFrame.GetDisplayFormat(double.Parse(pulseConstantEdt.MaxValue.ToString()))));

            digitalOutputControlTtp.SetToolTip(
                pulseLengthEdt,
                string.Format(
                    toolTipSL.Items[1],
                    MainFrame.GetDisplayFormat(pulseLengthEdt.MinValue),
                    MainFrame.GetDisplayFormat(pulseLengthEdt.MaxValue)));
        }

        [Localizable(true)]
        public string ComponentName
        {
            get 
            { 
                return controlGB.Text; 
            }

            set 
            { 
                controlGB.Text = value; 
            }
        }

        /// <summary>
        /// Event handler for functionCbo selectedIndex change, energyTypeCbo selectedIndex change 
        /// and unitCbo selectedIndex change and inverted checkBox change and checkedValue change
        /// and pulseConstanteEdit change and pulseLengthEdit change.
        /// In all those cases we recieve at the event only empty sender and EventArgs. Then Change
        /// notification can be raised only by changed value of another Edit-fields of this control.
        /// For this reasons change notification forwarded directly on each change event.
        /// </summary> 
        /// <param name="sender">Event sender - changed textBox</param>
        /// <param name="e">Event arguments</param>
        private void ChangeNotification(object sender, EventArgs e)
        {
            OnChangeControlEvent(sender, e);
        }

        /// <summary>
        /// Event handler for change in pulseConstantEdt and pulseLengthEdt fields.
        /// Validate sender textBox value with other textBox value for convert type compatibility
        /// and accordance to ranges.
        /// On failed validation - send message to display error. 
        /// On passed validation - invoke ChangeNotification event handler.
        /// </summary>
        /// <param name="sender">Event sender - changed textBox</param>
        /// <param name="e">Event arguments</param>
        private void ValidateSettings(object sender, EventArgs e)
        {
            // Reset on every call. Only a rejected pair below sets it false.
            this._controlValidationOK = true;

            // Cross-checking runs only for TextBox senders while the function combo is at index 1.
            // In every other case the method only forwards the change notification.
            if (sender is TextBox && functionCbo.SelectedIndex == 1)
            {
                TextBox senderName = sender as TextBox;

                // Both values are put in stored units before checking. For example, a constant of
                // 1000 shown at multiplier 1000 gives 1000 / 3,600,000 ≈ 0.000278, and the pulse
                // length is divided by 1000.
                float pulseConst = this.pulseConstantEdt.Value / (this._currentUnitMultiplier * 3600);

                float pulseLen = (float)(pulseLengthEdt.Value) / 1000.0f;

                // The pair is checked only when both values are at or above their edits' minima.
                // Lower values are left to the edits' own range checks and to HasChanges.
                if (pulseConst >= (pulseConstantEdt.MinValue / (this._currentUnitMultiplier * 3600)) && pulseLen >= (pulseLengthEdt.MinValue / 1000.0f))
                {
                    this._controlValidationOK = true;

                    string errorMsg = string.Empty;
                    bool parameterDisplayAsSecondary = ValneVik.Properties.Settings.Default.ParameterDisplayAsSecondary;
                    // Filled by the config's ValidateSettings through ref and shown as the limit
                    // in the error message.
                    float maxVal = float.MinValue;

                    // check and validate
                    switch (senderName.Name)
                    {
                        // A conflict found after a pulse constant change is shown on the pulse
                        // length edit, and the constant edit's marker is cleared if that edit is
                        // in range. An empty message clears the length edit's marker, and a
                        // constant of zero or below leaves both markers untouched.
                        case "pulseConstantEdt":

                            // check pulse constant parameter changed or not
                            if (!(pulseConst > 0))
                            {
                                break;
                            }

                            // check and validate
                            float tempLen1 = pulseLen;

                            // With no unit selected, SelectedItem is null, so no check is made and
                            // errorMsg stays empty, which clears the length edit's marker.
                            if (unitCbo.SelectedItem != null
                                && !this._config.ValidateSettings(
                                    ValidateBy.PulseConstant,
                                    ref tempLen1,
                                    ref pulseConst,
                                    ref _currentUnitMultiplier,
                                    ref parameterDisplayAsSecondary,
                                    ref maxVal,
                                    unitCbo.SelectedItem.ToString()))
                            {
                                errorMsg = string.Format(
                                    Resources.PulseConstantMessage,
                                    pulseConstantEdt.Value,
                                    maxVal);

                                this._controlValidationOK = false;
                            }

                            dOutputFrameEpr.SetError(this.pulseLengthEdt, errorMsg);

                            if (this.pulseConstantEdt.IsValid)
                            {
                                this.dOutputFrameEpr.SetError(this.pulseConstantEdt, "");
                            }
                            break;
                        // Mirrors the case above: the conflict is shown on the pulse constant
                        // edit, and the length edit's marker is cleared when that edit is in
                        // range.
                        case "pulseLengthEdt":

                            // check and validate
                            float tempMag1 = pulseConst;

                            if (!this._config.ValidateSettings(
                                    ValidateBy.PulseLength,
                                    ref pulseLen,
                                    ref tempMag1,
                                    ref _currentUnitMultiplier,
                                    ref parameterDisplayAsSecondary,
                                    ref maxVal,
                                    unitCbo.SelectedItem.ToString()))
                            {
                                errorMsg = string.Format(
                                    Resources.PulseLengthMessage,
                                    pulseLengthEdt.Value,
                                    maxVal);

                                this._controlValidationOK = false;
                            }

                            dOutputFrameEpr.SetError(this.pulseConstantEdt, errorMsg);
                            if (this.pulseLengthEdt.IsValid)
                            {
                                this.dOutputFrameEpr.SetError(this.pulseLengthEdt, "");
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // Raised whether or not the check passed, so listeners hear about every text change.
            this.ChangeNotification(sender, e);
        }

        internal bool HasChanges(DigitalOutputControlConfig config)
        {
            // An out-of-range edit sets its error marker and makes the result false, the same
            // result as having no changes.
            bool hasChanges = true;
            string errorMsg = string.Empty;

            if (!this.pulseConstantEdt.IsValid)
            {
                errorMsg = string.Format(
                    this.errorProviderSL.Items[0],
                    this.pulseConstantEdt.MinValue,
                    this.pulseConstantEdt.MaxValue);

                hasChanges = false;

                dOutputFrameEpr.SetError(this.pulseConstantEdt, errorMsg);
            }

            errorMsg = string.Empty;

            if (!this.pulseLengthEdt.IsValid)
            {
                errorMsg = string.Format(
                    this.errorProviderSL.Items[1],
                    this.pulseLengthEdt.MinValue,
                    this.pulseLengthEdt.MaxValue);

                hasChanges = false;

                this.dOutputFrameEpr.SetError(this.pulseLengthEdt, errorMsg);
            }

            if (!hasChanges)
            {
                return hasChanges;
            }

            // The function is always compared. The other fields count only in energy pulse mode,
            // so differences in them are ignored for other functions.
            hasChanges = !config.Function.Equals((DigitalOutputType)functionCbo.SelectedIndex);
            // Converted to stored units exactly as GetParameters does, so the comparison matches
            // the value that would be written.
            float pulseConst = this.pulseConstantEdt.Value / (this._currentUnitMultiplier * 3600);

            if (functionCbo.SelectedIndex == (int)DigitalOutputType.EnergyPulse)
            {
                // The combo index is the energy type's numeric value minus one, the same mapping
                // used by UpdateParameters and GetParameters.
                hasChanges =
                    hasChanges
                    || !config.PulseLength.Equals(pulseLengthEdt.Value)
                    || !config.EnergyType.Equals((DigitalOutputEnergyType)energyTypeCbo.SelectedIndex + 1)
                    || !config.Inverted.Equals(invertedChk.Checked)
                    || !config.PulseConstant.Equals(pulseConst);
            }
            return hasChanges;
        }

        internal void UpdateParameters(DigitalOutputControlConfig config)
        {
            this._config = config;
            this._hardware = this._config.GetHardware();

            SuspendLayout();
            DoUpdateControl();

            // The function is set first because its change handler overwrites energy type, unit
            // and pulse constant with defaults, and the lines after this replace those defaults
            // with the config's values. The handler fires only when the index actually changes.
            functionCbo.SelectedIndex = (int)config.Function;
            pulseLengthEdt.Text = config.PulseLength.ToString();
            // Energy type value 1 maps to index 0, and a value of 0 gives -1, which leaves nothing
            // selected.
            energyTypeCbo.SelectedIndex = (int)config.EnergyType - 1;
            invertedChk.Checked = config.Inverted;

            // powerControl.settings uses internal measure power unit [W],
            // digital output uses [kWh(or MWh)]
            float pulseConst = config.PulseConstant * this._currentUnitMultiplier * 3600;

            // decimal useful for cut extra zero 
            pulseConstantEdt.Text = decimal.Parse(pulseConst.ToString(), NumberStyles.Float).ToString();
            // The pulse constant above is converted with the multiplier in effect at that point.
            // For example, a stored 0.0025 at multiplier 1000 shows 0.0025 × 1000 × 3600 = 9000.
            // The decimal round trip turns a float printed as 1E+07 into 10000000.
            DoUpdateControl();
            ResumeLayout();
        }

        internal void GetParameters(DigitalOutputControlConfig config)
        {
            // Inverse of UpdateParameters: energy type index + 1 becomes the enum value, and the
            // shown constant is divided by multiplier × 3600, so 9000 at 1000 stores 0.0025. Every
            // field is written whatever the function is.
            config.Function = (DigitalOutputType)functionCbo.SelectedIndex;
            config.PulseLength = pulseLengthEdt.Value;
            config.EnergyType = (DigitalOutputEnergyType)energyTypeCbo.SelectedIndex + 1;
            config.Inverted = invertedChk.Checked;

            float pulseConst = pulseConstantEdt.Value / (this._currentUnitMultiplier * 3600);
            config.PulseConstant = pulseConst;
        }

        /// <summary>
        /// Event handler for functionCbo selectedIndex change. Selected mode of Digital Output passed.
        /// In function 0 - Off mode other sibling controls (pulseLen, pulseConst, energyType, invert, unit) disabled.
        /// In function 1 - pulse mode other sibling controls enabled and default value for pulseConst is set.
        /// Then Change notification forwarded because config changed.
        /// </summary> 
        /// <param name="sender">Event sender - functionCbo</param>
        /// <param name="e">Event parameter</param>
        private void functionCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            var controlsEnabled = true;
            functionCbo.SuspendLayout();

            switch (functionCbo.SelectedIndex)
            {
                case (int)DigitalOutputType.EnergyPulse:
                    // Pulse mode defaults to energy type index 1 and clears the unit so the search
                    // below starts from the first unit. Clearing the unit runs
                    // unitCbo_SelectedIndexChanged with multiplier 1, which rescales the shown
                    // value.
                    energyTypeCbo.SelectedIndex = 1;
                    unitCbo.SelectedIndex = -1;
                    pulseConstantEdt.MinValue = 0.01f;

                    float digitOutputMin = 1.0f;

                    if (_config != null)
                    {
                        // Steps through the units, each step updating _currentUnitMultiplier
                        // through the unit handler, and takes the power of ten at or below the
                        // largest allowed constant in shown units. It stops at the first unit
                        // where that reaches 1000, or at the last unit. For example, a maximum of
                        // 250 gives 100, so the next unit gives 250,000, then 100,000, and the
                        // search stops.
                        while ( (digitOutputMin < 1000) && (unitCbo.SelectedIndex < (unitCbo.Items.Count - 1)))
                        {
                            unitCbo.SelectedIndex++;
                            float pulseLen = (float)(pulseLengthEdt.Value) / 1000.0f;
                            float magnitude = 
                                (float)Math.Floor(Math.Log10(this._config.CalculateMaxPulseConstant(pulseLen) * this._currentUnitMultiplier * 3600));

                            digitOutputMin = (float)Math.Pow(10, magnitude);
                        }
                    }
                    // Without a config the default stays 1.
                    pulseConstantEdt.Value = digitOutputMin;

                    break;
                // Every other function clears the energy type, lowers the minimum to 0 and resets
                // the constant to 0 before the widgets are disabled.
                case (int)DigitalOutputType.Inactive:
                case (int)DigitalOutputType.RemoteControl:
                default:
                    energyTypeCbo.SelectedIndex = -1;
                    pulseConstantEdt.MinValue = 0;
                    pulseConstantEdt.Value = 0;
                    controlsEnabled = false;
                    break;
            }

            energyTypeLbl.Enabled = controlsEnabled;
            energyTypeCbo.Enabled = controlsEnabled;
            unitLbl.Enabled = controlsEnabled;
            unitCbo.Enabled = controlsEnabled;
            pulseConstantLbl.Enabled = controlsEnabled;
            pulseConstantEdt.Enabled = controlsEnabled;
            // These two labels are hidden rather than disabled.
            pulseLbl.Visible = controlsEnabled;
            pulseConstantUnitLbl.Visible = controlsEnabled;
            pulseLengthLbl.Enabled = controlsEnabled;
            pulseLengthUnitLbl.Enabled = controlsEnabled;
            pulseLengthEdt.Enabled = controlsEnabled;
            invertedChk.Enabled = controlsEnabled;

            functionCbo.ResumeLayout();

            // The unit label is rebuilt after the selections above so it matches the new function.
            this.BuildUnitLabel();
            this.ChangeNotification(this.functionCbo, null);
        }

        private void energyTypeCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BuildUnitLabel();
            this.ChangeNotification(sender as ComboBox, null);
        }

        private void unitCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // After the label is rebuilt, the shown constant is rescaled so that shown ÷
            // multiplier ÷ 3600 stays the same. For example, 500 at index 0 (1000) becomes 500 ×
            // 1,000,000 / 1000 = 500,000 at index 1.
            this.BuildUnitLabel();
            float value = pulseConstantEdt.Value;
            float mult = 1.0f;

            switch (unitCbo.SelectedIndex)
            {
                case 0:// Wh
                    mult = 1000;
                    break;
                case 1:// kWh
                    mult = 1000000;
                    break;
                case 2:// MWh
                    mult = 1000000000;
                    break;
                // No selection (-1) uses 1, the state functionCbo_SelectedIndexChanged sets before
                // its unit search.
                default:
                    mult = 1;
                    break;
            }


            if (mult != this._currentUnitMultiplier)
            {
                pulseConstantEdt.NoExponent = true;

                pulseConstantEdt.Value = (value * mult) / this._currentUnitMultiplier;

                // Updated only after rescaling, because the old multiplier is the divisor above.
                this._currentUnitMultiplier = mult;
            }

            ChangeNotification(sender as ComboBox, null);
        }

        private void BuildUnitLabel()
        {
            // The prefix comes from the unit index (k, M or G for 0 to 2) and the suffix from the
            // energy type group, so unit 1 with energy type 2 gives "Mvarh". A missing selection
            // adds nothing.
            var unitLabel = new StringBuilder();

            switch (unitCbo.SelectedIndex)
            {
                case 0: // Wh
                    unitLabel.Append("k");
                    break;
                case 1: // kWh
                    unitLabel.Append("M");
                    break;
                case 2: // MWh
                    unitLabel.Append("G");
                    break;
            }

            switch (energyTypeCbo.SelectedIndex)
            {
                case 0: // Active import
                case 1: // Active export
                    unitLabel.Append("Wh");
                    break;
                case 2: // Reactive import total 
                case 3: // Reactive export total
                case 4: // Reactive import Q1 4Q
                case 5: // Reactive import Q2 4Q
                case 6: // Reactive import Q3 4Q
                case 7: // Reactive import Q4 4Q
                case 8: // Reactive export Q1 4Q
                case 9: // Reactive export Q2 4Q
                    unitLabel.Append("varh");
                    break;
                case 10: // Apparent import
                case 11: // Apparent export
                    unitLabel.Append("VAh");
                    break;
            }

            // The label is shown only in energy pulse mode and emptied otherwise.
            switch (functionCbo.SelectedIndex)
            {
                case (int)DigitalOutputType.EnergyPulse: // Pulse
                    pulseConstantUnitLbl.Text = unitLabel.ToString();
                    break;
                case (int)DigitalOutputType.Inactive: // Off or State
                case (int)DigitalOutputType.RemoteControl:
                default:
                    unitLabel.Remove(0, unitLabel.Length);
                    pulseConstantUnitLbl.Text = unitLabel.ToString();
                    break;
            }
        }

        public void DoAddPrintParametersCaptions(List<string> digitalOutputCaptions)
        {
            // Adds six captions: the group title, then five labels with everything from their last
            // colon removed. Each label text must contain a colon, because LastIndexOf returns -1
            // otherwise and Substring throws.
            digitalOutputCaptions.Add(controlGB.Text);

            digitalOutputCaptions.Add(functionLbl.Text.Substring(0, functionLbl.Text.LastIndexOf(":")));
            digitalOutputCaptions.Add(energyTypeLbl.Text.Substring(0, energyTypeLbl.Text.LastIndexOf(":")));
            digitalOutputCaptions.Add(pulseConstantLbl.Text.Substring(0, pulseConstantLbl.Text.LastIndexOf(":")));
            digitalOutputCaptions.Add(pulseLengthLbl.Text.Substring(0, pulseLengthLbl.Text.LastIndexOf(":")));
            digitalOutputCaptions.Add(unitLbl.Text.Substring(0, unitLbl.Text.LastIndexOf(":")));
        }

        public void DoAddPrintParametersValues(List<String> digitalOutputValues)
        {
            // Always adds four values: the function (or the no-hardware text), then energy type,
            // constant and length, or three empty strings outside energy pulse mode. Reads
            // _hardware, so UpdateParameters must have run.
            if (_hardware.HardwareType != DigitalHardwareType.NoHardware)
            {
                digitalOutputValues.Add(functionCbo.SelectedItem.ToString());
            }
            else
            {
                digitalOutputValues.Add(Resources.NoHardware);
            }

            if (functionCbo.SelectedIndex == (int)DigitalOutputType.EnergyPulse)
            {
                digitalOutputValues.Add(energyTypeCbo.SelectedItem.ToString());
                // The constant text is followed by pulseLbl's text and the unit label built by
                // BuildUnitLabel.
                digitalOutputValues.Add(
                    new StringBuilder()
                        .Append(pulseConstantEdt.Text).Append(pulseLbl.Text).Append(pulseConstantUnitLbl.Text)
                        .ToString());
                digitalOutputValues.Add(pulseLengthEdt.Text + pulseLengthUnitLbl.Text);
            }
            else
            {
                digitalOutputValues.Add(string.Empty);
                digitalOutputValues.Add(string.Empty);
                digitalOutputValues.Add(string.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the components container also disposes the tooltip and error provider
            // created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: texts and combo items come from the control's resources. Both numeric
        /// edits' TextChanged go to ValidateSettings, the checkbox's Text and Checked changes go to
        /// ChangeNotification, and each combo goes to its own handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DigitalOutputConfigControl));
            this.controlGB = new GroupBox();
            this.unitCbo = new ComboBox();
            this.unitLbl = new Label();
            this.pulseConstantEdt = new FloatTextBox(this.components);
            this.pulseLengthEdt = new UIntTextBox(this.components);
            this.pulseLengthUnitLbl = new Label();
            this.pulseLengthLbl = new Label();
            this.pulseConstantUnitLbl = new Label();
            this.invertedChk = new CheckBox();
            this.pulseLbl = new Label();
            this.pulseConstantLbl = new Label();
            this.energyTypeLbl = new Label();
            this.functionLbl = new Label();
            this.energyTypeCbo = new ComboBox();
            this.functionCbo = new ComboBox();
            this.digitalOutputControlTtp = new ToolTip(this.components);
            this.dOutputFrameEpr = new ErrorProvider(this.components);
            this.toolTipSL = new stringList(this.components);
            this.errorProviderSL = new stringList(this.components);
            this.controlGB.SuspendLayout();
            ((ISupportInitialize)(this.dOutputFrameEpr)).BeginInit();
            this.SuspendLayout();
            // 
            // controlGB
            // 
            this.controlGB.Controls.Add(this.unitCbo);
            this.controlGB.Controls.Add(this.unitLbl);
            this.controlGB.Controls.Add(this.pulseConstantEdt);
            this.controlGB.Controls.Add(this.pulseLengthEdt);
            this.controlGB.Controls.Add(this.pulseLengthUnitLbl);
            this.controlGB.Controls.Add(this.pulseLengthLbl);
            this.controlGB.Controls.Add(this.pulseConstantUnitLbl);
            this.controlGB.Controls.Add(this.invertedChk);
            this.controlGB.Controls.Add(this.pulseLbl);
            this.controlGB.Controls.Add(this.pulseConstantLbl);
            this.controlGB.Controls.Add(this.energyTypeLbl);
            this.controlGB.Controls.Add(this.functionLbl);
            this.controlGB.Controls.Add(this.energyTypeCbo);
            this.controlGB.Controls.Add(this.functionCbo);
            resources.ApplyResources(this.controlGB, "controlGB");
            this.controlGB.Name = "controlGB";
            this.controlGB.TabStop = false;
            // 
            // unitCbo
            // 
            this.unitCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.unitCbo.FormattingEnabled = true;
            this.unitCbo.Items.AddRange(new object[] {
                resources.GetString("unitCbo.Items"),
                resources.GetString("unitCbo.Items1"),
                resources.GetString("unitCbo.Items2")});
            resources.ApplyResources(this.unitCbo, "unitCbo");
            this.unitCbo.Name = "unitCbo";
            this.unitCbo.SelectedIndexChanged += new EventHandler(this.unitCbo_SelectedIndexChanged);
            // 
            // unitLbl
            // 
            resources.ApplyResources(this.unitLbl, "unitLbl");
            this.unitLbl.Name = "unitLbl";
            // 
            // pulseConstantEdt
            // 
            this.pulseConstantEdt.AllowedSeparators = new char[] { ',', '.' };
            this.pulseConstantEdt.BackColor = SystemColors.Window;
            resources.ApplyResources(this.pulseConstantEdt, "pulseConstantEdt");
            this.pulseConstantEdt.MaxValue = 1E+13f;
            this.pulseConstantEdt.MinValue = 0f;
            this.pulseConstantEdt.Name = "pulseConstantEdt";
            this.pulseConstantEdt.Value = 0f;
            this.pulseConstantEdt.TextChanged += new EventHandler(this.ValidateSettings);
            // 
            // pulseLengthEdt
            // 
            this.pulseLengthEdt.BackColor = SystemColors.Window;
            this.pulseLengthEdt.IsRequired = true;
            resources.ApplyResources(this.pulseLengthEdt, "pulseLengthEdt");
            this.pulseLengthEdt.MaxValue = 1000u;
            this.pulseLengthEdt.MinValue = 10u;
            this.pulseLengthEdt.Name = "pulseLengthEdt";
            this.pulseLengthEdt.Value = 40u;
            this.pulseLengthEdt.TextChanged += new EventHandler(this.ValidateSettings);
            // 
            // pulseLengthUnitLbl
            // 
            resources.ApplyResources(this.pulseLengthUnitLbl, "pulseLengthUnitLbl");
            this.pulseLengthUnitLbl.Name = "pulseLengthUnitLbl";
            // 
            // pulseLengthLbl
            // 
            resources.ApplyResources(this.pulseLengthLbl, "pulseLengthLbl");
            this.pulseLengthLbl.Name = "pulseLengthLbl";
            // 
            // pulseConstantUnitLbl
            // 
            resources.ApplyResources(this.pulseConstantUnitLbl, "pulseConstantUnitLbl");
            this.pulseConstantUnitLbl.BackColor = Color.Transparent;
            this.pulseConstantUnitLbl.Name = "pulseConstantUnitLbl";
            // 
            // invertedChk
            // 
            resources.ApplyResources(this.invertedChk, "invertedChk");
            this.invertedChk.Name = "invertedChk";
            this.invertedChk.UseVisualStyleBackColor = true;
            this.invertedChk.TextChanged += new EventHandler(this.ChangeNotification);
            this.invertedChk.CheckedChanged += new EventHandler(this.ChangeNotification);
            // 
            // pulseLbl
            // 
            resources.ApplyResources(this.pulseLbl, "pulseLbl");
            this.pulseLbl.Name = "pulseLbl";
            // 
            // pulseConstantLbl
            // 
            resources.ApplyResources(this.pulseConstantLbl, "pulseConstantLbl");
            this.pulseConstantLbl.Name = "pulseConstantLbl";
            // 
            // energyTypeLbl
            // 
            resources.ApplyResources(this.energyTypeLbl, "energyTypeLbl");
            this.energyTypeLbl.Name = "energyTypeLbl";
            // 
            // functionLbl
            // 
            resources.ApplyResources(this.functionLbl, "functionLbl");
            this.functionLbl.Name = "functionLbl";
            // 
            // energyTypeCbo
            // 
            this.energyTypeCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.energyTypeCbo.FormattingEnabled = true;
            this.energyTypeCbo.Items.AddRange(new object[] {
                resources.GetString("energyTypeCbo.Items"),
                resources.GetString("energyTypeCbo.Items1"),
                resources.GetString("energyTypeCbo.Items2"),
                resources.GetString("energyTypeCbo.Items3"),
                resources.GetString("energyTypeCbo.Items4"),
                resources.GetString("energyTypeCbo.Items5"),
                resources.GetString("energyTypeCbo.Items6"),
                resources.GetString("energyTypeCbo.Items7"),
                resources.GetString("energyTypeCbo.Items8"),
                resources.GetString("energyTypeCbo.Items9"),
                resources.GetString("energyTypeCbo.Items10"),
                resources.GetString("energyTypeCbo.Items11")});
            resources.ApplyResources(this.energyTypeCbo, "energyTypeCbo");
            this.energyTypeCbo.Name = "energyTypeCbo";
            this.energyTypeCbo.SelectedIndexChanged += new EventHandler(this.energyTypeCbo_SelectedIndexChanged);
            // 
            // functionCbo
            // 
            this.functionCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.functionCbo.FormattingEnabled = true;
            this.functionCbo.Items.AddRange(new object[] {
                resources.GetString("functionCbo.Items"),
                resources.GetString("functionCbo.Items1"),
                resources.GetString("functionCbo.Items2")});
            resources.ApplyResources(this.functionCbo, "functionCbo");
            this.functionCbo.Name = "functionCbo";
            this.functionCbo.SelectedIndexChanged += new EventHandler(this.functionCbo_SelectedIndexChanged);
            // 
            // dOutputFrameEpr
            // 
            this.dOutputFrameEpr.ContainerControl = this;
            // 
            // toolTipSL
            // 
            resources.ApplyResources(this.toolTipSL, "toolTipSL");
            // 
            // errorProviderSL
            // 
            resources.ApplyResources(this.errorProviderSL, "errorProviderSL");
            // 
            // DigitalOutputConfigControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.controlGB);
            this.MinimumSize = new Size(580, 117);
            this.Name = "DigitalOutputConfigControl";
            this.controlGB.ResumeLayout(false);
            this.controlGB.PerformLayout();
            ((ISupportInitialize)(this.dOutputFrameEpr)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
