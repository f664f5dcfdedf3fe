/*
 * Draws one analogue output's transfer line for a transducer and marks live readings on it.
 * ShowGraph must run first. It fetches the default nominal values, scales the input nominal limits
 * by a unit prefix and builds the axis unit labels. ReloadGraph then assembles the breakpoint list
 * from the output's input and output range, adds range points and the user breakpoint, and
 * LoadBreakPointGraph derives the quadrant and limits before redrawing. ShowOutputValues later
 * places a reading on that graph, using the unit labels ShowGraph set, while the breakpoint list,
 * the two virtual breakpoints and _defaultOutputValues are shared state rewritten on each
 * ShowGraph call.
 */
namespace ConfigViewPT.Frames
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Evnevio.Mathematics;
    using ConfigViewPT.Components;
    using PTransducer;

    /// <summary>
    /// InitializeComponent builds the group box, BreakPointGraph and reading label; every other
    /// member computes values and pushes them into that graph.
    /// </summary>
    public class ReadingControl : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Nominal values from Transducer.SetDefaultParameter, replaced by the returned array on
        /// each ShowGraph. Entries 0 and 1 are divided by _multiplier and serve as the input
        /// nominal minimum and maximum; entry 3 stays unscaled and bounds the graph's Y range both
        /// ways.
        /// </summary>
        private double[] _defaultOutputValues;

        /// <summary>
        /// Analogue output range in the order input minimum, input maximum, output minimum, output
        /// maximum, filled by ReloadGraph; (0, 2) and (1, 3) become the two nominal endpoints.
        /// </summary>
        private double[] _outputValues;

        /// <summary>
        /// Divisor applied to the input nominal limits; it stays 1 for the Resistance and None
        /// measurands.
        /// </summary>
        private float _multiplier = 1.0f;

        /// <summary>
        /// Unit prefix that SetUnit prepends to the input unit; it is empty whenever the multiplier
        /// is forced to 1.
        /// </summary>
        private string _prefix = string.Empty;

        private float _minNominalInputLimit;
        private float _maxNominalInputLimit;
        private float _minNominalInputLowerLimit;
        private float _maxNominalInputUpperLimit;

        /// <summary>
        /// Points of the drawn line; the methods below re-sort it with BreakPoint.Sorter after
        /// inserts and treat its first and last entries as the extremes.
        /// </summary>
        private List<BreakPoint> _breakPointList = new List<BreakPoint>();

        /// <summary>
        /// Nominal maximum, or a user breakpoint beyond it, which AddVirtualBreakPoints compares
        /// against; SetDefaultVirtualBreakPoints overwrites the float.MinValue start before any
        /// comparison.
        /// </summary>
        private BreakPoint _virtualBreakpointMax = new BreakPoint(float.MinValue, float.MinValue);

        /// <summary>
        /// Nominal minimum, or a user breakpoint below it, with the same reset rule as the maximum.
        /// </summary>
        private BreakPoint _virtualBreakpointMin = new BreakPoint(float.MinValue, float.MinValue);

        private double[] limit;

        /// <summary>
        /// Axis unit labels built by SetUnit; until ShowGraph has run they are null, so string
        /// concatenation in ShowOutputValues prints no unit.
        /// </summary>
        private string IN_Unit;
        private string OUT_Unit;

        private uint _adjustedOverRangeMax;
        private uint _adjustedUnderRangeMax;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Both arrays start with four slots so ReloadGraph can index _outputValues 0 to 3
        /// directly; _defaultOutputValues is later replaced wholesale.
        /// </summary>
        public ReadingControl()
        {
            InitializeComponent();
            _defaultOutputValues = new double[4];
            _outputValues = new double[4];
        }

        #endregion Constructor

        #region Private Properties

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

        #endregion Private Properties

        #region Public Properties

        public uint AdjustedOverRangeMax
        {
            get { return _adjustedOverRangeMax; }
            set { _adjustedOverRangeMax = value; }
        }

        public uint AdjustedUnderRangeMax
        {
            get { return _adjustedUnderRangeMax; }
            set { _adjustedUnderRangeMax = value; }
        }

        /// <summary>
        /// Text of the group box caption; Localizable lets the designer keep per-culture values for
        /// it.
        /// </summary>
        [Localizable(true)]
        public string ComponentName
        {
            get { return controlGB.Text; }
            set { controlGB.Text = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Layout is suspended while Helpers.ApplyCulture changes the texts, so the control lays
        /// out once at the end rather than after each change.
        /// </summary>
        public virtual void SetLanguage(CultureInfo cultureInfo)
        {
            SuspendLayout();
            Helpers.ApplyCulture(this, cultureInfo);
            ResumeLayout();
        }

        /// <summary>
        /// Order matters. The multiplier and prefix must exist before the first two defaults are
        /// scaled and before SetUnit reads _prefix. ReloadGraph comes last because
        /// LoadBreakPointGraph uses the scaled defaults and the unit labels.
        /// </summary>
        public void ShowGraph(Transducer _transducer, AnalogueOutputs _analogueOutput)
        {
            _defaultOutputValues = Transducer.SetDefaultParameter(_transducer.GeneralConfig.MeasurmentType,
                                                           _transducer.GeneralConfig.OutputType,
                                                           _analogueOutput.OutputMeasurand,
                                                           _analogueOutput.LineParameter,
                                                           _transducer.InputOutputConfig.OperationalFreq,
                                                           _transducer.InputOutputConfig.PrimaryCurrent,
                                                           _transducer.InputOutputConfig.PrimaryVoltage,
                                                           _transducer.InputOutputConfig.MeasuringMethodWithWiring);

            CalculateMultiplierAndPrefix(_analogueOutput.OutputMeasurand);

            // Only the input nominal entries are scaled; for example, if PrefixedValue yields a
            // multiplier of 1000, defaults of -5000 and 5000 become -5 and 5.
            _defaultOutputValues[0] /= _multiplier;
            _defaultOutputValues[1] /= _multiplier;

            SetUnit(_transducer.GeneralConfig.OutputType, _analogueOutput.OutputMeasurand, _analogueOutput.LineParameter);

            ReloadGraph(_analogueOutput);
        }

        /// <summary>
        /// Marks one reading (op_IN, op_OUT) on the graph and shows it in the label.
        /// Application.DoEvents first processes pending window messages. The values are
        /// concatenated with default double formatting, so the label follows the current culture.
        /// </summary>
        public void ShowOutputValues(AnalogueOutputs _analogueOutput, double op_IN, double op_OUT)
        {
            Application.DoEvents();
            breakPointGraph.IsReadingLabelVisible = true;
            breakPointGraph.RealTimePoint = new PointF((float)op_IN, (float)op_OUT);

            // For RemoteControl only the output value and unit go into the label and the graph
            // switches to remote-control mode; every other measurand shows both values.
            if (_analogueOutput.OutputMeasurand == Enum_Measurand.RemoteControl)
            {
                lblReadValue.Text = "( " + op_OUT + " " + OUT_Unit + " )";
                breakPointGraph.IsRemoteControl = true;
            }
            else
            {
                lblReadValue.Text = "( " + op_IN + " " + IN_Unit + ", " + op_OUT + " " + OUT_Unit + " )";
                breakPointGraph.IsRemoteControl = false;
            }

            breakPointGraph.ReDraw();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds _breakPointList from scratch: the two nominal endpoints, then the range points
        /// from AdjustRange, then the user breakpoint through AddVirtualBreakPoints, and finally
        /// pushes everything into the graph. Any exception is caught and dropped, so the graph
        /// keeps whatever it was last given.
        /// </summary>
        private void ReloadGraph(AnalogueOutputs _analogueOutput)
        {
            try
            {
                _outputValues[0] = _analogueOutput.InputMinValue;
                _outputValues[1] = _analogueOutput.InputMaxValue;
                _outputValues[2] = _analogueOutput.OutputMinValue;
                _outputValues[3] = _analogueOutput.OutputMaxValue;

                // Starting from exactly two points matters because AdjustOverRange and
                // AdjustUnderRange read the two extreme entries and keep the count unchanged.
                _breakPointList.Clear();
                _breakPointList.Add(new BreakPoint((float)_outputValues[0], (float)_outputValues[2]));
                _breakPointList.Add(new BreakPoint((float)_outputValues[1], (float)_outputValues[3]));

                // The X span before any range extension, handed to the graph separately from its
                // full limits.
                breakPointGraph.MinLimitXWithoutRange = (float)_outputValues[0];
                breakPointGraph.MaxLimitXWithoutRange = (float)_outputValues[1];

                // The virtual points must hold the new endpoints before AddVirtualBreakPoints
                // compares the user point against them.
                SetDefaultVirtualBreakPoints();
                AdjustRange(_outputValues[2], _outputValues[3], _analogueOutput.OutputMeasurand);

                var _breakPointX = (float)_analogueOutput.InputBreakpoint;
                var _breakPointY = (float)_analogueOutput.OutputBreakpoint;

                AddVirtualBreakPoints(_breakPointX, _breakPointY);

                LoadBreakPointGraph();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The input unit carries the prefix from CalculateMultiplierAndPrefix, so it must run
        /// after that; the output unit is the output type's enum description.
        /// </summary>
        private void SetUnit(Enum_OutputType opType, Enum_Measurand _measurand, Enum_LineParameter _lineParameter)
        {
            IN_Unit = _prefix + CommonUIFunctions.GetMeasurandUnit(_measurand, _lineParameter);
            OUT_Unit = EnumCommonFunctions.GetEnumDescription(opType);
        }

        /// <summary>
        /// Returns entries 0 and 1 with the first entry at index 0. No sort happens here, so
        /// callers depend on the list already being sorted, and fewer than two entries throws.
        /// </summary>
        private PointF[] GetLowestBreakpointsInList()
        {
            PointF[] pointsForRange = new PointF[2];

            pointsForRange[1] = _breakPointList[1].ToPointF();
            pointsForRange[0] = _breakPointList[0].ToPointF();

            return pointsForRange;
        }

        /// <summary>
        /// Returns the last two entries in reverse order, so index 0 holds the last entry, just as
        /// GetLowestBreakpointsInList puts the first entry at index 0; CalculatePointsForRange thus
        /// gets the extreme point first in both cases.
        /// </summary>
        private PointF[] GetHighestBreakpointsInList()
        {
            PointF[] pointsForRange = new PointF[2];

            pointsForRange[1] = _breakPointList[_breakPointList.Count - 2].ToPointF();
            pointsForRange[0] = _breakPointList[_breakPointList.Count - 1].ToPointF();

            return pointsForRange;
        }

        /// <summary>
        /// Sorts the shared list in place as a side effect before reading its last entry.
        /// </summary>
        private BreakPoint GetHighestBreakPoint()
        {
            _breakPointList.Sort(BreakPoint.Sorter);
            return _breakPointList[_breakPointList.Count - 1];
        }

        /// <summary>
        /// Also sorts the shared list in place before reading its first entry.
        /// </summary>
        private BreakPoint GetLowestBreakPoint()
        {
            _breakPointList.Sort(BreakPoint.Sorter);
            return _breakPointList[0];
        }

        /// <summary>
        /// Adds the point that Helpers.CalculatePointsForRange computes from the two highest
        /// entries with multiplier 10, the same value the graph receives. After sorting,
        /// RemoveAt(Count - 2) drops the entry just below the last, so the count stays the same.
        /// With [min, max] and a new point sorting after max, the result is [min, over].
        /// </summary>
        private void AdjustOverRange()
        {
            breakPointGraph.OverRangeMultiplier = 10;
            PointF overRangeBreakPoint = Helpers.CalculatePointsForRange(GetHighestBreakpointsInList(), 10,
                                                 Helpers.TypeOfRange.Over);
            BreakPoint overRangeBreakPointf = new BreakPoint();
            overRangeBreakPointf.X = overRangeBreakPoint.X;
            overRangeBreakPointf.Y = overRangeBreakPoint.Y;
            _breakPointList.Add(overRangeBreakPointf);

            _breakPointList.Sort(BreakPoint.Sorter);
            _breakPointList.RemoveAt(_breakPointList.Count - 2);
        }

        /// <summary>
        /// Mirrors AdjustOverRange at the low end. After sorting it removes index 1, so [min, max]
        /// with a new point sorting before min becomes [under, max].
        /// </summary>
        private void AdjustUnderRange()
        {
            breakPointGraph.UnderRangeMultiplier = 10;
            PointF underRangeBreakPoint = Helpers.CalculatePointsForRange(GetLowestBreakpointsInList(), 10,
                                                  Helpers.TypeOfRange.Under);
            BreakPoint underRangeBreakPointf = new BreakPoint();
            underRangeBreakPointf.X = underRangeBreakPoint.X;
            underRangeBreakPointf.Y = underRangeBreakPoint.Y;
            _breakPointList.Add(underRangeBreakPointf);

            _breakPointList.Sort(BreakPoint.Sorter);
            _breakPointList.RemoveAt(1);
        }

        /// <summary>
        /// Over-range is always added. Under-range is added only when the output range fails the
        /// first test and the measurand is not ActivePower, ReactivePower, DCVoltage or DCCurrent.
        /// For example, output 4 to 20 gets only over-range; output -10 to 10 gets both for Voltage
        /// but only over-range for DCCurrent.
        /// </summary>
        private void AdjustRange(double _firstOutput, double _secondOutput, Enum_Measurand _measurand)
        {
            if (_firstOutput >= 0 && _secondOutput > 0)
            {
                AdjustOverRange();
                return;
            }

            switch (_measurand)
            {
                case Enum_Measurand.ActivePower:
                case Enum_Measurand.ReactivePower:
                case Enum_Measurand.DCVoltage:
                case Enum_Measurand.DCCurrent:

                    AdjustOverRange();
                    break;

                // Resistance, Voltage and every measurand not listed above get both ends extended.
                case Enum_Measurand.Resistance:
                case Enum_Measurand.Voltage:
                default:

                    AdjustOverRange();
                    AdjustUnderRange();
                    break;
            }
        }

        /// <summary>
        /// Places the user breakpoint (inputValue, outputValue) relative to the virtual endpoints,
        /// then recomputes the range point on the side it touched. Because AdjustRange always adds
        /// over-range, the last entry is the over-range point when this runs.
        /// </summary>
        private void AddVirtualBreakPoints(float inputValue, float outputValue)
        {
            BreakPoint userBreakPoint = new BreakPoint(inputValue, outputValue);

            // Beyond the nominal maximum, the over-range point is removed and the old maximum and
            // the user point both go in. The user point becomes the new virtual maximum, and
            // over-range is recomputed from it and its neighbour.
            if (userBreakPoint.X > _virtualBreakpointMax.X)
            {
                _breakPointList.RemoveAt(_breakPointList.Count - 1);
                _breakPointList.Add(_virtualBreakpointMax);
                _breakPointList.Add(userBreakPoint);
                _breakPointList.Sort(BreakPoint.Sorter);

                _virtualBreakpointMax = _breakPointList[_breakPointList.Count - 1];

                AdjustOverRange();
            }
            else if (userBreakPoint.X < _virtualBreakpointMin.X)
            {
                // Below the nominal minimum, the first entry (the under-range point, or the
                // minimum itself when none was added) is replaced by the virtual minimum plus the
                // user point. The user point becomes the new virtual minimum. Under-range is then
                // added even for measurands that AdjustRange gave none.
                _breakPointList.RemoveAt(0);
                _breakPointList.Add(_virtualBreakpointMin);
                _breakPointList.Add(userBreakPoint);
                _breakPointList.Sort(BreakPoint.Sorter);

                _virtualBreakpointMin = _breakPointList[0];

                AdjustUnderRange();
            }
            else
            {
                // Inside the nominal X span, ends included, a first entry left of the virtual
                // minimum shows an under-range point was added, so it is restored after the
                // rebuild. Example: input 0 to 100, output 4 to 20, user point (50, 10), with the
                // over point sorting last. Then [(0,4), over] empties and becomes [(0,4), (50,10),
                // (100,20)] before AdjustOverRange extends the high end; hasUnderRange is false.
                bool hasUnderRange = _breakPointList[0].X < _virtualBreakpointMin.X;
                // Both ends are dropped before the insert and re-added from the virtual points, so
                // the list keeps both endpoints plus the user point.
                _breakPointList.RemoveAt(_breakPointList.Count - 1);
                _breakPointList.RemoveAt(0);

                _breakPointList.Add(new BreakPoint(inputValue, outputValue));
                _breakPointList.Sort(BreakPoint.Sorter);

                _breakPointList.Add(_virtualBreakpointMax);
                _breakPointList.Add(_virtualBreakpointMin);
                _breakPointList.Sort(BreakPoint.Sorter);

                // Reassigning after the sort keeps the virtual points equal to the list's current
                // extremes.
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
        /// Updates X and Y of the current virtual points to (input min, output min) and (input max,
        /// output max).
        /// </summary>
        private void SetDefaultVirtualBreakPoints()
        {
            _virtualBreakpointMin.X = (float)_outputValues[0];
            _virtualBreakpointMin.Y = (float)_outputValues[2];

            _virtualBreakpointMax.X = (float)_outputValues[1];
            _virtualBreakpointMax.Y = (float)_outputValues[3];
        }

        /// <summary>
        /// Sets the graph's limits, nominal markers, labels and points from the finished list. The
        /// quadrant from GetQudrantsToDisplay decides which limit coordinates are pinned to zero,
        /// so the origin lies on an edge of the drawn area; the other coordinates come from the
        /// box. For example, firstAndForth gives MinLimit (0, box minimum Y) and MaxLimit (box
        /// maximum X, box maximum Y).
        /// </summary>
        private void LoadBreakPointGraph()
        {
            // This call also sorts _breakPointList, so Points below receives the list in sorted
            // order.
            List<BreakPoint> minMaxLimit = GetBreakPointMinMaxLimit();

            breakPointGraph.GraphQuadrant = GetQudrantsToDisplay();

            if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.first)
            {
                BreakPoint minLimit = new BreakPoint();
                minLimit.X = 0.0f;
                minLimit.Y = 0.0f;
                breakPointGraph.MinLimit = minLimit;

                breakPointGraph.MaxLimit = minMaxLimit[1];
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.second)
            {
                BreakPoint minLimit = new BreakPoint();
                minLimit.X = minMaxLimit[0].X;
                minLimit.Y = 0.0f;

                BreakPoint maxLimit = new BreakPoint();
                maxLimit.X = 0.0f;
                maxLimit.Y = minMaxLimit[1].Y;

                breakPointGraph.MinLimit = minLimit;
                breakPointGraph.MaxLimit = maxLimit;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.third)
            {
                BreakPoint minLimit = new BreakPoint();
                minLimit.X = minMaxLimit[0].X;
                minLimit.Y = minMaxLimit[0].Y;

                BreakPoint maxLimit = new BreakPoint();
                maxLimit.X = 0.0f;
                maxLimit.Y = 0.0f;

                breakPointGraph.MinLimit = minLimit;
                breakPointGraph.MaxLimit = maxLimit;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.forth)
            {
                BreakPoint minLimit = new BreakPoint();
                minLimit.X = 0.0f;
                minLimit.Y = minMaxLimit[0].Y;

                BreakPoint maxLimit = new BreakPoint();
                maxLimit.X = minMaxLimit[1].X;
                maxLimit.Y = 0.0f;

                breakPointGraph.MinLimit = minLimit;
                breakPointGraph.MaxLimit = maxLimit;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.firstAndSecond)
            {
                BreakPoint minLimit = new BreakPoint();
                minLimit.X = minMaxLimit[0].X;
                minLimit.Y = 0.0f;

                BreakPoint maxLimit = new BreakPoint();
                maxLimit.X = minMaxLimit[1].X;
                maxLimit.Y = minMaxLimit[1].Y;

                breakPointGraph.MinLimit = minLimit;
                breakPointGraph.MaxLimit = maxLimit;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.firstAndForth)
            {
                BreakPoint minLimit = new BreakPoint();
                minLimit.X = 0.0f;
                minLimit.Y = minMaxLimit[0].Y;

                BreakPoint maxLimit = new BreakPoint();
                maxLimit.X = minMaxLimit[1].X;
                maxLimit.Y = minMaxLimit[1].Y;

                breakPointGraph.MinLimit = minLimit;
                breakPointGraph.MaxLimit = maxLimit;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.secondAndThird)
            {
                BreakPoint minLimit = new BreakPoint();
                minLimit.X = minMaxLimit[0].X;
                minLimit.Y = minMaxLimit[0].Y;

                BreakPoint maxLimit = new BreakPoint();
                maxLimit.X = 0.0f;
                maxLimit.Y = minMaxLimit[1].Y;

                breakPointGraph.MinLimit = minLimit;
                breakPointGraph.MaxLimit = maxLimit;
            }
            else if (breakPointGraph.GraphQuadrant == GraphQudrantsToDisplay.thirdAndForth)
            {
                BreakPoint minLimit = new BreakPoint();
                minLimit.X = minMaxLimit[0].X;
                minLimit.Y = minMaxLimit[0].Y;

                BreakPoint maxLimit = new BreakPoint();
                maxLimit.X = minMaxLimit[1].X;
                maxLimit.Y = 0.0f;

                breakPointGraph.MinLimit = minLimit;
                breakPointGraph.MaxLimit = maxLimit;
            }
            else
            {
                breakPointGraph.MinLimit = minMaxLimit[0];
                breakPointGraph.MaxLimit = minMaxLimit[1];
            }

            breakPointGraph.Points = BreakPoint.ToPointFList(_breakPointList);

            // The nominal rectangle takes its X from the scaled input nominal defaults and its Y
            // from the box. The maximum corner uses the box's top Y held in _minOutputNominal, and
            // the minimum corner uses the box's bottom Y.
            var _minOutputNominal = (float)minMaxLimit[1].Y;
            var _maxOutputNominal = (float)minMaxLimit[0].Y;

            var _minInputNomial = (float)_defaultOutputValues[0];
            var _maxInputNominal = (float)_defaultOutputValues[1];

            breakPointGraph.MaxNominalLimit = new PointF(_maxInputNominal, _minOutputNominal);
            breakPointGraph.MinNominalLimit = new PointF(_minInputNomial, _maxOutputNominal);
            breakPointGraph.DrawMiddleScale = true;

            breakPointGraph.XLabel = IN_Unit;
            breakPointGraph.YLabel = OUT_Unit;

            // Caps the Y range at plus or minus _defaultOutputValues[3]. The box already reaches
            // at least that band, so for a non-negative value any limit Y taken from the box ends
            // up exactly at that bound, while limits pinned to zero are unaffected.
            if (breakPointGraph.MinLimit.Y < -(float)_defaultOutputValues[3])
            {
                breakPointGraph.MinLimit = new BreakPoint(breakPointGraph.MinLimit.X, -(float)_defaultOutputValues[3]);
            }

            if (breakPointGraph.MaxLimit.Y > (float)_defaultOutputValues[3])
            {
                breakPointGraph.MaxLimit = new BreakPoint(breakPointGraph.MaxLimit.X, (float)_defaultOutputValues[3]);
            }

            // The graph receives the virtual endpoints only after AddVirtualBreakPoints has
            // settled them.
            breakPointGraph.VirualBreakPointMin = _virtualBreakpointMin;
            breakPointGraph.VirualBreakPointMax = _virtualBreakpointMax;

            breakPointGraph.ReDraw();
        }

        /// <summary>
        /// Returns the bounding box of all points as [minimum corner, maximum corner], with Y
        /// seeded at minus and plus _defaultOutputValues[3] so the box always includes both.
        /// Seeding minimum X with the highest X and maximum X with the lowest lets the loop find
        /// the true extremes. Example: X from -5 to 110, Y from 2 to 22 and a value of 20 give (-5,
        /// -20) and (110, 22). An empty list yields two default-constructed points.
        /// </summary>
        private List<BreakPoint> GetBreakPointMinMaxLimit()
        {
            BreakPoint minLimit = _breakPointList.Count > 0 ? _breakPointList[0] : new BreakPoint();
            BreakPoint maxLimit = _breakPointList.Count > 0 ? _breakPointList[_breakPointList.Count - 1] : new BreakPoint();

            if (_breakPointList.Count > 0)
            {
                float y = (float)_defaultOutputValues[3];
                minLimit = new BreakPoint(GetHighestBreakPoint().X, -y);
                maxLimit = new BreakPoint(GetLowestBreakPoint().X, y);
            }

            foreach (BreakPoint _breakpoint in _breakPointList)
            {
                if (_breakpoint.X < minLimit.X)
                {
                    minLimit.X = _breakpoint.X;
                }
                if (_breakpoint.Y < minLimit.Y)
                {
                    minLimit.Y = _breakpoint.Y;
                }
                if (_breakpoint.X > maxLimit.X)
                {
                    maxLimit.X = _breakpoint.X;
                }
                if (_breakpoint.Y > maxLimit.Y)
                {
                    maxLimit.Y = _breakpoint.Y;
                }
            }

            return new List<BreakPoint>() { minLimit, maxLimit };
        }

        /// <summary>
        /// Takes the larger magnitude of the two input nominal defaults and lets PrefixedValue pick
        /// a multiplier and prefix for it, while Resistance and None keep multiplier 1 and no
        /// prefix. The unscaled limits are stored in the nominal-limit fields first. Example:
        /// defaults of -300 and 5000 pass 5000 to PrefixedValue.
        /// </summary>
        private void CalculateMultiplierAndPrefix(Enum_Measurand measurand)
        {
            _minNominalInputLowerLimit = (float)_defaultOutputValues[0];
            _maxNominalInputUpperLimit = (float)_defaultOutputValues[1];

            float tempmin = Math.Abs(_minNominalInputLowerLimit);
            float tempmax = Math.Abs(_maxNominalInputUpperLimit);

            var leftLimit = tempmin;
            if (tempmax > tempmin)
            {
                leftLimit = tempmax;
            }

            if (measurand == Enum_Measurand.Resistance ||
               measurand == Enum_Measurand.None)
            {
                _multiplier = 1;
                _prefix = "";
                return;
            }

            PrefixedValue prefixedLimit = new PrefixedValue(leftLimit);
            _multiplier = Convert.ToSingle(prefixedLimit.Multiplier);
            _prefix = prefixedLimit.Prefix;
        }

        /// <summary>
        /// Classifies every point into a quadrant and maps the set found to a graph mode. Points
        /// with Y = 0 count as first (X at least 0) or second (X below 0), and X = 0 counts as
        /// right-hand, so the origin is first. Only single quadrants and the pairs first+second,
        /// first+fourth, second+third and third+fourth get their own mode. Any other mix, such as
        /// first with third, three quadrants or an empty list, returns all.
        /// </summary>
        private GraphQudrantsToDisplay GetQudrantsToDisplay()
        {
            List<GraphQudrantsToDisplay> qudrantsList = new List<GraphQudrantsToDisplay>();

            foreach (BreakPoint _breakpoint in _breakPointList)
            {
                if (_breakpoint.X >= 0.0f &&
                    _breakpoint.Y >= 0.0f)
                {
                    qudrantsList.Add(GraphQudrantsToDisplay.first);
                }
                else if (_breakpoint.X < 0.0f &&
                    _breakpoint.Y >= 0.0f)
                {
                    qudrantsList.Add(GraphQudrantsToDisplay.second);
                }
                else if (_breakpoint.X < 0.0f &&
                    _breakpoint.Y <= 0.0f)
                {
                    qudrantsList.Add(GraphQudrantsToDisplay.third);
                }
                else if (_breakpoint.X >= 0.0f &&
                    _breakpoint.Y <= 0.0f)
                {
                    qudrantsList.Add(GraphQudrantsToDisplay.forth);
                }
            }

            if (qudrantsList.Contains(GraphQudrantsToDisplay.first) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.second) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.third) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.first;
            }
            else if (!qudrantsList.Contains(GraphQudrantsToDisplay.first) &&
               qudrantsList.Contains(GraphQudrantsToDisplay.second) &&
               !qudrantsList.Contains(GraphQudrantsToDisplay.third) &&
               !qudrantsList.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.second;
            }
            else if (!qudrantsList.Contains(GraphQudrantsToDisplay.first) &&
               !qudrantsList.Contains(GraphQudrantsToDisplay.second) &&
               qudrantsList.Contains(GraphQudrantsToDisplay.third) &&
               !qudrantsList.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.third;
            }
            else if (!qudrantsList.Contains(GraphQudrantsToDisplay.first) &&
               !qudrantsList.Contains(GraphQudrantsToDisplay.second) &&
               !qudrantsList.Contains(GraphQudrantsToDisplay.third) &&
               qudrantsList.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.forth;
            }
            else if (qudrantsList.Contains(GraphQudrantsToDisplay.first) &&
                qudrantsList.Contains(GraphQudrantsToDisplay.second) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.third) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.firstAndSecond;
            }
            else if (qudrantsList.Contains(GraphQudrantsToDisplay.first) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.second) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.third) &&
                qudrantsList.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.firstAndForth;
            }
            else if (!qudrantsList.Contains(GraphQudrantsToDisplay.first) &&
                qudrantsList.Contains(GraphQudrantsToDisplay.second) &&
                qudrantsList.Contains(GraphQudrantsToDisplay.third) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.secondAndThird;
            }
            else if (!qudrantsList.Contains(GraphQudrantsToDisplay.first) &&
                !qudrantsList.Contains(GraphQudrantsToDisplay.second) &&
                qudrantsList.Contains(GraphQudrantsToDisplay.third) &&
                qudrantsList.Contains(GraphQudrantsToDisplay.forth))
            {
                return GraphQudrantsToDisplay.thirdAndForth;
            }

            return GraphQudrantsToDisplay.all;
        }

        #endregion

        #region Generated Code

        /// <summary>
        /// Container released in Dispose; InitializeComponent adds nothing to it, so it stays null
        /// here.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Group box whose caption is ComponentName; it holds both the graph and the reading label.
        /// </summary>
        private GroupBox controlGB;

        /// <summary>
        /// Graph filled by LoadBreakPointGraph and updated for each reading by ShowOutputValues.
        /// </summary>
        private BreakPointGraph breakPointGraph;
        private Label lblReadValue;

        /// <summary>
        /// Disposes the component container only when called with disposing true, then lets the
        /// base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the group box with the reading label and graph, sets the graph's initial look,
        /// and loads its starting limit points from the control's resources; ShowGraph replaces
        /// those limits later. The reading label stays hidden on the graph until ShowOutputValues
        /// turns IsReadingLabelVisible on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadingControl));
            this.controlGB = new System.Windows.Forms.GroupBox();
            this.lblReadValue = new System.Windows.Forms.Label();
            this.breakPointGraph = new ConfigViewPT.Components.BreakPointGraph();
            this.controlGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlGB
            // 
            this.controlGB.Controls.Add(this.lblReadValue);
            this.controlGB.Controls.Add(this.breakPointGraph);
            this.controlGB.Location = new System.Drawing.Point(4, 0);
            this.controlGB.Name = "controlGB";
            this.controlGB.Size = new System.Drawing.Size(336, 304);
            this.controlGB.TabIndex = 0;
            this.controlGB.TabStop = false;
            this.controlGB.Text = "Output";
            // 
            // lblReadValue
            // 
            this.lblReadValue.AutoSize = true;
            this.lblReadValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblReadValue.Location = new System.Drawing.Point(70, 260);
            this.lblReadValue.Name = "lblReadValue";
            this.lblReadValue.Size = new System.Drawing.Size(0, 18);
            this.lblReadValue.TabIndex = 1;
            // 
            // breakPointGraph
            // 
            this.breakPointGraph.ComponentHeight = 250;
            this.breakPointGraph.ComponentWidth = 282;
            this.breakPointGraph.DrawMiddleScale = false;
            this.breakPointGraph.GraphBackColor = System.Drawing.SystemColors.Control;
            this.breakPointGraph.GraphGrpBoxWidth = 310;
            this.breakPointGraph.GraphHeight = 275;
            this.breakPointGraph.GraphQuadrant = ConfigViewPT.Components.GraphQudrantsToDisplay.first;
            this.breakPointGraph.GraphWidth = 260;
            this.breakPointGraph.IsLegendVisible = false;
            this.breakPointGraph.IsReadingLabelVisible = false;
            this.breakPointGraph.LegendBackColor = System.Drawing.SystemColors.ControlLight;
            this.breakPointGraph.LineColor = System.Drawing.Color.Red;
            this.breakPointGraph.Location = new System.Drawing.Point(13, 15);
            this.breakPointGraph.MaxLimit = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MaxLimit")));
            this.breakPointGraph.MaxLimitWithoutRange = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MaxLimitWithoutRange")));
            this.breakPointGraph.MaxLimitXWithoutRange = 0F;
            this.breakPointGraph.MaxNominalLimit = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MaxNominalLimit")));
            this.breakPointGraph.MinLimit = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MinLimit")));
            this.breakPointGraph.MinLimitXWithoutRange = 0F;
            this.breakPointGraph.MinNominalLimit = ((System.Drawing.PointF)(resources.GetObject("breakPointGraph.MinNominalLimit")));
            this.breakPointGraph.MousePositionLabelVisiblity = false;
            this.breakPointGraph.Name = "breakPointGraph";
            this.breakPointGraph.NegativeScaleFactor = -3.402823E+38F;
            this.breakPointGraph.NominalColor = System.Drawing.Color.Green;
            this.breakPointGraph.OverRangeMultiplier = 0;
            this.breakPointGraph.PointCount = 9;
            this.breakPointGraph.Points = null;
            this.breakPointGraph.PositiveScaleFactor = -3.402823E+38F;
            this.breakPointGraph.RealTimePoint = new System.Drawing.PointF(0F, 0F);
            this.breakPointGraph.ScaleColor = System.Drawing.Color.Black;
            this.breakPointGraph.Size = new System.Drawing.Size(282, 250);
            this.breakPointGraph.TabIndex = 0;
            this.breakPointGraph.UnderRangeMultiplier = 0;
            this.breakPointGraph.VirualBreakPointMax = null;
            this.breakPointGraph.VirualBreakPointMin = null;
            this.breakPointGraph.XLabel = "";
            this.breakPointGraph.YLabel = "";
            // 
            // ReadingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlGB);
            this.Name = "ReadingControl";
            this.Size = new System.Drawing.Size(345, 307);
            this.controlGB.ResumeLayout(false);
            this.controlGB.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
