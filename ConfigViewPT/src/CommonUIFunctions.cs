/*
 * Supplies the option lists, unit texts and numeric limits for transducer configuration controls,
 * plus the dialog shown after a device or file operation reports an error. FillCboMeasurand picks
 * the measurands for a measurement type, function and product version, and FillCboLineParameter
 * narrows the line parameters for the chosen measurand and wiring. GetMeasurandUnit labels the
 * value, and SetMinMaxLimitOfControls turns application settings and the entered primary and
 * secondary ratings into four limits. FillFirstOutCbo and FillSecondOutCbo both go through
 * IsCurrentOutput to offer output ranges that fit each other. ShowErrorMessage reads and then
 * clears the static Transducer.Error, so a second call with no new error shows nothing and returns
 * true.
 */
using System;
using System.Windows.Forms;
using PTransducer;
using ConfigViewPT.Properties;
using System.Resources;
using System.Globalization;

namespace ConfigViewPT
{
    /// <summary>
    /// Every member is static and the class keeps no state of its own. The shared state it touches
    /// is Settings.Default, which it only reads for limits and factors, and the static
    /// Transducer.Error, which ShowErrorMessage resets.
    /// </summary>
    internal class CommonUIFunctions
    {
        /// <summary>
        /// Maps a measurand to its unit text with a plain switch; the line parameter matters only
        /// for DCCurrent. PowerFactor, and any measurand without its own case such as
        /// LoadPowerFactor or RemoteControl, gets an empty string and never null.
        /// </summary>
        public static string GetMeasurandUnit(Enum_Measurand _measurand, Enum_LineParameter _lineParameter)
        {
            string _measurandUnit = String.Empty;
            switch (_measurand)
            {
                case Enum_Measurand.ActivePower:
                    _measurandUnit = "W";
                    break;
                case Enum_Measurand.ReactivePower:
                    _measurandUnit = "var";
                    break;
                case Enum_Measurand.Frequency:
                    _measurandUnit = "Hz";
                    break;
                case Enum_Measurand.Current:
                    _measurandUnit = "A";
                    break;
                case Enum_Measurand.DCCurrent:
                    // External_Shunt gives mV, which goes with the ±300 limits that
                    // SetMinMaxLimitOfControls uses for it. Every other line parameter,
                    // Internal_Shunt included, gives mA, which goes with ±20 in that method's
                    // SinglePhaseL1 branch.
                    if (_lineParameter.Equals(Enum_LineParameter.External_Shunt))
                        _measurandUnit = "mV";
                    else
                        _measurandUnit = "mA";
                    break;
                case Enum_Measurand.Voltage:
                case Enum_Measurand.DCVoltage:
                    _measurandUnit = "V";
                    break;
                case Enum_Measurand.Resistance:
                    _measurandUnit = "ohm";
                    break;
                case Enum_Measurand.ApparentPower:
                    _measurandUnit = "VA";
                    break;
                case Enum_Measurand.PowerFactor:
                    _measurandUnit = "";
                    break;
                default:
                    _measurandUnit = "";
                    break;
            }

            return _measurandUnit;
        }

