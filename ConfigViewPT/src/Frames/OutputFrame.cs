using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ConfigViewPT.Extensions;
using PTransducer;
using Evnevio.Components.Common;
using ConfigViewPT.Properties;
using ConfigViewPT.Components;
using Evnevio.Mathematics;
using Microsoft.Reporting.WinForms;
using ConfigViewPT.Enumerations;

namespace ConfigViewPT.Frames
{
    public partial class OutputFrame : UserControl
    {
        /// <summary>
        /// Signature of ChangeControlEvent; OnChangeControlEvent raises it with this frame as
        /// sender and null event data, whatever sender started the change.
        /// </summary>
        public delegate void ChangeControlEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised after every edit that reaches ChangeNotification, whether or not the controls
        /// validate, so a listener has to check validity itself, for example through HasChanges or
        /// ValidateInputControls.
        /// </summary>
        public event ChangeControlEventHandler ChangeControlEvent;

        /// <summary>
        /// Static, so one value serves every OutputFrame. These are read whenever defaults and
        /// limits are computed, so they must be set before SetDefaultParameter or UpdateParameters
        /// runs for the results to reflect them; the secondary values are read only by
        /// SetMinMaxLimit.
        /// </summary>
        public static double primaryCurrent, primaryVoltage;
        public static double secondaryCurrent,secondaryVoltage;
        /// <summary>
        /// Static tooltip shared by all instances; each constructor replaces it with a new ToolTip,
        /// so UpdateToolTip of every frame writes into the one created last.
        /// </summary>
        public static ToolTip ttp;

        /// <summary>
        /// Four values in a fixed layout: [0] and [1] are the default input minimum and maximum,
        /// [2] and [3] the first and second output range values. Both fill paths divide [0] and [1]
        /// by _multiplier after the limits are set, so once loaded they are in the prefixed unit
        /// shown by lblUnit, while [2] and [3] stay as returned. Handlers multiply [0] or [1] by a
        /// scale factor to get an input, or divide an input by them to get a factor.
        /// </summary>
        private double[] _defaultOutputValues;
        /// <summary>
        /// Same layout as _defaultOutputValues, but taken from the current controls in ReloadGraph;
        /// an input whose text is empty or just a minus sign keeps its previous entry.
        /// </summary>
        private double[] _outputValues;
        /// <summary>
        /// Divisor that turns raw input values into the unit named by _prefix; both are set by
        /// CalculateMultiplierAndPrefix and are 1 and empty for the power factor measurands.
        /// </summary>
        private float _multiplier = 1;
        private string _prefix = string.Empty;
        /// <summary>
        /// Unscaled copies of the default input ends, set by CalculateMultiplierAndPrefix.
        /// </summary>
        private float _minNominalInputLowerLimit;
        private float _maxNominalInputUpperLimit;
        /// <summary>
        /// Default input ends divided by _multiplier, set by SetMinMaxLimit.
        /// </summary>
        private float _minNominalInputLimit;
        private float _maxNominalInputLimit;
        /// <summary>
        /// True while SetDefaultParameter runs. Changing combo data sources and selections there
        /// raises cboLineParameter_SelectedIndexChanged, which would call SetDefaultParameter
        /// again; the flag makes that handler do nothing. Every exit path of SetDefaultParameter
        /// clears it, including the early returns.
        /// </summary>
        private bool _isSettingDefaultParamtr;
        /// <summary>
        /// Result of CommonUIFunctions.SetMinMaxLimitOfControls: [0] and [1] bound the first input,
        /// [2] and [3] the second input, all before division by _multiplier.
        /// </summary>
        private double[] limit;

        /// <summary>
        /// Static: the last SetDefaultParameter or UpdateParameters call on any frame sets these
        /// for all frames, and the handlers of every frame read them.
        /// </summary>
        private static Enum_OutputType _outputType;
        private static Enum_MeasurementAccuracy _accClass;
        private static Enum_NoOfOutput _noOfOutput;
        private static Enum_MeasurementType _measType;
        private static Enum_FunctionType _function;
        private static Enum_OperatingFreq _operationalFreq;
        private static Enum_AuxPowerSupply _auxSupply;
        /// <summary>
        /// Per-instance measurand read by setScale and the Leave handlers; SetDefaultParameter
        /// stores it only after the new default values are in the boxes.
        /// </summary>
        private Enum_Measurand _measurand;

        /// <summary>
        /// Points handed to the graph. It starts as the two range ends, AdjustRange then swaps ends
        /// for range points computed by AdjustOverRange or AdjustUnderRange, and
        /// AddVirtualBreakPoints inserts the user breakpoint. The adjust methods sort it with
        /// BreakPoint.Sorter and then remove entries by position, so they rely on that order.
        /// </summary>
        private List<BreakPoint> _breakPointList = new List<BreakPoint>();
        /// <summary>
        /// Nominal end points of the line, which the range points replace inside _breakPointList.
        /// SetDefaultVirtualBreakPoints resets them from _outputValues on each ReloadGraph,
        /// AddVirtualBreakPoints may move them outward, and LoadBreakPointGraph passes both to the
        /// graph. The float.MinValue pair only holds until the first reload.
        /// </summary>
        private BreakPoint _virtualBreakpointMax = new BreakPoint(float.MinValue, float.MinValue);
        private BreakPoint _virtualBreakpointMin = new BreakPoint(float.MinValue, float.MinValue);
        
        /// <summary>
        /// Set by txtFirstInValue_Leave just before it writes txtNegScaleFactor;
        /// txtNegScaleFactor_TextChanged then skips recomputing the first input and clears the
        /// flag, so the two handlers do not feed each other. Only that next text change clears it.
        /// isSecondTextLeave plays the same part between txtSecondInValue_Leave and
        /// txtPosScaleFactor_TextChanged.
        /// </summary>
        public static bool isFirstTextLeave;
        public static bool isSecondTextLeave;

        /// <summary>
        /// Resources of this control type, used for localized captions, tooltip texts and enum
        /// descriptions.
        /// </summary>
        private System.Resources.ResourceManager resources;
        /// <summary>
        /// Static wiring method set through SetMeasuringMethodWithWiring and shared by all frames;
        /// it feeds the line-parameter list, the first-output list, the defaults and the limits.
        /// </summary>
        private static Enum_MeasuringMethodWithWiring measMethodWithWiring;

        /// <summary>
        /// Set after Enter or Tab has already run the breakpoint warning, so the Leave that follows
        /// does not show it a second time; each key event clears it at its start and each Leave
        /// clears it at its end.
        /// </summary>
        public static bool isTxtBreakPtInShown;
        public static bool isTxtBreakPtOutShown;

        private uint _adjustedOverRangeMax;
        public uint AdjustedOverRangeMax
        {
            get { return _adjustedOverRangeMax; }
            set { _adjustedOverRangeMax = value; }
        }

        private uint _adjustedUnderRangeMax;
        public uint AdjustedUnderRangeMax
        {
            get { return _adjustedUnderRangeMax; }
            set { _adjustedUnderRangeMax = value; }
        }

        /// <summary>
        /// InitializeComponent wires the event handlers; the two four-element arrays exist before
        /// any fill method indexes them.
        /// </summary>
        public OutputFrame()
        {
            InitializeComponent();
            ttp = new ToolTip();
            resources = new System.Resources.ResourceManager(GetType());
            _defaultOutputValues = new double[4];
            _outputValues = new double[4];
        }

        #region Properties

        /// <summary>
        /// Maps to the caption of the group box; Localizable lets the designer store one caption
        /// per culture.
        /// </summary>
        [Localizable(true)]
        public string ComponentName
        {
            get { return controlGB.Text; }
            set { controlGB.Text = value; }
        }

        /// <summary>
        /// Exposes the same list instance that the graph methods change.
        /// </summary>
        private List<BreakPoint> BreakPointList
        {
            get { return _breakPointList; }
            set { }
        }

        private BreakPoint VirtualBreakpointMax
        {
            get { return _virtualBreakpointMax; }
            set { }
        }

        private BreakPoint VirtualBreakpointMin
        {
            get { return _virtualBreakpointMin; }
            set { }
        }

        #endregion
        
        /// <summary>
        /// Layout is suspended while Helpers.ApplyCulture reapplies resources, so the controls are
        /// laid out once at the end.
        /// </summary>
        public virtual void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            SuspendLayout();
            Helpers.ApplyCulture(this, cultureInfo);
            ResumeLayout();
        }

        #region Event Functions

