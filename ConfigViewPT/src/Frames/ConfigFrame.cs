/*
 * Edits the input and output configuration of one transducer. GetGeneralInfo decodes the item code
 * text into measurement type, output count, output type, accuracy, function and aux supply, and
 * UpdateUI and setPrimarySecondaryMinMaxValue turn these into visible panels, ranges and defaults.
 * UpdateParameters loads the stored configuration from TransducerObj into the controls and the
 * four output frames. After that, change handlers validate input through CheckChanged and push new
 * defaults to the output frames through DoUpdateFrame. applyBtn_Click copies the controls back
 * into TransducerObj and either writes it to the connected device or saves it, and
 * DoAddPrintParameters turns it into report parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfigViewPT.Properties;
using System.Drawing;
using System.Text;
using ConfigViewPT.Forms;
using ConfigViewPT.Enumerations;
using PTransducer;
using ConfigViewPT.Extensions;
using JalnoDor;
using Microsoft.Reporting.WinForms;
using System.Globalization;
using System.Resources;
using System.Diagnostics;

namespace ConfigViewPT.Frames
{
    /// <summary>
    /// Frame for the input and output configuration of a transducer
    /// </summary>
    public partial class ConfigFrame : BasePTConfigFrame
    {
        #region "Declaration"
        /// <summary>
        /// Cached copies of the four ratio textboxes, rounded to three decimals and set to 0.0 when
        /// NaN. UpdateAnalogueOutputsParameters and DoUpdateFrame refresh them before handing them
        /// to OutputFrame, and the diagram button reads them to build its ratios.
        /// </summary>
        double _primaryVoltage, _primaryCurrent, _secondaryCurrent, _secondaryVoltage;
        /// <summary>
        /// Validity of each output frame, indexed by output number 1 to 4, so index 0 is never
        /// read. It is static, so every ConfigFrame instance shares it, and UpdateParameters resets
        /// all entries to true.
        /// </summary>
        public static bool[] isAllOutputValid;
        /// <summary>
        /// Whether each output frame differs from the stored configuration, indexed 1 to 4 like
        /// isAllOutputValid. UpdateParameters resets it to all false, and only the connected branch
        /// of CheckChanged writes to it.
        /// </summary>
        public static bool[] isAnyOutputChanged;
        /// <summary>
        /// These six values come from the item code text through GetGeneralInfo, not from
        /// TransducerObj. Handlers call GetGeneralInfo again before they use them, so they follow
        /// whatever code is currently typed.
        /// </summary>
        Enum_MeasurementType _meastype;
        Enum_NoOfOutput _noOfOP;
        Enum_OutputType _opType;
        Enum_MeasurementAccuracy _accClass;
        Enum_FunctionType _function;
        Enum_AuxPowerSupply _auxSupply;
        /// <summary>
        /// Cleared at the start of UpdateParameters and set only at its successful end. The value
        /// and combo handlers test it so that writing stored values into the controls during
        /// loading does not call DoUpdateFrame, which would push default parameters into the output
        /// frames.
        /// </summary>
        public static bool isFrameLoadingFinished = false;
        /// <summary>
        /// Cleared around each FillCboOutputType call so that cboOutputType_SelectedIndexChanged
        /// returns at once while the combo is being bound and its first entry selected.
        /// </summary>
        static bool cboFillflag = false;
        /// <summary>
        /// Static, so it is shared by all instances; the constructor and each SetLanguage call
        /// replace it with a manager for this type.
        /// </summary>
        static ResourceManager resources;
        CultureInfo _cultureInfo;

        public static ToolTip ttp;

        /// <summary>
        /// Taken from the firmware configuration version when the transducer is connected and from
        /// the software configuration version otherwise.
        /// </summary>
        public static int productVersion;

        /// <summary>
        /// Raised after a failed write, a failed read while connected, or an exception during apply
        /// or print. Every raise checks for null first, so having no subscriber is allowed.
        /// </summary>
        public event DisconnectHandler onDisconnect;
        #endregion

        #region "Event for Registers configuration acquisition"

        /// <summary>
        /// Set when the background reading of the configuration starts.
        /// </summary>
        public static bool IsBackGroundWorkerStarts = false;
        /// <summary>
        /// Set when the frame is called from the master configuration.
        /// </summary>
        public static bool IsConfigMasterCall = false;//this IF condition is for blocking Transducer ItemCode from Batch Process Window.!!

        #endregion

        #region "Constructor"
        /// <summary>
        /// Separate from TransducerObj, which is stored in BaseObject. The constructor gives this
        /// field a new, unrelated instance.
        /// </summary>
        Transducer _transducer;

        /// <summary>
        /// Frame constructor
        /// </summary>
        /// <param name="transducer"> Transducer Object</param>
        public ConfigFrame(Transducer transducer)
        {
            // InitializeComponent must run before TransducerObj is set and before SetLanguage,
            // because SetLanguage runs UpdateParameters, which needs both the controls and the
            // transducer.
            _transducer = new Transducer();
            InitializeComponent();

            TransducerObj = transducer;
            resources = new ResourceManager(this.GetType());
            ttp = new ToolTip();
            // From here on, applyBtn_Click also runs whenever MainFrame raises ApplyConfiguration,
            // not only when the button is clicked.
            MainFrame.ApplyConfiguration += applyBtn_Click;
            noConnectionPnl.Visible = false;
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating config frame.", new StackFrame(true)));

            SetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// Passes the culture to the four output frames, reapplies the localised resources and the
        /// read button text, then reloads every value through UpdateParameters under a wait cursor.
        /// A language change therefore discards unsaved edits in favour of the values held in
        /// TransducerObj.
        /// </summary>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);

            _cultureInfo = cultureInfo;
            SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            outputFrame1.SetLanguage(cultureInfo);
            outputFrame2.SetLanguage(cultureInfo);
            outputFrame3.SetLanguage(cultureInfo);
            outputFrame4.SetLanguage(cultureInfo);
            Helpers.ApplyCulture(this, cultureInfo);
            resources = new ResourceManager(this.GetType());
            // For Read Button
            readBtn.Text = resources.GetString("readConfiguration");
            Helpers.SetProperty(outputFrame1, "ComponentName", resources, cultureInfo); ;
            Helpers.SetProperty(outputFrame2, "ComponentName", resources, cultureInfo); ;
            Helpers.SetProperty(outputFrame3, "ComponentName", resources, cultureInfo); ;
            Helpers.SetProperty(outputFrame4, "ComponentName", resources, cultureInfo); ;
            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            // The content panels stay hidden while UpdateParameters rewrites the controls and its
            // chain of change events runs. They are shown again only after it returns.
            bottomPanel.Visible = false;
            panel1.Visible = false;
            UpdateParameters();
            panel1.Visible = true;
            bottomPanel.Visible = true;
            Application.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
            this.ResumeLayout();
        }

        #endregion

        #region "Private Member"

        /// <summary>
        /// Update frame
        /// </summary>
        protected override void UpdateParameters()
        {
            // Loading order matters: the item code goes first, then limits and defaults, then the
            // combos, then the stored values, then the output frames. Any exception ends the
            // update silently in the empty catch and leaves isFrameLoadingFinished false, so later
            // value handlers stop calling DoUpdateFrame.
            try
            {
                // There are five entries so that an output number 1 to 4 can index the arrays
                // directly; slot 0 is unused.
                isAllOutputValid = new bool[] { true, true, true, true, true };
                isAnyOutputChanged = new bool[5];
                isFrameLoadingFinished = false;
                //Variable to decide when all the events should be fired or not !
                if (ItemCodeHandler.ValidateItemCode_New(TransducerObj.ItemCode))
                {
                    cboFillflag = false;
                    if (TransducerObj.IsConnected)
                    {
                        // The version is a string in the configuration and is converted here, so a
                        // non-numeric version throws and is swallowed by the catch below.
                        productVersion = Convert.ToInt32(TransducerObj.GeneralConfig.FwConfigurationVersion);

                    }
                    else
                    {
                        productVersion = Convert.ToInt32(TransducerObj.GeneralConfig.SwConfigurationVersion);
                    }
                    // The output type combo is bound only for three-phase transducers, which are
                    // also the only type that shows it. cboFillflag keeps its change handler quiet
                    // during binding.
                    if (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                    {
                        FillCboOutputType();
                    }
                    cboFillflag = true;
                    //Step 2 : Item Code
                    txtItemCode1.Text = TransducerObj.ItemCode.Substring(0, 6);
                    txtItemCode2.Text = TransducerObj.ItemCode.Substring(6, 3);

                    //Step 3: Transducer details and primary/secondary limits
                    lblTransducerDetail.Text = EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.MeasurmentType, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.AuxType, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.NrOfOutput, resources) + " (" + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.OutputType) + "),  " + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.MeasurementAccuracy, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.FunctionType, resources) + " " + Properties.Resources.Transducer;
                    // This sets both the limits and default voltage values. It must run before the
                    // stored values are loaded, because it overwrites the primary and secondary
                    // voltage textboxes.
                    setPrimarySecondaryMinMaxValue(TransducerObj.InputOutputConfig.MeasuringMethodWithWiring, TransducerObj.GeneralConfig.MeasurmentType, TransducerObj.GeneralConfig.AuxType, TransducerObj.GeneralConfig.FunctionType);

                    //Step 4: fill MeasurementMethod
                    FillCboMeasuringMethod(TransducerObj.GeneralConfig.MeasurmentType);
                    UpdateUI(TransducerObj.GeneralConfig.MeasurmentType, TransducerObj.GeneralConfig.AuxType, TransducerObj.GeneralConfig.NrOfOutput,
                       TransducerObj.GeneralConfig.FunctionType, TransducerObj.InputOutputConfig.MeasuringMethod);
                    // The selection is matched by comparing key/value pairs, so both the enum key
                    // and its localised description must equal a bound item for the stored method
                    // to be selected.
                    cboMeasurementMethod.SelectedItem = new KeyValuePair<int, string>((int)TransducerObj.InputOutputConfig.MeasuringMethod,
                       EnumCommonFunctions.GetEnumDescription(TransducerObj.InputOutputConfig.MeasuringMethod, resources));
                    //Step 5: Fill Wiring
                    cboWiring.SelectedItem = new KeyValuePair<int, string>((int)TransducerObj.InputOutputConfig.Wiring,
                      EnumCommonFunctions.GetEnumDescription(TransducerObj.InputOutputConfig.Wiring, resources));

                    cboOutputType.SelectedItem = new KeyValuePair<int, string>((int)TransducerObj.GeneralConfig.OutputType,
                       EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.OutputType));
                    // The textboxes are filled only after the combos, because selecting a wiring
                    // runs setPrimarySecondaryMinMaxValue, which would replace these values with
                    // defaults. Each double is narrowed to float for the control.
                    txtPrimaryVoltage.Value = (float)TransducerObj.InputOutputConfig.PrimaryVoltage.ToDoubleValue();
                    txtSecondaryVoltage.Value = (float)TransducerObj.InputOutputConfig.SecondaryVoltage.ToDoubleValue(); //conv
                    txtPrimaryCurrent.Value = (float)TransducerObj.InputOutputConfig.PrimaryCurrent.ToDoubleValue();
                    txtSecondaryCurrent.Value = (float)TransducerObj.InputOutputConfig.SecondaryCurrent.ToDoubleValue();

                    //Response Time
                    txtResponseTime.Value = (Decimal)TransducerObj.InputOutputConfig.ResponseTime;

                    // A frequency that is neither 50 nor 60 Hz leaves both radio buttons as they
                    // were.
                    if (TransducerObj.InputOutputConfig.OperationalFreq == Enum_OperatingFreq.Freq_50)
                    {
                        rd50Hz.Checked = true;
                    }
                    else if (TransducerObj.InputOutputConfig.OperationalFreq == Enum_OperatingFreq.Freq_60)
                    {
                        rd60Hz.Checked = true;
                    }

                    // The output frames are updated last so that the ratio fields they receive
                    // come from the textboxes just filled.
                    UpdateAnalogueOutputsParameters(TransducerObj.GeneralConfig.NrOfOutput);
                    UpdateToolTip();
                    isFrameLoadingFinished = true;
                }
                else
                {
                    // With an invalid stored item code, only the message is shown; the controls
                    // keep their previous content.
                    MessageBox.Show(resources.GetString("InvalidProductCode"));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Caches the four ratio values, publishes them to OutputFrame, then loads each output
        /// frame from the stored analogue output with the same index minus one.
        /// </summary>
        private void UpdateAnalogueOutputsParameters(Enum_NoOfOutput no_of_OP)
        {
            // For example, a primary current of 100.12345 is stored as 100.123, and a NaN value
            // becomes 0.0.
            _primaryCurrent = (!double.IsNaN(Convert.ToDouble(txtPrimaryCurrent.Value))) ? Math.Round(txtPrimaryCurrent.Value, 3) : 0.0; //conv
            _secondaryCurrent = (!double.IsNaN(Convert.ToDouble(txtSecondaryCurrent.Value))) ? Math.Round(txtSecondaryCurrent.Value, 3) : 0.0;//conv
            _primaryVoltage = (!double.IsNaN(Convert.ToDouble(txtPrimaryVoltage.Value))) ? Math.Round(txtPrimaryVoltage.Value, 3) : 0.0;//conv
            _secondaryVoltage = (!double.IsNaN(Convert.ToDouble(txtSecondaryVoltage.Value))) ? Math.Round(txtSecondaryVoltage.Value, 3) : 0.0;
            // The ratios must reach OutputFrame before the frames are updated below.
            Set_CT_VT_Ratio(no_of_OP);

            this.outputFrame1.UpdateParameters(Enum_OutputFrame.outputFrame1.ToString(), TransducerObj.InputOutputConfig.AnalogueOutput[0], TransducerObj.GeneralConfig,
                    TransducerObj.InputOutputConfig.OperationalFreq, TransducerObj.InputOutputConfig.MeasuringMethodWithWiring);
            this.outputFrame2.UpdateParameters(Enum_OutputFrame.outputFrame2.ToString(), TransducerObj.InputOutputConfig.AnalogueOutput[1], TransducerObj.GeneralConfig,
                    TransducerObj.InputOutputConfig.OperationalFreq, TransducerObj.InputOutputConfig.MeasuringMethodWithWiring);
            // With two outputs, frames 3 and 4 are not updated and keep whatever they last held;
            // UpdateUI hides their panel.
            if (no_of_OP == Enum_NoOfOutput.Four)
            {
                this.outputFrame3.UpdateParameters(Enum_OutputFrame.outputFrame3.ToString(), TransducerObj.InputOutputConfig.AnalogueOutput[2], TransducerObj.GeneralConfig,
                        TransducerObj.InputOutputConfig.OperationalFreq, TransducerObj.InputOutputConfig.MeasuringMethodWithWiring);
                this.outputFrame4.UpdateParameters(Enum_OutputFrame.outputFrame4.ToString(), TransducerObj.InputOutputConfig.AnalogueOutput[3], TransducerObj.GeneralConfig,
                        TransducerObj.InputOutputConfig.OperationalFreq, TransducerObj.InputOutputConfig.MeasuringMethodWithWiring);
            }
        }

        /// <summary>
        /// Sets visibility, enabled state, labels and the response time range from the given enums.
        /// It loads no stored values except for resetting the response time, which callers must
        /// restore afterwards if needed.
        /// </summary>
        private void UpdateUI(Enum_MeasurementType measType, Enum_AuxPowerSupply auxSupply, Enum_NoOfOutput no_of_OP, Enum_FunctionType function, Enum_MeasuringMethod measuringMethod, Enum_Measurand measurand = Enum_Measurand.None)
        {
            ResourceManager rm = new ResourceManager(typeof(ConfigFrame));

            pnlOutput.Enabled = true;
            pnlInput.Enabled = true;
            lblInvalidItemcode.Visible = false;
            // The resistance notice is shown only for resistance transducers.
            lblResistanceMsg.Visible = (measType == Enum_MeasurementType.ResistanceT);
            //Disable ItemCode Textbox if (TransducerConnected)
            if (IsConfigMasterCall == true)
            {
                txtItemCode1.Enabled = false;
                txtItemCode2.Enabled = false;
            }
            else
            {
                txtItemCode1.Enabled = (TransducerObj.IsConnected) ? false : true;
                txtItemCode2.Enabled = (TransducerObj.IsConnected) ? false : true;
            }
            //Show Output Type Combobox only for voltage transducers
            pnlOutputType.Visible = (measType == Enum_MeasurementType.ThreePhase) ? true : false;

            // Set the 3rd and 4th output group visible for 4 outputs
            pnl_3_4_OP.Visible = (no_of_OP == Enum_NoOfOutput.Four) ? true : false;

            //Measuring Method cntrl display
            pnlMeasuringMethod.Visible = (measType == Enum_MeasurementType.SinglePhase) ? false : true;

            //Input Config 
            pnlInput.Visible = (function == Enum_FunctionType.DCCurrent) ? false : true;
            // For resistance transducers the wiring combo lists sensor types, so its label changes
            // to the RTD text.
            lblWiring.Text = (measType == Enum_MeasurementType.ResistanceT) ? rm.GetString("RTD") : rm.GetString("Wiring");
            // Current shows only the current inputs, Voltage only the voltage inputs, and Frequency
            // no ratio inputs at all. Any other function shows both.
            if (function == Enum_FunctionType.Current)
            {
                pnlPrimarySecondaryValues.Visible = true;
                pnlSepration.Visible = true;
                pnlVoltage.Visible = false;
                pnlCurrent.Visible = true;
            }
            else
            {
                if (function == Enum_FunctionType.Voltage)
                {
                    pnlPrimarySecondaryValues.Visible = true;
                    pnlSepration.Visible = true;
                    pnlCurrent.Visible = false;
                    pnlVoltage.Visible = true;
                }
                else
                {
                    if (function == Enum_FunctionType.Frequency) //No Input Configuration
                    {
                        pnlPrimarySecondaryValues.Visible = false;
                        pnlSepration.Visible = false;
                    }
                    else
                    {
                        pnlPrimarySecondaryValues.Visible = true;
                        pnlSepration.Visible = true;
                        pnlCurrent.Visible = true;
                        pnlVoltage.Visible = true;
                    }
                }
            }

            // Resistance transducers use 200 to 10000 in steps of 200 with the millisecond label;
            // every other type uses 5 to 50 in steps of 5.
            if (measType == Enum_MeasurementType.ResistanceT)
            {
                lblResponseTime.Text = rm.GetString("lblResponseTimeInmsec");
                txtResponseTime.Minimum = 200;
                txtResponseTime.Maximum = 10000;
                txtResponseTime.Increment = 200;
                // NumericUpDown clamps Value when Minimum or Maximum changes. In the resistance
                // branch, a value above 50 is set to 200. In the other branch, after Maximum has
                // clamped the value to 50 or less, the test below 200 always holds, so the value
                // becomes 5.
                if (txtResponseTime.Value > 50)
                {
                    txtResponseTime.Value = 200;
                }
            }
            else
            {
                lblResponseTime.Text = rm.GetString("lblResponseTime.Text");
                txtResponseTime.Minimum = 5;
                txtResponseTime.Maximum = 50;
                txtResponseTime.Increment = 5;
                if (txtResponseTime.Value < 200)
                {
                    txtResponseTime.Value = 5;
                }
            }

            //Display information image unless self powered
            infoImg.Visible = auxSupply == Enum_AuxPowerSupply.Self ? false : true;
            //Display button for connection Diagram
            btnDisplayConfDiagram.Visible = ((measType == Enum_MeasurementType.ThreePhase) || (measType == Enum_MeasurementType.ResistanceT)) ? true : false;

            //Show Operation Frequency
            pnlFreq.Visible = ((function == Enum_FunctionType.Frequency) || (function == Enum_FunctionType.DCCurrent)) ? false : true;

            //Label Name for voltage Input depending upon Measuring Method
            lblVoltage.Text = ((measuringMethod == Enum_MeasuringMethod.SinglePhase) || (measType == Enum_MeasurementType.SinglePhase)) ? rm.GetString("VoltageSinglePhase") : rm.GetString("lblVoltage.Text");

            // Reading back is possible only from a connected device, and the apply button writes
            // to a connected device or saves the configuration when offline.
            readBtn.Visible = (!TransducerObj.IsConnected) ? false : true;
            applyBtn.Text = (TransducerObj.IsConnected) ? rm.GetString("Apply") : rm.GetString("SaveConf");
        }

        /// <summary>
        /// Builds range tooltips from each textbox's current MinValue and MaxValue, so it must run
        /// after the limits change; setPrimarySecondaryMinMaxValue calls it for that.
        /// </summary>
        private void UpdateToolTip()
        {
            ResourceManager rm = new ResourceManager(this.GetType());

            ttp.SetToolTip(txtPrimaryVoltage, string.Format(rm.GetString("toolTipSL.Items[0]"),
                MainFrame.GetDisplayFormat(Convert.ToDouble(txtPrimaryVoltage.MinValue, CultureInfo.InvariantCulture)), MainFrame.GetDisplayFormat(Convert.ToDouble(txtPrimaryVoltage.MaxValue, CultureInfo.InvariantCulture))));
            ttp.SetToolTip(txtSecondaryVoltage, string.Format(rm.GetString("toolTipSL.Items[1]"),
                (MainFrame.GetDisplayFormat(txtSecondaryVoltage.MinValue)), (MainFrame.GetDisplayFormat(txtSecondaryVoltage.MaxValue))));
            ttp.SetToolTip(txtPrimaryCurrent, string.Format(rm.GetString("toolTipSL.Items[2]"),
                (MainFrame.GetDisplayFormat(txtPrimaryCurrent.MinValue)), (MainFrame.GetDisplayFormat(txtPrimaryCurrent.MaxValue))));
            ttp.SetToolTip(txtSecondaryCurrent, string.Format(rm.GetString("toolTipSL.Items[3]"),
                (MainFrame.GetDisplayFormat(txtSecondaryCurrent.MinValue)), (MainFrame.GetDisplayFormat(txtSecondaryCurrent.MaxValue))));

            // This tooltip text takes no format arguments, so the empty array leaves the resource
            // string unchanged apart from brace escapes.
            ttp.SetToolTip(infoImg, string.Format(rm.GetString("toolTipSL.Items[6]"),
                new object[] { }));
        }

        /// <summary>
        /// Does the update frame.
        /// </summary>
        private void DoUpdateFrame(Enum_MeasurementType measType, Enum_NoOfOutput no_of_OP, Enum_OutputType op_Type,
            Enum_MeasurementAccuracy acc_Class, Enum_FunctionType function, Enum_AuxPowerSupply auxSupply, Enum_UpdateFrame updateFrameFlag)
        {
            // Refreshes the cached ratios, derives the measurand and line parameter for each
            // output from the function, and asks each visible output frame to apply its defaults
            // for the kind of change given by updateFrameFlag. Any exception is swallowed.
            try
            {
                // There is one slot per output frame; SetMeasurandNLineParameter fills them and
                // frame n reads slot n-1.
                Enum_Measurand[] request = new Enum_Measurand[4];
                Enum_LineParameter[] lineParam = new Enum_LineParameter[4];

                // Math.Round keeps NaN as NaN, so the test still catches an empty or unparsable
                // value and stores 0.0.
                _primaryCurrent = (!double.IsNaN(Math.Round(txtPrimaryCurrent.Value, 3))) ? Math.Round(txtPrimaryCurrent.Value, 3) : 0.0; //conv
                _secondaryCurrent = (!double.IsNaN(Math.Round(txtSecondaryCurrent.Value, 3))) ? Math.Round(txtSecondaryCurrent.Value, 3) : 0.0;//conv
                _primaryVoltage = (!double.IsNaN(Math.Round(txtPrimaryVoltage.Value, 3))) ? Math.Round(txtPrimaryVoltage.Value, 3) : 0.0;//conv
                _secondaryVoltage = (!double.IsNaN(Math.Round(txtSecondaryVoltage.Value, 3))) ? Math.Round(txtSecondaryVoltage.Value, 3) : 0.0;

                // Any state other than 50 Hz checked counts as 60 Hz.
                Enum_OperatingFreq operatingFreq = rd50Hz.Checked ? Enum_OperatingFreq.Freq_50 : Enum_OperatingFreq.Freq_60;

                Set_CT_VT_Ratio(no_of_OP);

                Transducer.SetMeasurandNLineParameter(function, request, lineParam);
                outputFrame1.SetDefaultParameter(Enum_OutputFrame.outputFrame1.ToString(),
                 request[0], lineParam[0], operatingFreq, measType, no_of_OP, op_Type, acc_Class, function, auxSupply, updateFrameFlag);

                outputFrame2.SetDefaultParameter(Enum_OutputFrame.outputFrame2.ToString(),
                request[1], lineParam[1], operatingFreq, measType, no_of_OP, op_Type, acc_Class, function, auxSupply, updateFrameFlag);
                // Only frames 3 and 4 depend on the output count; frames 1 and 2 are always given
                // defaults.
                if (no_of_OP == Enum_NoOfOutput.Four)
                {
                    outputFrame3.SetDefaultParameter(Enum_OutputFrame.outputFrame3.ToString(),
                request[2], lineParam[2], operatingFreq, measType, no_of_OP, op_Type, acc_Class, function, auxSupply, updateFrameFlag);
                    outputFrame4.SetDefaultParameter(Enum_OutputFrame.outputFrame4.ToString(),
                request[3], lineParam[3], operatingFreq, measType, no_of_OP, op_Type, acc_Class, function, auxSupply, updateFrameFlag);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Copies the four cached ratio values into static OutputFrame fields, which every
        /// OutputFrame instance shares.
        /// </summary>
        private void Set_CT_VT_Ratio(Enum_NoOfOutput nr_of_OP)
        {
            OutputFrame.primaryCurrent = _primaryCurrent;
            OutputFrame.secondaryCurrent = _secondaryCurrent;
            OutputFrame.primaryVoltage = _primaryVoltage;
            OutputFrame.secondaryVoltage = _secondaryVoltage;
        }
        #endregion

        #region "Event Handlers"
        /// <summary>
        /// Runs on every visibility change but acts only when the frame becomes visible. If
        /// connected, it starts a read unless the worker is busy; if offline, it reloads from
        /// TransducerObj; if MainFrame has just read an XML file, it reloads from that instead.
        /// </summary>
        private void ConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // This static setting turns off the cross-thread access check for every control in the
            // process, not just this frame.
            Control.CheckForIllegalCrossThreadCalls = false;

            this.IsPTConnected = TransducerObj.IsConnected;
            try
            {
                //Update the values only when frame is visible at time of first Load!!
                if (Visible)
                {
                    // With no XML pending, a busy background worker makes this visibility change
                    // do nothing.
                    if (!MainFrame.IsXmlRead)
                    {
                        if (backgroundWorker.IsBusy == false)
                        {
                            if (TransducerObj.IsConnected)
                            {
                                //To carry out reading of configuration in a background thread
                                Application.UseWaitCursor = true;
                                Cursor.Current = Cursors.WaitCursor;
                                // The flag is set before Read so that code reacting to the read
                                // can tell it was started from here.
                                IsBackGroundWorkerStarts = true;
                                Read();
                                //***IMP : Change The Context Id for this Form Depending Upon Transducer Measurement Type
                                if (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
                                {
                                    BaseListboxFrame.HelpContextID = 27.ToString();
                                }
                                else if (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                                {
                                    BaseListboxFrame.HelpContextID = 35.ToString();
                                }
                                else
                                {
                                    BaseListboxFrame.HelpContextID = 56.ToString();
                                }
                            }
                            else
                            {
                                UpdateParameters();
                                BaseListboxFrame.HelpContextID = 6.ToString();
                            }
                        }
                    }

                    else
                    {


                        // After an XML load the controls show the file's values. When connected,
                        // the pending flag is cleared and the frame is marked dirty because the
                        // device does not yet hold those values.
                        UpdateParameters();
                        if (TransducerObj.IsConnected)
                        {
                            MainFrame.IsXmlRead = false;
                            IsDirty = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Errors are only logged; the frame stays in whatever state the failed step left
                // it.
                FileLogger.WriteLog("ConfigFrame_VisibleChanged :" + Ex.Message);
            }
        }

        /// <summary>
        /// Copies every input control and output frame into TransducerObj before the try block. A
        /// connected transducer is validated and written; an offline one is saved through the save
        /// event when valid.
        /// </summary>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // The two boxes are concatenated back into the nine-character code that
            // UpdateParameters split.
            TransducerObj.ItemCode = txtItemCode1.Text + txtItemCode2.Text;
            // Values are rounded to three decimals, the same precision used by HasChanges and
            // GetParameters, so an unedited value compares equal.
            TransducerObj.InputOutputConfig.PrimaryCurrent = Math.Round(txtPrimaryCurrent.Value, 3); //conv
            TransducerObj.InputOutputConfig.SecondaryCurrent = Math.Round(txtSecondaryCurrent.Value, 3); //conv
            TransducerObj.InputOutputConfig.PrimaryVoltage = Math.Round(txtPrimaryVoltage.Value, 3); //conv
            TransducerObj.InputOutputConfig.SecondaryVoltage = Math.Round(txtSecondaryVoltage.Value, 3); //conv

            TransducerObj.InputOutputConfig.MeasuringMethod = (Enum_MeasuringMethod)(((KeyValuePair<int, string>)(cboMeasurementMethod.SelectedItem)).Key);
            TransducerObj.InputOutputConfig.Wiring = (Enum_Wiring)(((KeyValuePair<int, string>)(cboWiring.SelectedItem)).Key);
            // The combined method-and-wiring value must be computed after both parts above are
            // stored.
            TransducerObj.InputOutputConfig.MeasuringMethodWithWiring = Transducer.GetMeasuringMethodWithWiring(TransducerObj.InputOutputConfig.MeasuringMethod, TransducerObj.InputOutputConfig.Wiring);

            TransducerObj.InputOutputConfig.ResponseTime = Convert.ToInt32(txtResponseTime.Value);

            TransducerObj.InputOutputConfig.OperationalFreq = rd50Hz.Checked ? Enum_OperatingFreq.Freq_50 : Enum_OperatingFreq.Freq_60;

            // Only three-phase transducers show the output type combo, so other types keep their
            // stored output type.
            if (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
            {
                TransducerObj.GeneralConfig.OutputType = (Enum_OutputType)(((KeyValuePair<int, string>)(cboOutputType.SelectedItem)).Key);
            }

            // Frames 1 and 2 always write back; frames 3 and 4 do so only for four-output
            // transducers.
            outputFrame1.SetIOConfigObject(TransducerObj.InputOutputConfig.AnalogueOutput[0]);
            outputFrame2.SetIOConfigObject(TransducerObj.InputOutputConfig.AnalogueOutput[1]);
            if (TransducerObj.GeneralConfig.NrOfOutput == Enum_NoOfOutput.Four)
            {
                outputFrame3.SetIOConfigObject(TransducerObj.InputOutputConfig.AnalogueOutput[2]);
                outputFrame4.SetIOConfigObject(TransducerObj.InputOutputConfig.AnalogueOutput[3]);
            }

            try
            {

                if (TransducerObj.IsConnected)
                {
                    if (TransducerObj.IsValidConfiguration())
                    {
                        if (TransducerObj.WriteConfiguration())
                        {
                            if (!MainFrame.IsSaveConfig)
                            {
                                // Devices whose firmware configuration version is below 2 also get
                                // the power-cycle notice after a successful write.
                                if (Convert.ToInt32(TransducerObj.GeneralConfig.FwConfigurationVersion) < 2)
                                {
                                    MessageBox.Show(resources.GetString("ConfigurationSaved") + Environment.NewLine + Properties.Resources.Message_RequirePowerCycle);
                                }
                                else
                                {
                                    MessageBox.Show(resources.GetString("ConfigurationSaved"));
                                }
                            }
                            else //Clicked on fileMenu->CommonTsmi_saveTransducerConfig
                            {
                                // SaveTransducerConfig is a static event that starts with an empty
                                // delegate, so raising it does not fail when nothing has
                                // subscribed.
                                SaveTransducerConfig(MainFrame._saveTransducerConfigTsmi, new EventArgs());
                            }
                        }
                        else
                        {
                            // A failed write is treated as lost communication and reported through
                            // onDisconnect.
                            Transducer.Error = Enum_ErrorCode.CommunicationFailure;
                            if (onDisconnect != null) { onDisconnect(); }
                        }
                        // The frame is marked clean after a write attempt whether or not it
                        // succeeded; a failed validation leaves IsDirty as it was.
                        IsDirty = false;
                    }
                    else
                    {
                        Transducer.Error = Enum_ErrorCode.UnCompatibleConfiguredData;
                        CommonUIFunctions.ShowErrorMessage(CultureInfo.CurrentCulture,TransducerObj);
                    }
                }
                else
                {
                    // Offline, the configuration is saved only when valid, but the frame stays
                    // dirty in either case.
                    if (TransducerObj.IsValidConfiguration()) SaveTransducerConfig(MainFrame._saveTransducerConfigTsmi, new EventArgs());
                    IsDirty = true;
                }
                if (readBtn.Visible == true)
                {
                    readBtn.Enabled = true;
                }
            }
            catch (Exception)
            {
                // Any exception in the write path is treated as a communication failure.
                Transducer.Error = Enum_ErrorCode.CommunicationFailure;
                if (onDisconnect != null) { onDisconnect(); }
               
            }
        }

        /// <summary>
        /// check for change
        /// </summary>
        protected override void CheckChanged(Object sender, EventArgs e)
        {

            // Reacts to any input change, including events raised by the output frames. Connected:
            // IsDirty needs valid inputs and at least one difference from the device
            // configuration, and saving needs validity only. Offline: apply and save are enabled
            // whenever everything is valid.
            bool isInputOutputChanged = true, isRestartRequired = false;
            bool isIOValid = true, isAllOutputValidForPt = true;
            bool isAnyOutputChangedForPT = false;
            // isInputOutputChanged holds the sending output frame's validation result and stays
            // true when the sender is not an output frame.
            if (TransducerObj.IsConnected)
            {
                isIOValid = IsValidInputConrols();
                // This is true when an input value, method, wiring, frequency or response time
                // differs from the stored configuration.
                isRestartRequired = HasChanges(TransducerObj.InputOutputConfig);

                //Output type adjustment of a voltage transducer requires a restart
                if (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                {
                    // On three-phase transducers, a different output type selection also counts as
                    // a change.
                    Enum_OutputType cbooption = (Enum_OutputType)(((KeyValuePair<int, string>)(cboOutputType.SelectedItem)).Key);
                    isRestartRequired = isRestartRequired || !(TransducerObj.GeneralConfig.OutputType.Equals(cbooption));
                }

                OutputFrame oFrame = sender as OutputFrame;
                if (oFrame != null)
                {
                    // The output number is the last character of the frame name. For example,
                    // "outputFrame3" gives 3, which updates slot 3 of the flag arrays and compares
                    // against AnalogueOutput[2]. int.Parse throws if the name does not end in a
                    // digit.
                    int outputNo = int.Parse(oFrame.Name.Substring(oFrame.Name.Length - 1, 1));
                    isInputOutputChanged = oFrame.ValidateInputControls();

                    isAnyOutputChangedForPT |= oFrame.HasChanges(TransducerObj.InputOutputConfig.AnalogueOutput[outputNo - 1]);
                    isAllOutputValid[outputNo] = isInputOutputChanged;
                    isAnyOutputChanged[outputNo] = isAnyOutputChangedForPT;
                }

                // All four slots are combined even for two-output transducers. Slots whose frames
                // never raised an event keep their reset values of true and false, so they do not
                // block the result.
                for (int outputNumber = 1; outputNumber <= 4; outputNumber++)
                {
                    isAllOutputValidForPt = isAllOutputValidForPt && isAllOutputValid[outputNumber];
                    isAnyOutputChangedForPT = isAnyOutputChangedForPT || isAnyOutputChanged[outputNumber];
                }
                // An input-level change counts as a change for the dirty check as well.
                isAnyOutputChangedForPT |= isRestartRequired;

                // IsDirty needs both validity and a change, whereas the save menu item below needs
                // only validity.
                IsDirty = ((isInputOutputChanged) && (isIOValid) && (isAllOutputValidForPt) && isAnyOutputChangedForPT);
                MainFrame._saveTransducerConfigTsmi.Enabled = ((isInputOutputChanged) && (isIOValid) && (isAllOutputValidForPt));
                return;
            }
            else
            {
                // Offline there is no device configuration to compare against, so only validity is
                // tracked and the change arrays are not touched.
                isIOValid = IsValidInputConrols();
                OutputFrame oFrame = sender as OutputFrame;
                if (oFrame != null)
                {
                    int outputNo = int.Parse(oFrame.Name.Substring(oFrame.Name.Length - 1, 1));
                    isInputOutputChanged = oFrame.ValidateInputControls();
                    isAllOutputValid[outputNo] = isInputOutputChanged;
                }
                for (int outputNumber = 1; outputNumber <= 4; outputNumber++)
                {
                    isAllOutputValidForPt = isAllOutputValidForPt && isAllOutputValid[outputNumber];
                }
                MainFrame._saveTransducerConfigTsmi.Enabled = applyBtn.Enabled = ((isInputOutputChanged) && (isIOValid) && (isAllOutputValidForPt));
            }
        }

        /// <summary>
        /// To validate the input controls (Range Validation)
        /// </summary>
        /// <returns></returns>

        private bool IsValidInputConrols()
        {
            // Range-checks three textboxes against their current MinValue and MaxValue, stores
            // each result in the box's IsValid, and colours invalid boxes red. Only primary
            // voltage, primary current and secondary voltage take part.
            bool valid = false;

            // An empty text fails at once without comparing the Value.
            if ((txtPrimaryVoltage.Text != "") && (txtPrimaryVoltage.Value >= txtPrimaryVoltage.MinValue) && (txtPrimaryVoltage.Value <= txtPrimaryVoltage.MaxValue))
            {
                txtPrimaryVoltage.IsValid = true;
            }
            else
            {
                txtPrimaryVoltage.IsValid = false;
            }
            if ((txtPrimaryCurrent.Text != "") && (txtPrimaryCurrent.Value >= txtPrimaryCurrent.MinValue) && (txtPrimaryCurrent.Value <= txtPrimaryCurrent.MaxValue))
            {
                txtPrimaryCurrent.IsValid = true;
            }
            else
            {
                txtPrimaryCurrent.IsValid = false;
            }
            if ((txtSecondaryVoltage.Text != "") && (txtSecondaryVoltage.Value >= txtSecondaryVoltage.MinValue) && (txtSecondaryVoltage.Value <= txtSecondaryVoltage.MaxValue))
            {
                txtSecondaryVoltage.IsValid = true;
            }
            else
            {
                txtSecondaryVoltage.IsValid = false;
            }

            if ((txtPrimaryCurrent.IsValid) && (txtPrimaryVoltage.IsValid) && (txtSecondaryVoltage.IsValid))
                valid = true;

            txtPrimaryVoltage.BackColor = (txtPrimaryVoltage.IsValid) ? Color.White : Color.Red;
            txtPrimaryCurrent.BackColor = (txtPrimaryCurrent.IsValid) ? Color.White : Color.Red;
            txtSecondaryVoltage.BackColor = (txtSecondaryVoltage.IsValid) ? Color.White : Color.Red;
            return valid;
        }

        /// <summary>
        /// This method checks for the change in transducer configuration by
        /// comparing the values in controls with the values read from the object.
        /// The method returns true if there is any change in parameters read,
        /// else it returns false indicating no change
        /// </summary>
        /// <returns>True for change in configuration, false if there is no change</returns>

        internal bool HasChanges(InputOutputConfig ioConfig)
        {
            // Builds a fresh configuration from the controls through GetParameters and compares it
            // field by field with ioConfig; any one difference returns true.
            bool changed = false;
            InputOutputConfig io = new InputOutputConfig();
            GetParameters(ref io);
            // GetParameters does not read the frequency, so the radio button is compared directly.
            Enum_OperatingFreq freq = (rd50Hz.Checked ? Enum_OperatingFreq.Freq_50 : Enum_OperatingFreq.Freq_60);

            // Voltages and currents are compared as formatted strings, so two values that format
            // the same count as equal.
            if (!ioConfig.PrimaryCurrent.ToDoubleString().Equals(io.PrimaryCurrent.ToDoubleString()) ||
               !ioConfig.SecondaryCurrent.ToDoubleString().Equals(io.SecondaryCurrent.ToDoubleString()) ||
               !ioConfig.PrimaryVoltage.ToDoubleString().Equals(io.PrimaryVoltage.ToDoubleString()) ||
               !ioConfig.SecondaryVoltage.ToDoubleString().Equals(io.SecondaryVoltage.ToDoubleString()) ||
               !ioConfig.MeasuringMethod.Equals(io.MeasuringMethod) ||
               !ioConfig.Wiring.Equals(io.Wiring) ||
               !ioConfig.OperationalFreq.Equals(freq) ||
               !ioConfig.ResponseTime.Equals(io.ResponseTime) ||
               !ioConfig.ModbusId.Equals(io.ModbusId))
            {
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// Read configuration
        /// </summary>
        protected void GetParameters(ref InputOutputConfig ioConfig)
        {
            // Each ratio value is copied only when its textbox is valid; otherwise ioConfig keeps
            // the value it already had.
            if (txtPrimaryCurrent.IsValid) ioConfig.PrimaryCurrent = Math.Round(txtPrimaryCurrent.Value, 3);
            if (txtSecondaryCurrent.IsValid) ioConfig.SecondaryCurrent = Math.Round(txtSecondaryCurrent.Value, 3);
            if (txtPrimaryVoltage.IsValid) ioConfig.PrimaryVoltage = Math.Round(txtPrimaryVoltage.Value, 3);
            if (txtSecondaryVoltage.IsValid) ioConfig.SecondaryVoltage = Math.Round(txtSecondaryVoltage.Value, 3);
            // Response time, method and wiring are copied unconditionally. A combo with no
            // selection makes the unboxing throw.
            ioConfig.ResponseTime = Convert.ToInt32(txtResponseTime.Value);
            ioConfig.MeasuringMethod = (Enum_MeasuringMethod)(((KeyValuePair<int, string>)(cboMeasurementMethod.SelectedItem)).Key);
            ioConfig.Wiring = (Enum_Wiring)(((KeyValuePair<int, string>)(cboWiring.SelectedItem)).Key);
        }

        /// <summary>
        /// Validation runs on every keystroke. Defaults are pushed to the output frames only after
        /// loading and never for resistance transducers, where the voltage ratio is not used in the
        /// same way.
        /// </summary>
        private void txtPrimaryVoltage_TextChanged(object sender, EventArgs e)
        {
            CheckChanged(sender, e);
            if (isFrameLoadingFinished && _meastype != Enum_MeasurementType.ResistanceT)
            {
                GetGeneralInfo();
                DoUpdateFrame(_meastype, _noOfOP, _opType, _accClass, _function, _auxSupply, Enum_UpdateFrame.ValueVChange);
            }
        }

        private void txtPrimaryCurrent_TextChanged(object sender, EventArgs e)
        {
            CheckChanged(sender, e);
            if (isFrameLoadingFinished && _meastype != Enum_MeasurementType.ResistanceT)
            {
                GetGeneralInfo();
                DoUpdateFrame(_meastype, _noOfOP, _opType, _accClass, _function, _auxSupply, Enum_UpdateFrame.ValueIChange);
            }
        }

        private void txtSecondaryVoltage_TextChanged(object sender, EventArgs e)
        {
            CheckChanged(sender, e);
            if (isFrameLoadingFinished && _meastype != Enum_MeasurementType.ResistanceT)
            {
                GetGeneralInfo();
                DoUpdateFrame(_meastype, _noOfOP, _opType, _accClass, _function, _auxSupply, Enum_UpdateFrame.ValueVChange);
            }
        }

        /// <summary>
        /// Recomputes the method-and-wiring value, passes it to the visible output frames, and
        /// resets the ratio limits and default voltages for it. Those voltage changes raise their
        /// own text handlers.
        /// </summary>
        private void cboWiring_SelectedIndexChanged(object sender, EventArgs e)
        {
            Enum_MeasuringMethod measuringMethod = (Enum_MeasuringMethod)(((KeyValuePair<int, string>)(cboMeasurementMethod.SelectedItem)).Key);
            Enum_Wiring wiring = (Enum_Wiring)(((KeyValuePair<int, string>)(cboWiring.SelectedItem)).Key);
            Enum_MeasuringMethodWithWiring _measuringMethdWthWiring = Transducer.GetMeasuringMethodWithWiring(measuringMethod, wiring);
            GetGeneralInfo();
            UpdateUI(_meastype, _auxSupply, _noOfOP, _function, measuringMethod);
            outputFrame1.SetMeasuringMethodWithWiring(_measuringMethdWthWiring);
            outputFrame2.SetMeasuringMethodWithWiring(_measuringMethdWthWiring);
            if (_noOfOP == Enum_NoOfOutput.Four)
            {
                outputFrame3.SetMeasuringMethodWithWiring(_measuringMethdWthWiring);
                outputFrame4.SetMeasuringMethodWithWiring(_measuringMethdWthWiring);
            }
            // This overwrites the primary and secondary voltage values with the defaults for the
            // new wiring.
            setPrimarySecondaryMinMaxValue(_measuringMethdWthWiring, _meastype, _auxSupply, _function);
            CheckChanged(sender, e);
            // During loading the output frames keep their stored values; afterwards they get a
            // partial set of defaults.
            if (isFrameLoadingFinished)
            {
                DoUpdateFrame(_meastype, _noOfOP, _opType, _accClass, _function, _auxSupply, Enum_UpdateFrame.PartialChange);
            }
        }

        private void cboMeasurementMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Offers the wirings of the chosen measuring method. Binding the list selects its first
            // entry, which raises cboWiring_SelectedIndexChanged.
            if (cboMeasurementMethod.SelectedIndex < 0)
            {
                return;
            }
            Enum_MeasuringMethod measuringMethod = (Enum_MeasuringMethod)(((KeyValuePair<int, string>)(cboMeasurementMethod.SelectedItem)).Key);
            Enum_Wiring[] _reqWiring;
            // Each measuring method allows its own set of wirings; a method not listed here, such
            // as single phase, offers only L1.
            switch (measuringMethod)
            {
                case Enum_MeasuringMethod.ThreeElement:
                    _reqWiring = new Enum_Wiring[] { Enum_Wiring.AsymmetricY, Enum_Wiring.balanced };
                    break;
                case Enum_MeasuringMethod.TwoElement:
                    _reqWiring = new Enum_Wiring[] { Enum_Wiring.AsymmetricD, Enum_Wiring.balancedU12_U23_L1, Enum_Wiring.balancedU12_L1, Enum_Wiring.balancedU23_L1, Enum_Wiring.balancedU31_L1 };
                    break;
                case Enum_MeasuringMethod.TwoThreeWire:
                case Enum_MeasuringMethod.FourWire:
                    _reqWiring = new Enum_Wiring[] { Enum_Wiring.PT100, Enum_Wiring.PT500, Enum_Wiring.PT1000, Enum_Wiring.RT_0_to_15Kohm };
                    break;
                default:
                    _reqWiring = new Enum_Wiring[] { Enum_Wiring.L1 };
                    break;
            }
            // The full localised wiring list is filtered to the allowed ones, so the combo order
            // follows the order GetEnumValues returns, not the array order above.
            cboWiring.DataSource =
                EnumCommonFunctions.GetEnumValues(typeof(Enum_Wiring), resources)
                        .Where(f => _reqWiring.Contains((Enum_Wiring)f.Key)).ToList();
            cboWiring.DisplayMember = "Value";
            cboWiring.ValueMember = "Key";
        }

        /// <summary>
        /// Radio buttons in one container uncheck each other, so choosing 60 Hz also raises this
        /// handler as 50 Hz becomes unchecked; one handler covers both.
        /// </summary>
        private void rd50Hz_CheckedChanged(object sender, EventArgs e)
        {
            CheckChanged(sender, e);
            if (isFrameLoadingFinished)
            {
                GetGeneralInfo();
                DoUpdateFrame(_meastype, _noOfOP, _opType, _accClass, _function, _auxSupply, Enum_UpdateFrame.ValueFreqChange);
            }
        }

        /// <summary>
        /// A secondary current change is reported to the output frames as a current change, like
        /// the primary current.
        /// </summary>
        private void txtSecondaryCurrent_TextChanged(object sender, EventArgs e)
        {
            CheckChanged(sender, e);
            if (isFrameLoadingFinished && _meastype != Enum_MeasurementType.ResistanceT)
            {
                GetGeneralInfo();
                DoUpdateFrame(_meastype, _noOfOP, _opType, _accClass, _function, _auxSupply, Enum_UpdateFrame.ValueIChange);
            }
        }

        /// <summary>
        /// After loading, the output type comes from the combo itself, because GetGeneralInfo takes
        /// it from the combo only for some item codes. The detail label is rebuilt whether or not
        /// loading has finished.
        /// </summary>
        private void cboOutputType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!cboFillflag) { return; }
            if (isFrameLoadingFinished)
            {
                GetGeneralInfo();
                _opType = (Enum_OutputType)(((KeyValuePair<int, string>)(cboOutputType.SelectedItem)).Key);
                DoUpdateFrame(_meastype, _noOfOP, _opType, _accClass, _function, _auxSupply, Enum_UpdateFrame.ValueOutputTypeChange);
            }
            lblTransducerDetail.Text = EnumCommonFunctions.GetEnumDescription(_meastype, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_auxSupply, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_noOfOP, resources) + " (" + EnumCommonFunctions.GetEnumDescription(_opType) + "),  " + EnumCommonFunctions.GetEnumDescription(_accClass, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_function, resources) + " " + Properties.Resources.Transducer;
        }

        /// <summary>
        /// To check Configuration is Valid !
        /// </summary>
        private void txtItemCode_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the whole frame for a newly typed item code. Panels and apply stay disabled
            // until both boxes are full (six and three characters) and the code passes
            // ValidateItemCode_New.
            if ((txtItemCode1.TextLength < 6) || (txtItemCode2.TextLength < 3))
            {
                pnlInput.Enabled = false;
                pnlOutput.Enabled = false;
                lblInvalidItemcode.Visible = true;
                applyBtn.Enabled = false;
            }
            else
            {
                if (ItemCodeHandler.ValidateItemCode_New(txtItemCode1.Text + txtItemCode2.Text))
                {
                    pnlOutput.Enabled = true;
                    pnlInput.Enabled = true;
                    lblInvalidItemcode.Visible = false;
                    applyBtn.Enabled = true;
                    // The output type list is rebound with its handler suppressed before
                    // GetGeneralInfo reads the combo for three-phase codes.
                    cboFillflag = false;
                    FillCboOutputType();
                    cboFillflag = true;
                    GetGeneralInfo();
                   
                    // ThreeElement is only used to choose the voltage label in UpdateUI; the real
                    // default method is selected below.
                    UpdateUI(
                        _meastype, _auxSupply, _noOfOP, _function, Enum_MeasuringMethod.ThreeElement);
                    // Each measurement type has a fixed default method and wiring: single phase
                    // with L1, three phase with three-element and asymmetric Y, and resistance
                    // with two/three-wire and PT100.
                    Enum_MeasuringMethodWithWiring _measuringMethodSingle;
                    if (_meastype == Enum_MeasurementType.SinglePhase)
                    {
                        _measuringMethodSingle = Transducer.GetMeasuringMethodWithWiring(Enum_MeasuringMethod.SinglePhase, Enum_Wiring.L1);
                    }
                    else if (_meastype == Enum_MeasurementType.ThreePhase)
                    {
                        _measuringMethodSingle = Transducer.GetMeasuringMethodWithWiring(Enum_MeasuringMethod.ThreeElement, Enum_Wiring.AsymmetricY);
                    }
                    else
                    {
                        _measuringMethodSingle = Transducer.GetMeasuringMethodWithWiring(Enum_MeasuringMethod.TwoThreeWire, Enum_Wiring.PT100);
                    }
                    // Rebinding the method combo selects its first entry and repopulates the
                    // wiring combo before the defaults below are selected.
                    FillCboMeasuringMethod(_meastype);
                    if (_meastype == Enum_MeasurementType.ThreePhase)
                    {
                        cboMeasurementMethod.SelectedItem = new KeyValuePair<int, string>((int)Enum_MeasuringMethod.ThreeElement,
                        EnumCommonFunctions.GetEnumDescription(Enum_MeasuringMethod.ThreeElement, resources));
                        cboWiring.SelectedItem = new KeyValuePair<int, string>((int)Enum_Wiring.AsymmetricY,
                       EnumCommonFunctions.GetEnumDescription(Enum_Wiring.AsymmetricY, resources));
                    }
                    else if (_meastype == Enum_MeasurementType.ResistanceT)
                    {
                        
                        cboMeasurementMethod.SelectedItem = new KeyValuePair<int, string>((int)Enum_MeasuringMethod.TwoThreeWire,
                       EnumCommonFunctions.GetEnumDescription(Enum_MeasuringMethod.TwoThreeWire, resources));
                        cboWiring.SelectedItem = new KeyValuePair<int, string>((int)Enum_Wiring.PT100,
                       EnumCommonFunctions.GetEnumDescription(Enum_Wiring.PT100, resources));
                    }
                    else
                    {
                        cboMeasurementMethod.SelectedItem = new KeyValuePair<int, string>((int)Enum_MeasuringMethod.SinglePhase,
                        EnumCommonFunctions.GetEnumDescription(Enum_MeasuringMethod.SinglePhase, resources));
                        cboWiring.SelectedItem = new KeyValuePair<int, string>((int)Enum_Wiring.L1,
                       EnumCommonFunctions.GetEnumDescription(Enum_Wiring.L1, resources));
                    }

                    // Frames 3 and 4 receive the default wiring only for four-output codes.
                    outputFrame1.SetMeasuringMethodWithWiring(_measuringMethodSingle);
                    outputFrame2.SetMeasuringMethodWithWiring(_measuringMethodSingle);
                    if (_noOfOP == Enum_NoOfOutput.Four)
                    {
                        outputFrame3.SetMeasuringMethodWithWiring(_measuringMethodSingle);
                        outputFrame4.SetMeasuringMethodWithWiring(_measuringMethodSingle);
                    }
                    lblTransducerDetail.Text = EnumCommonFunctions.GetEnumDescription(_meastype, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_auxSupply, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_noOfOP, resources) + " (" + EnumCommonFunctions.GetEnumDescription(_opType) + "),  " + EnumCommonFunctions.GetEnumDescription(_accClass, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_function, resources) + " " + Properties.Resources.Transducer;
                    // Once loading has finished, every output frame gets a complete set of
                    // defaults and the ratio limits and default values are reset. During loading
                    // the stored values are kept.
                    if (isFrameLoadingFinished)
                    {

                        DoUpdateFrame(_meastype, _noOfOP, _opType, _accClass, _function, _auxSupply, Enum_UpdateFrame.WholeChange);
                        lblTransducerDetail.Text = EnumCommonFunctions.GetEnumDescription(_meastype, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_auxSupply, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_noOfOP, resources) + " (" + EnumCommonFunctions.GetEnumDescription(_opType) + "),  " + EnumCommonFunctions.GetEnumDescription(_accClass, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(_function, resources) + " " + Properties.Resources.Transducer;
                        setPrimarySecondaryMinMaxValue(_measuringMethodSingle, _meastype, _auxSupply, _function);
                    }
                }
                else
                {
                    pnlInput.Enabled = false;
                    pnlOutput.Enabled = false;
                    lblInvalidItemcode.Visible = true;
                    applyBtn.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Filters keystrokes in the first box to the listed characters after upper-casing them,
        /// plus backspace. The typed character itself is not changed, so lower-case letters still
        /// appear in the text.
        /// </summary>
        private void txtItemCode1_KeyPress(object sender, KeyPressEventArgs e)
        {
            string validChars = "1234678DCWPTR";
            if (!(validChars.Contains(e.KeyChar.ToString().ToUpper()) || (e.KeyChar == (char)Keys.Back)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter for the second box with its own character set; the letter allows a hex digit
        /// that GetGeneralInfo parses for the function.
        /// </summary>
        private void txtItemCode2_KeyPress(object sender, KeyPressEventArgs e)
        {
            string validChars = "123567890F";
            if (!(validChars.Contains(e.KeyChar.ToString().ToUpper()) || (e.KeyChar == (char)Keys.Back)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stops further typing once three digits follow the decimal point, matching the
        /// three-decimal rounding used elsewhere.
        /// </summary>
        private void txtPrimarySecondary_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox t = (TextBox)sender;

            // For example, with text "12.345", IndexOf('.') is 2 and Substring(2) is ".345", of
            // length 4, so the key is rejected. The whole text is checked, not the caret position,
            // so only backspace gets through.
            if ((t.Text.IndexOf('.') > -1) && (t.Text.Substring(t.Text.IndexOf('.')).Length >= 4) && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
            }

        }
        #endregion

        #region "Display Graph"
        /// <summary>
        /// Opens the connection diagram with the voltage ratio and current ratio taken from the
        /// cached fields, which hold the values from the last refresh rather than the current text.
        /// </summary>
        private void btnDisplayConfDiagram_Click(object sender, EventArgs e)
        {
            // With the designer defaults of 11 and 110, the voltage ratio is 11*1000/110 = 100 and
            // the current ratio is 100/1 = 100. A zero secondary gives infinity or NaN from double
            // division, not an exception.
            double turnRotio = _primaryVoltage * 1000 / _secondaryVoltage;//In V & mV
            double CT = _primaryCurrent / _secondaryCurrent;//Both In A
            Enum_MeasuringMethod measuringMethod = (Enum_MeasuringMethod)(((KeyValuePair<int, string>)(cboMeasurementMethod.SelectedItem)).Key);
            Enum_Wiring wiring = (Enum_Wiring)(((KeyValuePair<int, string>)(cboWiring.SelectedItem)).Key);
            if (_meastype == Enum_MeasurementType.SinglePhase)
            {
                // Single-phase transducers hide the method panel, so the fixed single-phase method
                // and L1 wiring are used whatever the combos hold.
                measuringMethod = Enum_MeasuringMethod.SinglePhase; wiring = Enum_Wiring.L1;
            }

            ConfigViewPT.Forms.PictureForm pictureForm = new PictureForm(CT, turnRotio, measuringMethod, wiring);
            pictureForm.ShowDialog();
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Binds only the current and voltage output types and selects the first. Callers clear
        /// cboFillflag around this so the selection does not run its handler's update.
        /// </summary>
        private void FillCboOutputType()
        {
            Enum_OutputType[] _reqOutputType = new Enum_OutputType[] { Enum_OutputType.Current, Enum_OutputType.Voltage };
            cboOutputType.DataSource =
                EnumCommonFunctions.GetEnumValues(typeof(Enum_OutputType))
                .Where(f => _reqOutputType.Contains((Enum_OutputType)f.Key)).ToList();
            cboOutputType.DisplayMember = "Value";
            cboOutputType.ValueMember = "Key";
            cboOutputType.SelectedIndex = 0;
        }

        /// <summary>
        /// Each measurement type allows its own methods: three phase offers single phase,
        /// three-element and two-element; resistance offers two/three-wire and four-wire;
        /// everything else offers single phase only.
        /// </summary>
        private void FillCboMeasuringMethod(Enum_MeasurementType measType)
        {
            Enum_MeasuringMethod[] _reqMeasuringMethod;
            if (measType == Enum_MeasurementType.ThreePhase)
                _reqMeasuringMethod = new Enum_MeasuringMethod[] { Enum_MeasuringMethod.SinglePhase, Enum_MeasuringMethod.ThreeElement, Enum_MeasuringMethod.TwoElement };
            else if (measType == Enum_MeasurementType.ResistanceT)
                _reqMeasuringMethod = new Enum_MeasuringMethod[] { Enum_MeasuringMethod.TwoThreeWire, Enum_MeasuringMethod.FourWire};
            else
                _reqMeasuringMethod = new Enum_MeasuringMethod[] { Enum_MeasuringMethod.SinglePhase };

            // Entries are sorted by descending enum key, so the method with the largest key is
            // listed first and is the one selected when the list is bound.
            cboMeasurementMethod.DataSource =
                EnumCommonFunctions.GetEnumValues(typeof(Enum_MeasuringMethod), resources)
                        .Where(f => _reqMeasuringMethod.Contains((Enum_MeasuringMethod)f.Key)).OrderByDescending(x => x.Key).ToList();
            cboMeasurementMethod.DisplayMember = "Value";
            cboMeasurementMethod.ValueMember = "Key";
        }

        /// <summary>
        /// Reads from the device only when connected; offline there is nothing to read, so it
        /// reports success. A failed read returns false without raising onDisconnect.
        /// </summary>
        protected override bool ReadConfiguration()
        {
            bool isSuccess = false;

            try
            {
                if (TransducerObj.IsConnected)
                {
                    isSuccess = TransducerObj.ReadConfiguration();
                    if (!isSuccess) { return false; }
                }
                else
                {
                    isSuccess = true;
                }
            }
            catch (Exception e)
            {
                // An exception raises onDisconnect only for a connected transducer; in both cases
                // it is logged and the read reports failure.
                if (TransducerObj.IsConnected)
                {
                    if (onDisconnect != null) { onDisconnect(); }
                }
                FileLogger.WriteLog(e.ToString());
                return false;
            }
            return isSuccess;
        }
        /// <summary>
        /// Decodes the item code text by character position: characters 0 to 2 of the first box are
        /// the prefix, 3 the aux supply, 4 the output layout and 5 the hardware configuration;
        /// characters 1 and 2 of the second box are accuracy and function. Both boxes must already
        /// be full, or Substring throws.
        /// </summary>
        public void GetGeneralInfo()
        {
            string itemCode1 = txtItemCode1.Text.Substring(0, 3); //If Any Device Having 1st 3 char = "DPT" --> will be calculated by phase value now!
            // Convert.ToInt32 throws FormatException if this character is not a digit.
            Enum_HWConfiguration phase = (Enum_HWConfiguration)Convert.ToInt32(txtItemCode1.Text.Substring(5, 1));
            // The measurement type comes from the prefix, combined with the hardware digit for one
            // of the prefixes. Anything that matches neither the three-phase nor the resistance
            // test is treated as single phase.
            if (itemCode1 == "PT3" || (itemCode1 == "DPT" && phase == Enum_HWConfiguration._3P))
            {
                _meastype = Enum_MeasurementType.ThreePhase;
            }
            else
            {
                if ((itemCode1 == "PT1" || itemCode1 == "DPT") && phase == Enum_HWConfiguration.Resistance)
                {
                    _meastype = Enum_MeasurementType.ResistanceT;
                }
                else
                {
                    _meastype = Enum_MeasurementType.SinglePhase;
                }
            }         
            // The output layout digit sets the output count and type. Some combinations set
            // neither, so the values from the previous call remain.
            switch (Convert.ToInt32(txtItemCode1.Text.Substring(4, 1)))
            {
                // For three-phase codes this digit changes nothing.
                case 1:
                    if ((_meastype == Enum_MeasurementType.SinglePhase) ||(_meastype == Enum_MeasurementType.ResistanceT))
                    {
                        _opType = Enum_OutputType.Current;
                        _noOfOP = Enum_NoOfOutput.Two;
                    }
                    break;
                case 2:
                    if ((_meastype == Enum_MeasurementType.SinglePhase) || (_meastype == Enum_MeasurementType.ResistanceT))
                    {
                        _opType = Enum_OutputType.Voltage;
                        _noOfOP = Enum_NoOfOutput.Two;
                    }
                    else
                    {
                        // Three-phase transducers with two outputs take their output type from the
                        // combo, so FillCboOutputType must have bound it first.
                        _noOfOP = Enum_NoOfOutput.Two;
                        _opType = (Enum_OutputType)(((KeyValuePair<int, string>)(cboOutputType.SelectedItem)).Key);
                    }
                    break;
                case 3:
                    _opType = Enum_OutputType.Current;
                    _noOfOP = Enum_NoOfOutput.Two;
                    break;
                // Four outputs exist only for three-phase codes; for other types this digit
                // changes nothing.
                case 4:
                    if (_meastype == Enum_MeasurementType.ThreePhase)
                    {
                        _noOfOP = Enum_NoOfOutput.Four;
                        _opType = (Enum_OutputType)(((KeyValuePair<int, string>)(cboOutputType.SelectedItem)).Key);
                    }
                    break;
                
                // An unlisted digit gives two outputs with the type taken from the combo, which
                // must then have a selection.
                default:
                    _noOfOP = Enum_NoOfOutput.Two;
                    _opType = (Enum_OutputType)(((KeyValuePair<int, string>)(cboOutputType.SelectedItem)).Key);
                    break;
            }

            _auxSupply = (Enum_AuxPowerSupply)Convert.ToInt32(txtItemCode1.Text.Substring(3, 1));
            _accClass = (Enum_MeasurementAccuracy)Convert.ToInt32(txtItemCode2.Text.Substring(1, 1));
            // The function character is parsed as hex, so "9" gives 9 and "F" gives 15 before the
            // cast to the enum.
            _function = (Enum_FunctionType)Int32.Parse(txtItemCode2.Text.Substring(2, 1), System.Globalization.NumberStyles.HexNumber);

        }
        /// <summary>
        /// Sets the limits and default values of the primary and secondary inputs
        /// </summary>
        /// <param name="measuringMethdWthWiring">The measuring method with wiring</param>
        /// <param name="measType">Type of the measurment</param>
        /// <param name="auxType">The aux supply</param>
        /// <param name="function">The function</param>
        private void setPrimarySecondaryMinMaxValue(Enum_MeasuringMethodWithWiring measuringMethdWthWiring,
            Enum_MeasurementType measType, Enum_AuxPowerSupply auxType, Enum_FunctionType function)
        {
            // Single-phase L1 wiring has three cases (self-powered, single-phase transducer,
            // three-phase transducer in single-phase mode); every other wiring has two
            // (self-powered or not). In every case the voltage value is also reset to a default,
            // so callers that load stored values must do so afterwards.
            if (measuringMethdWthWiring == Enum_MeasuringMethodWithWiring.SinglePhaseL1)
            {
                if (auxType == Enum_AuxPowerSupply.Self)
                {
                    txtSecondaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageSelfPoweredLowerLimit;
                    txtSecondaryVoltage.MaxValue = Settings.Default.SecondaryNominalVoltageSelfPoweredUpperLimit;
                    // Each primary minimum is derived from the matching secondary lower limit
                    // divided by 1000.
                    txtPrimaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageSelfPoweredLowerLimit / 1000;
                    txtPrimaryVoltage.MaxValue = Settings.Default.PrimaryNominalVoltageUpperLimit;
                    txtPrimaryVoltage.Value = Settings.Default.DefaultPrimaryVoltage_1P_SelfPowered;
                    txtSecondaryVoltage.Value = Settings.Default.DefaultSecondaryVoltage_1P_SelfPowered;
                }
                else if (measType == Enum_MeasurementType.SinglePhase)
                {
                    txtSecondaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageLowerLimit_1P;
                    txtSecondaryVoltage.MaxValue = Settings.Default.SecondaryNominalVoltageUpperLimit_1P;
                    txtPrimaryVoltage.Value = Settings.Default.DefaultPrimaryVoltage_1P;
                    txtSecondaryVoltage.Value = Settings.Default.DefaultSecondaryVoltage_1P;
                    txtPrimaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageLowerLimit_1P / 1000;
                    txtPrimaryVoltage.MaxValue = Settings.Default.PrimaryNominalVoltageUpperLimit;
                }
                else
                {
                    txtSecondaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageLowerLimit_3P_SinglePhase;
                    txtSecondaryVoltage.MaxValue = Settings.Default.SecondaryNominalVoltageUpperLimit_3P_SinglePhase;
                    txtPrimaryVoltage.Value = Settings.Default.DefaultPrimaryVoltage_3P_SinglePhase;
                    txtSecondaryVoltage.Value = Settings.Default.DefaultSecondaryVoltage_3P_SinglePhase;
                    txtPrimaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageLowerLimit_3P_SinglePhase / 1000;
                    txtPrimaryVoltage.MaxValue = Settings.Default.PrimaryNominalVoltageUpperLimit;
                }
            }
            else
            {
                if (auxType == Enum_AuxPowerSupply.Self)
                {
                    txtSecondaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageSelfPoweredLowerLimit;
                    txtSecondaryVoltage.MaxValue = Settings.Default.SecondaryNominalVoltageUpperLimit;
                    txtPrimaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageSelfPoweredLowerLimit / 1000;
                    txtPrimaryVoltage.MaxValue = Settings.Default.PrimaryNominalVoltageUpperLimit;
                    txtPrimaryVoltage.Value = Settings.Default.DefaultPrimaryVoltage_3P;
                    txtSecondaryVoltage.Value = Settings.Default.DefaultSecondaryVoltage_3P;
                }
                else
                {
                    txtSecondaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageLowerLimit;
                    txtSecondaryVoltage.MaxValue = Settings.Default.SecondaryNominalVoltageUpperLimit;
                    txtPrimaryVoltage.MinValue = Settings.Default.SecondaryNominalVoltageLowerLimit / 1000;
                    txtPrimaryVoltage.MaxValue = Settings.Default.PrimaryNominalVoltageUpperLimit;
                    if (measType == Enum_MeasurementType.ResistanceT)
                    {
                        // Resistance transducers get the fixed values 11 and 110, the same as the
                        // designer defaults, instead of configured ones.
                        txtPrimaryVoltage.Value = 11;
                        txtSecondaryVoltage.Value = 110;
                    }
                    else
                    {
                        txtPrimaryVoltage.Value = Settings.Default.DefaultPrimaryVoltage_3P;
                        txtSecondaryVoltage.Value = Settings.Default.DefaultSecondaryVoltage_3P;
                    }
                }
            }
            // Current limits do not depend on wiring or supply; the primary minimum reuses the
            // secondary lower limit.
            txtPrimaryCurrent.MinValue = Settings.Default.SecondaryNominalCurrentLowerLimit;
            txtPrimaryCurrent.MaxValue = Settings.Default.PrimaryNominalCurrentUpperLimit;
            txtSecondaryCurrent.MinValue = Settings.Default.SecondaryNominalCurrentLowerLimit;
            txtSecondaryCurrent.MaxValue = Settings.Default.SecondaryNominalCurrentUpperLimit;
            UpdateToolTip();

            // IsDirty is set to the validity of the three range-checked textboxes, so a valid set
            // of defaults leaves the frame dirty.
            IsDirty = IsValidInputConrols(); //Valid even when FreqType (deltaValue = 0; i.e. Prim = Sec = 0,no invalid settings).

        }

        /// <summary>
        /// Does the add print parameters.
        /// </summary>
        /// <param name="lp">The lp.</param>
        /// <returns></returns>
        public bool DoAddPrintParameters(LocalReport lp)
        {
            /*To add Rep. Paramters used for PT1/PT3/PT3f4/PT1f4 report.*/
            List<ReportParameter> parms = new List<ReportParameter>();
            // Rereads the configuration first, so the report shows what the transducer holds
            // rather than unsaved control values. It then builds the report parameters and applies
            // them in one SetParameters call at the end, so a failure leaves the report unchanged.
            List<string> labels = new List<string>();
            List<string> values1 = new List<string>();
            List<string> values2 = new List<string>();
            List<string> values3 = new List<string>();
            List<string> values4 = new List<string>();
            List<string> values6 = new List<string>();
            bool isFourOutput = false;
            bool isSinglePhase = false;
            bool isDCCurrent = false;
            bool isResistance = false;
            string imagePath = null;
            string CSN;
            CSN = null;

            try
            {
                // A failed read raises onDisconnect only when connected; offline
                // ReadConfiguration's own result decides.
                if (!TransducerObj.ReadConfiguration())
                {
                    if (TransducerObj.IsConnected)
                    {
                        if (onDisconnect != null) { onDisconnect(); }
                    }
                    return false;
                }
                string customerSerialNumber = TransducerObj.ReadCustomerSerialNumber();

                //Display Serial Number on printout
                if (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase ||
                       TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT)
                {
                    // Single-phase and resistance printouts show the customer serial number
                    // without Modbus data.
                    CSN = "CSN: " + customerSerialNumber;
                }
                else
                {
                    if (customerSerialNumber != null || customerSerialNumber != "")
                    {
                        String[] txBusSettings = new string[2];
                        txBusSettings = TransducerObj.ReadModbusSettings();
                        CSN = "CSN: " + customerSerialNumber + " |" + resources.GetString("ModbusID") + txBusSettings[0];
                    }
                }

                //To add Product Code
                string productCode = resources.GetString("ProductCode") + TransducerObj.ItemCode.Substring(0, 6) + "-" + TransducerObj.ItemCode.Substring(6,3);
                // The product code is printed as the first six characters, a hyphen, then the last
                // three.
                parms.Add(new ReportParameter("ProductCode", productCode));

                //Add Input Parameters ColHeader
                labels.Add(resources.GetString("Input"));
                // The four input column labels are built from the on-screen label texts, so they
                // follow the current language and the current voltage label.
                labels.Add(lblPrimary.Text + " " + lblVoltage.Text);
                labels.Add(lblSecondary.Text + " " + lblVoltage.Text);
                labels.Add(lblPrimary.Text + " " + lblCurrent.Text);
                labels.Add(lblSecondary.Text + " " + lblCurrent.Text);
                parms.Add(new ReportParameter("InputParametersLabel", labels.ToArray()));

                //Add Input Parameters Value
                if (TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.Current || TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.DCCurrent || TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.Frequency) //Prim & Sec Current
                {
                    // Functions without a voltage input print dashes for both voltage cells, so
                    // the value array always has four entries.
                    values3.Add(" - ");
                    values3.Add(" - ");
                }
                else
                {
                    values3.Add(TransducerObj.InputOutputConfig.PrimaryVoltage.ToDoubleString(2) + " " + lblPriVoltageUnit.Text); //Prim Voltage
                    // The secondary voltage is divided by 1000 and printed with the primary
                    // voltage unit. For example, a stored 110 prints as 0.11.
                    values3.Add((TransducerObj.InputOutputConfig.SecondaryVoltage / 1000d).ToDoubleValue(2) + " " + lblPriVoltageUnit.Text); //Sec Voltage
                }
                if (TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.Voltage || TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.DCCurrent || TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.Frequency) //Prim & Sec Voltage
                {
                    values3.Add(" - ");
                    values3.Add(" - ");
                }
                else
                {
                    values3.Add(TransducerObj.InputOutputConfig.PrimaryCurrent.ToDoubleString(2) + " " + lblPriCurrentUnit.Text); //Prim Current
                    values3.Add(TransducerObj.InputOutputConfig.SecondaryCurrent.ToDoubleString(2) + " " + lblSecCurrentUnit.Text); //Sec Current
                }
                parms.Add(new ReportParameter("InputParametersValue", values3.ToArray()));                

                // Only current, voltage and the remaining combined functions add a ratio line; DC
                // current and frequency leave the ratio list empty.
                if (TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.DCCurrent)
                    isDCCurrent = true;
                else if (TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.Frequency)
                    isDCCurrent = false;
                else if(TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.Current)// To Add VTR, CTR text label with value
                {
                    // For example, a primary current of 100 and a secondary current of 1 give
                    // "CTR: 100/1" followed by the current unit.
                    values6.Add("CTR: " + TransducerObj.InputOutputConfig.PrimaryCurrent.ToDoubleValue(2)
                        + "/" + TransducerObj.InputOutputConfig.SecondaryCurrent.ToDoubleValue(2) + " " + lblPriCurrentUnit.Text);
                    isDCCurrent = false;
                }
                else if (TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.Voltage)
                {
                    values6.Add("VTR: " + TransducerObj.InputOutputConfig.PrimaryVoltage.ToDoubleValue(2)
                        + "/" + (TransducerObj.InputOutputConfig.SecondaryVoltage / 1000d).ToDoubleValue(2) + " " + lblPriVoltageUnit.Text);
                    isDCCurrent = false;
                }
                else//PT1, PT3
                {
                    values6.Add("VTR: " + TransducerObj.InputOutputConfig.PrimaryVoltage.ToDoubleValue(2)
                        + "/" + (TransducerObj.InputOutputConfig.SecondaryVoltage / 1000d).ToDoubleValue(2) + " " + lblPriVoltageUnit.Text
                        + "   CTR: " + TransducerObj.InputOutputConfig.PrimaryCurrent.ToDoubleValue(2)
                        + "/" + TransducerObj.InputOutputConfig.SecondaryCurrent.ToDoubleValue(2) + " " + lblPriCurrentUnit.Text);
                    isDCCurrent = false;
                }

                parms.Add(new ReportParameter("VTR_CTR_Ratio", values6.ToArray()));

                //to display modbusadd for voltage transducers
                if (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                {
                    // The Modbus ID is the first entry returned by ReadModbusSettings and is added
                    // only for three-phase transducers.
                    values4.Add(resources.GetString("ModbusID"));
                    String[] txBusSettings = new string[2];
                    txBusSettings = TransducerObj.ReadModbusSettings();
                    values4.Add(txBusSettings[0]);
                    parms.Add(new ReportParameter("ModbusInfo", values4.ToArray()));
                }

                //Add Measuring Method Value
                string measuringMethod = (EnumCommonFunctions.GetEnumDescription(TransducerObj.InputOutputConfig.MeasuringMethod, resources).ToString())
                                 + "," + (EnumCommonFunctions.GetEnumDescription(TransducerObj.InputOutputConfig.Wiring, resources).ToString());
                // The method and wiring are printed as their localised descriptions joined by a
                // comma.
                parms.Add(new ReportParameter("MeasuringMethod", measuringMethod));

                //Add Output ColHeader
                values2.Add(resources.GetString("Output") + "1");//ColHeader For C1 -> Out 1
                values2.Add(resources.GetString("Output") + "2");//ColHeader For C2 -> Out 2

                //Add Output Value
                outputFrame1.DoAddPrintParameters(lp, TransducerObj, TransducerObj.InputOutputConfig.AnalogueOutput[0], "A1", "Output1_Parameters");
                // Each output frame adds its own report parameters under the named key for its
                // analogue output.
                outputFrame2.DoAddPrintParameters(lp, TransducerObj, TransducerObj.InputOutputConfig.AnalogueOutput[1], "A2", "Output2_Parameters");

                if (TransducerObj.GeneralConfig.NrOfOutput == Enum_NoOfOutput.Four)
                {
                    values2.Add(resources.GetString("Output") + "3");//ColHeader For C3 -> Out 3
                    values2.Add(resources.GetString("Output") + "4");//ColHeader For C4 -> Out 4
                    outputFrame3.DoAddPrintParameters(lp, TransducerObj, TransducerObj.InputOutputConfig.AnalogueOutput[2], "A3", "Output3_Parameters");
                    outputFrame4.DoAddPrintParameters(lp, TransducerObj, TransducerObj.InputOutputConfig.AnalogueOutput[3], "A4", "Output4_Parameters");
                    isFourOutput = true;
                }
                else
                {
                    // Two blank headers keep the output label array at four entries for two-output
                    // transducers.
                    values2.Add("");
                    values2.Add("");
                    isFourOutput = false;

                }
                parms.Add(new ReportParameter("OutputParametersLabel", values2.ToArray()));

                //To add rows (ValueParameters -> Like: Positive Fast, Normal....) display w.r.t meastype
                values1.Add(resources.GetString("Measurand"));
                // These are the row labels shared by every output column.
                values1.Add(resources.GetString("In"));
                values1.Add(resources.GetString("Out"));

                parms.Add(new ReportParameter("LeftOutputParametersLabel", values1.ToArray()));

                //Add a boolean value depending on no of outputs for indicator text 1 & 2/3 & 4, True -> 2/3 & 4
                parms.Add(new ReportParameter("IsFourOutput", isFourOutput.ToString()));

                //Add a boolean value to know - Single or Multi phase measuring method is selected
                isSinglePhase = TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase ? true : false;
                // Report flags are passed as "True" or "False" strings.
                parms.Add(new ReportParameter("IsSinglePhase", isSinglePhase.ToString()));

                parms.Add(new ReportParameter("IsDCCurrent", isDCCurrent.ToString()));

                isResistance = (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT) ? true : false;
                parms.Add(new ReportParameter("IsResistance", isResistance.ToString()));

                // CSN stays null when the three-phase branch above skips it.
                parms.Add(new ReportParameter("CSN", CSN));

                //To display product image -> Must be added in the last
                if (TransducerObj.GeneralConfig.Brand == Enum_Brand.Secure && TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
                {
                    imagePath = "PT1";
                }
                else if (TransducerObj.GeneralConfig.Brand == Enum_Brand.Secure && TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                {
                    imagePath = "PT3";
                }
                else if (TransducerObj.GeneralConfig.Brand == Enum_Brand.TALSAVIA && TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
                {
                    imagePath = "DPT100";
                }
                else if (TransducerObj.GeneralConfig.Brand == Enum_Brand.TALSAVIA && TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                {
                    imagePath = "DPT300";
                }
                else if (TransducerObj.GeneralConfig.Brand == Enum_Brand.Secure && TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT)
                {
                    imagePath = "PT1_Resistance";
                }
                else if (TransducerObj.GeneralConfig.Brand == Enum_Brand.TALSAVIA && TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT)
                {
                    imagePath = "DPT100_Resistance";
                }
                else
                {
                    imagePath = "PT1";
                }

                parms.Add(new ReportParameter("ImagePath", imagePath));

                lp.SetParameters(parms);

                return true;
            }
            catch (Exception)
            {
                // Any exception while building the parameters raises onDisconnect only when
                // connected and reports failure.
                if (TransducerObj.IsConnected)
                {
                    if (onDisconnect != null) { onDisconnect(); }
                }
                return false;
            }
        }
        #endregion
    }
}
