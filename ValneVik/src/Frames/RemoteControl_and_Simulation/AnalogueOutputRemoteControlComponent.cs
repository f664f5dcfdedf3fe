/*
 * A Windows Forms control for setting one analogue output remotely. Initialize binds it to a
 * hardware description, sets the spin box limits and decimal places, and clamps the stored current
 * value into the hardware range. UpdateParameters shows a read-back value in the label and the
 * spin box, and HasChanges compares the spin box value with that label. For Volt hardware the spin
 * box and label work in values multiplied by 1000. Initialize should run first, because
 * UpdateParameters relies on the limits and unit type it sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Evnevio.EvviFen;

namespace ValneVik.Frames.RemoteControl_and_Simulation
{
    public partial class AnalogueOutputRemoteControlComponent : UserControl
    {
        #region Members
        /// <summary>
        /// Starts at Double.MinValue, so the first Initialize clamps it to the lower bound and
        /// returns false.
        /// </summary>
        private double _currentValue = Double.MinValue;
        /// <summary>
        /// Filled by HasChanges with the spin box value in the hardware's own unit.
        /// </summary>
        private double _newValue = Single.MinValue;
        private AnalogueHardwareType _unitType = AnalogueHardwareType.NoHardware;
        private AnalogueHardware _hardware;
        #endregion Members

        #region Properties
        public double CurrentValue
        {
            get { return _currentValue; }
        }

        public double NewValue
        {
            get { return _newValue; }
        }
        #endregion Properties

        #region Constructor
        public AnalogueOutputRemoteControlComponent()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// Sets the language for the GUI elements
        /// </summary>
        /// <param name="cultureInfo">Culture info (i.e. language) to apply</param>
        public void SetLanguage(CultureInfo cultureInfo)
        {
            SuspendLayout();
            Helpers.ApplyCulture(this, cultureInfo);
            ResumeLayout();
        }
        #endregion Methods

        #region Event Handlers
        [Localizable(true)]
        public string ComponentName
        {
            get { return this.controlGB.Text; }
            set { this.controlGB.Text = value; }
        }

        public delegate void ChangeControlEventHandler(object sender, EventArgs e);
        public event ChangeControlEventHandler ChangeControlEvent;
        /// <summary>
        /// Subscribers always receive this control as sender and null as the EventArgs, whatever
        /// was passed in.
        /// </summary>
        protected void OnChangeControlEvent(object sender, EventArgs e)
        {
            if (ChangeControlEvent != null)
            {
                // This is the implicit call to any Sink that has Subscribed to it
                ChangeControlEvent(this, null);
            }
        }
        private void ChangeNotification(object sender, EventArgs e)
        {
            OnChangeControlEvent(sender, e);
        }

        #endregion Event Handlers

        #region Internal Methods

        /// <summary>
        /// Returns false when the stored current value was outside the range and had to be clamped.
        /// range[0] is the lower bound and range[1] the upper. Example: range 0 to 10 on Volt
        /// hardware with a current value of 12 gives 10 and false, then limits of 0 to 10000 and a
        /// spin box value of 10000.
        /// </summary>
        internal bool Initialize(AnalogueHardware hardware)
        {
            bool currentValueInLimits = true;
            SuspendLayout();
            _hardware = hardware;
            valueUnitLbl.Text = _hardware.Unit;
            outputRangeLbl.Text = _hardware.RangeLabel;
            List<double> range = _hardware.Range;
            // The spin box shows one decimal place fewer than the DisplayDigits setting.
            outputValueNud.DecimalPlaces = Convert.ToInt32(ValneVik.Properties.Settings.Default.DisplayDigits - 1);

            //find unit
            _unitType = _hardware.HardwareType;

            //check boundaries for _currentValue
            if (_currentValue < range[0])
            {
                _currentValue = range[0];
                currentValueInLimits = false;
            }
            else if (_currentValue > range[1])
            {
                _currentValue = range[1];
                currentValueInLimits = false;
            } 

            //analogue input controls
            decimal value = Convert.ToDecimal(_currentValue);
            if (_unitType == AnalogueHardwareType.Volt)
            {
                //convert to mV
                range[0] = range[0] * 1000;
                // Clamping happens before this scaling, and both are scaled by the same factor, so
                // the value still fits the new limits.
                range[1] = range[1] * 1000;
                value = value * 1000;
            }

            outputValueNud.Minimum = Convert.ToDecimal(range[0]);
            outputValueNud.Maximum = Convert.ToDecimal(range[1]);
            // Setting Value raises ValueChanged, which fires ChangeControlEvent.
            outputValueNud.Value = value;

            ResumeLayout();
            return currentValueInLimits;
        }

        internal bool HasChanges()
        {
            // Example on Volt hardware: a spin box value of 2500 gives a _newValue of 2.5.
            _newValue = Convert.ToSingle(outputValueNud.Value);
            double _readValue = _currentValue;

            //apply unit
            if (_unitType == AnalogueHardwareType.Volt)
            {
                //convert to V
                _newValue = _newValue / 1000;
                _readValue = _readValue * 1000;
            }

            string formatNumber = MainFrame.GetDisplayFormat(Convert.ToDouble(outputValueNud.Value));

            // True when the formatted spin box value plus unit differs from the label text written
            // by UpdateParameters.
            return (!(formatNumber + " " + valueUnitLbl.Text).Equals(currentValueLbl.Text));
        }

        internal void UpdateParameters(float currentValue)
        {
            SuspendLayout();
            _currentValue = currentValue;

            //apply unit
            float value = currentValue;
            if (_unitType == AnalogueHardwareType.Volt)
            {
                //convert to mV
                value = currentValue * 1000;
            }

            // The label uses the same format and unit suffix that HasChanges compares against.
            currentValueLbl.Text = MainFrame.GetDisplayFormat(value) + " " + valueUnitLbl.Text;
            // A value outside the bounds set by Initialize is clamped to them here. Setting Value
            // also raises ChangeControlEvent through ValueChanged.
            outputValueNud.Value = Math.Max(outputValueNud.Minimum, Math.Min(outputValueNud.Maximum, Convert.ToDecimal(value)));

            ResumeLayout();
        }
        #endregion Internal Methods

        /// <summary>
        /// Key releases also raise ChangeControlEvent, in addition to ValueChanged.
        /// </summary>
        private void outputValueNud_KeyUp(object sender, KeyEventArgs e)
        {
            ChangeNotification(sender, e);
        }
    }
}
