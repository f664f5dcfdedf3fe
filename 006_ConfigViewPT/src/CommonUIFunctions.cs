using System;
using System.Windows.Forms;
using PTransducer;
using ConfigViewPT.Properties;
using System.Resources;
using System.Globalization;

namespace ConfigViewPT
{
    /// <summary>
    /// Static helpers that feed the configuration forms with allowed choices, units, field limits
    /// and error dialogs. They hold no state of their own, apart from resetting Transducer.Error.
    /// </summary>
    internal class CommonUIFunctions
    {
        /// <summary>
        /// Returns the unit text for a measurand. PowerFactor, PhaseAngle and anything unlisted
        /// return an empty string.
        /// </summary>
        public static string GetMeasurandUnit(Enum_Measurand _measurand, Enum_LineParameter _lineParameter)
        {
            string _measurandUnit = String.Empty;
            switch (_measurand)
            {
                case Enum_Measurand.Power:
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
                case Enum_Measurand.DC:
                    // Any line parameter other than DCmV gives mA, not only DCmA.
                    if (_lineParameter.Equals(Enum_LineParameter.DCmV))
                        _measurandUnit = "mV";
                    else
                        _measurandUnit = "mA";
                    break;
                case Enum_Measurand.VoltageINT:
                case Enum_Measurand.VoltageEXT:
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
        /// Returns the line parameters allowed for a measurand and wiring. It returns null when no
        /// case matches, for example DC or VoltageEXT with any wiring other than
        /// ActivePowerTwoWattmeter1L1N, so callers must handle null.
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
                        case Enum_MeasuringMethodWithWiring.ActivePowerTwoWattmeter1L1N:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1N };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerDC:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3, Enum_LineParameter.L1N, Enum_LineParameter.L2N, Enum_LineParameter.L3N };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerOneKVM1L1N:
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM3L1L2L3:
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM1L1N:
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM3L:
                        case Enum_MeasuringMethodWithWiring.ActivePowerIEEEDirect:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerTwoVM1L1N:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3, Enum_LineParameter.L1N, Enum_LineParameter.L3N };
                            break;
                    }
                    break;
                case Enum_Measurand.VoltageINT:
                    switch (measMethodWithWiring)
                    {
                        case Enum_MeasuringMethodWithWiring.ActivePowerTwoWattmeter1L1N:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1N };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerDC:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3, Enum_LineParameter.L1N, Enum_LineParameter.L2N, Enum_LineParameter.L3N };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerOneKVM1L1N:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM1L1N:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM3L:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L2L3 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerIEEEDirect:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L3L1 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerTwoVM1L1N:
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM3L1L2L3:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2, Enum_LineParameter.L2L3, Enum_LineParameter.L3L1 };
                            break;
                    }
                    break;
                case Enum_Measurand.Power:
                case Enum_Measurand.ReactivePower:
                case Enum_Measurand.ApparentPower:
                case Enum_Measurand.PowerFactor:
                case Enum_Measurand.PhaseAngle:
                    switch (measMethodWithWiring)
                    {
                        case Enum_MeasuringMethodWithWiring.ActivePowerTwoWattmeter1L1N:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1N };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerDC:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3, Enum_LineParameter.L1N, Enum_LineParameter.L2N, Enum_LineParameter.L3N };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerOneKVM1L1N:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3, Enum_LineParameter.L1N };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerTwoVM1L1N:
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM1L1N:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3 };
                            break;
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM3L:
                        case Enum_MeasuringMethodWithWiring.ActivePowerDEVM3L1L2L3:
                        case Enum_MeasuringMethodWithWiring.ActivePowerIEEEDirect:
                            _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3 };
                            break;
                    }
                    break;
                case Enum_Measurand.DC:
                    if (measMethodWithWiring == Enum_MeasuringMethodWithWiring.ActivePowerTwoWattmeter1L1N)
                    {
                        _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.DCmV, Enum_LineParameter.DCmA };
                    }
                    break;
                case Enum_Measurand.VoltageEXT:
                    if (measMethodWithWiring == Enum_MeasuringMethodWithWiring.ActivePowerTwoWattmeter1L1N)
                    {
                        _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1N };
                    }
                    break;
                // Frequency is the only measurand here that gives a result for every wiring, with
                // L1N for ActivePowerTwoWattmeter1L1N and L1L2L3 for all others.
                case Enum_Measurand.Frequency:
                    if (measMethodWithWiring == Enum_MeasuringMethodWithWiring.ActivePowerTwoWattmeter1L1N)
                    {
                        _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1N };
                    }
                    else
                    {
                        _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.L1L2L3 };
                    }
                    break;

                // NotDefined always maps to VoltageMeasurement, whatever the wiring.
                case Enum_Measurand.NotDefined: _lineParameters = new Enum_LineParameter[] { Enum_LineParameter.VoltageMeasurement };
                    break;
            }
            return _lineParameters;
        }

        /// <summary>
        /// Returns true for Power and ReactivePower. It also returns true for any measurand not
        /// listed, such as NotDefined, because the flag starts as true.
        /// </summary>
        public static bool GetScaleValues(Enum_Measurand selectedValue)
        {
            bool _bIsHalfSinus = true;
                switch (selectedValue)
                {
                    case Enum_Measurand.VoltageINT :
                    case Enum_Measurand.Current :
                    case Enum_Measurand.Resistance :
                    case Enum_Measurand.Frequency :
                    case Enum_Measurand.VoltageEXT :
                    case Enum_Measurand.DC :
                    case Enum_Measurand.PowerFactor :
                    case Enum_Measurand.PhaseAngle :
                    case Enum_Measurand.ApparentPower :
                        _bIsHalfSinus = false;
                        break;
                    case Enum_Measurand.Power :
                    case Enum_Measurand.ReactivePower :
                        _bIsHalfSinus = true;
                        break;
                }
            return _bIsHalfSinus;
        }

        /// <summary>
        /// Lists the measurands offered for a measurement type and function. Types other than
        /// SEM_PRO and MPT always get Resistance and NotDefined. The order of each array is the
        /// order the list receives.
        /// </summary>
        public static Enum_Measurand[] FillCboMeasurand(Enum_MeasurementType measurementType,Enum_FunctionType function,int productVersion)
        {
            Enum_Measurand[] _measurands = null;

            if (measurementType.Equals(Enum_MeasurementType.MEASUREMENT_TYPE_SEM_PRO))
            {
                switch (function)
                {
                    case Enum_FunctionType.DC:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.DC, Enum_Measurand.NotDefined };
                        break;
                    case Enum_FunctionType.U:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.VoltageINT,Enum_Measurand.VoltageEXT,Enum_Measurand.NotDefined};
                        break;
                    case Enum_FunctionType.I:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Current, Enum_Measurand.NotDefined };
                        break;
                    case Enum_FunctionType.P:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Power, Enum_Measurand.NotDefined };
                        break;
                    case Enum_FunctionType.F:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Frequency, Enum_Measurand.NotDefined };
                        break;
                    default:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Current, Enum_Measurand.VoltageINT,Enum_Measurand.VoltageEXT, 
                                                             Enum_Measurand.Frequency, Enum_Measurand.Power,Enum_Measurand.NotDefined };
                        break;
                }                
            }
            else if (measurementType.Equals(Enum_MeasurementType.MEASUREMENT_TYPE_MPT))
            {
                switch (function)
                {
                    case Enum_FunctionType.I:
                        // Convert.ToInt32("0001") is 1, so only a productVersion of 0 or below
                        // gets the shorter list without NotDefined.
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Current,Enum_Measurand.NotDefined };
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Current };
                        break;
                    case Enum_FunctionType.U:
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.VoltageINT ,Enum_Measurand.NotDefined};
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.VoltageINT };
                        break;
                    // Frequency and ApparentPower include NotDefined whatever the product version.
                    case Enum_FunctionType.F:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.Frequency, Enum_Measurand.NotDefined };
                        break;
                    case Enum_FunctionType.P:
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Power, Enum_Measurand.NotDefined };
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Power};
                        break;
                    case Enum_FunctionType.REACTIVE_POWER:
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.ReactivePower, Enum_Measurand.NotDefined };
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.ReactivePower };
                        break;
                    case Enum_FunctionType.APP:
                        _measurands = new Enum_Measurand[] { Enum_Measurand.ApparentPower, Enum_Measurand.NotDefined };
                        break;
                    case Enum_FunctionType.PF: 
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.PowerFactor, Enum_Measurand.PhaseAngle, Enum_Measurand.NotDefined };
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.PowerFactor };
                        break;
                    default:
                        // For product version 0 or below, the default list drops Frequency,
                        // ApparentPower, PhaseAngle and NotDefined.
                        if (productVersion >= Convert.ToInt32("0001"))
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Current, Enum_Measurand.VoltageINT, 
                                                                 Enum_Measurand.Frequency,Enum_Measurand.Power,Enum_Measurand.ReactivePower,Enum_Measurand.ApparentPower,Enum_Measurand.PowerFactor,Enum_Measurand.PhaseAngle, Enum_Measurand.NotDefined};
                        else
                            _measurands = new Enum_Measurand[] { Enum_Measurand.Current, Enum_Measurand.VoltageINT,Enum_Measurand.Power, 
                                                                 Enum_Measurand.ReactivePower,Enum_Measurand.PowerFactor};
                        break;
                }
            }
            else
                _measurands = new Enum_Measurand[] { Enum_Measurand.Resistance, Enum_Measurand.NotDefined };
            return _measurands;
        }

        /// <summary>
        /// Works out the four limits for a pair of range fields. Index 0 and 1 are the minimum and
        /// maximum of the first field, and 2 and 3 are the minimum and maximum of the second. In
        /// most cases index 1 is secondInValue, so the first field cannot go above what the second
        /// field currently holds. If no case below matches, the array keeps its default zeros. The
        /// defaulted measMethodWithWiring sends callers that leave it out down the default branch.
        /// </summary>
        public static double[] SetMinMaxLimitOfControls(Enum_MeasurementType measType, Enum_AuxPowerSupply auxSupply,
            Enum_Measurand measurand ,Enum_LineParameter lineParameter, Enum_OperatingFreq operationalFreq, double primaryCurrent,
            double primaryVoltage, double secondaryCurrent, double secondaryVoltage, double secondInValue, Enum_OutputRangeValue firstOutputValue, Enum_MeasuringMethodWithWiring measMethodWithWiring = Enum_MeasuringMethodWithWiring.ActivePowerOneKVM1L1N)
        {
            Double[] _arrayMinMax = new Double[4];
            float _SecondAmtVoltageLowerLimit;
            float _SecondAmtVoltageUpperLimit;

            // For SEM_PRO, the voltage limits depend only on the aux supply, and any supply other
            // than SELF_POWERED takes the _1P settings. For other types, the limits depend on
            // whether the wiring is ActivePowerTwoWattmeter1L1N.
            if (measType.Equals(Enum_MeasurementType.MEASUREMENT_TYPE_SEM_PRO))
            {
                _SecondAmtVoltageLowerLimit = auxSupply.Equals(Enum_AuxPowerSupply.SELF_POWERED) ? 
                                                               Settings.Default.SecondaryNominalVoltageSelfPoweredLowerLimit : 
                                                               Settings.Default.SecondaryNominalVoltageLowerLimit_1P;
                // For SEM_PRO without self power, the upper limit uses the same
                // SecondaryVoltageMaxLimit setting as the default wiring below.
                _SecondAmtVoltageUpperLimit = auxSupply.Equals(Enum_AuxPowerSupply.SELF_POWERED) ? 
                                                               Settings.Default.SecondaryNominalVoltageSelfPoweredUpperLimit : 
                                                               Settings.Default.SecondaryVoltageMaxLimit;            
            }
            else
            {
                if(measMethodWithWiring.Equals(Enum_MeasuringMethodWithWiring.ActivePowerTwoWattmeter1L1N))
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

            // The current limits come from the same settings for every measurement type and
            // wiring.
            float _SecondAmtCurrentLowerLimit = Settings.Default.SecondaryNominalCurrentLowerLimit;
            float _SecondAmtCurrentUpperLimit = Settings.Default.SecondaryNominalCurrentUpperLimit;

            // These ratios turn the configured secondary limits into fractions of the nominal
            // secondary value. For example, a lower limit of 80 over secondaryVoltage 100 gives
            // 0.8. This is float division, so a secondaryVoltage or secondaryCurrent of zero gives
            // Infinity or NaN rather than an exception, and those values reach the returned
            // limits.
            float _lowerVoltageUpperCurrent = _SecondAmtVoltageLowerLimit / (float)secondaryVoltage;
            float _upperVoltageLowerCurrent = _SecondAmtVoltageUpperLimit / (float)secondaryVoltage;

            float _lowerCurrentUpperVoltage = _SecondAmtCurrentLowerLimit / (float)secondaryCurrent;
            float _upperCurrentLowerVoltage = _SecondAmtCurrentUpperLimit / (float)secondaryCurrent;

            // Power ratio: the product of the secondary limits divided by the product of the
            // nominal secondary values. For example, limits of 120 and 1.2 over nominal values of
            // 100 and 1 give 1.44. Multiplied by primaryCurrent 100, primaryVoltage 10 and 1000,
            // that is 1,440,000.
            float _lowerVolLowerCurrentUpperPF = (_SecondAmtVoltageLowerLimit * _SecondAmtCurrentLowerLimit) / (float)(secondaryVoltage * secondaryCurrent);
            float _upperVolUpperCurrentLowerPF = (_SecondAmtVoltageUpperLimit * _SecondAmtCurrentUpperLimit) / (float)(secondaryVoltage * secondaryCurrent);

            float _lowerVolUpperCurrentLowerPF = (_SecondAmtVoltageLowerLimit * _SecondAmtCurrentLowerLimit) / (float)(secondaryVoltage * secondaryCurrent);
            float _upperVolLowerCurrentUpperPF = (_SecondAmtVoltageUpperLimit * _SecondAmtCurrentUpperLimit) / (float)(secondaryVoltage * secondaryCurrent);

            switch (measMethodWithWiring)
            {
                // The IEEE wirings use fixed upper limits for the second field. These ignore the
                // measurand, the settings and the primary values.
                case Enum_MeasuringMethodWithWiring.ActivePowerIEEEA3PA:
                case Enum_MeasuringMethodWithWiring.ActivePowerIEEEA3PV:
                    _arrayMinMax[0] = 0;
                    _arrayMinMax[1] = secondInValue;
                    _arrayMinMax[2] = 0;
                    _arrayMinMax[3] = 14000;
                    break;
                case Enum_MeasuringMethodWithWiring.ActivePowerIEEEA2PA:
                case Enum_MeasuringMethodWithWiring.ActivePowerIEEEA2PV:
                    _arrayMinMax[0] = 0;
                    _arrayMinMax[1] = secondInValue;
                    _arrayMinMax[2] = 0;
                    _arrayMinMax[3] = 4000;
                    break;
                case Enum_MeasuringMethodWithWiring.ActivePowerIEEEA3WA:
                case Enum_MeasuringMethodWithWiring.ActivePowerIEEEA3WV:
                    _arrayMinMax[0] = 0;
                    _arrayMinMax[1] = secondInValue;
                    _arrayMinMax[2] = 0;
                    _arrayMinMax[3] = 2000;
                    break;
                case Enum_MeasuringMethodWithWiring.ActivePowerIEEEA2WA:
                case Enum_MeasuringMethodWithWiring.ActivePowerIEEEA2WV:
                    _arrayMinMax[0] = 0;
                    _arrayMinMax[1] = secondInValue;
                    _arrayMinMax[2] = 0;
                    _arrayMinMax[3] = 400;
                    break;
                case Enum_MeasuringMethodWithWiring.ActivePowerTwoWattmeter1L1N:
                switch (measurand)
                {
                    case Enum_Measurand.VoltageINT:
                    case Enum_Measurand.VoltageEXT:
                        _arrayMinMax[0] = 0;
                        _arrayMinMax[1] = secondInValue;
                        // In this wiring the voltage limits are not divided by √3, unlike the
                        // default branch for L1L2L3 and phase-to-neutral lines.
                        _arrayMinMax[2] = _lowerVoltageUpperCurrent * primaryVoltage * 1000;
                        _arrayMinMax[3] = _upperVoltageLowerCurrent * primaryVoltage * 1000;
                        break;
                    case Enum_Measurand.Current:
                        // For SEM_PRO the first field starts at zero. For other types it may go as
                        // low as minus the upper current bound.
                        if (measType.Equals(Enum_MeasurementType.MEASUREMENT_TYPE_SEM_PRO))
                            _arrayMinMax[0] = 0;
                        else
                            _arrayMinMax[0] = -(_upperCurrentLowerVoltage * primaryCurrent);
                        _arrayMinMax[1] = secondInValue;
                        _arrayMinMax[2] = _lowerCurrentUpperVoltage * primaryCurrent;
                        _arrayMinMax[3] = _upperCurrentLowerVoltage * primaryCurrent; 
                        break;
                    case Enum_Measurand.DC:
                        // DC limits are fixed, at ±300 for DCmV and ±20 for any other line
                        // parameter. They do not depend on the secondary settings.
                        if (lineParameter.Equals(Enum_LineParameter.DCmV))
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
                    case Enum_Measurand.Power:
                    case Enum_Measurand.ReactivePower:
                        if (measType.Equals(Enum_MeasurementType.MEASUREMENT_TYPE_SEM_PRO))
                        {
                            _arrayMinMax[0] = 0;
                            _arrayMinMax[1] = secondInValue;
                            // For SEM_PRO, Power and ReactivePower start at zero, so only a
                            // positive range is offered.
                            _arrayMinMax[2] = _lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                            _arrayMinMax[3] = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                        }
                        else if (firstOutputValue == Enum_OutputRangeValue.MCPlugInPlusMinusEighteenVolt || firstOutputValue == Enum_OutputRangeValue.MCPlugInFourToTwentymA)
                        {
                            // With these output ranges, the first field may run from minus the
                            // upper power bound up to secondInValue.
                            _arrayMinMax[0] = -(_upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000);
                            _arrayMinMax[1] = secondInValue;
                            _arrayMinMax[2] = _lowerVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000;
                            _arrayMinMax[3] = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                        }
                        else
                        {
                            // With other output ranges, the first field mirrors the second field's
                            // bounds into the negative range.
                            _arrayMinMax[0] = -(_upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000);
                            _arrayMinMax[1] = -(_lowerVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000);
                            _arrayMinMax[2] = _lowerVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000;
                            _arrayMinMax[3] = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                        }
                        break;
                    case Enum_Measurand.ApparentPower:
                        _arrayMinMax[0] = 0;
                        _arrayMinMax[1] = secondInValue;
                        _arrayMinMax[2] = _lowerVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000;
                        _arrayMinMax[3] = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000;
                        break;
                    case Enum_Measurand.Frequency:
                        // At 50 Hz the first field spans 45 to 55, otherwise 55 to 65. The first
                        // field's maximum is kept 4 below secondInValue, so a second value of 52
                        // caps the first at 48.
                        if (operationalFreq.Equals(Enum_OperatingFreq.FREQ_50))
                        {
                            _arrayMinMax[0] = 45;
                            // The same 4 below secondInValue gap applies as in the default branch,
                            // with fixed outer bounds of 45/55 or 55/65.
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
                    // Power factor, phase angle and NotDefined use a fixed -1 to 1 range for both
                    // fields.
                    case Enum_Measurand.PowerFactor:
                    case Enum_Measurand.PhaseAngle:
                    case Enum_Measurand.NotDefined:
                        _arrayMinMax[0] = -1;
                        _arrayMinMax[1] = 1;
                        _arrayMinMax[2] = -1;
                        _arrayMinMax[3] = 1;
                        break;

                }
                break;
                default:
                    // Only the measurands listed here are handled. VoltageEXT, DC and Resistance
                    // fall through, and their limits stay at zero.
                    switch (measurand)
                    {
                        case Enum_Measurand.Power:
                        case Enum_Measurand.ApparentPower:
                            // With these two output ranges, the first field runs from minus the
                            // maximum up to secondInValue. Without them, it runs from minus the
                            // maximum to minus the minimum, so it stays wholly negative.
                            // ApparentPower always starts at 0 and, in the else branch, still ends
                            // at secondInValue.
                            if (firstOutputValue == Enum_OutputRangeValue.MCPlugInPlusMinusEighteenVolt || firstOutputValue == Enum_OutputRangeValue.MCPlugInFourToTwentymA)
                            {
                                Double _MaximumValue;
                                Double _MinimumValue;
                                if (lineParameter == Enum_LineParameter.L1L2L3)
                                {
                                    // Three-phase (L1L2L3) multiplies the single-phase product by
                                    // √3, and every other line parameter divides by it. For
                                    // example, 1,200,000 becomes about 2,078,461 or about 692,820.
                                    _MaximumValue = _upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                    _MinimumValue = _lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                }
                                else
                                {
                                    _MaximumValue = (_upperVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                    _MinimumValue = (_lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                }

                                // ApparentPower cannot go negative, so its first field starts at
                                // zero, while Power mirrors the maximum.
                                _arrayMinMax[0] = measurand == Enum_Measurand.ApparentPower ? 0 : -_MaximumValue;
                                _arrayMinMax[1] = secondInValue;
                                _arrayMinMax[2] = _MinimumValue;
                                _arrayMinMax[3] = _MaximumValue;
                            }
                            else
                            {
                                Double _MaximumValue;
                                Double _MinimumValue;
                                if (lineParameter == Enum_LineParameter.L1L2L3)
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
                                _arrayMinMax[1] = measurand == Enum_Measurand.ApparentPower ? secondInValue : -_MinimumValue;
                                _arrayMinMax[2] = _MinimumValue;
                                _arrayMinMax[3] = _MaximumValue;
                            }
                            break;
                        case Enum_Measurand.ReactivePower:
                            if (firstOutputValue == Enum_OutputRangeValue.MCPlugInPlusMinusEighteenVolt || firstOutputValue == Enum_OutputRangeValue.MCPlugInFourToTwentymA)
                            {
                                Double _MaximumValue;
                                Double _MinimumValue;
                                if (lineParameter == Enum_LineParameter.L1L2L3)
                                {
                                    // ReactivePower takes its maximum from the upper voltage and
                                    // current ratio and its minimum from the lower one, scaled by
                                    // √3 in the same way as Power.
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
                                if (lineParameter == Enum_LineParameter.L1L2L3)
                                {
                                    _MaximumValue = _upperVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                    _MinimumValue = _lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000 * System.Math.Sqrt(3);
                                }
                                else
                                {
                                    _MaximumValue = (_upperVolLowerCurrentUpperPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                    _MinimumValue = (_lowerVolUpperCurrentLowerPF * primaryCurrent * primaryVoltage * 1000) / System.Math.Sqrt(3);
                                }
                                _arrayMinMax[0] = -_MaximumValue;
                                _arrayMinMax[1] = -_MinimumValue;
                                _arrayMinMax[2] = _MinimumValue;
                                _arrayMinMax[3] = _MaximumValue;
                            }
                            break;
                        case Enum_Measurand.VoltageINT:
                            double _MaximumVolValue;
                            double _MinimumVolValue;

                            _MaximumVolValue = _upperVoltageLowerCurrent * primaryVoltage * 1000;
                            _MinimumVolValue = _lowerVoltageUpperCurrent * primaryVoltage * 1000;

                            // L1L2L3 and the phase-to-neutral lines divide by √3, while
                            // line-to-line parameters keep the full value. For example, 11000
                            // becomes about 6351.
                            if (lineParameter.Equals(Enum_LineParameter.L1L2L3) 
                                || lineParameter.Equals(Enum_LineParameter.L1N) 
                                || lineParameter.Equals(Enum_LineParameter.L2N) 
                                || lineParameter.Equals(Enum_LineParameter.L3N))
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

                            // Going by the code, _MaximumCurValue comes from the lower current
                            // limit and fills index 2. _MinimumCurValue comes from the upper limit
                            // and fills index 3. Swapping them here would swap the second field's
                            // bounds.
                            _MaximumCurValue = _lowerCurrentUpperVoltage * primaryCurrent;
                            _MinimumCurValue = _upperCurrentLowerVoltage * primaryCurrent;

                            // Only these two wirings let the first field go negative, mirroring
                            // the second field's upper bound. All other wirings start the first
                            // field at zero.
                            if (measMethodWithWiring.Equals(Enum_MeasuringMethodWithWiring.ActivePowerDC)
                                || measMethodWithWiring.Equals(Enum_MeasuringMethodWithWiring.ActivePowerOneKVM1L1N))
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
                            if (operationalFreq.Equals(Enum_OperatingFreq.FREQ_50))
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
                        case Enum_Measurand.PhaseAngle:
                        case Enum_Measurand.NotDefined:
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
        /// Either branch lowers selectedValue by |selectedValue| × factor. With a factor of 0.01,
        /// 100 becomes 99, -100 becomes -101 and 0 stays 0.
        /// </summary>
        public static float CalculateBPValidationFactor(float selectedValue)
        {
            float FinalValue;
            if (selectedValue > 0)
            {
                // Positive values move toward zero by the settings factor.
                FinalValue = selectedValue - (selectedValue * Settings.Default.BreakPointValidationFactor);
                return FinalValue;
            }
            else
            {
                // Zero and negative values move further below zero by the same factor.
                FinalValue = selectedValue + (selectedValue * Settings.Default.BreakPointValidationFactor);
                return FinalValue;
            }
        }

        /// <summary>
        /// Returns minValue plus |maxValue| × factor, so a zero maxValue returns minValue
        /// unchanged. With a factor of 0.01, min 10 and max 200 give 12, and min 10 and max -200
        /// also give 12.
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
        /// Shows a localized message for the pending transducer error. Returns false only when the
        /// user cancels the FILE_NOT_BACKWARD_COMPATIBLE warning, and true in every other case,
        /// including when there is no error.
        /// </summary>
        public static bool ShowErrorMessage(CultureInfo _cultureInfo, Transducer _transducer)
        {
            // Messages are looked up by key in the given culture, so each key used below must
            // exist in Resources.
            ResourceManager rm = new ResourceManager(typeof(Resources));
            // The static error is read and then reset before any dialog opens, so each error is
            // shown only once. A later call sees NO_ERROR unless a new error was set.
            Enum_ErrorCode _errorCode = Transducer.Error;
            Transducer.Error = Enum_ErrorCode.NO_ERROR;
            switch (_errorCode)
            {
                case Enum_ErrorCode.NO_INTERFACE_DETECTED:
                case Enum_ErrorCode.NO_INTERFACE_CONDITIONED_DETECTED:
                case Enum_ErrorCode.NO_MORE_CONFIG_DATA_AVAILABLE:
                case Enum_ErrorCode.TIMEOUT_WHILE_WAITING_FOR_RXD_DATA:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("USBConnectionVerificationMessage",_cultureInfo), rm.GetString("CommunicationErrorCaption", _cultureInfo));
                    // Communication failures mark the transducer as disconnected. The file and XML
                    // errors below leave the connection state as it is.
                    _transducer.IsConnected = false;
                    break;
                case Enum_ErrorCode.BINARY_FILE_LOAD_FAILED:
                case Enum_ErrorCode.CONNECTION_ERROR:
                case Enum_ErrorCode.WRONG_BINARY_FILE_TYPE:
                case Enum_ErrorCode.WRONG_CHECKSUM_IN_BINARY_FILE:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("CurruptedData", _cultureInfo), rm.GetString("ErrorMsg",_cultureInfo));
                    break;
                case Enum_ErrorCode.UNCOMPATIBLE_XML_MODULE_TYPE:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("UncompatibleXMLData", _cultureInfo), rm.GetString("ErrorMsg", _cultureInfo));
                    break;
                case Enum_ErrorCode.NEW_FILE_NEW_CONFIGVIEW_OLD_FW:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("OldConfigViewError", _cultureInfo), rm.GetString("ErrorMsg", _cultureInfo));
                    break;
                case Enum_ErrorCode.INCOMPATIBLE_XML_FORMAT:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("UnCompatibleConfiguredData", _cultureInfo), rm.GetString("ErrorMsg", _cultureInfo));
                    break;
                case Enum_ErrorCode.NEW_FILE_OLD_CONFIG_VIEW:
                    System.Windows.Forms.MessageBox.Show(rm.GetString("NewFileOldConfigViewError", _cultureInfo), rm.GetString("ErrorMsg", _cultureInfo));
                    break;
                case Enum_ErrorCode.FILE_NOT_BACKWARD_COMPATIBLE:
                    // Only this case lets the user stop the operation, and Cancel is the one path
                    // that returns false.
                    if (MessageBox.Show(rm.GetString("BackwardCompatiblityWarning", _cultureInfo), rm.GetString("WarningMsg", _cultureInfo), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                        return true;
                    else
                        return false;
                case Enum_ErrorCode.DEVICE_NOT_BACKWARD_COMPATIBLE:
                    // The button pressed here does not change the return value, which is still
                    // true.
                    MessageBox.Show(rm.GetString("NewConfigurationOldFirmwareWarning", _cultureInfo), rm.GetString("WarningMsg", _cultureInfo), System.Windows.Forms.MessageBoxButtons.OKCancel);
                    break;
            }

            return true;
        }
    }
}