        /// <summary>
        /// Returns the line parameters allowed for a measurand under a wiring, as a new array on
        /// each call. A combination with no case leaves the result null, so callers must handle
        /// null. Examples are DCCurrent or DCVoltage with any wiring other than SinglePhaseL1,
        /// Current or Voltage with a wiring missing from their inner switch such as FourWire_PT100,
        /// or a measurand with no case of its own.
        /// </summary>
        public static Enum_LineParameter[] FillCboLineParameter(Enum_Measurand selectedMeasurand, Enum_MeasuringMethodWithWiring measMethodWithWiring)
        {
            Enum_LineParameter[] _lineParameters = null;
            switch (selectedMeasurand)
            {
                case Enum_Measurand.Resistance:
                    _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.Resistance };
                    break;
                case Enum_Measurand.Current:
                    switch (measMethodWithWiring)
                    {
                        case Enum_MeasuringMethodWithWiring.SinglePhaseL1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PN_L1 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System, Enum_LineParameter.PN_L1, Enum_LineParameter.PN_L2, Enum_LineParameter.PN_L3 };
                            break;
                        // For current, the balanced three-element wiring and all four two-element
                        // balanced wirings offer only the System entry.
                        case Enum_MeasuringMethodWithWiring.ThreeElementBalanced:
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_U23_L1:
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_L1:
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU23_L1:
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU31_L1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System };
                            break;
                        // The asymmetric two-element wiring offers System, L1 and L3, but not L2.
                        case Enum_MeasuringMethodWithWiring.TwoElementAsymmetricD:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System, Enum_LineParameter.PN_L1, Enum_LineParameter.PN_L3 };
                            break;
                    }
                    break;
                case Enum_Measurand.Voltage:
                    switch (measMethodWithWiring)
                    {
                        case Enum_MeasuringMethodWithWiring.SinglePhaseL1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PN_L1 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System, Enum_LineParameter.PN_L1, Enum_LineParameter.PN_L2, Enum_LineParameter.PN_L3 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ThreeElementBalanced:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System };
                            break;
                        // Each of these two-element wirings offers only the PP pair whose digits
                        // match the wiring name; for example, U23 gives PP_L2L3.
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_L1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PP_L1L2 };
                            break;
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU23_L1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PP_L2L3 };
                            break;
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU31_L1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PP_L3L1 };
                            break;
                        // These two wirings offer all three PP pairs and no System entry.
                        case Enum_MeasuringMethodWithWiring.TwoElementAsymmetricD:
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_U23_L1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PP_L1L2, Enum_LineParameter.PP_L2L3, Enum_LineParameter.PP_L3L1 };
                            break;
                    }
                    break;
                case Enum_Measurand.ActivePower:
                case Enum_Measurand.ReactivePower:
                case Enum_Measurand.ApparentPower:
                case Enum_Measurand.PowerFactor:
                case Enum_Measurand.LoadPowerFactor:
                    switch (measMethodWithWiring)
                    {
                        case Enum_MeasuringMethodWithWiring.SinglePhaseL1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PN_L1 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System, Enum_LineParameter.PN_L1, Enum_LineParameter.PN_L2, Enum_LineParameter.PN_L3 };
                            break;
                        // For the power group ThreeElementBalanced adds PN_L1 to System. Current
                        // and Voltage offer System alone for this wiring.
                        case Enum_MeasuringMethodWithWiring.ThreeElementBalanced:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System, Enum_LineParameter.PN_L1 };
                            break;
                        // This case group and the next one both yield a single System entry, so
                        // every two-element wiring ends at System for power measurands.
                        case Enum_MeasuringMethodWithWiring.TwoElementAsymmetricD:
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_L1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System };
                            break;
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU23_L1:
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_U23_L1:
                        case Enum_MeasuringMethodWithWiring.TwoElementBalancedU31_L1:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System };
                            break;
                    }
                    break;
                case Enum_Measurand.DCCurrent:
                    // DCCurrent yields a list only under SinglePhaseL1 and stays null otherwise.
                    // The shunt value chosen here then decides the unit in GetMeasurandUnit and
                    // the limits in SetMinMaxLimitOfControls.
                    if (measMethodWithWiring == Enum_MeasuringMethodWithWiring.SinglePhaseL1)
                    {
                        _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.External_Shunt, Enum_LineParameter.Internal_Shunt };
                    }
                    break;
                case Enum_Measurand.DCVoltage:
                    if (measMethodWithWiring == Enum_MeasuringMethodWithWiring.SinglePhaseL1)
                    {
                        _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PN_L1 };
                    }
                    break;
                case Enum_Measurand.Frequency:
                    // Any wiring other than SinglePhaseL1 gets System, so Frequency never yields
                    // null.
                    if (measMethodWithWiring == Enum_MeasuringMethodWithWiring.SinglePhaseL1)
                    {
                        _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.PN_L1 };
                    }
                    else
                    {
                        _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.System };
                    }
                    break;

                // RemoteControl yields NA whatever the wiring is.
                case Enum_Measurand.RemoteControl: _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.NA };
                    break;
            }
            return _lineParameters;
        }

        /// <summary>
        /// Returns false for the nine measurands listed first. It returns true for ActivePower and
        /// ReactivePower, and also for any measurand without a case, such as RemoteControl, because
        /// the result starts as true.
        /// </summary>
        public static bool GetScaleValues(Enum_Measurand selectedValue)
        {
            bool _bIsHalfSinus = true;
                switch (selectedValue)
                {
                    case Enum_Measurand.Voltage :
                    case Enum_Measurand.Current :
                    case Enum_Measurand.Resistance :
                    case Enum_Measurand.Frequency :
                    case Enum_Measurand.DCVoltage :
                    case Enum_Measurand.DCCurrent :
                    case Enum_Measurand.PowerFactor :
                    case Enum_Measurand.LoadPowerFactor :
                    case Enum_Measurand.ApparentPower :
                        _bIsHalfSinus = false;
                        break;
                    case Enum_Measurand.ActivePower :
                    case Enum_Measurand.ReactivePower :
                        _bIsHalfSinus = true;
                        break;
                }
            return _bIsHalfSinus;
        }

        /// <summary>
        /// Builds the measurand list for a measurement type and function. SinglePhase and
        /// ThreePhase each switch on the function. Any other measurement type gets Resistance and
        /// RemoteControl, whatever the function and version are. Every path assigns a new array, so
        /// the result is never null.
        /// </summary>
        public static Enum_Measurand[] FillCboMeasurand(Enum_MeasurementType measurementType,Enum_FunctionType function,int productVersion)
        {
            Enum_Measurand[] _measurands = null;

            if (measurementType.Equals(Enum_MeasurementType.SinglePhase))
            {
                // Every SinglePhase list ends with RemoteControl. A function without its own case,
                // for example ReactivePower, gets the six-entry combined list, and that list does
                // not contain ReactivePower.
                switch (function)
                {
                    case Enum_FunctionType.DCCurrent:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.DCCurrent, Enum_Measurand.RemoteControl };
                        break;
                    case Enum_FunctionType.Voltage:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Voltage,Enum_Measurand.DCVoltage,Enum_Measurand.RemoteControl};
                        break;
                    case Enum_FunctionType.Current:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Current, Enum_Measurand.RemoteControl };
                        break;
                    case Enum_FunctionType.ActivePower:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.ActivePower, Enum_Measurand.RemoteControl };
                        break;
                    case Enum_FunctionType.Frequency:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Frequency, Enum_Measurand.RemoteControl };
                        break;
                    default:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Current, Enum_Measurand.Voltage,Enum_Measurand.DCVoltage, 
                                                             Enum_Measurand.Frequency, Enum_Measurand.ActivePower,Enum_Measurand.RemoteControl };
                        break;
                }                
            }
            else if (measurementType.Equals(Enum_MeasurementType.ThreePhase))
            {
                switch (function)
                {
                    case Enum_FunctionType.Current:
                        // Convert.ToInt32("0001") parses to 1, so a productVersion of 1 or more
                        // adds RemoteControl. A version of 0 or below gets the measurand alone.
                        // The same test is repeated in each version-gated case below.
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Current,Enum_Measurand.RemoteControl };
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Current };
                        break;
                    case Enum_FunctionType.Voltage:
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Voltage ,Enum_Measurand.RemoteControl};
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Voltage };
                        break;
                    // Frequency and ApparentPower include RemoteControl at any productVersion. All
                    // the other three-phase cases gate it on the version.
                    case Enum_FunctionType.Frequency:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Frequency, Enum_Measurand.RemoteControl };
                        break;
                    case Enum_FunctionType.ActivePower:
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.ActivePower, Enum_Measurand.RemoteControl };
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.ActivePower};
                        break;
                    case Enum_FunctionType.ReactivePower:
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.ReactivePower, Enum_Measurand.RemoteControl };
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.ReactivePower };
                        break;
                    case Enum_FunctionType.ApparentPower:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.ApparentPower, Enum_Measurand.RemoteControl };
                        break;
                    case Enum_FunctionType.PowerFactor: 
                        // With version 1 or more, PowerFactor also brings LoadPowerFactor along
                        // with RemoteControl.
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.PowerFactor, Enum_Measurand.LoadPowerFactor, Enum_Measurand.RemoteControl };
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.PowerFactor };
                        break;
                    default:
                        // With version 1 or more the combined list has nine entries. Below that it
                        // has five, leaving out Frequency, ApparentPower, LoadPowerFactor and
                        // RemoteControl.
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Current, Enum_Measurand.Voltage, 
                                                                 Enum_Measurand.Frequency,Enum_Measurand.ActivePower,Enum_Measurand.ReactivePower,Enum_Measurand.ApparentPower,Enum_Measurand.PowerFactor,Enum_Measurand.LoadPowerFactor, Enum_Measurand.RemoteControl};
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Current, Enum_Measurand.Voltage,Enum_Measurand.ActivePower, 
                                                                 Enum_Measurand.ReactivePower,Enum_Measurand.PowerFactor};
                        break;
                }
            }
            else
                _measurands = new Enum_Measurand[] { Enum_Measurand.Resistance, Enum_Measurand.RemoteControl };
            return _measurands;
        }

        /// <summary>
        /// Returns a new four-element array of limits, chosen first by wiring and then by
        /// measurand. Elements 0 and 1 form one lower and upper pair, and elements 2 and 3 form
        /// another. In many branches element 1 is secondInValue itself. A combination with no case
        /// keeps the zeros the array starts with; examples are Resistance, DCVoltage or DCCurrent
        /// under a wiring that falls to the default branch, or Resistance under SinglePhaseL1.
        /// Callers that omit the wiring get ThreeElementBalanced and so reach the default branch.
        /// </summary>
        public static double[] SetMinMaxLimitOfControls(Enum_MeasurementType measType, Enum_AuxPowerSupply auxSupply,
            Enum_Measurand measurand ,Enum_LineParameter lineParameter, Enum_OperatingFreq operationalFreq, double primaryCurrent,
            double primaryVoltage, double secondaryCurrent, double secondaryVoltage, double secondInValue, Enum_OutputRangeValue firstOutputValue, Enum_MeasuringMethodWithWiring measMethodWithWiring = Enum_MeasuringMethodWithWiring.ThreeElementBalanced)
        {
            Double[] _arrayMinMax = new Double[4];
            float _SecondAmtVoltageLowerLimit;
            float _SecondAmtVoltageUpperLimit;

            if (measType.Equals(Enum_MeasurementType.SinglePhase))
            {
                // Single-phase types take their voltage limits from the self-powered settings when
                // the aux supply is Self. Otherwise they take the _1P lower limit and the general
                // maximum.
                _SecondAmtVoltageLowerLimit = auxSupply.Equals(Enum_AuxPowerSupply.Self) ? 
                                                               Settings.Default.SecondaryNominalVoltageSelfPoweredLowerLimit : 
                                                               Settings.Default.SecondaryNominalVoltageLowerLimit_1P;
                _SecondAmtVoltageUpperLimit = auxSupply.Equals(Enum_AuxPowerSupply.Self) ? 
                                                               Settings.Default.SecondaryNominalVoltageSelfPoweredUpperLimit : 
                                                               Settings.Default.SecondaryVoltageMaxLimit;            
            }
            else
            {
                // Every non-SinglePhase type uses the _3P_SinglePhase limits only for
                // SinglePhaseL1 wiring; all other wirings use the general pair.
                if(measMethodWithWiring.Equals(Enum_MeasuringMethodWithWiring.SinglePhaseL1))
                {
                    _SecondAmtVoltageLowerLimit = Settings.Default.SecondaryNominalVoltageLowerLimit_3P_SinglePhase;
                    _SecondAmtVoltageUpperLimit = Settings.Default.SecondaryVoltageMaxLimit_3P_SinglePhase;
                }
                else
                {
                    _SecondAmtVoltageLowerLimit = Settings.Default.SecondaryNominalVoltageLowerLimit;
                    _SecondAmtVoltageUpperLimit = Settings.Default.SecondaryVoltageMaxLimit;
                }
            }

            // The current limits come from the same two settings for every measurement type and
            // supply.
            float _SecondAmtCurrentLowerLimit = Settings.Default.SecondaryNominalCurrentLowerLimit;
            float _SecondAmtCurrentUpperLimit = Settings.Default.SecondaryNominalCurrentUpperLimit;

            // Each ratio divides a settings limit by the entered secondary rating. Float division
            // by a zero secondary gives infinity or NaN instead of an exception. These ratios are
            // computed even for the wiring branches that never read them.
            float _lowerVoltageUpperCurrent = _SecondAmtVoltageLowerLimit / (float)secondaryVoltage;
            float _upperVoltageLowerCurrent = _SecondAmtVoltageUpperLimit / (float)secondaryVoltage;

            float _lowerCurrentUpperVoltage = _SecondAmtCurrentLowerLimit / (float)secondaryCurrent;
            float _upperCurrentLowerVoltage = _SecondAmtCurrentUpperLimit / (float)secondaryCurrent;

            // The power ratios divide the product of a voltage limit and a current limit by the
            // product of the secondaries. For example, (120 × 6) / (100 × 5) = 1.44.
            float _lowerVolLowerCurrentUpperPF = (_SecondAmtVoltageLowerLimit * _SecondAmtCurrentLowerLimit) / (float)(secondaryVoltage * secondaryCurrent);
            float _upperVolUpperCurrentLowerPF = (_SecondAmtVoltageUpperLimit * _SecondAmtCurrentUpperLimit) / (float)(secondaryVoltage * secondaryCurrent);

            // These use the same formulas as the two lines above, so this pair equals
            // _lowerVolLowerCurrentUpperPF and _upperVolUpperCurrentLowerPF respectively.
            float _lowerVolUpperCurrentLowerPF = (_SecondAmtVoltageLowerLimit * _SecondAmtCurrentLowerLimit) / (float)(secondaryVoltage * secondaryCurrent);
            float _upperVolLowerCurrentUpperPF = (_SecondAmtVoltageUpperLimit * _SecondAmtCurrentUpperLimit) / (float)(secondaryVoltage * secondaryCurrent);

            switch (measMethodWithWiring)
            {
                // These eight wirings ignore the measurand and the ratings. Element 1 is
                // secondInValue, and element 3 is a fixed cap per wiring pair: 14000, 4000, 2000
                // or 400.
                case Enum_MeasuringMethodWithWiring.FourWire__RT_0_to_15Kohm:
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_RT_0_to_15Kohm:
                    _arrayMinMax[0] = 0;
                    _arrayMinMax[1] = secondInValue;
                    _arrayMinMax[2] = 0;
                    _arrayMinMax[3] = 14000;
                    break;
                case Enum_MeasuringMethodWithWiring.FourWire_PT1000:
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT1000:
                    _arrayMinMax[0] = 0;
                    _arrayMinMax[1] = secondInValue;
                    _arrayMinMax[2] = 0;
                    _arrayMinMax[3] = 4000;
                    break;
                case Enum_MeasuringMethodWithWiring.FourWire_PT500:
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT500:
                    _arrayMinMax[0] = 0;
                    _arrayMinMax[1] = secondInValue;
                    _arrayMinMax[2] = 0;
                    _arrayMinMax[3] = 2000;
                    break;
                case Enum_MeasuringMethodWithWiring.FourWire_PT100:
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT100:
                    _arrayMinMax[0] = 0;
                    _arrayMinMax[1] = secondInValue;
                    _arrayMinMax[2] = 0;
                    _arrayMinMax[3] = 400;
                    break;
                // SinglePhaseL1 applies no sqrt(3) scaling; each bound is a ratio times the
                // primary rating.
                case Enum_MeasuringMethodWithWiring.SinglePhaseL1:
                switch (measurand)
                {
                    case Enum_Measurand.Voltage:
                    case Enum_Measurand.DCVoltage:
                        _arrayMinMax[0] = 0;
                        _arrayMinMax[1] = secondInValue;
                        // With voltage limits 80 and 120, secondaryVoltage 100 and primaryVoltage
                        // 11, the ratios are 0.8 and 1.2, so elements 2 and 3 become 0.8 × 11 ×
                        // 1000 = 8800 and 13200.
                        _arrayMinMax[2] = _lowerVoltageUpperCurrent * primaryVoltage * 1000;
                        _arrayMinMax[3] = _upperVoltageLowerCurrent * primaryVoltage * 1000;
                        break;
                    case Enum_Measurand.Current:
                        // For Current, only a SinglePhase type keeps the low bound at zero. Any
                        // other type sets element 0 to the negated upper current bound, which lets
                        // the first value go negative.
                        if (measType.Equals(Enum_MeasurementType.SinglePhase))
                            _arrayMinMax[0] = 0;
                        else
                            _arrayMinMax[0] = -(_upperCurrentLowerVoltage * primaryCurrent);
                        _arrayMinMax[1] = secondInValue;
                        _arrayMinMax[2] = _lowerCurrentUpperVoltage * primaryCurrent;
                        _arrayMinMax[3] = _upperCurrentLowerVoltage * primaryCurrent; 
                        break;
                    case Enum_Measurand.DCCurrent:
                        // The DC shunt limits are fixed and symmetric and do not depend on any
                        // rating.
                        if (lineParameter.Equals(Enum_LineParameter.External_Shunt))
                        {
                            _arrayMinMax[0] = -300;
                            _arrayMinMax[1] = secondInValue;
                            _arrayMinMax[2] = -300;
                            _arrayMinMax[3] = 300;
                        }
                        else
                        {
                            _arrayMinMax[0] = -20;
                            _arrayMinMax[1] = secondInValue;
                            _arrayMinMax[2] = -20;
                            _arrayMinMax[3] = 20;
                        }
                        break;
                    case Enum_Measurand.ActivePower:
                    case Enum_Measurand.ReactivePower:
                        // Single-phase power stays non-negative. For other types, a first output
                        // of zero or four keeps element 1 at secondInValue. Any other first output
                        // mirrors the lower bound into element 1, giving the order -max, -min,
                        // min, max.
                        if (measType.Equals(Enum_MeasurementType.SinglePhase))
                        {
                            _arrayMinMax[0] = 0;
                            _arrayMinMax[1] = secondInValue;
                            _arrayMinMax[2] = _lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                            _arrayMinMax[3] = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                        }
                        else if (firstOutputValue == Enum_OutputRangeValue.zero || firstOutputValue == Enum_OutputRangeValue.four)
                        {
                            _arrayMinMax[0] = -(_upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000);
                            _arrayMinMax[1] = secondInValue;
                            _arrayMinMax[2] = _lowerVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000;
                            _arrayMinMax[3] = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                        }
                        else
                        {
                            _arrayMinMax[0] = -(_upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000);
                            _arrayMinMax[1] = -(_lowerVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000);
                            _arrayMinMax[2] = _lowerVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000;
                            _arrayMinMax[3] = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                        }
                        break;
                    case Enum_Measurand.ApparentPower:
                        // ApparentPower never goes below zero here, whatever the first output is.
                        _arrayMinMax[0] = 0;
                        _arrayMinMax[1] = secondInValue;
                        _arrayMinMax[2] = _lowerVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000;
                        _arrayMinMax[3] = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                        break;
                    case Enum_Measurand.Frequency:
                        // Freq_50 bounds run from 45 to 55, and every other operating frequency
                        // runs from 55 to 65. Element 1 stays 4 below secondInValue; for example,
                        // secondInValue 52 gives 45, 48, 52, 55.
                        if (operationalFreq.Equals(Enum_OperatingFreq.Freq_50))
                        {
                            _arrayMinMax[0] = 45;
                            _arrayMinMax[1] = secondInValue - 4;
                            _arrayMinMax[2] = secondInValue;
                            _arrayMinMax[3] = 55;
                        }
                        else
                        {
                            _arrayMinMax[0] = 55;
                            _arrayMinMax[1] = secondInValue - 4;
                            _arrayMinMax[2] = secondInValue;
                            _arrayMinMax[3] = 65;
                        }
                        break;
                    case Enum_Measurand.PowerFactor:
                    case Enum_Measurand.LoadPowerFactor:
                    case Enum_Measurand.RemoteControl:
                        // These three measurands get a fixed -1 to 1 in both pairs, and
                        // secondInValue is not used.
                        _arrayMinMax[0] = -1;
                        _arrayMinMax[1] = 1;
                        _arrayMinMax[2] = -1;
                        _arrayMinMax[3] = 1;
                        break;

                }
                break;
                // All other wirings, ThreeElementBalanced included, scale the power and voltage
                // bounds by sqrt(3) according to the line parameter.
                default:
                    switch (measurand)
                    {
                        case Enum_Measurand.ActivePower:
                        case Enum_Measurand.ApparentPower:
                            if (firstOutputValue == Enum_OutputRangeValue.zero || firstOutputValue == Enum_OutputRangeValue.four)
                            {
                                Double _MaximumValue;
                                Double _MinimumValue;
                                // System multiplies the product by sqrt(3), and any other line
                                // parameter divides by it. For example, ratio 1.44 with
                                // primaryCurrent 100 and primaryVoltage 11 gives 1.44 × 100 × 11 ×
                                // 1000 = 1,584,000. System then gives about 2,743,569, and PN_L1
                                // gives about 914,523.
                                if (lineParameter == Enum_LineParameter.System)
                                {
                                    _MaximumValue = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                    _MinimumValue = _lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                }
                                else
                                {
                                    _MaximumValue = (_upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                    _MinimumValue = (_lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                }

                                // ApparentPower keeps element 0 at zero, while ActivePower may go
                                // down to -max.
                                _arrayMinMax[0] = measurand == Enum_Measurand.ApparentPower ? 0 : -_MaximumValue;
                                _arrayMinMax[1] = secondInValue;
                                _arrayMinMax[2] = _MinimumValue;
                                _arrayMinMax[3] = _MaximumValue;
                            }
                            else
                            {
                                Double _MaximumValue;
                                Double _MinimumValue;
                                if (lineParameter == Enum_LineParameter.System)
                                {
                                    _MaximumValue = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                    _MinimumValue = _lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                }
                                else
                                {
                                    _MaximumValue = (_upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                    _MinimumValue = (_lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                }

                                _arrayMinMax[0] = measurand == Enum_Measurand.ApparentPower ? 0 : -_MaximumValue;
                                // In this bipolar case ApparentPower still puts secondInValue in
                                // element 1, while ActivePower mirrors the minimum there.
                                _arrayMinMax[1] = measurand == Enum_Measurand.ApparentPower ? secondInValue : -_MinimumValue;
                                _arrayMinMax[2] = _MinimumValue;
                                _arrayMinMax[3] = _MaximumValue;
                            }
                            break;
                        case Enum_Measurand.ReactivePower:
                            if (firstOutputValue == Enum_OutputRangeValue.zero || firstOutputValue == Enum_OutputRangeValue.four)
                            {
                                Double _MaximumValue;
                                Double _MinimumValue;
                                if (lineParameter == Enum_LineParameter.System)
                                {
                                    // The maximum comes from _upperVolLowerCurrentUpperPF, which
                                    // holds the same value as the ratio used for active power, so
                                    // both get equal bounds for equal inputs. Element 0 is -max in
                                    // both branches of this case.
                                    _MaximumValue = _upperVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                    _MinimumValue = _lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                }
                                else
                                {
                                    _MaximumValue = (_upperVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                    _MinimumValue = (_lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                }
                                _arrayMinMax[0] = -_MaximumValue;
                                _arrayMinMax[1] = secondInValue;
                                _arrayMinMax[2] = _MinimumValue;
                                _arrayMinMax[3] = _MaximumValue;
                            }
                            else
                            {
                                Double _MaximumValue;
                                Double _MinimumValue;
                                if (lineParameter == Enum_LineParameter.System)
                                {
                                    _MaximumValue = _upperVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                    _MinimumValue = _lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                }
                                else
                                {
                                    _MaximumValue = (_upperVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                    _MinimumValue = (_lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                }
                                // Only element 1 differs from the zero-or-four branch above: here
                                // it mirrors the minimum instead of taking secondInValue.
                                _arrayMinMax[0] = -_MaximumValue;
                                _arrayMinMax[1] = -_MinimumValue;
                                _arrayMinMax[2] = _MinimumValue;
                                _arrayMinMax[3] = _MaximumValue;
                            }
                            break;
                        case Enum_Measurand.Voltage:
                            double _MaximumVolValue;
                            double _MinimumVolValue;

                            _MaximumVolValue = _upperVoltageLowerCurrent * primaryVoltage * 1000;
                            _MinimumVolValue = _lowerVoltageUpperCurrent * primaryVoltage * 1000;

                            // System and the three PN values divide by sqrt(3); for example, 13200
                            // becomes about 7621. PP line parameters, and any other value, keep
                            // the full bound.
                            if (lineParameter.Equals(Enum_LineParameter.System) 
                                || lineParameter.Equals(Enum_LineParameter.PN_L1) 
                                || lineParameter.Equals(Enum_LineParameter.PN_L2) 
                                || lineParameter.Equals(Enum_LineParameter.PN_L3))
                            {
                                _arrayMinMax[0] = 0;
                                _arrayMinMax[1] = secondInValue;
                                _arrayMinMax[2] = _MinimumVolValue / System.Math.Sqrt(3);
                                _arrayMinMax[3] = _MaximumVolValue / System.Math.Sqrt(3);
                            }
                            else
                            {
                                _arrayMinMax[0] = 0;
                                _arrayMinMax[1] = secondInValue;
                                _arrayMinMax[2] = _MinimumVolValue;
                                _arrayMinMax[3] = _MaximumVolValue;
                            }
                            break;
                        case Enum_Measurand.Current:
                            double _MaximumCurValue;
                            double _MinimumCurValue;

                            _MaximumCurValue = _lowerCurrentUpperVoltage * primaryCurrent;
                            _MinimumCurValue = _upperCurrentLowerVoltage * primaryCurrent;

                            // Only ThreeElementAsymmetricY and ThreeElementBalanced allow a
                            // negative element 0. Element 2 gets the lower-limit ratio held in
                            // _MaximumCurValue, and element 3 the upper one. For example, current
                            // limits 1 and 6 with secondaryCurrent 5 and primaryCurrent 100 give
                            // 20 and 120, and element 0 is -120 for these wirings.
                            if (measMethodWithWiring.Equals(Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY)
                                || measMethodWithWiring.Equals(Enum_MeasuringMethodWithWiring.ThreeElementBalanced))
                            {
                                _arrayMinMax[0] = -_MinimumCurValue;
                            }
                            else
                            {
                                _arrayMinMax[0] = 0;
                            }
                            _arrayMinMax[1] = secondInValue;
                            _arrayMinMax[2] = _MaximumCurValue;
                            _arrayMinMax[3] = _MinimumCurValue;
                            break;
                        case Enum_Measurand.Frequency:
                            // These are the same fixed frequency windows as in the SinglePhaseL1
                            // branch, including the 4 below secondInValue in element 1.
                            if (operationalFreq.Equals(Enum_OperatingFreq.Freq_50))
                            {
                                _arrayMinMax[0] = 45;
                                _arrayMinMax[1] = secondInValue - 4;
                                _arrayMinMax[2] = secondInValue;
                                _arrayMinMax[3] = 55;
                            }
                            else
                            {
                                _arrayMinMax[0] = 55;
                                _arrayMinMax[1] = secondInValue - 4;
                                _arrayMinMax[2] = secondInValue;
                                _arrayMinMax[3] = 65;
                            }
                            break;
                        case Enum_Measurand.PowerFactor:
                        case Enum_Measurand.LoadPowerFactor:
                        case Enum_Measurand.RemoteControl:
                            _arrayMinMax[0] = -1;
                            _arrayMinMax[1] = 1;
                            _arrayMinMax[2] = -1;
                            _arrayMinMax[3] = 1;
                            break;
                    }
                    break;
            }
            return _arrayMinMax;
        }

        /// <summary>
        /// Lowers a value by the settings factor times its magnitude; both branches equal
        /// selectedValue − |selectedValue| × factor. With a factor of 0.05, 100 gives 95 and -100
        /// gives -105. Zero takes the second branch and returns 0.
        /// </summary>
        public static float CalculateBPValidationFactor(float selectedValue)
        {
            float FinalValue;
            if (selectedValue > 0)
            {
                FinalValue = selectedValue - (selectedValue * Settings.Default.BreakPointValidationFactor);
                return FinalValue;
            }
            else
            {
                FinalValue = selectedValue + (selectedValue * Settings.Default.BreakPointValidationFactor);
                return FinalValue;
            }
        }

        /// <summary>
        /// Raises minValue by the settings factor times |maxValue|, because the negative branch
        /// subtracts a negative product. With a factor of 0.05 and min 10, max 200 gives 20 and max
        /// -200 also gives 20. A max of 0 returns minValue unchanged.
        /// </summary>
        public static float CalculateBPValidationFactor(float minValue,float maxValue)
        {
            float FinalValue;

            if (maxValue > 0)
            {
                FinalValue = minValue + (maxValue * Settings.Default.BreakPointValidationFactor);
                return FinalValue;
            }
            else
            {
                FinalValue = minValue - (maxValue * Settings.Default.BreakPointValidationFactor);
                return FinalValue;
            }
        }

        /// <summary>
        /// Lists the first (lower) output values offered for an output. With output type Both the
        /// first output is a current output and the others are voltage outputs. Measurands that can
        /// go negative also get the bipolar starts.
        /// </summary>
        public static Enum_OutputRangeValue[] FillFirstOutCbo(string outputFrame, Enum_MeasurementType measType, Enum_OutputType outputType,
            Enum_MeasurementAccuracy measAccuracy, Enum_Measurand measurand, Enum_MeasuringMethodWithWiring measMethodWithWiring)
        {
            // Eight measurands count as signed and also get negative starts. The rest, for example
            // Voltage or Current, get only the non-negative starts.
            bool isSigned = measurand == Enum_Measurand.ActivePower || measurand == Enum_Measurand.ReactivePower ||
                            measurand == Enum_Measurand.ApparentPower || measurand == Enum_Measurand.PowerFactor ||
                            measurand == Enum_Measurand.LoadPowerFactor || measurand == Enum_Measurand.DCCurrent ||
                            measurand == Enum_Measurand.DCVoltage || measurand == Enum_Measurand.RemoteControl;

            // Current lists begin with four and voltage lists begin with zero then two. Only a
            // signed current list includes negTwenty. Each call returns a new array.
            if (IsCurrentOutput(outputFrame, outputType))
            {
                return isSigned
                    ? new Enum_OutputRangeValue[] { Enum_OutputRangeValue.four, Enum_OutputRangeValue.zero, Enum_OutputRangeValue.negOne, Enum_OutputRangeValue.negFive, Enum_OutputRangeValue.negTen, Enum_OutputRangeValue.negTwenty }
                    : new Enum_OutputRangeValue[] { Enum_OutputRangeValue.four, Enum_OutputRangeValue.zero };
            }
            return isSigned
                ? new Enum_OutputRangeValue[] { Enum_OutputRangeValue.zero, Enum_OutputRangeValue.two, Enum_OutputRangeValue.negOne, Enum_OutputRangeValue.negFive, Enum_OutputRangeValue.negTen }
                : new Enum_OutputRangeValue[] { Enum_OutputRangeValue.zero, Enum_OutputRangeValue.two };
        }

        /// <summary>
        /// Lists the second (upper) output values that go with the chosen first value: a bipolar
        /// start ends at its mirror, 4 mA at 20 mA and 2 V at 10 V, zero at any end of the output kind.
        /// </summary>
        public static Enum_OutputRangeValue[] FillSecondOutCbo(string outputFrame, Enum_MeasurementType measType, Enum_OutputType outputType,
            Enum_MeasurementAccuracy measAccuracy, Enum_OutputRangeValue firstOutputValue)
        {
            // isCurrent matters only for a zero first value, where a current output may also end
            // at twenty.
            bool isCurrent = IsCurrentOutput(outputFrame, outputType);
            switch (firstOutputValue)
            {
                // Four and two each have exactly one partner, and the output kind does not change
                // it.
                case Enum_OutputRangeValue.four:
                    return new Enum_OutputRangeValue[] { Enum_OutputRangeValue.twenty };
                case Enum_OutputRangeValue.two:
                    return new Enum_OutputRangeValue[] { Enum_OutputRangeValue.ten };
                case Enum_OutputRangeValue.zero:
                    return isCurrent
                        ? new Enum_OutputRangeValue[] { Enum_OutputRangeValue.one, Enum_OutputRangeValue.five, Enum_OutputRangeValue.ten, Enum_OutputRangeValue.twenty }
                        : new Enum_OutputRangeValue[] { Enum_OutputRangeValue.one, Enum_OutputRangeValue.five, Enum_OutputRangeValue.ten };
                // Any other first value is negated as an integer. This depends on each negative
                // member of Enum_OutputRangeValue having the negated integer of its positive
                // partner. C# enum casts are not checked, so a value with no partner still casts
                // without error.
                default:
                    // The bipolar ranges are symmetric: -5 goes with 5.
                    return new Enum_OutputRangeValue[] { (Enum_OutputRangeValue)(-(int)firstOutputValue) };
            }
        }

        /// <summary>
        /// Current or voltage output: with output type Both the first output is the current one.
        /// </summary>
        private static bool IsCurrentOutput(string outputFrame, Enum_OutputType outputType)
        {
            // With Both, only a frame whose upper-cased text equals the upper-cased name of
            // outputFrame1 counts as current, and a null outputFrame throws NullReferenceException
            // here. Without Both, only the Current type counts as current, and outputFrame is
            // never read.
            if (outputType == Enum_OutputType.Both)
            {
                return outputFrame.ToUpper() == Enum_OutputFrame.outputFrame1.ToString().ToUpper();
            }
            return outputType == Enum_OutputType.Current;
        }

        /// <summary>
        /// Shows a localized message for the pending transducer error. Returns false only when the
        /// user cancels the FILE_NOT_BACKWARD_COMPATIBLE or DEVICE_NOT_BACKWARD_COMPATIBLE warning,
        /// and true in every other case,
        /// including when there is no error.
        /// </summary>
        public static bool ShowErrorMessage(CultureInfo _cultureInfo, Transducer _transducer)
        {
            // A new ResourceManager over the Resources type is built on every call. Each message
            // and caption is then looked up for _cultureInfo.
            ResourceManager rm = new ResourceManager(typeof(Resources));
            Enum_ErrorCode _errorCode = Transducer.Error;
            // The code is saved before the static error is cleared, so the switch still sees it.
            // Because the error is cleared before any dialog appears, each error is reported once.
            Transducer.Error = Enum_ErrorCode.None;
            switch (_errorCode)
            {
                // These connection errors also mark the passed transducer as disconnected, which
                // is the only use of that argument.
                case Enum_ErrorCode.DisConnected:
                case Enum_ErrorCode.CommunicationFailure:
                case Enum_ErrorCode.ReadUnsuccessful:
                case Enum_ErrorCode.EmptyField:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("USBConnectionVerificationMessage",_cultureInfo), rm.GetString("CommunicationErrorCaption", _cultureInfo));
                    _transducer.IsConnected = false;
                    break;
                // Data errors show a message but leave IsConnected unchanged, and the method
                // returns true.
                case Enum_ErrorCode.CurruptData:
                case Enum_ErrorCode.WriteUnsuccessful:
                case Enum_ErrorCode.InvalidResponse:
                case Enum_ErrorCode.InvalidCRC:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("CurruptedData", _cultureInfo), rm.GetString("ErrorMsg",_cultureInfo));
                    break;
                case Enum_ErrorCode.UnCompatibleXMLData:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("UncompatibleXMLData", _cultureInfo), rm.GetString("ErrorMsg", _cultureInfo));
                    break;
                case Enum_ErrorCode.OldConfigViewError:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("OldConfigViewError", _cultureInfo), rm.GetString("ErrorMsg", _cultureInfo));
                    break;
                case Enum_ErrorCode.UnCompatibleConfiguredData:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("UnCompatibleConfiguredData", _cultureInfo), rm.GetString("ErrorMsg", _cultureInfo));
                    break;
                case Enum_ErrorCode.NewFileOldConfigViewError:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("NewFileOldConfigViewError", _cultureInfo), rm.GetString("ErrorMsg", _cultureInfo));
                    break;
                case Enum_ErrorCode.BackwardCompatiblityWarning:
                    // This case and the next let the user stop the operation, and Cancel returns
                    // false.
                    if (MessageBox.Show(rm.GetString("BackwardCompatiblityWarning", _cultureInfo), rm.GetString("WarningMsg", _cultureInfo), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                        return true;
                    else
                        return false;
                case Enum_ErrorCode.NewConfigurationOldFirmwareWarning:
                    // Cancel here also stops the operation and returns false.
                    if (MessageBox.Show(rm.GetString("NewConfigurationOldFirmwareWarning", _cultureInfo), rm.GetString("WarningMsg", _cultureInfo), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                        return false;
                    // OK leaves the switch and reaches the final return true.
                    break;
            }

            // None, and any code without a case, reach this point without showing a dialog.
            return true;
        }
    }
}