        /// <summary>
        /// Loads default values for a measurand and line parameter. updateFrameFlag decides where
        /// these two come from and whether this frame reacts at all; the rest fills the output
        /// combos, fetches defaults, sets multiplier, limits, units and visibility, writes the
        /// defaults into the boxes, resets breakpoint and scale factors and rebuilds the graph
        /// points. _isSettingDefaultParamtr is held true throughout so combo changes made here do
        /// not call back into this method.
        /// </summary>
        public void SetDefaultParameter(string OutputFrame, Enum_Measurand Outputmeasurand, Enum_LineParameter OutputLineParameter, Enum_OperatingFreq operationalFreq, Enum_MeasurementType measType, Enum_NoOfOutput no_of_OP, Enum_OutputType op_Type, Enum_MeasurementAccuracy acc_Class, Enum_FunctionType function, Enum_AuxPowerSupply auxSupply, Enumerations.Enum_UpdateFrame updateFrameFlag)
        {
            _isSettingDefaultParamtr = true;
            _outputType = op_Type;
            _accClass = acc_Class;
            _noOfOutput = no_of_OP;
            _measType = measType;
            _function = function;
            _auxSupply = auxSupply;
            _operationalFreq = operationalFreq;

            Enum_Measurand measurand;
            Enum_LineParameter lineParameter;

            // The value-change flags keep whatever the combos show. PartialChange keeps the
            // measurand but rebuilds the line-parameter list for it and tries to select
            // OutputLineParameter. Any other flag refills the measurand list, which through
            // cboMeasurand_SelectedIndexChanged also rebuilds the line parameters, and selects
            // both passed values. Selecting by a new KeyValuePair finds an item only when both key
            // and description text match.
            switch (updateFrameFlag)
            {
                case ConfigViewPT.Enumerations.Enum_UpdateFrame.ValueIChange:
                case ConfigViewPT.Enumerations.Enum_UpdateFrame.ValueVChange:
                case ConfigViewPT.Enumerations.Enum_UpdateFrame.ValueLinePChange:
                case ConfigViewPT.Enumerations.Enum_UpdateFrame.ValueFreqChange:
                    {
                        measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
                        lineParameter = (Enum_LineParameter)((KeyValuePair<int, string>)cboLineParameter.SelectedItem).Key;
                        break;
                    }
                case ConfigViewPT.Enumerations.Enum_UpdateFrame.PartialChange:
                    {
                        measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
                        Enum_LineParameter[] reqdLineParameter = CommonUIFunctions.FillCboLineParameter(measurand, measMethodWithWiring);
                        cboLineParameter.DataSource = EnumCommonFunctions.GetEnumValues(typeof(Enum_LineParameter), this.resources).Where(f => reqdLineParameter.Contains((Enum_LineParameter)f.Key)).ToList();
                        cboLineParameter.DisplayMember = "Value";
                        cboLineParameter.ValueMember = "Key";
                        lineParameter = OutputLineParameter;
                        cboLineParameter.SelectedItem = new KeyValuePair<int, string>((int)lineParameter, EnumCommonFunctions.GetEnumDescription(lineParameter, resources));
                        // Reads the key back from the combo, so lineParameter is the item actually
                        // selected even when the requested one is not in the rebuilt list.
                        lineParameter = (Enum_LineParameter)((KeyValuePair<int, string>)cboLineParameter.SelectedItem).Key;
                        break;
                    }
                default:
                    {
                        FillCboMeasurand(measType, function);
                        measurand = Outputmeasurand;
                        lineParameter = OutputLineParameter;
                        cboMeasurand.SelectedItem = new KeyValuePair<int, string>((int)measurand, EnumCommonFunctions.GetEnumDescription(measurand, resources));
                        cboLineParameter.SelectedItem = new KeyValuePair<int, string>((int)lineParameter, EnumCommonFunctions.GetEnumDescription(lineParameter, resources));
                        lineParameter = (Enum_LineParameter)((KeyValuePair<int, string>)cboLineParameter.SelectedItem).Key;
                        break;
                    }
            }

            // A current, voltage or frequency change only matters for measurands that depend on
            // it: current changes skip Voltage, PowerFactor and Frequency, voltage changes skip
            // Current, PowerFactor and Frequency, and a frequency change is ignored unless the
            // measurand is Frequency. Each early return clears the reentrancy flag first.
            if (updateFrameFlag == ConfigViewPT.Enumerations.Enum_UpdateFrame.ValueIChange)
            {
                if (measurand == Enum_Measurand.Voltage || measurand == Enum_Measurand.PowerFactor || measurand == Enum_Measurand.Frequency)
                {
                    _isSettingDefaultParamtr = false;
                    return;
                }
            }

            if (updateFrameFlag == ConfigViewPT.Enumerations.Enum_UpdateFrame.ValueVChange)
            {
                if (measurand == Enum_Measurand.Current || measurand == Enum_Measurand.PowerFactor || measurand == Enum_Measurand.Frequency)
                {
                    _isSettingDefaultParamtr = false;
                    return;
                }
            }

            if (updateFrameFlag == ConfigViewPT.Enumerations.Enum_UpdateFrame.ValueFreqChange && measurand != Enum_Measurand.Frequency)
            {
                _isSettingDefaultParamtr = false;
                return;
            }
            // Setting SelectedIndex to 0 inside FillFirstOutValue raises
            // cboFirstOutValue_SelectedIndexChanged, which fills the second output list before the
            // default outputs are selected below.
            FillFirstOutValue(Name, measType, op_Type, acc_Class, measurand);
            _defaultOutputValues = Transducer.SetDefaultParameter(measType, op_Type, measurand, lineParameter, _operationalFreq, primaryCurrent, primaryVoltage, measMethodWithWiring);

            // Order matters: the multiplier is derived from the unscaled defaults, SetMinMaxLimit
            // receives the unscaled second input and first output and divides the limits itself,
            // and only afterwards are the input defaults scaled. With a multiplier of 1000, a
            // default maximum of 5000 is stored as 5.
            CalculateMultiplierAndPrefix(measurand);
            SetMinMaxLimit(measType, auxSupply, measurand, lineParameter, _defaultOutputValues[1], _defaultOutputValues[2]);
            _defaultOutputValues[0] /= _multiplier;
            _defaultOutputValues[1] /= _multiplier;

            // SetUnit has to precede UpdateUI, because UpdateUI picks the remote range from the
            // text SetUnit puts in lblRemoteUnit.
            SetUnit(op_Type, measurand, lineParameter, OutputFrame);
            UpdateUI(measType, function, auxSupply);

            txtFirstInValue.Value = (float)_defaultOutputValues[0].ToDoubleValue();
            txtSecondInValue.Value = (float)_defaultOutputValues[1].ToDoubleValue();

            // Remote control has one fixed output value, so only [2] is used, truncated to an
            // integer; otherwise both output combos are selected by key and description of
            // Enum_OutputRangeValue.
            if (measurand == Enum_Measurand.RemoteControl)
            {
                remoteValRange.Value = (Int32)_defaultOutputValues[2];
            }
            else
            {
                cboFirstOutValue.SelectedItem = new KeyValuePair<int, string>((int)_defaultOutputValues[2],
                    EnumCommonFunctions.GetEnumDescription((Enum_OutputRangeValue)(int)_defaultOutputValues[2]));
                cboSecondOutValue.SelectedItem = new KeyValuePair<int, string>((int)_defaultOutputValues[3],
                    EnumCommonFunctions.GetEnumDescription((Enum_OutputRangeValue)(int)_defaultOutputValues[3]));
            }

            //Initialize the breakpoint values
            txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((float)_defaultOutputValues[0], (float)_defaultOutputValues[1])));
            // Each breakpoint limit comes from CommonUIFunctions.CalculateBPValidationFactor, is
            // formatted by MainFrame.GetDisplayFormat and parsed back, so the stored limit is the
            // value of its formatted text.
            txtBreakPtInValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((float)_defaultOutputValues[1])));
            txtBreakPtOutValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((float)_defaultOutputValues[2], (float)_defaultOutputValues[3])));
            txtBreakPtOutValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((float)_defaultOutputValues[3])));

            _measurand = measurand;

            // Scale factors restart at 1; the negative one is 0 when the default minimum is 0,
            // since any factor times 0 gives 0. Empty breakpoint texts mean no breakpoint, and
            // readers of the frame then store the midpoints of the ranges.
            txtPosScaleFactor.Value = 1f;
            txtNegScaleFactor.Value = _defaultOutputValues[0] == Convert.ToDouble(0) ? 0 : 1;
            txtBreakPtInValue.Text = "";
            txtBreakPtOutValue.Text = "";

            // Runs after _measurand has been stored, so visibility follows the new measurand.
            setScale();

            //Initialize the breakpoint graph
            _breakPointList.Clear();
            // The line restarts as its two ends, (input minimum, first output) and (input maximum,
            // second output), before AdjustRange replaces ends by range points; the graph itself
            // is redrawn only by ReloadGraph.
            _breakPointList.Add(new BreakPoint((float)_defaultOutputValues[0], (float)_defaultOutputValues[2]));
            _breakPointList.Add(new BreakPoint((float)_defaultOutputValues[1], (float)_defaultOutputValues[3]));
            AdjustRange(_defaultOutputValues[2], _defaultOutputValues[3]);

            UpdateToolTip();

            _isSettingDefaultParamtr = false;
        }

        /// <summary>
        /// Asks CommonUIFunctions for raw limits and writes them, divided by _multiplier and
        /// rounded to three decimals, into the input boxes; with a multiplier of 1000, limit[3] of
        /// 6000 gives txtSecondInValue.MaxValue 6. The first-input maximum stays undivided when the
        /// second box already reads 1000 or more and limit[1] equals the passed secondInValue. That
        /// check reads the box as it stands; SetDefaultParameter writes the new defaults only after
        /// this call.
        /// </summary>
        private void SetMinMaxLimit(Enum_MeasurementType measType, Enum_AuxPowerSupply auxSupply, Enum_Measurand measurand, Enum_LineParameter lineParameter, double secondInValue, double firstOutValue)
        {
            limit = new double[2];

            limit = CommonUIFunctions.SetMinMaxLimitOfControls(measType, auxSupply, measurand, lineParameter, _operationalFreq, primaryCurrent, primaryVoltage, secondaryCurrent, secondaryVoltage, secondInValue, (Enum_OutputRangeValue)(int)firstOutValue, measMethodWithWiring);
            _minNominalInputLimit = (float)_defaultOutputValues[0] / _multiplier;
            _maxNominalInputLimit = (float)_defaultOutputValues[1] / _multiplier;

            txtFirstInValue.MinValue = (float)Math.Round(limit[0] / _multiplier, 3);
            if (txtSecondInValue.Value >= 1000 && limit[1].Equals(secondInValue))
            {
                txtFirstInValue.MaxValue = (float)Math.Round(limit[1], 3);
            }
            else
            {
                txtFirstInValue.MaxValue = (float)Math.Round(limit[1] / _multiplier, 3);
            }

            txtSecondInValue.MinValue = (float)Math.Round(limit[2] / _multiplier, 3);
            txtSecondInValue.MaxValue = (float)Math.Round(limit[3] / _multiplier, 3);
        }

        /// <summary>
        /// Builds the unit and caption labels: the unit is _prefix followed by the measurand unit,
        /// and the input caption wraps the same text in parentheses. When the static _outputType is
        /// Both, the frame named outputFrame1 gets the current description and any other frame the
        /// voltage one; otherwise opType is used. UpdateUI later compares lblRemoteUnit with the
        /// current description.
        /// </summary>
        private void SetUnit(Enum_OutputType opType, Enum_Measurand _measurand, Enum_LineParameter _lineParameter, string outputFrame)
        {
            lblUnit.Text = _prefix + CommonUIFunctions.GetMeasurandUnit(_measurand, _lineParameter);

            if (_outputType == Enum_OutputType.Both)
            {
                if (outputFrame == Enum_OutputFrame.outputFrame1.ToString())
                {
                    lblOutputType.Text = resources.GetString("lblOut") + EnumCommonFunctions.GetEnumDescription(Enum_OutputType.Current);
                    lblRemoteUnit.Text = EnumCommonFunctions.GetEnumDescription(Enum_OutputType.Current);
                }
                else
                {
                    lblOutputType.Text = resources.GetString("lblOut") + EnumCommonFunctions.GetEnumDescription(Enum_OutputType.Voltage);
                    lblRemoteUnit.Text = EnumCommonFunctions.GetEnumDescription(Enum_OutputType.Voltage);
                }
            }
            else
            {
                lblOutputType.Text = resources.GetString("lblOut") + "(" + EnumCommonFunctions.GetEnumDescription(opType) + ")";
                lblRemoteUnit.Text = EnumCommonFunctions.GetEnumDescription(opType);
            }
            lblInputUnit.Text = resources.GetString("lblIn") + "(" + _prefix + CommonUIFunctions.GetMeasurandUnit(_measurand, _lineParameter) + ")";
        }

        /// <summary>
        /// Static setter: it changes the wiring for every frame and has to run before the fill
        /// methods that read it.
        /// </summary>
        public void SetMeasuringMethodWithWiring(Enum_MeasuringMethodWithWiring value)
        {
            measMethodWithWiring = value;
        }

        /// <summary>
        /// Writes the current controls into analogueOutput without checking validity. Remote
        /// control stores the single up-down value as both output ends. An empty breakpoint text
        /// stores the midpoint: inputs 0 and 5 give 2.5, rounded to three decimals, and outputs 4
        /// and 20 give 12, not rounded.
        /// </summary>
        public void SetIOConfigObject(AnalogueOutputs analogueOutput)
        {
            analogueOutput.OutputMeasurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
            analogueOutput.LineParameter = (Enum_LineParameter)((KeyValuePair<int, string>)cboLineParameter.SelectedItem).Key;
            analogueOutput.InputMinValue = Math.Round(txtFirstInValue.Value, 3);
            analogueOutput.InputMaxValue = Math.Round(txtSecondInValue.Value, 3);
            if (analogueOutput.OutputMeasurand == Enum_Measurand.RemoteControl)
            {
                analogueOutput.OutputMinValue = Convert.ToDouble(remoteValRange.Value);
                analogueOutput.OutputMaxValue = Convert.ToDouble(remoteValRange.Value);
            }
            else
            {
                analogueOutput.OutputMinValue = ((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;
                analogueOutput.OutputMaxValue = ((KeyValuePair<int, string>)cboSecondOutValue.SelectedItem).Key;
            }
            analogueOutput.InputBreakpoint = txtBreakPtInValue.Text != "" ? Math.Round(txtBreakPtInValue.Value, 3) : Math.Round((analogueOutput.InputMinValue + analogueOutput.InputMaxValue) / 2, 3);
            analogueOutput.OutputBreakpoint = txtBreakPtOutValue.Text != "" ? Math.Round(txtBreakPtOutValue.Value, 3) : (analogueOutput.OutputMinValue + analogueOutput.OutputMaxValue) / 2;
        }

        ///<summary>
        ///Shows or hides the scale factor controls
        ///</summary>
        private void setScale()
        {
            // Shows the scale boxes that suit the measurement. Single phase: none for Current and
            // Frequency, otherwise only the positive one. Three phase: none for the power factors
            // and Frequency, only the positive one for the three power measurands or when the
            // first output is zero or four, both otherwise. ResistanceT: none. Other measurement
            // types leave the boxes as they are, and ValidateInputControls later repaints both
            // boxes white or red.
            Enum_OutputRangeValue firstRangeValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;

            if (_measType == Enum_MeasurementType.SinglePhase)
            {
                if (_measurand == Enum_Measurand.Current || _measurand == Enum_Measurand.Frequency)
                {
                    txtPosScaleFactor.Visible = false;
                    txtPosScaleFactor.BackColor = System.Drawing.SystemColors.Menu;
                    txtNegScaleFactor.Visible = false;
                    txtNegScaleFactor.BackColor = System.Drawing.SystemColors.Menu;
                }
                else
                {
                    txtPosScaleFactor.Visible = true;
                    txtPosScaleFactor.BackColor = System.Drawing.SystemColors.Window;
                    txtNegScaleFactor.Visible = false;
                    txtNegScaleFactor.BackColor = System.Drawing.SystemColors.Menu;
                }
                
            }
            else if (_measType == Enum_MeasurementType.ThreePhase)
            {
                if ((_measurand == Enum_Measurand.PowerFactor) || (_measurand == Enum_Measurand.LoadPowerFactor) || (_measurand == Enum_Measurand.Frequency))
                {
                    txtPosScaleFactor.Visible = false;
                    txtPosScaleFactor.BackColor = System.Drawing.SystemColors.Window;                   
                    txtNegScaleFactor.Visible = false;
                    txtNegScaleFactor.BackColor = System.Drawing.SystemColors.Menu;              
                }
                else if ((_measurand == Enum_Measurand.ActivePower) || (_measurand == Enum_Measurand.ReactivePower) || (_measurand == Enum_Measurand.ApparentPower))
                {
                    txtPosScaleFactor.Visible = true;
                    txtPosScaleFactor.BackColor = System.Drawing.SystemColors.Window;
                    txtNegScaleFactor.Visible = false;
                    txtNegScaleFactor.BackColor = System.Drawing.SystemColors.Menu;
                }
                else if (firstRangeValue == Enum_OutputRangeValue.zero || firstRangeValue == Enum_OutputRangeValue.four)
                {
                    txtPosScaleFactor.Visible = true;
                    txtPosScaleFactor.BackColor = System.Drawing.SystemColors.Window;
                    txtNegScaleFactor.Visible = false;
                    txtNegScaleFactor.BackColor = System.Drawing.SystemColors.Window;
                    
                }
                else
                {
                    txtPosScaleFactor.Visible = true;
                    txtPosScaleFactor.BackColor = System.Drawing.SystemColors.Window;
                    txtNegScaleFactor.Visible = true;
                    txtNegScaleFactor.BackColor = System.Drawing.SystemColors.Window;
                }
            }

            else if (_measType == Enum_MeasurementType.ResistanceT)
            {
                txtPosScaleFactor.Visible = false;
                txtPosScaleFactor.BackColor = System.Drawing.SystemColors.Menu;
                txtNegScaleFactor.Visible = false;
                txtNegScaleFactor.BackColor = System.Drawing.SystemColors.Menu;
            }

        }
        #endregion

        #region Other Functions

        /// <summary>
        /// Loads a saved output. It refills the lists, selects the saved measurand and line
        /// parameter, fetches defaults for them, then writes the saved values. Scale factors are
        /// derived as saved value over scaled default, so a saved maximum of 4 against a default of
        /// 5 gives 0.8, and a default minimum of 0 gives a negative factor of 0.
        /// </summary>
        internal void UpdateParameters(string OutputFrame, AnalogueOutputs _analogueOutput, GeneralConfig _genConfig, Enum_OperatingFreq _opFreq, Enum_MeasuringMethodWithWiring _measMethodWthWiring)
        {
            _outputType = _genConfig.OutputType;
            _accClass = _genConfig.MeasurementAccuracy;
            _noOfOutput = _genConfig.NrOfOutput;
            _measType = _genConfig.MeasurmentType;
            _function = _genConfig.FunctionType;
            _auxSupply = _genConfig.AuxType;
            _measurand = _analogueOutput.OutputMeasurand;
            _operationalFreq = _opFreq;

            FillCboMeasurand(_genConfig.MeasurmentType, _genConfig.FunctionType);
            FillFirstOutValue(Name, _genConfig.MeasurmentType, _genConfig.OutputType, _genConfig.MeasurementAccuracy, _analogueOutput.OutputMeasurand);

            cboMeasurand.SelectedItem = new KeyValuePair<int, string>((int)_analogueOutput.OutputMeasurand, EnumCommonFunctions.GetEnumDescription(_analogueOutput.OutputMeasurand, resources));
            cboLineParameter.SelectedItem = new KeyValuePair<int, string>((int)_analogueOutput.LineParameter, EnumCommonFunctions.GetEnumDescription(_analogueOutput.LineParameter, resources));
            // SelectedValue returns the Key through ValueMember, which is cast back to the enums.
            _defaultOutputValues = Transducer.SetDefaultParameter(_genConfig.MeasurmentType, _genConfig.OutputType, (Enum_Measurand)cboMeasurand.SelectedValue, (Enum_LineParameter)cboLineParameter.SelectedValue, _opFreq, primaryCurrent, primaryVoltage, _measMethodWthWiring);
            
            CalculateMultiplierAndPrefix(_analogueOutput.OutputMeasurand);
            SetMinMaxLimit(_genConfig.MeasurmentType, _genConfig.AuxType, (Enum_Measurand)cboMeasurand.SelectedValue, (Enum_LineParameter)cboLineParameter.SelectedValue, _analogueOutput.InputMaxValue, _analogueOutput.OutputMinValue);
            _defaultOutputValues[0] /= _multiplier;
            _defaultOutputValues[1] /= _multiplier;

            txtPosScaleFactor.Value = (float)(_analogueOutput.InputMaxValue / _defaultOutputValues[1]).ToDoubleValue();
            txtNegScaleFactor.Value = _defaultOutputValues[0] == Convert.ToDouble(0) ? 0 : (float)(_analogueOutput.InputMinValue / _defaultOutputValues[0]).ToDoubleValue();
            txtFirstInValue.Value = (float)_analogueOutput.InputMinValue.ToDoubleValue();
            setScale();
            txtSecondInValue.Value = (float)_analogueOutput.InputMaxValue.ToDoubleValue();
            // These DropDownList combos pick the item whose displayed text equals the number's
            // ToString text; no item is selected by key here.
            cboFirstOutValue.Text = _analogueOutput.OutputMinValue.ToString();
            cboSecondOutValue.Text = _analogueOutput.OutputMaxValue.ToString();
            txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtFirstInValue.Value, txtSecondInValue.Value)));
            txtBreakPtInValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtSecondInValue.Value)));
            txtBreakPtOutValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((float)_analogueOutput.OutputMinValue, (float)_analogueOutput.OutputMaxValue)));
            txtBreakPtOutValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((float)_analogueOutput.OutputMaxValue)));
            if (_analogueOutput.InputBreakpoint.ToDoubleString() == ((_analogueOutput.InputMinValue + _analogueOutput.InputMaxValue) / 2).ToDoubleString() &&
                _analogueOutput.OutputBreakpoint == (_analogueOutput.OutputMinValue + _analogueOutput.OutputMaxValue) / 2)
            {
                txtBreakPtInValue.Text = "";
            }
            else
            {
                txtBreakPtInValue.Value = (float)_analogueOutput.InputBreakpoint.ToDoubleValue();
            }

            if (_analogueOutput.InputBreakpoint.ToDoubleString() == ((_analogueOutput.InputMinValue + _analogueOutput.InputMaxValue) / 2).ToDoubleString() &&
                _analogueOutput.OutputBreakpoint == (_analogueOutput.OutputMinValue + _analogueOutput.OutputMaxValue) / 2)
            {
                txtBreakPtOutValue.Text = "";
            }
            else
            {
                txtBreakPtOutValue.Value = (float)_analogueOutput.OutputBreakpoint.ToDoubleValue();
            }
            // Both breakpoint boxes start white after a load; ValidateInputControls repaints them
            // on the next change.
            txtBreakPtInValue.BackColor = Color.White;
            txtBreakPtOutValue.BackColor = Color.White;

            SetUnit(_genConfig.OutputType, (Enum_Measurand)cboMeasurand.SelectedValue, (Enum_LineParameter)cboLineParameter.SelectedValue, OutputFrame);
            UpdateUI(_genConfig.MeasurmentType, _genConfig.FunctionType, _genConfig.AuxType);

            if (_analogueOutput.OutputMeasurand == Enum_Measurand.RemoteControl)
            {
                remoteValRange.Value = (Int32)_analogueOutput.OutputMinValue;
            }
            // ReloadGraph draws only when all input and breakpoint values lie within their limits.
            UpdateToolTip();
            ReloadGraph();
        }

        /// <summary>
        /// Sets visibility from measurement type, function and measurand. The line-parameter combo
        /// is hidden for single phase unless the function is DCCurrent, for ResistanceT and for
        /// remote control; &amp;&amp; binds tighter than || in that expression. Remote control
        /// swaps the range grid and graph for the remote panel. The remote range follows
        /// lblRemoteUnit: current gives 0..20, or -20..20 in three phase except for ApparentPower;
        /// voltage gives 0..10, or -10..10 in the same cases.
        /// </summary>
        private void UpdateUI(Enum_MeasurementType _measType, Enum_FunctionType _function, Enum_AuxPowerSupply _auxSupply)
        {
            var measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
            cboLineParameter.Visible = !(_measType == Enum_MeasurementType.SinglePhase && _function != Enum_FunctionType.DCCurrent || _measType == Enum_MeasurementType.ResistanceT || (measurand) == Enum_Measurand.RemoteControl);
            lblFormula.Text = (measurand == Enum_Measurand.LoadPowerFactor) ? resources.GetString("FormulaLPF") : "";
			if (_measType == Enum_MeasurementType.ResistanceT)
            {
                txtBreakPtInValue.Visible = false;
                txtBreakPtOutValue.Visible = false;
            }
            else
            {
                txtBreakPtInValue.Visible = true;
                txtBreakPtOutValue.Visible = true;
            }

			
		if (measurand == Enum_Measurand.RemoteControl)
            {
                pnlGridOP1.Visible = false;
                pnlRemote.Visible = true;
                breakPointGraph.Visible = false;
            }
            else
            {
                pnlGridOP1.Visible = true;
                pnlRemote.Visible = false;
                breakPointGraph.Visible = true;
            }

            if (lblRemoteUnit.Text == EnumCommonFunctions.GetEnumDescription(Enum_OutputType.Current))
            {
                if (_measType == Enum_MeasurementType.ThreePhase)
                {
                    if (_function == Enum_FunctionType.ApparentPower)
                    {
                        remoteValRange.Minimum = 0;
                        remoteValRange.Maximum = 20;
                    }
                    else
                    {
                        remoteValRange.Minimum = -20;
                        remoteValRange.Maximum = 20;
                    }
                    lblRemoteRange.Text = resources.GetString("lblRemoteRangeCurrent3P");
                }
                else
                {
                    remoteValRange.Minimum = 0;
                    remoteValRange.Maximum = 20;
                    lblRemoteRange.Text = resources.GetString("lblRemoteRangeCurrent1P");
                }
            }
            else
            {
                if (_measType == Enum_MeasurementType.ThreePhase)
                {
                    if (_function == Enum_FunctionType.ApparentPower)
                    {
                        remoteValRange.Minimum = 0;
                        remoteValRange.Maximum = 10;
                    }
                    else
                    {
                        remoteValRange.Minimum = -10;
                        remoteValRange.Maximum = 10;
                    }
                    lblRemoteRange.Text = resources.GetString("lblRemoteRangeVoltage3P");
                }
                else
                {
                    remoteValRange.Minimum = 0;
                    remoteValRange.Maximum = 10;
                    lblRemoteRange.Text = resources.GetString("lblRemoteRangeVoltage1P");
                }
            }
        }

        /// <summary>
        /// Each input tooltip shows the box's current limits through a resource format string. When
        /// a breakpoint's lower limit is not below its upper one there is no room for a breakpoint,
        /// so both breakpoint boxes show the BreakPtNtAllowed text instead.
        /// </summary>
        private void UpdateToolTip()
        {
            ttp.SetToolTip(txtFirstInValue, String.Format(resources.GetString("MaxGreaterThanMin") + Environment.NewLine + resources.GetString("toolTipSL.Items[2]"), txtFirstInValue.MinValue, txtFirstInValue.MaxValue));
            ttp.SetToolTip(txtSecondInValue, String.Format(resources.GetString("MaxGreaterThanMin") + Environment.NewLine + resources.GetString("toolTipSL.Items[3]"), txtSecondInValue.MinValue, txtSecondInValue.MaxValue));
            if (txtBreakPtInValue.MinValue >= txtBreakPtInValue.MaxValue)
            {
                ttp.SetToolTip(txtBreakPtInValue, String.Format(resources.GetString("BreakPtNtAllowed")));
                ttp.SetToolTip(txtBreakPtOutValue, String.Format(resources.GetString("BreakPtNtAllowed")));
            }
            else
            {
                ttp.SetToolTip(txtBreakPtInValue, String.Format(resources.GetString("toolTipSL.Items[0]"), (MainFrame.GetDisplayFormat(txtBreakPtInValue.MinValue)), (MainFrame.GetDisplayFormat(txtBreakPtInValue.MaxValue))));
                ttp.SetToolTip(txtBreakPtOutValue, String.Format(resources.GetString("toolTipSL.Items[1]"), (MainFrame.GetDisplayFormat(txtBreakPtOutValue.MinValue)), (MainFrame.GetDisplayFormat(txtBreakPtOutValue.MaxValue))));
            }
        }

        /// <summary>
        /// Rebuilds _breakPointList from the controls and redraws the graph, doing nothing while no
        /// first output is selected. It copies inputs and output keys, sets the two ends and the
        /// graph's x extents, resets the virtual ends, adds range points, inserts the breakpoint
        /// when both breakpoint texts are set, and draws only when every value lies within its
        /// limits, an empty breakpoint text counting as within. Any exception on the way is caught
        /// and the graph keeps its last drawing.
        /// </summary>
        private void ReloadGraph()
        {
            if (cboFirstOutValue.SelectedIndex < 0)
            {
                return;
            }
            try
            {
                // Empty text or a lone minus sign is an entry in progress, so the previous value
                // is kept instead of reading the box.
                if (txtFirstInValue.Text != "" && txtFirstInValue.Text != "-")
                {
                    _outputValues[0] = Math.Round(txtFirstInValue.Value, 3);
                }
                if (txtSecondInValue.Text != "" && txtSecondInValue.Text != "-")
                {
                    _outputValues[1] = Math.Round(txtSecondInValue.Value, 3);
                }

                _outputValues[2] = Convert.ToDouble(((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key);
                _outputValues[3] = Convert.ToDouble(((KeyValuePair<int, string>)cboSecondOutValue.SelectedItem).Key);

                _breakPointList.Clear();
                _breakPointList.Add(new BreakPoint((float)_outputValues[0], (float)_outputValues[2]));
                _breakPointList.Add(new BreakPoint((float)_outputValues[1], (float)_outputValues[3]));

                breakPointGraph.MinLimitXWithoutRange = (float)_outputValues[0];
                breakPointGraph.MaxLimitXWithoutRange = (float)_outputValues[1];

                SetDefaultVirtualBreakPoints();
                AdjustRange(_outputValues[2], _outputValues[3]);

                // A breakpoint is inserted only when both texts are set; one text alone leaves the
                // line without a breakpoint.
                if (txtBreakPtInValue.Text != "" && txtBreakPtOutValue.Text != "")
                {
                    var bpInput = (float)Math.Round(txtBreakPtInValue.Value, 3);
                    var bpOutput = (float)Math.Round(txtBreakPtOutValue.Value, 3);
                    AddVirtualBreakPoints(bpInput, bpOutput);
                }

                if (((txtBreakPtInValue.Value <= txtBreakPtInValue.MaxValue) && (txtBreakPtInValue.Value >= txtBreakPtInValue.MinValue)
                    || (txtBreakPtInValue.Text == "")) &&
                    ((txtBreakPtOutValue.Value <= txtBreakPtOutValue.MaxValue) && (txtBreakPtOutValue.Value >= txtBreakPtOutValue.MinValue)
                    || (txtBreakPtOutValue.Text == "")) &&
                    ((txtFirstInValue.Value <= txtFirstInValue.MaxValue) && (txtFirstInValue.Value >= txtFirstInValue.MinValue)) &&
                    ((txtSecondInValue.Value <= txtSecondInValue.MaxValue) && (txtSecondInValue.Value >= txtSecondInValue.MinValue)))
                {
                    LoadBreakPointGraph();
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region Combo Selection Functions

        /// <summary>
        /// The allowed measurands depend on measurement type, function and
        /// ConfigFrame.productVersion; the localized enum list is filtered to them and keeps its
        /// own order. Assigning DataSource raises cboMeasurand_SelectedIndexChanged.
        /// </summary>
        private void FillCboMeasurand(Enum_MeasurementType measType, Enum_FunctionType function)
        {
            Enum_Measurand[] measurand = CommonUIFunctions.FillCboMeasurand(measType, function, ConfigFrame.productVersion);
            cboMeasurand.DataSource = EnumCommonFunctions.GetEnumValues(typeof(Enum_Measurand), resources).Where(f => measurand.Contains((Enum_Measurand)f.Key)).ToList();
            cboMeasurand.DisplayMember = "Value";
            cboMeasurand.ValueMember = "Key";
        }

        /// <summary>
        /// Rebuilds the line-parameter list for the new measurand and calls the line-parameter
        /// handler directly, so a measurand change reloads defaults whether or not the rebuilt list
        /// raises its own selection event; that handler's guards still apply.
        /// </summary>
        private void cboMeasurand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboMeasurand.SelectedIndex < 0)
            {
                return;
            }
            Enum_Measurand measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
            Enum_LineParameter[] reqdLineParameter = CommonUIFunctions.FillCboLineParameter(measurand, measMethodWithWiring);
            cboLineParameter.DataSource = EnumCommonFunctions.GetEnumValues(typeof(Enum_LineParameter), resources).Where(f => reqdLineParameter.Contains((Enum_LineParameter)f.Key)).ToList();
            cboLineParameter.DisplayMember = "Value";
            cboLineParameter.ValueMember = "Key";
            cboLineParameter_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Reloads defaults for the new line parameter with ValueLinePChange, which keeps both
        /// combo selections. It does nothing while SetDefaultParameter runs or before ConfigFrame
        /// has finished loading.
        /// </summary>
        private void cboLineParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isSettingDefaultParamtr && ConfigFrame.isFrameLoadingFinished)
            {
                var measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
                var lineParameter = (Enum_LineParameter)((KeyValuePair<int, string>)cboLineParameter.SelectedItem).Key;
                SetDefaultParameter(Name, measurand, lineParameter, _operationalFreq, _measType, _noOfOutput, _outputType, _accClass, _function, _auxSupply, Enum_UpdateFrame.ValueLinePChange);
            }
        }


        /// <summary>
        /// Lists the first output values allowed for this frame name, measurement, output type,
        /// accuracy, measurand and wiring, then selects the first item, which raises
        /// cboFirstOutValue_SelectedIndexChanged.
        /// </summary>
        private void FillFirstOutValue(string outputFrame, Enum_MeasurementType measType, Enum_OutputType outputType, Enum_MeasurementAccuracy measAccuracy, Enum_Measurand _measurand)
        {
            Enum_OutputRangeValue[] firstOutputValueArray = CommonUIFunctions.FillFirstOutCbo(outputFrame, measType, outputType, measAccuracy, _measurand, measMethodWithWiring);
            cboFirstOutValue.DataSource = EnumCommonFunctions.GetEnumValues(typeof(Enum_OutputRangeValue)).Where(f => firstOutputValueArray.Contains((Enum_OutputRangeValue)f.Key)).ToList();
            cboFirstOutValue.DisplayMember = "Value";
            cboFirstOutValue.ValueMember = "Key";
            cboFirstOutValue.SelectedIndex = 0;
        }
        /// <summary>
        /// Refills the second output list to match the new first value and resets the breakpoint
        /// output minimum. For ActivePower and ReactivePower after loading, a first output of 0 or
        /// 4 hides the negative scale and caps the first input at the second input; other values
        /// restore the default first input, show the negative scale at 1 and recompute limits.
        /// PowerFactor also caps the first input at the second. prevOutValue holds the key just
        /// selected.
        /// </summary>
        private void cboFirstOutValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboFirstOutValue.SelectedIndex < 0)
            {
                return;
            }
            var measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
            var lineParameter = (Enum_LineParameter)((KeyValuePair<int, string>)cboLineParameter.SelectedItem).Key;

            double prevOutValue = ((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;
            Enum_OutputRangeValue firstOutputValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;

            Enum_OutputRangeValue[] secOutputValueArray = CommonUIFunctions.FillSecondOutCbo(Name, _measType, _outputType, _accClass, firstOutputValue);
            cboSecondOutValue.DataSource = EnumCommonFunctions.GetEnumValues(typeof(Enum_OutputRangeValue)).Where(f => secOutputValueArray.Contains((Enum_OutputRangeValue)f.Key)).ToList();
            cboSecondOutValue.DisplayMember = "Value";
            cboSecondOutValue.ValueMember = "Key";

            // Reads whichever item the second list selected after its DataSource was replaced.
            var secondOutputValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboSecondOutValue.SelectedItem).Key;
            txtBreakPtOutValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((int)firstOutputValue, (int)secondOutputValue)));

            if (measurand == Enum_Measurand.ActivePower || measurand == Enum_Measurand.ReactivePower)
            {
                if (ConfigFrame.isFrameLoadingFinished)
                {
                    if ((int)prevOutValue == 0 || (int)prevOutValue == 4)
                    {
                        txtNegScaleFactor.Visible = false;
                        txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtFirstInValue.Value, txtSecondInValue.Value)));
                        SetMinMaxLimit(_measType, _auxSupply, measurand, lineParameter, txtSecondInValue.Value, prevOutValue);
                        // Assigned after SetMinMaxLimit so this cap overrides the maximum that
                        // call computed.
                        txtFirstInValue.MaxValue = txtSecondInValue.Value;
                    }
                    else
                    {
                        txtFirstInValue.Value = (float)_defaultOutputValues[0].ToDoubleValue();
                        txtNegScaleFactor.Visible = true;
                        txtNegScaleFactor.Value = 1f;
                        txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((float)_defaultOutputValues[0], (float)_defaultOutputValues[1])));
                        SetMinMaxLimit(_measType, _auxSupply, measurand, lineParameter, txtSecondInValue.Value, prevOutValue);
                    }
                }
            }

            if (measurand == Enum_Measurand.PowerFactor)
            {
                txtFirstInValue.MaxValue = txtSecondInValue.Value;
            }
            
            setScale();

            ChangeNotification(sender, e);
        }

        /// <summary>
        /// Recomputes the breakpoint output limits from both output values, refreshes tooltips and
        /// notifies; ignored while the frame is loading.
        /// </summary>
        private void cboSecondOutValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ConfigFrame.isFrameLoadingFinished)
            {
                var firstOutputValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;
                var secondOutputValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboSecondOutValue.SelectedItem).Key;
                txtBreakPtOutValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((int)firstOutputValue, (int)secondOutputValue)));
                txtBreakPtOutValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor((int)secondOutputValue)));
                UpdateToolTip();
                ChangeNotification(sender, e);
            }
        }
        #endregion

        #region Text Change Function
        /// <summary>
        /// After the first input is edited, derives the negative scale as the rounded first input
        /// over the default minimum, so -2 against -5 gives 0.4; empty text or a default minimum of
        /// 0 gives 1, and Current and Frequency skip this. isFirstTextLeave is set first so the
        /// resulting text change does not rewrite the first input.
        /// </summary>
        private void txtFirstInValue_Leave(object sender, EventArgs e)
        {
            if (ConfigFrame.isFrameLoadingFinished)
            {
                isFirstTextLeave = true;
                txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtFirstInValue.Value, txtSecondInValue.Value)));
                
                UpdateToolTip();
                if (_measurand != Enum_Measurand.Current && _measurand != Enum_Measurand.Frequency)
                {
                    txtNegScaleFactor.Value = txtFirstInValue.Text != "" ? _defaultOutputValues[0] == Convert.ToDouble(0) ? 1f : (float)(Math.Round(txtFirstInValue.Value, 3) / _defaultOutputValues[0]).ToDoubleValue() : 1f;
                    setScale();
                }
            }
        }

        /// <summary>
        /// Mirror of the first-input Leave: the breakpoint limits are refreshed from both inputs,
        /// then the rounded second input over the default maximum becomes the positive scale, 4
        /// against 5 giving 0.8, and empty text gives 1. isSecondTextLeave is set first so the
        /// resulting text change does not rewrite the second input.
        /// </summary>
        private void txtSecondInValue_Leave(object sender, EventArgs e)
        {
            if (ConfigFrame.isFrameLoadingFinished)
            {
                isSecondTextLeave = true;
                txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtFirstInValue.Value, txtSecondInValue.Value)));
                txtBreakPtInValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtSecondInValue.Value)));
                UpdateToolTip();
                if (_measurand != Enum_Measurand.Current && _measurand != Enum_Measurand.Frequency)
                {
                    if (txtSecondInValue.Text != "")
                    {
                        txtPosScaleFactor.Value = (float)(Math.Round(txtSecondInValue.Value, 3) / _defaultOutputValues[1]).ToDoubleValue();
                    }
                    else
                    {
                        txtPosScaleFactor.Value = 1f;
                    }
                }
                setScale();
            }
        }

        /// <summary>
        /// When a negative factor is typed, rewrites the first input as the rounded default minimum
        /// times the factor, so -5 and 0.4 give -2; empty text counts as 1. A hidden box returns
        /// before anything changes, and a change caused by txtFirstInValue_Leave only clears
        /// isFirstTextLeave. Any exception is caught and the change is dropped.
        /// </summary>
        private void txtNegScaleFactor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ConfigFrame.isFrameLoadingFinished)
                {
                    if (!isFirstTextLeave)
                    {
                        var firstOutValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;

                        double factor = 1;
                        if (txtNegScaleFactor.Visible)
                        {
                            factor = txtNegScaleFactor.Text != "" ? Math.Round(txtNegScaleFactor.Value, 3) : 1;
                        }
                        else
                        {
                            return;
                        }

                        double defVal = Math.Round(_defaultOutputValues[0], 3);
                        txtFirstInValue.Value = (float)(defVal * factor).ToDoubleValue();
                        txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtFirstInValue.Value, txtSecondInValue.Value)));
                        txtBreakPtInValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtSecondInValue.Value)));
                        UpdateToolTip();
                        setScale();
                        ChangeNotification(sender, e);
                    }
                    else
                    {
                        isFirstTextLeave = false;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Counterpart for the positive factor: the default maximum times the factor becomes the
        /// second input, 5 and 0.8 giving 4. Unlike the negative box, this runs whether or not the
        /// box is visible, and a change caused by txtSecondInValue_Leave only clears
        /// isSecondTextLeave.
        /// </summary>
        private void txtPosScaleFactor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ConfigFrame.isFrameLoadingFinished)
                {
                    if (!isSecondTextLeave)
                    {
                        var firstOutValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;

                        double factor = 1;
                        factor = txtPosScaleFactor.Text != "" ? Math.Round(txtPosScaleFactor.Value, 3) : 1;

                        double defVal = Convert.ToDouble(_defaultOutputValues[1], CultureInfo.InvariantCulture);
                        txtSecondInValue.Value = (float)(defVal * factor).ToDoubleValue();
                        txtBreakPtInValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtSecondInValue.Value)));
                        txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtFirstInValue.Value, txtSecondInValue.Value)));
                        
                        UpdateToolTip();
                        setScale();
                        ChangeNotification(sender, e);
                    }
                    else
                    {
                        isSecondTextLeave = false;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// For Frequency with a first output of zero or four, keeps the second input at least 4
        /// above the first once the controls validate, so a first input of 45 sets the second
        /// minimum to 49. Then breakpoint limits, tooltips and scale boxes are refreshed and
        /// listeners notified.
        /// </summary>
        private void txtFirstInValue_TextChanged(object sender, EventArgs e)
        {
            if (ConfigFrame.isFrameLoadingFinished)
            {
                var firstOutValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;
                var measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;

                if (firstOutValue == Enum_OutputRangeValue.zero || firstOutValue == Enum_OutputRangeValue.four)
                {
                    if (measurand == Enum_Measurand.Frequency && ValidateInputControls())
                    {
                        txtSecondInValue.MinValue = txtFirstInValue.Value + 4;
                    }
                }

                txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtFirstInValue.Value, txtSecondInValue.Value)));
                txtBreakPtInValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtSecondInValue.Value)));
                UpdateToolTip();
                setScale();
                ChangeNotification(sender, e);
            }
        }

        /// <summary>
        /// With a first output of zero or four, bounds the first input by the second: Frequency
        /// keeps it 4 below once the controls validate, so a second input of 55 gives a first
        /// maximum of 51, PowerFactor sets no bound, and other measurands cap it at the second
        /// value. Then breakpoint limits and tooltips are refreshed and listeners notified.
        /// </summary>
        private void txtSecondInValue_TextChanged(object sender, EventArgs e)
        {
            if (ConfigFrame.isFrameLoadingFinished)
            {
                var firstOutValue = (Enum_OutputRangeValue)((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;
                var measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;

                if (firstOutValue == Enum_OutputRangeValue.zero || firstOutValue == Enum_OutputRangeValue.four)
                {
                    switch (measurand)
                    {
                        case Enum_Measurand.Frequency:
                        case Enum_Measurand.PowerFactor:
                            if (measurand == Enum_Measurand.Frequency && ValidateInputControls())
                            {
                                txtFirstInValue.MaxValue = txtSecondInValue.Value - 4;
                            }
                            break;
                    
                        default:
                            txtFirstInValue.MaxValue = txtSecondInValue.Value;
                            break;
                    }
                }

                txtBreakPtInValue.MinValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtFirstInValue.Value, txtSecondInValue.Value)));
                txtBreakPtInValue.MaxValue = float.Parse(MainFrame.GetDisplayFormat(CommonUIFunctions.CalculateBPValidationFactor(txtSecondInValue.Value)));
                UpdateToolTip();
                ChangeNotification(sender, e);
            }
        }

        /// <summary>
        /// Keeps the up-down value inside the range UpdateUI set, then notifies.
        /// </summary>
        private void remoteValRange_ValueChanged(object sender, EventArgs e)
        {
            if (remoteValRange.Value > remoteValRange.Maximum)
            {
                remoteValRange.Value = remoteValRange.Maximum;
            }
            if (remoteValRange.Value < remoteValRange.Minimum)
            {
                remoteValRange.Value = remoteValRange.Minimum;
            }
            ChangeNotification(sender, e);
        }

        /// <summary>
        /// Validation runs first because it repaints the boxes and decides whether the graph is
        /// redrawn; listeners are notified even when the values are invalid.
        /// </summary>
        private void ChangeNotification(object sender, EventArgs e)
        {
            if (ValidateInputControls())
            {
                ReloadGraph();
            }
            OnChangeControlEvent(sender, e);
        }
        #endregion

        /// <summary>
        /// Passes this frame as sender and null event data.
        /// </summary>
        protected void OnChangeControlEvent(object sender, EventArgs e)
        {
            if (ChangeControlEvent != null)
            {
                ChangeControlEvent(this, null);
            }
        }

        #region Validate Parameter

        /// <summary>
        /// Checks the controls of the OutputFrame for changes.
        /// </summary>
        internal bool HasChanges(AnalogueOutputs analogueOutput)
        {
            bool ret = false;
            var curAop = new AnalogueOutputs();
            GetParameters(ref curAop);

            if (!analogueOutput.InputMinValue.ToDoubleString().Equals(curAop.InputMinValue.ToDoubleString()) ||
                !analogueOutput.InputMaxValue.ToDoubleString().Equals(curAop.InputMaxValue.ToDoubleString()) ||
                !analogueOutput.OutputMinValue.Equals(curAop.OutputMinValue) ||
                !analogueOutput.OutputMaxValue.Equals(curAop.OutputMaxValue) ||
                !analogueOutput.OutputMeasurand.Equals(curAop.OutputMeasurand) ||
                !analogueOutput.LineParameter.Equals(curAop.LineParameter) ||
                !analogueOutput.InputBreakpoint.ToDoubleString().Equals(curAop.InputBreakpoint.ToDoubleString()) ||
                !analogueOutput.OutputBreakpoint.ToDoubleString().Equals(curAop.OutputBreakpoint.ToDoubleString()))
            {
                if (txtFirstInValue.IsValid && txtSecondInValue.IsValid && txtBreakPtInValue.IsValid && txtBreakPtOutValue.IsValid)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// This function will get all the available values from the OutputFrame and will 
        /// save it in the AnalogueOutputs object 
        /// </summary>
        protected void GetParameters(ref AnalogueOutputs analogueOutput)
        {
            // Works like SetIOConfigObject, but a box flagged invalid leaves its field as the
            // object already held it, and nothing is read while no first output is selected. An
            // empty breakpoint text gives the unrounded midpoint, inputs 0 and 5 giving 2.5.
            if (cboFirstOutValue.SelectedIndex < 0)
            {
                return;
            }
            analogueOutput.OutputMeasurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
            analogueOutput.LineParameter = (Enum_LineParameter)((KeyValuePair<int, string>)cboLineParameter.SelectedItem).Key;
            if (txtFirstInValue.IsValid)
            {
                analogueOutput.InputMinValue = Math.Round(txtFirstInValue.Value, 3);
            }
            if (txtSecondInValue.IsValid)
            {
                analogueOutput.InputMaxValue = Math.Round(txtSecondInValue.Value, 3);
            }
            if (analogueOutput.OutputMeasurand == Enum_Measurand.RemoteControl)
            {
                analogueOutput.OutputMinValue = Convert.ToDouble(remoteValRange.Value);
                analogueOutput.OutputMaxValue = Convert.ToDouble(remoteValRange.Value);
            }
            else
            {
                analogueOutput.OutputMinValue = ((KeyValuePair<int, string>)cboFirstOutValue.SelectedItem).Key;
                analogueOutput.OutputMaxValue = ((KeyValuePair<int, string>)cboSecondOutValue.SelectedItem).Key;
            }
            if (txtBreakPtInValue.IsValid)
            {
                analogueOutput.InputBreakpoint = txtBreakPtInValue.Text == "" ? ((analogueOutput.InputMinValue + analogueOutput.InputMaxValue) / 2.0) : Math.Round(txtBreakPtInValue.Value, 3);
            }
            if (txtBreakPtOutValue.IsValid)
            {
                analogueOutput.OutputBreakpoint = txtBreakPtOutValue.Text == "" ? ((analogueOutput.OutputMinValue + analogueOutput.OutputMaxValue) / 2.0) : Math.Round(txtBreakPtOutValue.Value, 3);
            }
        }

        ///Function to validate the parameter controls.
        public bool ValidateInputControls()
        {
            // Sets IsValid and colour on each box and returns true only when both inputs, both
            // breakpoints and both scale boxes are valid. Inputs must be non-empty, within limits
            // and the first strictly below the second. A negative first input with a second input
            // not above 0 makes both invalid unless the measurand is a power factor, and makes
            // both valid with External_Shunt: -5 and 0 fail for Voltage but pass with
            // External_Shunt.
            var lineParameter = (Enum_LineParameter)((KeyValuePair<int, string>)cboLineParameter.SelectedItem).Key;
            var measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;

            //checking scale input values and changing text color if exceeded limit
            if (txtFirstInValue.Text != "" && (txtFirstInValue.Value >= txtFirstInValue.MinValue && txtFirstInValue.Value <= txtFirstInValue.MaxValue) && (txtFirstInValue.Value < txtSecondInValue.Value))
            {
                txtFirstInValue.IsValid = true;
            }
            else
            {
                txtFirstInValue.IsValid = false;
            }
            if (txtSecondInValue.Text != "" && (txtSecondInValue.Value >= txtSecondInValue.MinValue && txtSecondInValue.Value <= txtSecondInValue.MaxValue) && (txtFirstInValue.Value < txtSecondInValue.Value))
            {
                txtSecondInValue.IsValid = true;
            }
            else
            {
                txtSecondInValue.IsValid = false;
            }
            if(txtFirstInValue.Value < 0 && txtSecondInValue.Value <= 0 && measurand != Enum_Measurand.PowerFactor && measurand != Enum_Measurand.LoadPowerFactor)
            {
                txtFirstInValue.IsValid = false;
                txtSecondInValue.IsValid = false;
            }
            if(txtFirstInValue.Value < 0 && txtSecondInValue.Value <= 0 && lineParameter == Enum_LineParameter.External_Shunt)
            {
                txtFirstInValue.IsValid = true;
                txtSecondInValue.IsValid = true;
            }
            txtFirstInValue.BackColor = txtFirstInValue.IsValid ? System.Drawing.Color.White : System.Drawing.Color.Red;
            txtSecondInValue.BackColor = txtSecondInValue.IsValid ? System.Drawing.Color.White : System.Drawing.Color.Red;

            //checking breakpoint input values and changing text colour if exceeded limit
            txtBreakPtInValue.IsValid = (txtBreakPtInValue.Value >= txtBreakPtInValue.MinValue && txtBreakPtInValue.Value <= txtBreakPtInValue.MaxValue
            && txtBreakPtInValue.Value != txtFirstInValue.Value && txtBreakPtInValue.Value != txtSecondInValue.Value)
                                     ||
                                     (txtBreakPtInValue.Text == "" && txtBreakPtOutValue.Text == "");
            // The input breakpoint just checked must lie within its limits and differ from both
            // input ends, so with ends 0 and 10 a breakpoint of 10 fails; the output breakpoint
            // only needs its limits, and both pass when both breakpoint texts are empty.
            txtBreakPtInValue.BackColor = txtBreakPtInValue.IsValid ? System.Drawing.Color.White : System.Drawing.Color.Red;

            txtBreakPtOutValue.IsValid = (txtBreakPtOutValue.Value >= txtBreakPtOutValue.MinValue && txtBreakPtOutValue.Value <= txtBreakPtOutValue.MaxValue)
                                         ||
                                         (txtBreakPtInValue.Text == "" && txtBreakPtOutValue.Text == "");
            txtBreakPtOutValue.BackColor = txtBreakPtOutValue.IsValid ? System.Drawing.Color.White : System.Drawing.Color.Red;

            // The scale boxes keep the IsValid their own control computed; only their colour is
            // set here, overriding the colours setScale chose.
            txtPosScaleFactor.BackColor = txtPosScaleFactor.IsValid ? System.Drawing.Color.White : System.Drawing.Color.Red;
            txtNegScaleFactor.BackColor = txtNegScaleFactor.IsValid ? System.Drawing.Color.White : System.Drawing.Color.Red;

            // The else-if chain amounts to requiring all six flags.
            bool isValid = true;

            if (!txtFirstInValue.IsValid)
            {
                isValid = false;
            }
            else if (!txtSecondInValue.IsValid)
            {
                isValid = false;
            }
            else if (!txtBreakPtInValue.IsValid)
            {
                isValid = false;
            }
            else if (!txtBreakPtOutValue.IsValid)
            {
                isValid = false;
            }
            else if (!txtPosScaleFactor.IsValid)
            {
                isValid = false;
            }
            else if (!txtNegScaleFactor.IsValid)
            {
                isValid = false;
            }
            return isValid;
        }
             #endregion

            #region Break Point Graph Functions

        /// <summary>
        /// Returns the first two entries, lowest first; AdjustUnderRange relies on the list being
        /// sorted and holding at least two points.
        /// </summary>
        private PointF[] GetLowestBreakpointsInList()
        {
            var breakPoints = new PointF[2];
            breakPoints[1] = _breakPointList[1].ToPointF();
            breakPoints[0] = _breakPointList[0].ToPointF();
            return breakPoints;
        }

        /// <summary>
        /// Returns the last entry at [0] and the one before it at [1]; AdjustOverRange passes this
        /// pair to Helpers.CalculatePointsForRange.
        /// </summary>
        private PointF[] GetHighestBreakpointsInList()
        {
            var breakPoints = new PointF[2];
            breakPoints[1] = _breakPointList[_breakPointList.Count - 2].ToPointF();
            breakPoints[0] = _breakPointList[_breakPointList.Count - 1].ToPointF();
            return breakPoints;
        }

        /// <summary>
        /// Sorts _breakPointList in place before taking its last entry; GetLowestBreakPoint does
        /// the same for the first, so callers see the list reordered.
        /// </summary>
        private BreakPoint GetHighestBreakPoint()
        {
            _breakPointList.Sort(BreakPoint.Sorter);
            return _breakPointList[_breakPointList.Count - 1];
        }

        private BreakPoint GetLowestBreakPoint()
        {
            _breakPointList.Sort(BreakPoint.Sorter);
            return _breakPointList[0];
        }

        /// <summary>
        /// Sets the graph's over-range multiplier to 10, computes a point from the top pair with
        /// Helpers.CalculatePointsForRange, appends it, sorts and removes the second-to-last entry.
        /// When the new point sorts last, the removed entry is the old top end: [(0,4),(10,20)]
        /// plus a point beyond it becomes [(0,4),point].
        /// </summary>
        private void AdjustOverRange()
        {
            breakPointGraph.OverRangeMultiplier = 10;
            var vbPoint = Helpers.CalculatePointsForRange(GetHighestBreakpointsInList(), 10, Helpers.TypeOfRange.Over);
            var vbBreak = new BreakPoint {X = vbPoint.X, Y = vbPoint.Y};
            _breakPointList.Add(vbBreak);
            _breakPointList.Sort(BreakPoint.Sorter);
            _breakPointList.RemoveAt(_breakPointList.Count - 2);
        }

        /// <summary>
        /// Mirror at the bottom: the removed index 1 is the old lowest end when the new point sorts
        /// first.
        /// </summary>
        private void AdjustUnderRange()
        {
            breakPointGraph.UnderRangeMultiplier = 10;
            var vbPoint = Helpers.CalculatePointsForRange(GetLowestBreakpointsInList(), 10, Helpers.TypeOfRange.Under);
            var vbBreak = new BreakPoint { X = vbPoint.X, Y = vbPoint.Y };
            _breakPointList.Add(vbBreak);
            _breakPointList.Sort(BreakPoint.Sorter);
            _breakPointList.RemoveAt(1);
        }

        /// <summary>
        /// Chooses which ends become range points. A non-negative first output, a positive second
        /// output and a breakpoint output that is non-negative or empty give only an over-range
        /// point; outputs 4 and 20 take this path. Otherwise Voltage, Current, LoadPowerFactor and
        /// ActivePower get over-range only, ReactivePower gets both in three phase and over-range
        /// elsewhere, and every other measurand gets both.
        /// </summary>
        private void AdjustRange(double _firstOutput, double _secondOutput)
        {
            double breakPtOut = 0;
            Enum_Measurand measurand = (Enum_Measurand)((KeyValuePair<int, string>)cboMeasurand.SelectedItem).Key;
            // An empty breakpoint output counts as 0 here.
            if (txtBreakPtOutValue.Text != "")
            {
                breakPtOut = Math.Round(txtBreakPtOutValue.Value, 3);
            }
            if (_firstOutput >= 0 && _secondOutput > 0)
            {
                if (breakPtOut >= 0 || txtBreakPtOutValue.Text == "")
                {
                    AdjustOverRange();
                    return;
                }
            }
            switch (measurand)
            {
                case Enum_Measurand.Voltage:
                case Enum_Measurand.Current:
                case Enum_Measurand.LoadPowerFactor:
                case Enum_Measurand.ActivePower:
                    AdjustOverRange();
                    break;
                case Enum_Measurand.ReactivePower:
                    if (_measType == Enum_MeasurementType.ThreePhase)
                    {
                        AdjustOverRange();
                        AdjustUnderRange();
                    }
                    else
                    {
                        AdjustOverRange();
                    }
                    break;
                default:
                    AdjustOverRange();
                    AdjustUnderRange();
                    break;
            }
        }

        /// <summary>
        /// Inserts the user breakpoint. Beyond the upper nominal end, the over-range point is
        /// dropped, the old upper end goes back in as an inner point and the new point becomes the
        /// upper end before a fresh over-range point replaces it; below the lower end the same
        /// happens at the bottom. ReloadGraph calls this only right after
        /// SetDefaultVirtualBreakPoints, so both comparisons are against the current range ends.
        /// </summary>
        private void AddVirtualBreakPoints(float inputValue, float outputValue)
        {
            var newBreakpoint = new BreakPoint(inputValue, outputValue);
            if (newBreakpoint.X > _virtualBreakpointMax.X)
            {
                _breakPointList.RemoveAt(_breakPointList.Count - 1);
                _breakPointList.Add(_virtualBreakpointMax);
                _breakPointList.Add(newBreakpoint);
                _breakPointList.Sort(BreakPoint.Sorter);
                _virtualBreakpointMax = _breakPointList[_breakPointList.Count - 1];
                AdjustOverRange();
            }
            else if (newBreakpoint.X < _virtualBreakpointMin.X)
            {
                _breakPointList.RemoveAt(0);
                _breakPointList.Add(_virtualBreakpointMin);
                _breakPointList.Add(newBreakpoint);
                _breakPointList.Sort(BreakPoint.Sorter);
                _virtualBreakpointMin = _breakPointList[0];
                AdjustUnderRange();
            }
            else
            {
                var inputPoint = new BreakPoint(inputValue, outputValue);
                // Taken before any removal: the first entry lies left of the lower end only when
                // AdjustRange added an under-range point, and only then is one recomputed.
                bool hasUnderRange = _breakPointList[0].X < _virtualBreakpointMin.X;
                // Here the breakpoint lies between the stored ends. Both range points are dropped,
                // the breakpoint and the two stored ends are put back, and both range points are
                // recomputed. The list ends as under-range point (if AdjustRange added one),
                // breakpoint, over-range point.
                // The nominal ends survive only in the _virtualBreakpoint fields that
                // LoadBreakPointGraph hands to the graph.
                _breakPointList.RemoveAt(_breakPointList.Count - 1);
                _breakPointList.RemoveAt(0);
                _breakPointList.Add(inputPoint);
                _breakPointList.Sort(BreakPoint.Sorter);
                _breakPointList.Add(_virtualBreakpointMax);
                _breakPointList.Add(_virtualBreakpointMin);
                _breakPointList.Sort(BreakPoint.Sorter);
                _virtualBreakpointMax = _breakPointList[_breakPointList.Count - 1];
                _virtualBreakpointMin = _breakPointList[0];
                AdjustOverRange();
                if (hasUnderRange)
                {
                    AdjustUnderRange();
                }
            }
        }

        /// <summary>
        /// Must follow the update of _outputValues in ReloadGraph: the virtual ends become (input
        /// minimum, first output) and (input maximum, second output).
        /// </summary>
        private void SetDefaultVirtualBreakPoints()
        {
            _virtualBreakpointMin.X = (float)_outputValues[0];
            _virtualBreakpointMin.Y = (float)_outputValues[2];
            _virtualBreakpointMax.X = (float)_outputValues[1];
            _virtualBreakpointMax.Y = (float)_outputValues[3];
        }

        /// <summary>
        /// This function will calculate the limits for the breakpoint graph and pass on the
        /// value to the breakpointGraph class.
        /// </summary>
        private void LoadBreakPointGraph()
        {
            // The limit box from GetBreakPointMinMaxLimit is clamped by quadrant so that the
            // origin side of the box sits on 0 and the axes stay in view. In the first quadrant,
            // or with none, the box runs from (0,0) to the maximum point; the third quadrant runs
            // from the minimum point to (0,0); with all quadrants the raw box is used.
            List<BreakPoint> points = GetBreakPointMinMaxLimit();

            breakPointGraph.GraphQuadrant = GetQudrantsToDisplay();

            if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.none || breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.first)
            {
                var pointMin = new BreakPoint();
                pointMin.X = 0;
                pointMin.Y = 0;
                breakPointGraph.MinLimit = pointMin;
                breakPointGraph.MaxLimit = points[1];
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.second)
            {
                var pointMin = new BreakPoint();
                var pointMax = new BreakPoint();
                pointMin.X = points[0].X;
                pointMin.Y = 0;
                pointMax.X = 0;
                pointMax.Y = points[1].Y;
                breakPointGraph.MinLimit = pointMin;
                breakPointGraph.MaxLimit = pointMax;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.third)
            {
                var pointMin = new BreakPoint();
                var pointMax = new BreakPoint();
                pointMin.X = points[0].X;
                pointMin.Y = points[0].Y;
                pointMax.X = 0;
                pointMax.Y = 0;
                breakPointGraph.MinLimit = pointMin;
                breakPointGraph.MaxLimit = pointMax;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.forth)
            {
                var pointMin = new BreakPoint();
                var pointMax = new BreakPoint();
                pointMin.X = 0;
                pointMin.Y = points[0].Y;
                pointMax.X = points[1].X;
                pointMax.Y = 0;
                breakPointGraph.MinLimit = pointMin;
                breakPointGraph.MaxLimit = pointMax;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.firstAndSecond)
            {
                var pointMin = new BreakPoint();
                var pointMax = new BreakPoint();
                pointMin.X = points[0].X;
                pointMin.Y = 0;
                pointMax.X = points[1].X;
                pointMax.Y = points[1].Y;
                breakPointGraph.MinLimit = pointMin;
                breakPointGraph.MaxLimit = pointMax;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.firstAndForth)
            {
                var pointMin = new BreakPoint();
                var pointMax = new BreakPoint();
                pointMin.X = 0;
                pointMin.Y = points[0].Y;
                pointMax.X = points[1].X;
                pointMax.Y = points[1].Y;
                breakPointGraph.MinLimit = pointMin;
                breakPointGraph.MaxLimit = pointMax;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.secondAndThird)
            {
                var pointMin = new BreakPoint();
                var pointMax = new BreakPoint();
                pointMin.X = points[0].X;
                pointMin.Y = points[0].Y;
                pointMax.X = 0;
                pointMax.Y = points[1].Y;
                breakPointGraph.MinLimit = pointMin;
                breakPointGraph.MaxLimit = pointMax;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.thirdAndForth)
            {
                var pointMin = new BreakPoint();
                var pointMax = new BreakPoint();
                pointMin.X = points[0].X;
                pointMin.Y = points[0].Y;
                pointMax.X = points[1].X;
                pointMax.Y = 0;
                breakPointGraph.MinLimit = pointMin;
                breakPointGraph.MaxLimit = pointMax;
            }
            else
            {
                breakPointGraph.MinLimit = points[0];
                breakPointGraph.MaxLimit = points[1];
            }

            //set the points which will be used to plot the line in the graph
            breakPointGraph.Points = BreakPoint.ToPointFList(_breakPointList);

            //set the points which will be used to plot the interlimits on the line in the graph
            double minNominalImput = points[1].Y;
            // The nominal markers pair the scaled default input ends with the box's y extents:
            // MaxNominalLimit is (default maximum, top of box) and MinNominalLimit is (default
            // minimum, bottom of box).
            double minNomnialOutpt = points[0].Y;
            double maxNOminalInput = _defaultOutputValues[0];
            double maxNomnialOutput = _defaultOutputValues[1];
            breakPointGraph.MaxNominalLimit = new PointF((float)maxNomnialOutput, (float)minNominalImput);
            breakPointGraph.MinNominalLimit = new PointF((float)maxNOminalInput, (float)minNomnialOutpt);

            breakPointGraph.DrawMiddleScale = true;

            // The x label repeats the unit label; when both output types exist the y label is mA
            // for the frame named outputFrame1, compared without case, and V otherwise, else it is
            // the output type description.
            breakPointGraph.XLabel = lblUnit.Text;
            if (_outputType == Enum_OutputType.Both)
            {
                if (Name.ToUpper() == Enum_OutputFrame.outputFrame1.ToString().ToUpper())
                {
                    breakPointGraph.YLabel = "mA";
                }
                else
                {
                    breakPointGraph.YLabel = "V";

                }
            }
            else
            {
                breakPointGraph.YLabel = EnumCommonFunctions.GetEnumDescription(_outputType).ToString();
            }

            // The y extents are clamped to plus and minus entry [3] of the defaults: with 20
            // there, a box bottom of -24 becomes -20 and a top of 22 becomes 20.
            if (breakPointGraph.MinLimit.Y < -(float)_defaultOutputValues[3])
            {
                breakPointGraph.MinLimit = new BreakPoint(breakPointGraph.MinLimit.X, -(float)_defaultOutputValues[3]);
            }
            if (breakPointGraph.MaxLimit.Y > (float)_defaultOutputValues[3])
            {
                breakPointGraph.MaxLimit = new BreakPoint(breakPointGraph.MaxLimit.X, (float)_defaultOutputValues[3]);
            }

            // The nominal ends go to the graph separately because range points have replaced them
            // in the list.
            breakPointGraph.VirualBreakPointMin = _virtualBreakpointMin;
            breakPointGraph.VirualBreakPointMax = _virtualBreakpointMax;
            breakPointGraph.ReDraw();
        }

        /// <summary>
        /// Seeds the minimum with the highest X and minus entry [3] of the defaults, the maximum
        /// with the lowest X and plus [3], then widens both over all points. So X comes only from
        /// the points, while Y always spans at least ±[3]: points with X 0..12 and Y 4..22 and a
        /// [3] of 20 give (0,-20) and (12,22). Finding the highest and lowest points sorts the list
        /// in place.
        /// </summary>
        private List<BreakPoint> GetBreakPointMinMaxLimit()
        {
            var minP = _breakPointList.Count > 0 ? _breakPointList[0] : new BreakPoint();
            var maxP = _breakPointList.Count > 0 ? _breakPointList[_breakPointList.Count - 1] : new BreakPoint();

            if (_breakPointList.Count > 0)
            {
                var minMaxD = (float)_defaultOutputValues[3];
                minP = new BreakPoint(GetHighestBreakPoint().X, -minMaxD);
                maxP = new BreakPoint(GetLowestBreakPoint().X, minMaxD);
            }


            foreach (BreakPoint point in _breakPointList)
            {
                if (point.X < minP.X)
                {
                    minP.X = point.X;
                }
                if (point.Y < minP.Y)
                {
                    minP.Y = point.Y;
                }
                if (point.X > maxP.X)
                {
                    maxP.X = point.X;
                }
                if (point.Y > maxP.Y)
                {
                    maxP.Y = point.Y;
                }
            }

            return new List<BreakPoint> { minP, maxP };
        }

        /// <summary>
        /// Uses the larger absolute value of the raw default input ends, so -5000 and 3000 pass
        /// 5000 to PrefixedValue. Must run before the defaults are divided by the multiplier it
        /// sets.
        /// </summary>
        private void CalculateMultiplierAndPrefix(Enum_Measurand measurand)
        {
            _minNominalInputLowerLimit = (float)_defaultOutputValues[0];
            _maxNominalInputUpperLimit = (float)_defaultOutputValues[1];

            float minAbs = Math.Abs(_minNominalInputLowerLimit);
            float maxAbs = Math.Abs(_maxNominalInputUpperLimit);

            float max = minAbs > maxAbs ? minAbs : maxAbs;

            if (measurand == Enum_Measurand.LoadPowerFactor || measurand == Enum_Measurand.PowerFactor)
            {
                _multiplier = 1;
                _prefix = "";
            }
            else
            {
                var pValue = new PrefixedValue(max);
                _multiplier = Convert.ToSingle(pValue.Multiplier);
                _prefix = pValue.Prefix;
            }
        }

        /// <summary>
        /// Classifies each point by quadrant. A point on an axis counts as first when both X and Y
        /// are non-negative, and one with negative X and Y of 0 counts as second because that test
        /// comes before third. One quadrant alone, or one of the four adjacent pairs tested below,
        /// is returned as such; anything else, including an empty list or first with third, yields
        /// all. (0,4) and (12,22) give first; (-10,-20) and (10,20) give all.
        /// </summary>
        private GraphQudrantsToDisplay GetQudrantsToDisplay()
        {
            var list = new List<GraphQudrantsToDisplay>();
            foreach (BreakPoint bp in _breakPointList)
            {
                if (bp.X >= 0 && bp.Y >= 0)
                {
                    list.Add(GraphQudrantsToDisplay.first);
                }
                else if (bp.X < 0 && bp.Y >= 0)
                {
                    list.Add(GraphQudrantsToDisplay.second);
                }
                else if (bp.X < 0 && bp.Y <= 0)
                {
                    list.Add(GraphQudrantsToDisplay.third);
                }
                else if (bp.X >= 0 && bp.Y <= 0)
                {
                    list.Add(GraphQudrantsToDisplay.forth);
                }
            }
            if (list.Contains(GraphQudrantsToDisplay.first) && !list.Contains(GraphQudrantsToDisplay.second) && !list.Contains(GraphQudrantsToDisplay.third) && !list.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.first;
            }
            if (!list.Contains(GraphQudrantsToDisplay.first) && list.Contains(GraphQudrantsToDisplay.second) && !list.Contains(GraphQudrantsToDisplay.third) && !list.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.second;
            }
            if (!list.Contains(GraphQudrantsToDisplay.first) && !list.Contains(GraphQudrantsToDisplay.second) && list.Contains(GraphQudrantsToDisplay.third) && !list.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.third;
            }
            if (!list.Contains(GraphQudrantsToDisplay.first) && !list.Contains(GraphQudrantsToDisplay.second) && !list.Contains(GraphQudrantsToDisplay.third) && list.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.forth;
            }
            if (list.Contains(GraphQudrantsToDisplay.first) && list.Contains(GraphQudrantsToDisplay.second) && !list.Contains(GraphQudrantsToDisplay.third) && !list.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.firstAndSecond;
            }
            if (list.Contains(GraphQudrantsToDisplay.first) && !list.Contains(GraphQudrantsToDisplay.second) && !list.Contains(GraphQudrantsToDisplay.third) && list.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.firstAndForth;
            }
            if (!list.Contains(GraphQudrantsToDisplay.first) && list.Contains(GraphQudrantsToDisplay.second) && list.Contains(GraphQudrantsToDisplay.third) && !list.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.secondAndThird;
            }
            if (!list.Contains(GraphQudrantsToDisplay.first) && !list.Contains(GraphQudrantsToDisplay.second) && list.Contains(GraphQudrantsToDisplay.third) && list.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.thirdAndForth;
            }
            return GraphQudrantsToDisplay.all;
        }
        #endregion

        ///<summary>
        ///Add parameter in the report
        ///</summary>
        public void DoAddPrintParameters(LocalReport lp, Transducer TransducerObj, AnalogueOutputs _analogueOutput, string _output, string _reportParameters)
        {
            // Builds one report parameter whose values are, in order, the output name, with the
            // line parameter for measurement types other than single phase and ResistanceT, then
            // either the remote value, a dash and the remote value again, or the combined input
            // and output text, the input text and the output text. Texts read min..max, or
            // min..breakpoint..max when the breakpoint differs from the midpoints.
            List<string> paramList = new List<string>();
            List<ReportParameter> param = new List<ReportParameter>();
            string inputToHost = null;
            string outputToHost = null;
            string outputType = null;

            //setting output name like A1 (I), A2 (U)
            if (TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase || TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT)
            {
                paramList.Add(_output);
            }
            else
            {
                paramList.Add(_output + " (" + EnumCommonFunctions.GetEnumDescription(_analogueOutput.LineParameter) + ") ");
            }

            double max = _analogueOutput.InputMaxValue;
            double min = _analogueOutput.InputMinValue;
            double inputBp = _analogueOutput.InputBreakpoint;
            // max and min are passed by reference, and the input texts use whatever values
            // CalculateMultiplierForLabel leaves in them, followed by the prefix text it returns
            // and the measurand unit.
            string multiplier = TransducerObj.CalculateMultiplierForLabel(ref max, ref min, TransducerObj.GeneralConfig.MeasurmentType, TransducerObj.InputOutputConfig.MeasuringMethodWithWiring, _analogueOutput.OutputMeasurand, _analogueOutput.LineParameter);
            // For the Resistance function with both output types, output A1 is labelled with the
            // current description and any other output with the voltage one; otherwise the
            // configured output type is used.
            if (TransducerObj.GeneralConfig.FunctionType == Enum_FunctionType.Resistance)
            {
                if (TransducerObj.GeneralConfig.OutputType == Enum_OutputType.Both)
                {
                    outputType = _output == "A1" ? EnumCommonFunctions.GetEnumDescription(Enum_OutputType.Current) : EnumCommonFunctions.GetEnumDescription(Enum_OutputType.Voltage);
                }
                else
                {
                    outputType = EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.OutputType);
                }
                if (_analogueOutput.OutputMeasurand == Enum_Measurand.RemoteControl)
                {
                    paramList.Add(_analogueOutput.OutputMinValue.ToDoubleString() + " " + outputType);
                    paramList.Add("-");
                    paramList.Add(_analogueOutput.OutputMinValue.ToDoubleString() + " " + outputType);
                }
                else
                {
                    // The same midpoint test as in UpdateParameters decides whether the breakpoint
                    // is printed.
                    if (inputBp.ToDoubleString() == ((_analogueOutput.InputMinValue + _analogueOutput.InputMaxValue) / 2).ToDoubleString() &&
                        _analogueOutput.OutputBreakpoint == (_analogueOutput.OutputMinValue + _analogueOutput.OutputMaxValue) / 2)
                    {
                        inputToHost = min.ToDoubleString(2) + ".." + max.ToDoubleString(2) + " " + multiplier + CommonUIFunctions.GetMeasurandUnit(_analogueOutput.OutputMeasurand, _analogueOutput.LineParameter);
                        outputToHost = _analogueOutput.OutputMinValue.ToDoubleString(2) + ".." + _analogueOutput.OutputMaxValue.ToDoubleString(2) + " " + outputType;
                    }
                    else
                    {
                        inputToHost = min.ToDoubleString(2) + ".." + inputBp.ToDoubleString(2) + ".." + max.ToDoubleString(2) + " " + multiplier + CommonUIFunctions.GetMeasurandUnit(_analogueOutput.OutputMeasurand, _analogueOutput.LineParameter);
                        outputToHost = _analogueOutput.OutputMinValue.ToDoubleString(2) + ".." + _analogueOutput.OutputBreakpoint.ToDoubleString(2) + ".." + _analogueOutput.OutputMaxValue.ToDoubleString(2) + " " + outputType;
                    }
                    paramList.Add(inputToHost + "; " + outputToHost);
                    paramList.Add(inputToHost);
                    paramList.Add(outputToHost);
                }

            }
            else //Non Independent Function
            {
                if (_analogueOutput.OutputMeasurand == Enum_Measurand.RemoteControl)
                {
                    paramList.Add(_analogueOutput.OutputMinValue.ToDoubleString() + " " + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.OutputType));
                    paramList.Add("-");
                    paramList.Add(_analogueOutput.OutputMinValue.ToDoubleString() + " " + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.OutputType));
                }
                else
                {
                    if (inputBp.ToDoubleString() == ((_analogueOutput.InputMinValue + _analogueOutput.InputMaxValue) / 2).ToDoubleString() &&
                        _analogueOutput.OutputBreakpoint == (_analogueOutput.OutputMinValue + _analogueOutput.OutputMaxValue) / 2)
                    {
                        inputToHost = min.ToDoubleString(2) + ".." + max.ToDoubleString(2) + " " + multiplier + CommonUIFunctions.GetMeasurandUnit(_analogueOutput.OutputMeasurand, _analogueOutput.LineParameter);
                        outputToHost = _analogueOutput.OutputMinValue.ToDoubleString(2) + ".." + _analogueOutput.OutputMaxValue.ToDoubleString(2) + " " + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.OutputType);
                    }
                    else
                    {
                        inputToHost = min.ToDoubleString(2) + ".." + inputBp.ToDoubleString(2) + ".." + max.ToDoubleString(2) + " " + multiplier + CommonUIFunctions.GetMeasurandUnit(_analogueOutput.OutputMeasurand, _analogueOutput.LineParameter);
                        outputToHost = _analogueOutput.OutputMinValue.ToDoubleString(2) + ".." + _analogueOutput.OutputBreakpoint.ToDoubleString(2) + ".." + _analogueOutput.OutputMaxValue.ToDoubleString(2) + " " + EnumCommonFunctions.GetEnumDescription(TransducerObj.GeneralConfig.OutputType);
                    }
                    paramList.Add(inputToHost + "; " + outputToHost);
                    paramList.Add(inputToHost);
                    paramList.Add(outputToHost);
                }
            }
            // All collected texts go into the one parameter named by _reportParameters.
            param.Add(new ReportParameter(_reportParameters, paramList.ToArray()));
            try
            {
                lp.SetParameters(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Controll Event Function

        /// <summary>
        /// Enter runs the input breakpoint warning, marks it shown and clears ActiveControl, which
        /// takes focus from the box, so the Leave that follows skips its own check. Any other key
        /// clears the mark.
        /// </summary>
        private void txtBreakPtInValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            isTxtBreakPtInShown = false;
            if (e.KeyChar == (char)13)
            {
                checkBreakPtWarningCondition("input");
                isTxtBreakPtInShown = true;
                ActiveControl = null;
            }           
        }

        private void txtBreakPtOutValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            isTxtBreakPtOutShown = false;
            if (e.KeyChar == (char)13)
            {
                checkBreakPtWarningCondition("output");
                isTxtBreakPtOutShown = true;
                ActiveControl = null;
            }   
        }

        /// <summary>
        /// Tab does what Enter does; InitializeComponent sets AcceptsTab on the breakpoint boxes,
        /// and the mark keeps the following Leave from warning again.
        /// </summary>
        private void txtBreakPtInValue_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            isTxtBreakPtInShown = false;
            if (e.KeyData == Keys.Tab)
            {
                checkBreakPtWarningCondition("input");
                isTxtBreakPtInShown = true;
            }
        }

        private void txtBreakPtOutValue_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            isTxtBreakPtOutShown = false;
            if (e.KeyData == Keys.Tab)
            {
                checkBreakPtWarningCondition("output");
                isTxtBreakPtOutShown = true;
            }
        }

        /// <summary>
        /// Warns on focus loss only when no key event just did so and only after loading; the mark
        /// is cleared either way.
        /// </summary>
        private void txtBreakPtInValue_Leave(object sender, EventArgs e)
        {
            if (!isTxtBreakPtInShown && ConfigFrame.isFrameLoadingFinished)
                checkBreakPtWarningCondition("input");
            isTxtBreakPtInShown = false;
        }

        private void txtBreakPtOutValue_Leave(object sender, EventArgs e)
        {
            if (!isTxtBreakPtOutShown && ConfigFrame.isFrameLoadingFinished)
                checkBreakPtWarningCondition("output");
            isTxtBreakPtOutShown = false;
        }

        #endregion

        #region Others

        /// <summary>
        /// The suggested window for a breakpoint runs from first + 0.2 × second to 0.8 × second:
        /// inputs 0 and 10 give 2..8, so 9 warns, and outputs 4 and 20 give 8..16, so 12 passes and
        /// 18 warns. Bounds are compared after a round trip through their text form, and no warning
        /// appears for an invalid breakpoint or when any value is NaN or infinite.
        /// </summary>
        private void checkBreakPtWarningCondition(string source)
        {
            switch (source)
            {
                case "input":
                    {
                        float lower = (txtFirstInValue.Value + 0.2f * txtSecondInValue.Value);
                        float upper = 0.8f * txtSecondInValue.Value;
                        int lowercomp = txtBreakPtInValue.Value.CompareTo(Convert.ToSingle(lower.ToString()));
                        int upppercomp = txtBreakPtInValue.Value.CompareTo(Convert.ToSingle(upper.ToString()));

                        if (txtBreakPtInValue.IsValid && !IsNan_Float(txtBreakPtInValue.Value) && !IsNan_Float(txtFirstInValue.Value) && !IsNan_Float(txtSecondInValue.Value))
                        {
                            if (!(lowercomp >= 0 && upppercomp <= 0))
                                showBreakPtWarningDialog(txtBreakPtInValue, txtBreakPtInValue.Value, txtFirstInValue.Value, txtSecondInValue.Value);
                        }
                    }
                    break;
                case "output":
                    {
                        // The output side reads the combo keys through SelectedValue.
                        float lower = (Convert.ToSingle(cboFirstOutValue.SelectedValue) + 0.2f * Convert.ToSingle(cboSecondOutValue.SelectedValue));
                        float upper = 0.8f * Convert.ToSingle(cboSecondOutValue.SelectedValue);
                        int lowercomp = txtBreakPtOutValue.Value.CompareTo(Convert.ToSingle(lower.ToString()));
                        int upppercomp = txtBreakPtOutValue.Value.CompareTo(Convert.ToSingle(upper.ToString()));

                        if (txtBreakPtOutValue.IsValid && !IsNan_Float(txtBreakPtOutValue.Value) && !IsNan_Float(Convert.ToSingle(cboFirstOutValue.SelectedValue)) && !IsNan_Float(Convert.ToSingle(cboSecondOutValue.SelectedValue)))
                        {
                            if (!(lowercomp >= 0 && upppercomp <= 0))
                            showBreakPtWarningDialog(txtBreakPtOutValue, txtBreakPtOutValue.Value, Convert.ToSingle(cboFirstOutValue.SelectedValue), Convert.ToSingle(cboSecondOutValue.SelectedValue));
                        }
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Yes keeps the value; No moves it to the nearer edge of the window, so 9 with a window of
        /// 2..8 becomes 8. Breakpoint TextChanged is wired to ChangeNotification in
        /// InitializeComponent, so a changed text revalidates and redraws.
        /// </summary>
        private void showBreakPtWarningDialog(FloatTextBox txtBreakPoint, float breakPtValue, float firstValue, float secondValue)
        {
            DialogResult result = MessageBox.Show(Resources.BreakPointWarningMsg, Resources.WarningMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            switch (result)
            {
                case System.Windows.Forms.DialogResult.Yes: { break; }
                case System.Windows.Forms.DialogResult.No: 
                    {
                        if (breakPtValue < (firstValue + 0.2f * secondValue))
                        {
                            txtBreakPoint.Value = (firstValue + 0.2f * secondValue);
                        }
                        else if (breakPtValue > 0.8f * secondValue)
                        {
                            txtBreakPoint.Value = 0.8f * secondValue;
                        }
                        break; 
                    }

                default: break;
            }
        }

        /// <summary>
        /// True for NaN or either infinity. InitializeComponent starts the input and breakpoint
        /// boxes at NaN, so the warning stays off until values are entered.
        /// </summary>
        private bool IsNan_Float(float aValue)
        {
            bool result = false;

            if(Single.IsNaN(aValue) || Single.IsInfinity(aValue) || Single.IsNegativeInfinity(aValue) || Single.IsPositiveInfinity(aValue))
            {
                result = true;
            }

            return result;
        }
        #endregion
    }
}    
