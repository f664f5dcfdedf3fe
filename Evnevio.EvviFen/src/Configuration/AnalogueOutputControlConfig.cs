/*
 * Holds the settings of one analogue output channel of a transducer and works out default
 * breakpoint limits from that transducer's input configuration. XML serialization keeps the
 * quantity, breakpoints, response time, ranges and scale factors. The transducer link and the
 * hardware-derived nominal value and output Q value are not serialized, so they exist only after
 * Reset or ReadInitialization has run with a transducer attached. The constructor that takes a
 * transducer stores the output number and then calls Reset, which attaches the transducer, clears
 * the breakpoints and reads the hardware channel range. GetLimits chooses the single-phase or the
 * three-phase default table by measuring method, and each table returns four floats: the lower and
 * upper bound of a first pair, then the lower and upper bound of a second pair.
 */
using Evnevio.Mathematics;
using System;
using System.Drawing;
using Evnevio.EvviFen.Communication;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Evnevio.EvviFen.Configuration
{
    /// <summary>
    /// This class contains the configuration of each analogue output channel.
    /// </summary>
    [XmlRoot]
    [Serializable]
    public class AnalogueOutputControlConfig
    {
        #region Constants
        /// <summary>
        /// Used to determine if the channel will not suffer from over range.
        /// </summary>
        public const double OverOutputFactor = 1.1D;

        /// <summary>
        /// Used to determine if the channel will not suffer from over range.
        /// </summary>
        public const double OverOutputFactor_21 = 1.21D;

        /// <summary>
        /// Number of breakpoints allowed for each analog output channel.
        /// </summary>
        public const ushort BreakPointCount = 9;

        /// <summary>
        /// The lower limit which the power factor can be set.
        /// </summary>
        public const float PowerFactorLowerLimit = -1.0F;

        /// <summary>
        /// The upper limit which the power factor can be set.
        /// </summary>
        public const float PowerFactorUpperLimit = 1.0F;

        /// <summary>
        /// The lower limit which the frequency can be set.
        /// </summary>
        public const float FrequencyLowerLimit = 45.0F;

        /// <summary>
        /// The upper limit which the frequency can be set.
        /// </summary>
        public const float FrequencyUpperLimit = 66;

        /// <summary>
        /// The lower default value which the frequency breakpoint can be set.
        /// </summary>
        public const float FrequencyLowerDefault = 48.0F;

        /// <summary>
        /// The upper default value which the frequency breakpoint can be set.
        /// </summary>
        public const float FrequencyUpperDefault = 52.0F;

        /// <summary>
        /// The lower limit which the system current can be set.
        /// </summary>
        public const float SystemCurrentLowerLimit = 0.0F;

        /// <summary>
        /// The lower limit which the line current can be set.
        /// </summary>
        public const float LineCurrentLowerLimit = 0.0F;

        /// <summary>
        /// The lower limit which the line to neutral voltage can be set.
        /// </summary>
        public const float Line2NeutralVoltageLowerLimit = 0F;

        /// <summary>
        /// The lower limit which the line to line voltage can be set.
        /// </summary>
        public const float Line2LineVoltageLowerLimit = 0F;

        /// <summary>
        /// Response time lower limit supported by the TALSAVIA ProTransducer.
        /// </summary>
        public const uint ResponseTimeLowerLimit = 200;

        /// <summary>
        /// Response time upper limit supported by the TALSAVIA ProTransducer.
        /// </summary>
        public const uint ResponseTimeUpperLimit = 60000;

        /// <summary>
        /// Response time default supported by the TALSAVIA ProTransducer.
        /// </summary>
        public const uint DefaultResponseTime = 300;
        #endregion

        /// <summary>
        /// Indicates whether a range limit is the over range or the under range.
        /// </summary>
        public enum TypeOfRange
        {
            /// <summary>
            /// Over and Under are the two members; the UnderRange and OverRange properties below
            /// are plain floats and do not use this enum.
            /// </summary>
            Over, Under,
        }

        /// <summary>
        /// A public field, so XmlSerializer writes it under the OutputNumber element. GetHardware
        /// and ReadInitialization index the hardware channel array at _outputNumber - 1, so the
        /// number is 1-based. When it is 0, ReadInitialization takes the channel from its index
        /// argument instead.
        /// </summary>
        [XmlElement("OutputNumber")]
        public int _outputNumber;
        /// <summary>
        /// Starts as Inactive, and any quantity without a case in the default-limit tables,
        /// Inactive included, yields four zeros from GetLimits.
        /// </summary>
        private AnalogueOutputQuantity _quantity = AnalogueOutputQuantity.Inactive;
        /// <summary>
        /// Cached input-axis Q value; CalculateQValue overwrites it on every QValueX read, so a
        /// stored value only lasts until the next read.
        /// </summary>
        private short _qValueX = 0;
        /// <summary>
        /// Stored as given with a default of 0; nothing in this class reads it apart from its
        /// property.
        /// </summary>
        private float underRange = 0;
        /// <summary>
        /// Stored as given with a default of 0, like underRange.
        /// </summary>
        private float overRange = 0;
        /// <summary>
        /// Output-axis Q value, written only by ReadInitialization from the hardware nominal value
        /// scaled by OverOutputFactor; it has no setter and is not serialized.
        /// </summary>
        private short _qValueY = 0;
        /// <summary>
        /// Taken from Range[1] of the hardware channel by ReadInitialization; an instance built
        /// with the parameterless constructor keeps 0 here until that method runs.
        /// </summary>
        private double _nominalValue = 0;
        /// <summary>
        /// Not serialized (the Transducer property is XmlIgnore), so after XML deserialization it
        /// stays null until the internal setter or Reset assigns it. GetHardware,
        /// ReadInitialization, GetLimits and the input-config properties all dereference it.
        /// </summary>
        private ProTransducer _transducer;
        /// <summary>
        /// Starts as an empty list; the BreakPointList setter, XML deserialization and the copy
        /// constructor can each replace it, and Reset empties it.
        /// </summary>
        private List<BreakPoint> _breakPointList = new List<BreakPoint>();
        /// <summary>
        /// Starts at DefaultResponseTime (300) and Reset puts it back to that value; the setter
        /// stores whatever it is given.
        /// </summary>
        private uint _responseTime = DefaultResponseTime;
        /// <summary>
        /// Both virtual breakpoints start as a BreakPoint built from float.MinValue twice.
        /// </summary>
        private BreakPoint _virtualBreakpointMax = new BreakPoint(float.MinValue, float.MinValue);
        private BreakPoint _virtualBreakpointMin = new BreakPoint(float.MinValue, float.MinValue);

        /// <summary>
        /// The analog output measure type (V, I, Power...).
        /// </summary>
        [XmlElement]
        public AnalogueOutputQuantity Quantity
        {
            // The quantity passed to GetLimits need not be this stored value; the table methods
            // take the quantity as an argument.
            get { return _quantity; }
            set { _quantity = value; }
        }
        /// <summary>
        /// The fixed point for the axis X (input).
        /// </summary>
        [XmlElement]
        public short QValueX
        {
            // Each read calls CalculateQValue first, so the result always follows the current
            // breakpoints. A value set through the setter, for example during XML deserialization,
            // is replaced on the next read. Serializing therefore writes a value computed from the
            // breakpoint list at that moment.
            get { CalculateQValue(); return _qValueX; }
            set { _qValueX = value; }
        }
        /// <summary>
        /// The break points in use on this analog output channel.
        /// </summary>
        [XmlElement]
        public List<BreakPoint> BreakPointList
        {
            get
            {
                // Returns the live list, so changes made through the returned reference change
                // this configuration and the next QValueX result.
                return _breakPointList;
            }
            set
            {
                // Stores the caller's list reference as is, without copying; a null assigned here
                // makes CalculateQValue, Reset and the breakpoint getters fail on their first
                // access to the list.
                _breakPointList = value;
            }
        }
        /// <summary>
        /// The response time in use on this analog output channel.
        /// </summary>
        [XmlElement]
        public uint ResponseTime
        {
            // A plain stored value; the ResponseTime limit constants are not applied by this
            // property.
            get { return _responseTime; }
            set { _responseTime = value; }
        }
        /// <summary>
        /// Has no Xml attribute but is public with both accessors, so XmlSerializer includes it by
        /// default under its property name.
        /// </summary>
        public BreakPoint VirtualBreakpointMax
        {
            get { return _virtualBreakpointMax; }
            set { _virtualBreakpointMax = value; }
        }
        /// <summary>
        /// Serialized by default like VirtualBreakpointMax, since it is public, readable and
        /// writable.
        /// </summary>
        public BreakPoint VirtualBreakpointMin
        {
            get { return _virtualBreakpointMin; }
            set { _virtualBreakpointMin = value; }
        }
        [XmlElement]
        public float UnderRange
        {
            // Returns the stored float; the property takes part in XML serialization through its
            // XmlElement attribute.
            get { return underRange; }
            set { underRange = value; }
        }
        [XmlElement]
        public float OverRange
        {
            // Returns the stored float; serialized under the OverRange element.
            get { return overRange; }
            set { overRange = value; }
        }
        /// <summary>
        /// This is the desired value (setup) when the analog output is in negative scale factor (Value below the zero).
        /// </summary>
        [XmlElement]
        public float NegativeScaleFactor
        {
            // Backed by negativeScaleFactor, which defaults to 1.0 and is declared further down
            // next to the constructors.
            get { return negativeScaleFactor; }
            set { negativeScaleFactor = value; }
        }
        /// <summary>
        /// This is the desired value (setup) when the analog output is in positive scale factor.
        /// </summary>
        [XmlElement]
        public float PositiveScaleFactor
        {
            // Backed by positiveScaleFactor, which also defaults to 1.0.
            get { return positiveScaleFactor; }
            set { positiveScaleFactor = value; }
        }
        /// <summary>
        /// The fixed point for the axis Y (Output).
        /// </summary>
        [XmlIgnore]
        public short QValueY
        {
            // Read-only, so only ReadInitialization changes the value behind it.
            get { return _qValueY; }
        }
        /// <summary>
        /// The nominal value of the output, i.e 20 mA, 4 V, etc. This is used by the calculation of 
        /// breakpoints, output, for instance.
        /// </summary>
        [XmlIgnore]
        public double NominalValue
        {
            // Read-only and recomputed only by ReadInitialization; it stays 0 until that method
            // has run against a transducer.
            get { return _nominalValue; }
        }
        [XmlIgnore]
        public ProTransducer Transducer
        {
            // XmlIgnore keeps it out of the stream; code outside the assembly can read it but only
            // Reset and internal callers can assign it.
            get { return _transducer; }
            internal set { _transducer = value; }
        }
        /// <summary>
        /// This and the four array properties below read Transducer.InputConfig on every access and
        /// cache nothing, so they all require Transducer to be set.
        /// </summary>
        [XmlIgnore]
        public MeasuringMethod MeasuringMethod { get { return Transducer.InputConfig.MeasuringMethod; } }
        /// <summary>
        /// The returned array is indexed by phase in GetDefaultBreakpointsFor3or4Wire, where phase
        /// is forced to 0 unless the method is TwoElementAsymetricalD.
        /// </summary>
        [XmlIgnore]
        public float[] PrimaryVoltage { get { return Transducer.InputConfig.VoltagePrimary; } }
        [XmlIgnore]
        public float[] PrimaryCurrent { get { return Transducer.InputConfig.CurrentPrimary; } }
        /// <summary>
        /// Read directly through InputConfig by the table methods rather than through this
        /// property.
        /// </summary>
        [XmlIgnore]
        public float[] VoltageRatio { get { return Transducer.InputConfig.VoltageRatio; } }
        /// <summary>
        /// GetDefaultBreakpointsFor3or4Wire reaches this property as this.CurrentRatio in its
        /// fundamental current case, because a local float there has the same name and hides it.
        /// </summary>
        [XmlIgnore]
        public float[] CurrentRatio { get { return Transducer.InputConfig.CurrentRatio; } }
        /// <summary>
        /// Constructor the class.
        /// </summary>
        public AnalogueOutputControlConfig()
        {
        }
        /// <summary>
        /// Builds a channel that is ready to use: the output number is assigned before Reset
        /// because Reset passes it to ReadInitialization, which picks the hardware channel with it.
        /// </summary>
        public AnalogueOutputControlConfig(ProTransducer transducer, int outputNumber)
        {
            _outputNumber = outputNumber;
            // Attaches the transducer, clears the breakpoints, reads the hardware range and
            // restores the default response time and Inactive quantity.
            Reset(transducer);
        }
        /// <summary>
        /// Defines the mathematic difference (scale factor) between the Max value above the zero and
        /// the Min value bellow of the zero. For instance, a scale[+1.1; -4.1] means that
        /// for a signal (+) the value displayed is + 1.1*nominal value*, for signal (-) the value
        /// displayed is 4.1 times the nominal value. 
        /// </summary>
        private float negativeScaleFactor = 1.0F;
        /// <summary>
        /// Pairs with negativeScaleFactor; both fields are instance fields, so the reflection copy
        /// in the next constructor includes them.
        /// </summary>
        private float positiveScaleFactor = 1.0F;

        /// <summary>
        /// Other constructor for the class, it just creates a new instance and copy
        /// the values passed.
        /// </summary>
        public AnalogueOutputControlConfig(AnalogueOutputControlConfig rhs, int outputNumber)
        {
            // Copies every instance field of rhs by reflection, including private fields and the
            // backing fields of auto-properties. Reference fields are copied as references, so the
            // copy and rhs share one transducer, while the breakpoint list is given its own copy.
            foreach (var fi in this.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
            {
                // Field initializers have already run for this new instance, so every value set by
                // them, such as the fresh breakpoint list, is replaced here by the value from rhs.
                fi.SetValue(this, fi.GetValue(rhs));
            }
            // Must come after the loop, which has just copied rhs's output number.
            // ReadInitialization is not called, so _nominalValue and _qValueY stay those of rhs
            // even when the new number refers to another hardware channel.
            _outputNumber = outputNumber;
            // Must also follow the loop, since the loop assigned rhs's list reference; the new
            // list holds the same BreakPoint entries as rhs in the same order.
            _breakPointList = new List<BreakPoint>(rhs._breakPointList);
        }

        /// <summary>
        /// Get the AnalogueHardware configuration for the channel.
        /// </summary>
        public AnalogueHardware GetHardware()
        {
            // Refreshes the transducer's internals before every lookup, so each call reads the
            // configuration anew instead of relying on an earlier read.
            _transducer.InternalsReader.Read();
            // Converts the 1-based output number to an array index; output 1 reads
            // AnalogueChannels[0]. An output number of 0 gives index -1.
            return _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[_outputNumber - 1];
        }
        /// <summary>
        /// Reads the ProTransducer configuration to show the limits for this channel.
        /// </summary>
        public void ReadInitialization(int index)
        {
            // Refreshes the internals first so the range read below reflects the transducer's
            // current hardware configuration.
            _transducer.InternalsReader.Read();
            AnalogueHardware channelHV = null;
            // An output number of 0 means this instance has no channel of its own, so the 1-based
            // index argument chooses the channel; otherwise the argument is not used.
            if (_outputNumber == 0)
            {
                channelHV = _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[index - 1];
            }
            else
            {
                channelHV = _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[this._outputNumber - 1];
            }

            // Only element 1 of the range is read; the code treats it as the channel's full-scale
            // nominal value.
            var channelRange = channelHV.Range;
            // Becomes NominalValue; for example a range whose element 1 is 20 gives a nominal
            // value of 20.
            this._nominalValue = channelRange[1];
            // The Q value is sized for the nominal value plus 10% headroom: with a nominal value
            // of 20 the call receives 20 * 1.1 = 22.
            this._qValueY = FixedPoint.CalculateQValue(channelRange[1] * AnalogueOutputControlConfig.OverOutputFactor, false);
        }

        /// <summary>
        /// Reset this instance to the default values.
        /// </summary>
        internal void Reset(ProTransducer transducer)
        {
            // The transducer must be stored before ReadInitialization, which reads the hardware
            // configuration through _transducer.
            Transducer = transducer;
            // Inactive makes the default-limit tables return four zeros until a quantity is
            // chosen.
            _quantity = AnalogueOutputQuantity.Inactive;
            // Clears the list in place.
            _breakPointList.Clear();
            // Uses _outputNumber both as this instance's channel and as the index argument, so the
            // channel comes from the output number set by the constructor.
            ReadInitialization(_outputNumber);
            // Restored last; nothing in the earlier steps reads it.
            _responseTime = DefaultResponseTime;
        }

        /// <summary>
        /// Finds the largest absolute X among the breakpoints and turns it into the input-axis Q
        /// value, so negative and positive inputs share one scale.
        /// </summary>
        private void CalculateQValue()
        {
            // An empty list has no input span, so the else branch sets the Q value to 0.
            if (_breakPointList.Count > 0)
            {
                // Starting at 0 works because absolute values are never negative; a list whose X
                // values are all 0 passes 0 to FixedPoint.CalculateQValue.
                float highestValue = 0;
                foreach (var value in _breakPointList)
                {
                    // Takes the magnitude so a large negative X also drives the scale; with X
                    // values -300, 150 and 250 the highest value becomes 300.
                    float fAbs = Math.Abs(value.X);
                    if (fAbs > highestValue)
                    {
                        highestValue = fAbs;
                    }
                }

                // The largest magnitude, 300 in the example above, is the only input to the
                // fixed-point calculation; Y values play no part.
                _qValueX = FixedPoint.CalculateQValue(highestValue, false);
            }
            else
            {
                // Resets any earlier or assigned value, so QValueX is 0 whenever the list is
                // empty.
                _qValueX = 0;
            }
        }

        /// <summary>
        /// Get the lowest top breakpoints values inside breakpoints list.
        /// </summary>
        /// <returns>A pair of x and corresponding y.</returns>
        public PointF[] GetLowestBreakpointsInList()
        {
            // The list needs at least two breakpoints; with fewer, List's indexer throws
            // ArgumentOutOfRangeException.
            PointF[] result = new PointF[2];
            // Returns the first two breakpoints in list order, [0] then [1]; the list is not
            // sorted here, so "lowest" holds only if the list is kept in ascending X.
            result[1] = _breakPointList[1].ToPointF();
            result[0] = _breakPointList[0].ToPointF();
            return result;
        }

        /// <summary>
        ///  Get the highest top breakpoints values inside breakpoints list.
        /// </summary>
        /// <returns>A pair of x and corresponding y.</returns>
        public PointF[] GetHighestBreakpointsInList()
        {
            // The same two-entry precondition applies as in GetLowestBreakpointsInList.
            PointF[] result = new PointF[2];
            // The order is reversed compared with the lowest pair: result[0] is the last
            // breakpoint and result[1] the one before it.
            result[1] = _breakPointList[_breakPointList.Count - 2].ToPointF();
            result[0] = _breakPointList[_breakPointList.Count - 1].ToPointF();
            return result;
        }

        /// <summary>
        /// Chooses the default table by measuring method; every method other than SinglePhase uses
        /// the three-phase table, and the phase argument is ignored for single phase.
        /// </summary>
        public float[] GetLimits(AnalogueOutputQuantity quantity, int phase)
        {
            // MeasuringMethod is read from the transducer on each call, so Transducer must be
            // attached before this method is used.
            if (Transducer.InputConfig.MeasuringMethod == MeasuringMethod.SinglePhase)
                return GetDefaultBreakpointsForSinglePhase(quantity);

            return GetDefaultBreakpointsFor3or4Wire(quantity, phase);
        }

        /// <summary>
        /// This methods setups the break points of the chosen analogue measuring quantity with its default values.
        /// </summary>
        /// <param name="quantity">The Quantity selected for this output, this is a param for readability purpose, we could have used the Quantity property.</param>
        /// <param name="phase">This parameter is ignored unless the MeasuringMethod is TwoElementAsymetricalD (three-phase 3-wire).</param>
        public float[] GetDefaultBreakpointsFor3or4Wire(AnalogueOutputQuantity quantity, int phase)
        {
            // Only TwoElementAsymetricalD uses per-phase primaries and ratios; every other method
            // reads index 0 of each input array, whatever phase was passed.
            if (Transducer.InputConfig.MeasuringMethod != MeasuringMethod.TwoElementAsymetricalD)
                phase = 0;

            // Filled with exactly four values by every case, in the order: first-pair lower,
            // first-pair upper, second-pair lower, second-pair upper.
            var ret = new List<float>();
            float limitX, limitY;
            // Maximum current and voltage ratings of the transducer, used only for the second pair
            // in the power, current and voltage cases.
            var maxCurrent = Transducer.MaxCurrent;
            var maxVoltage = Transducer.MaxVoltage;

            // A local that hides the CurrentRatio property inside this method; the fundamental
            // current case below reaches the property through this.CurrentRatio.
            float CurrentRatio = Transducer.InputConfig.CurrentRatio[phase];
            float VoltageRatio = Transducer.InputConfig.VoltageRatio[phase];
            switch (quantity)
            {
                // Total power quantities: the first pair is scaled from primary voltage and
                // current, the second from the transducer maxima and the ratios.
                case AnalogueOutputQuantity.ActivePower:
                case AnalogueOutputQuantity.ReactivePower:
                case AnalogueOutputQuantity.ApparentPower:
                case AnalogueOutputQuantity.FundamentalActivePower:
                case AnalogueOutputQuantity.FundamentalApparentPower:
                case AnalogueOutputQuantity.QFundamentalReactivePower:
                case AnalogueOutputQuantity.InductivePower:
                case AnalogueOutputQuantity.CapacitivePower:
                case AnalogueOutputQuantity.FundamentalInductivePower:
                case AnalogueOutputQuantity.FundamentalCapacitivePower:
                case AnalogueOutputQuantity.DistortionPower:
                    // Three-phase total power from primaries; with 400 V and 5 A this is sqrt(3) *
                    // 400 * 5, about 3464.1.
                    limitX = (float)Math.Sqrt(3) * Transducer.InputConfig.VoltagePrimary[phase] * Transducer.InputConfig.CurrentPrimary[phase];
                    // 3 / sqrt(3) equals sqrt(3), so with both ratios 1, maxCurrent 5 and
                    // maxVoltage 400 this also gives about 3464.1.
                    limitY = CurrentRatio * VoltageRatio * maxCurrent * maxVoltage * 3 / (float)Math.Sqrt(3);
                    // Apparent, inductive, capacitive and distortion quantities, fundamental or
                    // not, start at 0; active, reactive, fundamental active and Q fundamental
                    // reactive power are given a symmetric range from -limitX.
                    if (quantity == AnalogueOutputQuantity.FundamentalApparentPower || quantity == AnalogueOutputQuantity.InductivePower ||
                        quantity == AnalogueOutputQuantity.FundamentalCapacitivePower || quantity == AnalogueOutputQuantity.DistortionPower ||
                        quantity == AnalogueOutputQuantity.ApparentPower || quantity == AnalogueOutputQuantity.CapacitivePower ||
                        quantity == AnalogueOutputQuantity.FundamentalInductivePower)
                        ret.Add(0);
                    else
                        ret.Add(-limitX);
                    ret.Add(limitX);
                    // The same quantity set as above decides the second pair's lower bound, so
                    // both pairs are either unipolar or symmetric together.
                    if (quantity == AnalogueOutputQuantity.FundamentalApparentPower || quantity == AnalogueOutputQuantity.InductivePower ||
                        quantity == AnalogueOutputQuantity.FundamentalCapacitivePower || quantity == AnalogueOutputQuantity.DistortionPower ||
                        quantity == AnalogueOutputQuantity.ApparentPower || quantity == AnalogueOutputQuantity.CapacitivePower ||
                        quantity == AnalogueOutputQuantity.FundamentalInductivePower)
                        ret.Add(0);
                    else
                        ret.Add(-limitY);
                    ret.Add(limitY);
                    break;
                // Per-phase power quantities: both pairs are one third of the matching total-power
                // values, since each is the three-phase total divided by 3.
                case AnalogueOutputQuantity.ActivePowerL1:
                case AnalogueOutputQuantity.ActivePowerL2:
                case AnalogueOutputQuantity.ActivePowerL3:
                case AnalogueOutputQuantity.ReactivePowerL1:
                case AnalogueOutputQuantity.ReactivePowerL2:
                case AnalogueOutputQuantity.ReactivePowerL3:
                case AnalogueOutputQuantity.ApparentPowerL1:
                case AnalogueOutputQuantity.ApparentPowerL2:
                case AnalogueOutputQuantity.ApparentPowerL3:
                case AnalogueOutputQuantity.FundamentalActivePower_A:
                case AnalogueOutputQuantity.FundamentalActivePower_B:
                case AnalogueOutputQuantity.FundamentalActivePower_C:
                case AnalogueOutputQuantity.FundamentalApparentPower_A:
                case AnalogueOutputQuantity.FundamentalApparentPower_B:
                case AnalogueOutputQuantity.FundamentalApparentPower_C:
                case AnalogueOutputQuantity.QFundamentalReactivePower_A:
                case AnalogueOutputQuantity.QFundamentalReactivePower_B:
                case AnalogueOutputQuantity.QFundamentalReactivePower_C:
                case AnalogueOutputQuantity.InductivePower_A:
                case AnalogueOutputQuantity.InductivePower_B:
                case AnalogueOutputQuantity.InductivePower_C:
                case AnalogueOutputQuantity.CapacitivePower_A:
                case AnalogueOutputQuantity.CapacitivePower_B:
                case AnalogueOutputQuantity.CapacitivePower_C:
                case AnalogueOutputQuantity.FundamentalInductivePower_A:
                case AnalogueOutputQuantity.FundamentalInductivePower_B:
                case AnalogueOutputQuantity.FundamentalInductivePower_C:
                case AnalogueOutputQuantity.FundamentalCapacitivePower_A:
                case AnalogueOutputQuantity.FundamentalCapacitivePower_B:
                case AnalogueOutputQuantity.FundamentalCapacitivePower_C:
                case AnalogueOutputQuantity.DistortionPower_A:
                case AnalogueOutputQuantity.DistortionPower_B:
                case AnalogueOutputQuantity.DistortionPower_C:
                    // Per-phase power from primaries; with 400 V and 5 A this is 400 * 5 /
                    // sqrt(3), about 1154.7.
                    limitX = Transducer.InputConfig.VoltagePrimary[phase] * Transducer.InputConfig.CurrentPrimary[phase] / (float)Math.Sqrt(3);
                    limitY = (CurrentRatio * VoltageRatio * maxCurrent * maxVoltage) / (float)Math.Sqrt(3);
                    // The apparent, inductive, capacitive and distortion per-phase quantities
                    // start at 0; per-phase active, reactive, fundamental active and Q fundamental
                    // reactive power are symmetric.
                    if (quantity == AnalogueOutputQuantity.FundamentalCapacitivePower_A || quantity == AnalogueOutputQuantity.FundamentalCapacitivePower_B || quantity == AnalogueOutputQuantity.FundamentalCapacitivePower_C ||
                        quantity == AnalogueOutputQuantity.FundamentalApparentPower_A || quantity == AnalogueOutputQuantity.FundamentalApparentPower_B || quantity == AnalogueOutputQuantity.FundamentalApparentPower_C ||
                        quantity == AnalogueOutputQuantity.DistortionPower_A || quantity == AnalogueOutputQuantity.DistortionPower_B || quantity == AnalogueOutputQuantity.DistortionPower_C ||
                        quantity == AnalogueOutputQuantity.CapacitivePower_A || quantity == AnalogueOutputQuantity.CapacitivePower_B || quantity == AnalogueOutputQuantity.CapacitivePower_C ||
                        quantity == AnalogueOutputQuantity.FundamentalInductivePower_A || quantity == AnalogueOutputQuantity.FundamentalInductivePower_B || quantity == AnalogueOutputQuantity.FundamentalInductivePower_C ||
                        quantity == AnalogueOutputQuantity.InductivePower_A || quantity == AnalogueOutputQuantity.InductivePower_B || quantity == AnalogueOutputQuantity.InductivePower_C ||
                        quantity == AnalogueOutputQuantity.ApparentPowerL1 || quantity == AnalogueOutputQuantity.ApparentPowerL2 || quantity == AnalogueOutputQuantity.ApparentPowerL3)
                        ret.Add(0);
                    else
                        ret.Add(-limitX);
                    ret.Add(limitX);
                    if (quantity == AnalogueOutputQuantity.FundamentalCapacitivePower_A || quantity == AnalogueOutputQuantity.FundamentalCapacitivePower_B || quantity == AnalogueOutputQuantity.FundamentalCapacitivePower_C ||
                        quantity == AnalogueOutputQuantity.FundamentalApparentPower_A || quantity == AnalogueOutputQuantity.FundamentalApparentPower_B || quantity == AnalogueOutputQuantity.FundamentalApparentPower_C ||
                        quantity == AnalogueOutputQuantity.DistortionPower_A || quantity == AnalogueOutputQuantity.DistortionPower_B || quantity == AnalogueOutputQuantity.DistortionPower_C ||
                        quantity == AnalogueOutputQuantity.CapacitivePower_A || quantity == AnalogueOutputQuantity.CapacitivePower_B || quantity == AnalogueOutputQuantity.CapacitivePower_C ||
                        quantity == AnalogueOutputQuantity.FundamentalInductivePower_A || quantity == AnalogueOutputQuantity.FundamentalInductivePower_B || quantity == AnalogueOutputQuantity.FundamentalInductivePower_C ||
                        quantity == AnalogueOutputQuantity.InductivePower_A || quantity == AnalogueOutputQuantity.InductivePower_B || quantity == AnalogueOutputQuantity.InductivePower_C ||
                        quantity == AnalogueOutputQuantity.ApparentPowerL1 || quantity == AnalogueOutputQuantity.ApparentPowerL2 || quantity == AnalogueOutputQuantity.ApparentPowerL3)
                        ret.Add(0);
                    else
                        ret.Add(-limitY);
                    ret.Add(limitY);
                    break;
                // The plain current quantities run from 0, while the CurrentSign variants get a
                // symmetric range from -limitX and -limitY.
                case AnalogueOutputQuantity.Current:
                case AnalogueOutputQuantity.CurrentL1:
                case AnalogueOutputQuantity.CurrentL2:
                case AnalogueOutputQuantity.CurrentL3:
                case AnalogueOutputQuantity.CurrentSign:
                case AnalogueOutputQuantity.CurrentSignL1:
                case AnalogueOutputQuantity.CurrentSignL2:
                case AnalogueOutputQuantity.CurrentSignL3:
                    // The first pair is the primary current and the second is the transducer
                    // maximum times the current ratio; for example maxCurrent 5 with ratio 1 gives
                    // 0 to 5 for a plain current.
                    limitX = Transducer.InputConfig.CurrentPrimary[phase];
                    limitY = maxCurrent * CurrentRatio;
                    if (quantity == AnalogueOutputQuantity.Current || quantity == AnalogueOutputQuantity.CurrentL1 ||
                        quantity == AnalogueOutputQuantity.CurrentL2 || quantity == AnalogueOutputQuantity.CurrentL3)
                        ret.Add(0);
                    else
                        ret.Add(-limitX);
                    ret.Add(limitX);
                    if (quantity == AnalogueOutputQuantity.Current || quantity == AnalogueOutputQuantity.CurrentL1 ||
                        quantity == AnalogueOutputQuantity.CurrentL2 || quantity == AnalogueOutputQuantity.CurrentL3)
                        ret.Add(0);
                    else
                        ret.Add(-limitY);
                    ret.Add(limitY);
                    break;
                // Voltage quantities: the first pair is scaled from the primary voltage and the
                // second from maxVoltage times the voltage ratio.
                case AnalogueOutputQuantity.Voltage:
                case AnalogueOutputQuantity.VoltageL1N:
                case AnalogueOutputQuantity.VoltageL2N:
                case AnalogueOutputQuantity.VoltageL3N:
                case AnalogueOutputQuantity.VoltageL1L2:
                case AnalogueOutputQuantity.VoltageL2L3:
                case AnalogueOutputQuantity.VoltageL3L1:
                    limitX = Transducer.InputConfig.VoltagePrimary[phase];
                    limitY = maxVoltage * VoltageRatio;
                    // Voltage X always starts at zero. Line-to-neutral quantities, Voltage
                    // included, divide the primary by sqrt(3), so 400 V gives about 230.9 V.
                    // Line-to-line quantities keep the full primary.
                    ret.Add(0);
                    if (quantity == AnalogueOutputQuantity.Voltage || quantity == AnalogueOutputQuantity.VoltageL1N ||
                        quantity == AnalogueOutputQuantity.VoltageL2N || quantity == AnalogueOutputQuantity.VoltageL3N)
                        ret.Add(limitX / (float)Math.Sqrt(3));
                    else
                        ret.Add(limitX);
                    // The lower Y bound is 0 for line-to-neutral and line-to-line quantities alike.
                    // The upper Y bound is divided by sqrt(3) only for line-to-neutral quantities.
                    ret.Add(0);
                    if (quantity == AnalogueOutputQuantity.Voltage || quantity == AnalogueOutputQuantity.VoltageL1N ||
                        quantity == AnalogueOutputQuantity.VoltageL2N || quantity == AnalogueOutputQuantity.VoltageL3N)
                        ret.Add(limitY / (float)Math.Sqrt(3));
                    else
                        ret.Add(limitY);
                    break;
                // Frequency ignores the transducer: the first pair is the 48 to 52 default window
                // and the second runs from FrequencyLowerLimit (45) to 65.
                case AnalogueOutputQuantity.Frequency:
                    ret.Add(AnalogueOutputControlConfig.FrequencyLowerDefault);
                    ret.Add(AnalogueOutputControlConfig.FrequencyUpperDefault);
                    ret.Add(AnalogueOutputControlConfig.FrequencyLowerLimit);
                    ret.Add(65);
                    break;
                // Power factor quantities; only the RealCos variants get a full -1 to 1 first
                // pair, the others start with -0.5 to 0.5.
                case AnalogueOutputQuantity.ActivePowerFactor:
                case AnalogueOutputQuantity.ActivePowerFactorL1:
                case AnalogueOutputQuantity.ActivePowerFactorL2:
                case AnalogueOutputQuantity.ActivePowerFactorL3:
                case AnalogueOutputQuantity.RealCos:
                case AnalogueOutputQuantity.RealCos_A:
                case AnalogueOutputQuantity.RealCos_B:
                case AnalogueOutputQuantity.RealCos_C:
                case AnalogueOutputQuantity.FundamentalPowerFactor:
                case AnalogueOutputQuantity.FundamentalPowerFactor_A:
                case AnalogueOutputQuantity.FundamentalPowerFactor_B:
                case AnalogueOutputQuantity.FundamentalPowerFactor_C:
                    if (quantity == AnalogueOutputQuantity.RealCos || quantity == AnalogueOutputQuantity.RealCos_A ||
                        quantity == AnalogueOutputQuantity.RealCos_B || quantity == AnalogueOutputQuantity.RealCos_C)
                    {
                        ret.Add(-AnalogueOutputControlConfig.PowerFactorUpperLimit);
                        ret.Add(AnalogueOutputControlConfig.PowerFactorUpperLimit);
                    }
                    else
                    {
                        ret.Add(-0.5F);
                        ret.Add(0.5F);
                    }
                    // The second pair is -1 to 1 for every power factor quantity.
                    ret.Add(-PowerFactorUpperLimit);
                    ret.Add(PowerFactorUpperLimit);
                    break;
                // Phase angles get -180 to 180 as the first pair and -360 to 360 as the second;
                // the single-phase table uses -180 to 180 for both.
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrent:
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL1:
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL2:
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL3:
                case AnalogueOutputQuantity.PhaseAngleCurrentL1:
                case AnalogueOutputQuantity.PhaseAngleCurrentL2:
                case AnalogueOutputQuantity.PhaseAngleCurrentL3:
                case AnalogueOutputQuantity.PhaseAngleVoltageL1:
                case AnalogueOutputQuantity.PhaseAngleVoltageL2:
                case AnalogueOutputQuantity.PhaseAngleVoltageL3:
                case AnalogueOutputQuantity.PhaseAngleVoltageL1L2:
                case AnalogueOutputQuantity.PhaseAngleVoltageL2L3:
                case AnalogueOutputQuantity.PhaseAngleVoltageL3L1:
                    ret.Add(-180);
                    ret.Add(180);
                    ret.Add(-360);
                    ret.Add(360);
                    break;
                // Distortion quantities use fixed values: 0 to 10 as the first pair and 0 to 100
                // as the second.
                case AnalogueOutputQuantity.THDVoltageL1N:
                case AnalogueOutputQuantity.THDVoltageL2N:
                case AnalogueOutputQuantity.THDVoltageL3N:
                case AnalogueOutputQuantity.THDCurrentL1:
                case AnalogueOutputQuantity.THDCurrentL2:
                case AnalogueOutputQuantity.THDCurrentL3:
                case AnalogueOutputQuantity.THDVoltageL1L2:
                case AnalogueOutputQuantity.THDVoltageL2L3:
                case AnalogueOutputQuantity.THDVoltageL3L1:
                    ret.Add(0);
                    ret.Add(10);
                    ret.Add(0);
                    ret.Add(100);
                    break;
                // Fundamental and reactive fundamental currents start at 0; the three-phase
                // variants triple the upper first-pair bound.
                case AnalogueOutputQuantity.FundamentalCurrentThreePhase:
                case AnalogueOutputQuantity.FundamentalCurrent_A:
                case AnalogueOutputQuantity.FundamentalCurrent_B:
                case AnalogueOutputQuantity.FundamentalCurrent_C:
                case AnalogueOutputQuantity.FundamentalQReactiveCurrentThreePhase:
                case AnalogueOutputQuantity.FundamentalQReactiveCurrent_A:
                case AnalogueOutputQuantity.FundamentalQReactiveCurrent_B:
                case AnalogueOutputQuantity.FundamentalQReactiveCurrent_C:
                    limitX = Transducer.InputConfig.CurrentPrimary[phase];
                    // this.CurrentRatio is the property array, not the local float; both read
                    // InputConfig.CurrentRatio at the same phase, so the value matches the other
                    // current cases.
                    limitY = maxCurrent * this.CurrentRatio[phase];
                    ret.Add(0);
                    // With a 5 A primary the three-phase variants get 15 as the upper first-pair
                    // bound, the per-phase variants 5; the second pair is not tripled.
                    if (quantity == AnalogueOutputQuantity.FundamentalCurrentThreePhase ||
                        quantity == AnalogueOutputQuantity.FundamentalQReactiveCurrentThreePhase)
                        ret.Add(3 * limitX);
                    else
                        ret.Add(limitX);
                    ret.Add(0);
                    ret.Add(limitY);
                    break;
                // Any quantity with no case here, Inactive included, gives four zeros, so callers
                // always receive a four-element array.
                default:
                    ret.Add(0);
                    ret.Add(0);
                    ret.Add(0);
                    ret.Add(0);
                    break;
            }
            // The array layout matches the single-phase table, so GetLimits returns the same shape
            // for either measuring method.
            return ret.ToArray();
        }



        /// <summary>
        /// This methods setups the break points of the chosen analogue measuring quantity with its default values.
        /// </summary>
        /// <param name="quantity">The Quantity selected for this output, this is a param for readability purpose, we could have used the Quantity property.</param>
        public float[] GetDefaultBreakpointsForSinglePhase(AnalogueOutputQuantity quantity)
        {
            // Handles only L1 and _A quantities; totals and quantities of the other phases fall to
            // the default case and give four zeros.
            var ret = new List<float>();
            float limitX, limitY;
            var maxCurrent = Transducer.MaxCurrent;
            var maxVoltage = Transducer.MaxVoltage;
            // Single phase always reads index 0 of the ratio and primary arrays.
            float CurrentRatio = Transducer.InputConfig.CurrentRatio[0];
            float VoltageRatio = Transducer.InputConfig.VoltageRatio[0];

            switch (quantity)
            {
                case AnalogueOutputQuantity.ActivePowerL1:
                case AnalogueOutputQuantity.ReactivePowerL1:
                case AnalogueOutputQuantity.ApparentPowerL1:
                case AnalogueOutputQuantity.FundamentalActivePower_A:
                case AnalogueOutputQuantity.FundamentalApparentPower_A:
                case AnalogueOutputQuantity.QFundamentalReactivePower_A:
                case AnalogueOutputQuantity.InductivePower_A:
                case AnalogueOutputQuantity.CapacitivePower_A:
                case AnalogueOutputQuantity.FundamentalInductivePower_A:
                case AnalogueOutputQuantity.FundamentalCapacitivePower_A:
                case AnalogueOutputQuantity.DistortionPower_A:
                    // The first pair takes voltage times current with no sqrt(3) factor: 230 V and
                    // 5 A give 1150. The second pair still divides by sqrt(3).
                    limitX = Transducer.InputConfig.VoltagePrimary[0] * Transducer.InputConfig.CurrentPrimary[0];
                    limitY = CurrentRatio * VoltageRatio * maxCurrent * maxVoltage / (float)Math.Sqrt(3);
                    // The unipolar set mirrors the per-phase case of the three-phase table:
                    // apparent, inductive, capacitive and distortion power start at 0, while
                    // active, reactive, fundamental active and Q fundamental reactive power are
                    // symmetric.
                    if (quantity == AnalogueOutputQuantity.FundamentalApparentPower_A || quantity == AnalogueOutputQuantity.InductivePower_A ||
                        quantity == AnalogueOutputQuantity.FundamentalCapacitivePower_A || quantity == AnalogueOutputQuantity.DistortionPower_A ||
                        quantity == AnalogueOutputQuantity.ApparentPowerL1 || quantity == AnalogueOutputQuantity.CapacitivePower_A ||
                        quantity == AnalogueOutputQuantity.FundamentalInductivePower_A)
                        ret.Add(0);
                    else
                        ret.Add(-limitX);
                    ret.Add(limitX);
                    if (quantity == AnalogueOutputQuantity.FundamentalApparentPower_A || quantity == AnalogueOutputQuantity.InductivePower_A ||
                        quantity == AnalogueOutputQuantity.FundamentalCapacitivePower_A || quantity == AnalogueOutputQuantity.DistortionPower_A ||
                        quantity == AnalogueOutputQuantity.ApparentPowerL1 || quantity == AnalogueOutputQuantity.CapacitivePower_A ||
                        quantity == AnalogueOutputQuantity.FundamentalInductivePower_A)
                        ret.Add(0);
                    else
                        ret.Add(-limitY);
                    ret.Add(limitY);
                    break;
                // CurrentL1 runs from 0, while CurrentSignL1 is symmetric in both pairs.
                case AnalogueOutputQuantity.CurrentL1:
                case AnalogueOutputQuantity.CurrentSignL1:
                    limitX = Transducer.InputConfig.CurrentPrimary[0];
                    limitY = maxCurrent * CurrentRatio;
                    if (quantity == AnalogueOutputQuantity.CurrentL1)
                        ret.Add(0);
                    else
                        ret.Add(-limitX);
                    ret.Add(limitX);
                    if (quantity == AnalogueOutputQuantity.CurrentL1)
                        ret.Add(0);
                    else
                        ret.Add(-limitY);
                    ret.Add(limitY);
                    break;
                // Only line-to-neutral voltage is offered; the first pair keeps the full primary
                // while the second divides maxVoltage times the ratio by sqrt(3).
                case AnalogueOutputQuantity.VoltageL1N:
                    limitX = Transducer.InputConfig.VoltagePrimary[0];
                    limitY = maxVoltage * VoltageRatio / (float)Math.Sqrt(3);
                    ret.Add(0);
                    ret.Add(limitX);
                    ret.Add(0);
                    ret.Add(limitY);
                    break;
                // Same frequency values as the three-phase table: 48 to 52, then 45 to 65.
                case AnalogueOutputQuantity.Frequency:
                    ret.Add(AnalogueOutputControlConfig.FrequencyLowerDefault);
                    ret.Add(AnalogueOutputControlConfig.FrequencyUpperDefault);
                    ret.Add(AnalogueOutputControlConfig.FrequencyLowerLimit);
                    ret.Add(65);
                    break;
                // RealCos_A gets -1 to 1 as the first pair, while the other two get -0.5 to 0.5;
                // the second pair is -1 to 1 for all three.
                case AnalogueOutputQuantity.ActivePowerFactorL1:
                case AnalogueOutputQuantity.RealCos_A:
                case AnalogueOutputQuantity.FundamentalPowerFactor_A:
                    if (quantity == AnalogueOutputQuantity.RealCos_A)
                    {
                        ret.Add(-AnalogueOutputControlConfig.PowerFactorUpperLimit);
                        ret.Add(AnalogueOutputControlConfig.PowerFactorUpperLimit);
                    }
                    else
                    {
                        ret.Add(-0.5F);
                        ret.Add(0.5F);
                    }
                    ret.Add(-PowerFactorUpperLimit);
                    ret.Add(PowerFactorUpperLimit);
                    break;
                // Both pairs are -180 to 180 here, unlike the -360 to 360 second pair of the
                // three-phase table.
                case AnalogueOutputQuantity.PhaseAngleVoltageCurrentL1:
                case AnalogueOutputQuantity.PhaseAngleCurrentL1:
                case AnalogueOutputQuantity.PhaseAngleVoltageL1:
                    ret.Add(-180);
                    ret.Add(180);
                    ret.Add(-180);
                    ret.Add(180);
                    break;
                // Same fixed 0 to 10 and 0 to 100 values as the three-phase distortion case.
                case AnalogueOutputQuantity.THDVoltageL1N:
                case AnalogueOutputQuantity.THDCurrentL1:
                    ret.Add(0);
                    ret.Add(10);
                    ret.Add(0);
                    ret.Add(100);
                    break;
                // limitY is assigned before limitX here, but the values are added in the usual
                // X-then-Y order; there is no tripled three-phase variant in this table.
                case AnalogueOutputQuantity.FundamentalCurrent_A:
                case AnalogueOutputQuantity.FundamentalQReactiveCurrent_A:
                    // this.CurrentRatio[0] is the property array and gives the same value as the
                    // local CurrentRatio.
                    limitY = maxCurrent * this.CurrentRatio[0];
                    limitX = Transducer.InputConfig.CurrentPrimary[0];
                    ret.Add(0);
                    ret.Add(limitX);
                    ret.Add(0);
                    ret.Add(limitY);
                    break;
                // Every other quantity, including any three-phase-only one, yields four zeros.
                default:
                    ret.Add(0);
                    ret.Add(0);
                    ret.Add(0);
                    ret.Add(0);
                    break;
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Not written to XML, so a deserialized instance starts with the initial value set here;
        /// the copy constructor does copy it through the property's backing field.
        /// </summary>
        [XmlIgnore]
        public String InUnit { get; set; } = "";
        /// <summary>
        /// Not serialized either, and copied by the copy constructor in the same way as InUnit.
        /// </summary>
        [XmlIgnore]
        public String OutUnit { get; set; } = "";

    }
}
