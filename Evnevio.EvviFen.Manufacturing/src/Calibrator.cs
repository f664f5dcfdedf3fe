/*
 * Drives production calibration of one or more transducers. The singleton Calibrator wraps each
 * transducer in a CalibrationSubject and checks a list of load points. It then plays each point
 * through an attached signal generator and has every subject measure it, triggering the subjects'
 * phase, amplitude and frequency calibration at points chosen during validation. Validation also
 * builds per-signal LoadPointCrossRef lists that pair each amplitude-calibration point with the
 * phase-calibration point at the same amplitude, plus a list of frequency points, and throws on
 * inconsistent plans. A second flow drives analog outputs to zero and to relative breakpoints,
 * reads them back through an attached analog input instrument and has each subject correct offset
 * and gain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnevio.Manufacturing;
using Evnevio.MeasuringEquipment;
using Evnevio.Mathematics.Trigonometry;

namespace Evnevio.EvviFen.Manufacturing
{
    /// <summary>
    /// Pairs, for one signal at one amplitude, the index of the load point that calibrates
    /// amplitude with the index of the load point that calibrates phase; -1 in either field means
    /// no such load point. Frequency entries use only AmplitudeLPIx.
    /// </summary>
    public class LoadPointCrossRef
    {
        /// <summary>
        /// Index into the calibrator's input load point list, or -1 when no amplitude point has
        /// been matched to this entry.
        /// </summary>
        public int AmplitudeLPIx;
        /// <summary>
        /// Index of the matching phase calibration load point, or -1 when none has been matched.
        /// </summary>
        public int PhaseLPIx;
        public LoadPointCrossRef(int AmplitudeLPIx, int PhaseLPIx)
        {
            this.AmplitudeLPIx = AmplitudeLPIx;
            this.PhaseLPIx = PhaseLPIx;
        }
        /// <summary>
        /// Used for frequency entries, which carry a single load point index and no phase index.
        /// </summary>
        public LoadPointCrossRef(int AmplitudeLPIx)
            : this(AmplitudeLPIx, -1)
        {
        }
        public LoadPointCrossRef()
            : this(-1, -1)
        {
        }
    }

    /// <summary>
    /// Process-wide calibration controller; GetInstance hands out the one instance, so subjects,
    /// load points and cross references persist between calls from any caller.
    /// </summary>
    public class Calibrator
    {
        private static Calibrator _calibrator = new Calibrator();
        /// <summary>
        /// One entry per added transducer; every step walks this list in the same order, which the
        /// analog output code depends on to line up instrument readings with channels.
        /// </summary>
        private List<CalibrationSubject> _calibrationSubjects = new List<CalibrationSubject>();
        /// <summary>
        /// Load points of the current input plan; cross references hold indexes into this list, so
        /// replacing it without revalidating leaves those indexes pointing at the wrong points.
        /// </summary>
        private List<Evnevio.Manufacturing.LoadPoint> _inputLoadPoints = new List<Evnevio.Manufacturing.LoadPoint>();

        /// <summary>
        /// Setting this directly does not set the attached flag that CalibrateInput checks;
        /// AttachSignalGenerator does both.
        /// </summary>
        internal ISignalGenerator SignalGenerator { get; set; }

        /// <summary>
        /// Assigning here skips validation; CalibrateInput replaces the list anyway through
        /// ValidateLoadPoints.
        /// </summary>
        public List<Evnevio.Manufacturing.LoadPoint> InputLoadPoints
        {
            get { return _inputLoadPoints; }
            set { _inputLoadPoints = value; }
        }
        /// <summary>
        /// Six angles, 0, -120 and 120 degrees listed twice, converted to radians.
        /// </summary>
        private double[] _referenceAngles = new double[6] 
        {
              AngleConverter.RadiansFromDegrees(0),
              AngleConverter.RadiansFromDegrees(-120),
              AngleConverter.RadiansFromDegrees(120),
              AngleConverter.RadiansFromDegrees(0),
              AngleConverter.RadiansFromDegrees(-120),
              AngleConverter.RadiansFromDegrees(120)
        };
        /// <summary>
        /// Upper bound on amplitude entries per signal, on frequency calibration points and on
        /// analog output breakpoints.
        /// </summary>
        private const int nrOfBreakpoints = 8;
        /// <summary>
        /// Only meaningful after ValidateLoadPoints has run.
        /// </summary>
        public AngleCalibration AngleCalib
        {
            get { return _angleCalibration; }
        }
        /// <summary>
        /// One list per signal, indexed by SignalIndex cast to int; each slot is null until the
        /// first BuildBreakPointLists call.
        /// </summary>
        private List<LoadPointCrossRef>[] _ampXRef = new List<LoadPointCrossRef>[6];
        /// <summary>
        /// Frequency calibration points, each holding its load point index in AmplitudeLPIx.
        /// </summary>
        private List<LoadPointCrossRef> _freqXRef = new List<LoadPointCrossRef>();
        /// <summary>
        /// Hands out the internal array itself, so callers see the lists rebuilt in place by each
        /// validation.
        /// </summary>
        public List<LoadPointCrossRef>[] AmpXRef
        {
            get { return _ampXRef; }
        }
        public List<LoadPointCrossRef> FreqXRef
        {
            get { return _freqXRef; }
        }
        /// <summary>
        /// Set by the attach methods and never cleared.
        /// </summary>
        private bool _signalGeneratorAttached;
        /// <summary>
        /// Position of the load point being applied in CalibrateInput, passed to MeasureLoadPoint.
        /// </summary>
        private int _presentMeasurementIx;
        /// <summary>
        /// Index of the first load point that calibrates voltage phase only, or -1; current phase
        /// calibration runs just before that point is applied.
        /// </summary>
        private int _calcPhaseCalCurrentIx;
        /// <summary>
        /// Index of the first frequency calibration load point, or -1; amplitude and remaining
        /// phase calibration run just before it is applied, or after the loop when -1.
        /// </summary>
        private int _calcAmplCalIx;
        /// <summary>
        /// Frequency shared by all amplitude and phase calibration points; -1 until the first such
        /// point is seen.
        /// </summary>
        private double _calbrationFreq;
        /// <summary>
        /// Result of the phase flag checks in ValidateLoadPoints; stays NotSet when no load point
        /// carries a phase flag.
        /// </summary>
        private AngleCalibration _angleCalibration;

        /// <summary>
        /// Setting this directly does not set the flag that CalibrateAnalogOutput checks.
        /// </summary>
        internal IAnalogInputInstrument AnalogInputInstrument
        {
            get { return _analogInputInstrument; }
            set { _analogInputInstrument = value; }
        }
        /// <summary>
        /// Relative output levels used as gain breakpoints. A level times a channel's MaxOutput
        /// gives the expected reading, so 0.5 on a channel with MaxOutput 20 expects 10.
        /// </summary>
        private List<double> _outputAmplBx = new List<double>();
        public List<double> OutputAmplBx
        {
            get { return _outputAmplBx; }
            set { _outputAmplBx = value; }
        }

        /// <summary>
        /// Implicit arguments for the Find predicates below; set both right before each Find or
        /// FindIndex, because the predicates read these fields instead of taking parameters.
        /// </summary>
        private Evnevio.Manufacturing.LoadPointParam _parameterToFind;
        private double _parameterValueToFind;
        private Evnevio.MeasuringEquipment.IAnalogInputInstrument _analogInputInstrument;
        private bool _analogInputInstrumentAttached;

        /// <summary>
        /// Tolerance as a fraction of a channel's MaxOutput; with the default 0.0004 and MaxOutput
        /// 20 a reading may be off by up to 0.008.
        /// </summary>
        private double _allowedAnalogueOutputError = 0.0004;
        public double AllowedAnalogueOutputError
        {
            get { return _allowedAnalogueOutputError; }
            set { _allowedAnalogueOutputError = value; }
        }
        /// <summary>
        /// The four slots start out null.
        /// </summary>
        private List<double>[] _outputMeasurementResults = new List<double>[4];
        public List<double>[] OutputMeasurementResults
        {
            get { return _outputMeasurementResults; }
        }

        private double[] _outputMeasurementResultsOffset = new double[4];
        public double[] OutputMeasurementResultsOffset
        {
            get { return _outputMeasurementResultsOffset; }
        }

        /// <summary>
        /// Private so the instance from GetInstance is the only one.
        /// </summary>
        private Calibrator()
        {
        }

        public static Calibrator GetInstance()
        {
            return _calibrator;
        }

        /// <summary>
        /// Must be called before CalibrateInput, which throws otherwise.
        /// </summary>
        public void AttachSignalGenerator(ISignalGenerator signalGenerator)
        {
            _signalGeneratorAttached = true;
            SignalGenerator = signalGenerator;
        }

        /// <summary>
        /// Must be called before CalibrateAnalogOutput, which throws otherwise.
        /// </summary>
        public void AttachAnalogInputInstrument(IAnalogInputInstrument analogInputInstrument)
        {
            _analogInputInstrumentAttached = true;
            AnalogInputInstrument = analogInputInstrument;
        }

        /// <summary>
        /// Wraps the transducer in a new subject; adding the same transducer twice gives two
        /// subjects.
        /// </summary>
        public void AddProTransducer(ProTransducer transducer)
        {
            _calibrationSubjects.Add(new CalibrationSubject(transducer));
        }


        private void AddProTransducers(ProTransducer[] transducers)
        {
            foreach (ProTransducer transducer in transducers)
            {
                AddProTransducer(transducer);
            }
        }

        /// <summary>
        /// Clears only the subjects; load points, cross references and attached instruments stay as
        /// they were.
        /// </summary>
        public void Reset()
        {
            _calibrationSubjects.Clear();
        }

        /// <summary>
        /// Runs the whole input calibration for the given plan. Validation comes first, so a bad
        /// plan throws before any subject is touched or any signal is generated. Calibration calls
        /// tied to an index run before that load point is applied, so they see the measurements of
        /// all earlier points. For example, with _calcAmplCalIx 4, amplitude calibration uses
        /// points 0 to 3, and points from 4 on are measured afterwards.
        /// </summary>
        public void CalibrateInput(List<Evnevio.Manufacturing.LoadPoint> loadPoints)
        {
            ValidateLoadPoints(loadPoints);

            foreach (CalibrationSubject cs in _calibrationSubjects)
            {
                cs.PrepareForInputCalibration();
            }

            // This check comes after PrepareForInputCalibration, so subjects are already prepared
            // when it throws.
            if (!_signalGeneratorAttached)
            {
                throw new Exception("No signalgenerator attached.");
            }
            // Clears generator output before the first load point is applied.
            SignalGenerator.ResetSignals();

            _presentMeasurementIx = 0;
            // Iterates InputLoadPoints, which ValidateLoadPoints has just set to the list passed
            // in.
            foreach (Evnevio.Manufacturing.LoadPoint lp in InputLoadPoints)
            {
                foreach (CalibrationSubject cs in _calibrationSubjects)
                {
                    //performs the phase angle calibration that are CurrentRelated at first LoadPoint
                    if (_presentMeasurementIx == _calcPhaseCalCurrentIx)
                    {
                        cs.PerformCurrentPhaseAngleCalibration();
                    }
                    //performs the amplitude and remaining phase angle calibration
                    if (_presentMeasurementIx == _calcAmplCalIx)
                    {
                        cs.PerformPhaseAngleCalibration();
                        cs.PerformAmplitudeCalibration();
                    }
                }
                ApplyLoadPoint(lp);
                // One timestamp, taken right after the signals are set, is shared by every
                // subject's lock check.
                DateTime measurementStarted = DateTime.Now;
                foreach (CalibrationSubject cs in _calibrationSubjects)
                {
                    cs.VerifyLock(measurementStarted);
                    cs.MeasureLoadPoint(_presentMeasurementIx);
                }
                // Counts applied points so the indexes chosen during validation line up with this
                // loop.
                _presentMeasurementIx++;
            }


            foreach (CalibrationSubject cs in _calibrationSubjects)
            {
                //needed if no phase calibration is performed at amplitude load points
                if (_calcAmplCalIx == -1)
                {
                    cs.PerformPhaseAngleCalibration();
                    cs.PerformAmplitudeCalibration();
                }
                // Frequency calibration always runs after all load points are measured and after
                // amplitude calibration.
                cs.PerformFrequencyCalibration();
            }
            // Output is reset after the last measurement and before the subjects leave calibration
            // mode.
            SignalGenerator.ResetSignals();

            foreach (CalibrationSubject cs in _calibrationSubjects)
            {
                cs.ExitInputCalibration();
            }
        }

        /// <summary>
        /// Stores the plan, rebuilds the cross references (which throw on an inconsistent plan) and
        /// derives the phase mode, both trigger indexes and the calibration frequency from the
        /// flags. A point with only CurrentPhase selects CalibrateReference and must come before
        /// any point with only VoltagePhase. A point with both phase flags selects
        /// DontCalibrateReferece, and the two modes cannot be mixed. Example: CurrentPhase,
        /// VoltagePhase and Frequency on points 0, 1 and 2 give CalibrateReference,
        /// _calcPhaseCalCurrentIx 1 and _calcAmplCalIx 2.
        /// </summary>
        public void ValidateLoadPoints(List<Evnevio.Manufacturing.LoadPoint> loadpoints)
        {
            int loadPointIx = 0;
            _inputLoadPoints = loadpoints;
            // Runs before the fields below are reset; if it throws, they keep their values from
            // the previous plan.
            BuildBreakPointLists();
            _angleCalibration = AngleCalibration.NotSet;
            _calcPhaseCalCurrentIx = -1;
            _calcAmplCalIx = -1;
            _calbrationFreq = -1;
            foreach (Evnevio.Manufacturing.LoadPoint lp in _inputLoadPoints)
            {
                // Every amplitude or phase calibration point must use one frequency, which the
                // first such point fixes; the values are compared exactly.
                if ((lp.CalFlag & (CalibrationFlag.VoltageAmplitude | CalibrationFlag.CurrentAmplitude |
                    CalibrationFlag.VoltagePhase | CalibrationFlag.CurrentPhase)) != 0)
                {
                    if (_calbrationFreq == -1)
                    {
                        _calbrationFreq = lp.Frequency;
                    }
                    else
                    {
                        if (_calbrationFreq != lp.Frequency)
                        {
                            throw new Exception("Illegal frequency at amplitude or phase calibration.");
                        }
                    }
                }
                // Both phase flags on one point.
                if ((lp.CalFlag & (CalibrationFlag.VoltagePhase | CalibrationFlag.CurrentPhase)) ==
                    (CalibrationFlag.VoltagePhase | CalibrationFlag.CurrentPhase))
                {
                    if (_angleCalibration == AngleCalibration.NotSet)
                    {
                        _angleCalibration = AngleCalibration.DontCalibrateReferece;
                    }
                    else if (_angleCalibration == AngleCalibration.CalibrateReference)
                    {

                        throw new Exception("Illegal phase angle calibration.");
                    }
                }
                if ((lp.CalFlag & (CalibrationFlag.VoltagePhase | CalibrationFlag.CurrentPhase)) ==
                    CalibrationFlag.CurrentPhase)
                {
                    if (_angleCalibration == AngleCalibration.NotSet)
                    {
                        _angleCalibration = AngleCalibration.CalibrateReference;
                    }
                    else if (_angleCalibration == AngleCalibration.DontCalibrateReferece)
                    {
                        throw new Exception("Illegal phase angle calibration.");
                    }
                }
                // A voltage-only phase point needs an earlier current-only phase point, since both
                // NotSet and DontCalibrateReferece throw here.
                if ((lp.CalFlag & (CalibrationFlag.VoltagePhase | CalibrationFlag.CurrentPhase)) ==
                    CalibrationFlag.VoltagePhase)
                {
                    if (_angleCalibration == AngleCalibration.NotSet || _angleCalibration == AngleCalibration.DontCalibrateReferece)
                    {
                        throw new Exception("Illegal phase angle calibration.");
                    }
                    if (_calcPhaseCalCurrentIx == -1)
                    {
                        _calcPhaseCalCurrentIx = loadPointIx;
                    }
                }
                // Only the first frequency point is remembered.
                if ((lp.CalFlag & CalibrationFlag.Frequency) == CalibrationFlag.Frequency &&
                    _calcAmplCalIx == -1)
                {
                    _calcAmplCalIx = loadPointIx;
                }
                loadPointIx++;
            }
        }

        #region Build break point crossreferences
        /// <summary>
        /// Rebuilds _ampXRef and _freqXRef from _inputLoadPoints and checks them. An amplitude
        /// point joins an entry whose phase point has the same amplitude of that signal, and a
        /// phase point joins an entry whose amplitude point has the same amplitude; otherwise a new
        /// half-filled entry is added. Matching uses exact double equality. Example: I1 amplitude
        /// points at 1 and 5 plus I1 phase points at 1 and 5 give two complete entries.
        /// </summary>
        private void BuildBreakPointLists()
        {
            //Build new or clear amplitude break point lists
            int loadPointIx = 0;
            // Lists are cleared in place rather than replaced, so a list obtained earlier through
            // AmpXRef reflects the new plan.
            for (int parametrIx = 0; parametrIx < 6; parametrIx++)
            {
                if (_ampXRef[parametrIx] == null)
                {
                    _ampXRef[parametrIx] = new List<LoadPointCrossRef>();
                }
                else
                {
                    _ampXRef[parametrIx].Clear();
                }
            }
            _freqXRef.Clear();
            //Build cross referens
            foreach (Evnevio.Manufacturing.LoadPoint loadPoint in _inputLoadPoints)
            {
                #region u1
                // Amplitude points search for an entry whose phase point has the same amplitude;
                // if such an entry already holds an amplitude point, the later point overwrites
                // its AmplitudeLPIx.
                if ((loadPoint.CalFlag & (CalibrationFlag.L1 | CalibrationFlag.VoltageAmplitude)) ==
                    (CalibrationFlag.L1 | CalibrationFlag.VoltageAmplitude))
                {
                    _parameterToFind = LoadPointParam.U1Amp;
                    _parameterValueToFind = loadPoint.U1Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.U1].Find(FindLoadPointPhaseParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.U1].Add(new LoadPointCrossRef(loadPointIx, -1));
                    }
                    else
                    {
                        existingLPXRef.AmplitudeLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (CalibrationFlag.L2 | CalibrationFlag.VoltageAmplitude)) ==
                    (CalibrationFlag.L2 | CalibrationFlag.VoltageAmplitude))
                {
                    _parameterToFind = LoadPointParam.U2Amp;
                    _parameterValueToFind = loadPoint.U2Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.U2].Find(FindLoadPointPhaseParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.U2].Add(new LoadPointCrossRef(loadPointIx, -1));
                    }
                    else
                    {
                        existingLPXRef.AmplitudeLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (CalibrationFlag.L3 | CalibrationFlag.VoltageAmplitude)) ==
                    (CalibrationFlag.L3 | CalibrationFlag.VoltageAmplitude))
                {
                    _parameterToFind = LoadPointParam.U3Amp;
                    _parameterValueToFind = loadPoint.U3Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.U3].Find(FindLoadPointPhaseParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.U3].Add(new LoadPointCrossRef(loadPointIx, -1));
                    }
                    else
                    {
                        existingLPXRef.AmplitudeLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (CalibrationFlag.L1 | CalibrationFlag.CurrentAmplitude)) ==
                    (CalibrationFlag.L1 | CalibrationFlag.CurrentAmplitude))
                {
                    _parameterToFind = LoadPointParam.I1Amp;
                    _parameterValueToFind = loadPoint.I1Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.I1].Find(FindLoadPointPhaseParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.I1].Add(new LoadPointCrossRef(loadPointIx, -1));
                    }
                    else
                    {
                        existingLPXRef.AmplitudeLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (CalibrationFlag.L2 | CalibrationFlag.CurrentAmplitude)) ==
                    (CalibrationFlag.L2 | CalibrationFlag.CurrentAmplitude))
                {
                    _parameterToFind = LoadPointParam.I2Amp;
                    _parameterValueToFind = loadPoint.I2Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.I2].Find(FindLoadPointPhaseParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.I2].Add(new LoadPointCrossRef(loadPointIx, -1));
                    }
                    else
                    {
                        existingLPXRef.AmplitudeLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (CalibrationFlag.L3 | CalibrationFlag.CurrentAmplitude)) ==
                    (CalibrationFlag.L3 | CalibrationFlag.CurrentAmplitude))
                {
                    _parameterToFind = LoadPointParam.I3Amp;
                    _parameterValueToFind = loadPoint.I3Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.I3].Find(FindLoadPointPhaseParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.I3].Add(new LoadPointCrossRef(loadPointIx, -1));
                    }
                    else
                    {
                        existingLPXRef.AmplitudeLPIx = loadPointIx;
                    }
                }
                #endregion u1
                #region u1Phase
                // Phase points are matched by the signal's amplitude, not its phase, and only
                // against entries that already have an amplitude point.
                if ((loadPoint.CalFlag & (
                    CalibrationFlag.L1 | CalibrationFlag.VoltagePhase)) ==
                    (CalibrationFlag.L1 | CalibrationFlag.VoltagePhase))
                {
                    _parameterToFind = LoadPointParam.U1Amp;
                    _parameterValueToFind = loadPoint.U1Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.U1].Find(FindLoadPointAmplitudeParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.U1].Add(new LoadPointCrossRef(-1, loadPointIx));
                    }
                    else
                    {
                        existingLPXRef.PhaseLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (
                    CalibrationFlag.L2 | CalibrationFlag.VoltagePhase)) ==
                    (CalibrationFlag.L2 | CalibrationFlag.VoltagePhase))
                {
                    _parameterToFind = LoadPointParam.U2Amp;
                    _parameterValueToFind = loadPoint.U2Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.U2].Find(FindLoadPointAmplitudeParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.U2].Add(new LoadPointCrossRef(-1, loadPointIx));
                    }
                    else
                    {
                        existingLPXRef.PhaseLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (
                    CalibrationFlag.L3 | CalibrationFlag.VoltagePhase)) ==
                    (CalibrationFlag.L3 | CalibrationFlag.VoltagePhase))
                {
                    _parameterToFind = LoadPointParam.U3Amp;
                    _parameterValueToFind = loadPoint.U3Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.U3].Find(FindLoadPointAmplitudeParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.U3].Add(new LoadPointCrossRef(-1, loadPointIx));
                    }
                    else
                    {
                        existingLPXRef.PhaseLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (
                    CalibrationFlag.L1 | CalibrationFlag.CurrentPhase)) ==
                    (CalibrationFlag.L1 | CalibrationFlag.CurrentPhase))
                {
                    _parameterToFind = LoadPointParam.I1Amp;
                    _parameterValueToFind = loadPoint.I1Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.I1].Find(FindLoadPointAmplitudeParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.I1].Add(new LoadPointCrossRef(-1, loadPointIx));
                    }
                    else
                    {
                        existingLPXRef.PhaseLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (
                    CalibrationFlag.L2 | CalibrationFlag.CurrentPhase)) ==
                    (CalibrationFlag.L2 | CalibrationFlag.CurrentPhase))
                {
                    _parameterToFind = LoadPointParam.I2Amp;
                    _parameterValueToFind = loadPoint.I2Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.I2].Find(FindLoadPointAmplitudeParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.I2].Add(new LoadPointCrossRef(-1, loadPointIx));
                    }
                    else
                    {
                        existingLPXRef.PhaseLPIx = loadPointIx;
                    }
                }
                if ((loadPoint.CalFlag & (
                    CalibrationFlag.L3 | CalibrationFlag.CurrentPhase)) ==
                    (CalibrationFlag.L3 | CalibrationFlag.CurrentPhase))
                {
                    _parameterToFind = LoadPointParam.I3Amp;
                    _parameterValueToFind = loadPoint.I3Amp;
                    LoadPointCrossRef existingLPXRef = _ampXRef[(int)SignalIndex.I3].Find(FindLoadPointAmplitudeParameter);
                    if (existingLPXRef == null)
                    {
                        _ampXRef[(int)SignalIndex.I3].Add(new LoadPointCrossRef(-1, loadPointIx));
                    }
                    else
                    {
                        existingLPXRef.PhaseLPIx = loadPointIx;
                    }
                }
                #endregion u1Phase
                // Only points flagged for all three phases together with Frequency count as
                // frequency points.
                if ((loadPoint.CalFlag & (CalibrationFlag.L1 | CalibrationFlag.L2 |
                    CalibrationFlag.L3 | CalibrationFlag.Frequency)) ==
                    (CalibrationFlag.L1 | CalibrationFlag.L2 | CalibrationFlag.L3 |
                    CalibrationFlag.Frequency))
                {
                    _freqXRef.Add(new LoadPointCrossRef(loadPointIx));
                }
                loadPointIx++;
            }
            // Entries without an amplitude point sort first, so after sorting, element 0 tells
            // whether any phase point lacks an amplitude partner. CompareAmplCalLP keeps its
            // default true here.
            Calibrator.LoadPointCrossRefComparer lpxrc = new Calibrator.LoadPointCrossRefComparer();
            lpxrc.LoadPoints = _inputLoadPoints;
            lpxrc.ParameterToCompare = Evnevio.Manufacturing.LoadPointParam.U1Amp;
            _ampXRef[(int)SignalIndex.U1].Sort(lpxrc);
            if (_ampXRef[(int)SignalIndex.U1].Count == 0)
            {
                throw new Exception("Missing amplitude calibration. U1");
            }
            if (_ampXRef[(int)SignalIndex.U1][0].AmplitudeLPIx == -1)
            {
                throw new Exception("Missing amplitude calibration at phase angle calibration. U1");
            }
            if (_ampXRef[(int)SignalIndex.U1].Count > nrOfBreakpoints)
            {
                throw new Exception("Too many amplitude calibrations. U1");
            }
            // FindLoadPointPhaseIndex compares PhaseLPIx with this value, so -1 finds amplitude
            // entries without a phase partner. Nothing below writes it again, so the same -1
            // serves the U2 to I3 checks.
            _parameterValueToFind = -1;
            if (_ampXRef[(int)SignalIndex.U1].FindIndex(FindLoadPointPhaseIndex) != -1)
            {
                throw new Exception("Missing  phase angle calibration at amplitude calibration. U1");
            }

            lpxrc.ParameterToCompare = Evnevio.Manufacturing.LoadPointParam.U2Amp;
            _ampXRef[(int)SignalIndex.U2].Sort(lpxrc);
            if (_ampXRef[(int)SignalIndex.U2].Count == 0)
            {
                throw new Exception("Missing amplitude calibration. U2");
            }
            if (_ampXRef[(int)SignalIndex.U2][0].AmplitudeLPIx == -1)
            {
                throw new Exception("Missing amplitude calibration at phase angle calibration. U2");
            }
            if (_ampXRef[(int)SignalIndex.U2].Count > nrOfBreakpoints)
            {
                throw new Exception("Too many amplitude calibrations. U2");
            }

            if (_ampXRef[(int)SignalIndex.U2].FindIndex(FindLoadPointPhaseIndex) != -1)
            {
                throw new Exception("Missing  phase angle calibration at amplitude calibration. U2");
            }

            lpxrc.ParameterToCompare = Evnevio.Manufacturing.LoadPointParam.U3Amp;
            _ampXRef[(int)SignalIndex.U3].Sort(lpxrc);
            if (_ampXRef[(int)SignalIndex.U3].Count == 0)
            {
                throw new Exception("Missing amplitude calibration. U3");
            }
            if (_ampXRef[(int)SignalIndex.U3][0].AmplitudeLPIx == -1)
            {
                throw new Exception("Missing amplitude calibration at phase angle calibration. U3");
            }
            if (_ampXRef[(int)SignalIndex.U3].Count > nrOfBreakpoints)
            {
                throw new Exception("Too many amplitude calibrations. U3");
            }
            if (_ampXRef[(int)SignalIndex.U3].FindIndex(FindLoadPointPhaseIndex) != -1)
            {
                throw new Exception("Missing  phase angle calibration at amplitude calibration. U3");
            }

            lpxrc.ParameterToCompare = Evnevio.Manufacturing.LoadPointParam.I1Amp;
            _ampXRef[(int)SignalIndex.I1].Sort(lpxrc);
            if (_ampXRef[(int)SignalIndex.I1].Count == 0)
            {
                throw new Exception("Missing amplitude calibration. I1");
            }
            if (_ampXRef[(int)SignalIndex.I1][0].AmplitudeLPIx == -1)
            {
                throw new Exception("Missing amplitude calibration at phase angle calibration. I1");
            }
            if (_ampXRef[(int)SignalIndex.I1].Count > nrOfBreakpoints)
            {
                throw new Exception("Too many amplitude calibrations. I1");
            }
            if (_ampXRef[(int)SignalIndex.I1].FindIndex(FindLoadPointPhaseIndex) != -1)
            {
                throw new Exception("Missing  phase angle calibration at amplitude calibration. I1");
            }

            lpxrc.ParameterToCompare = Evnevio.Manufacturing.LoadPointParam.I2Amp;
            _ampXRef[(int)SignalIndex.I2].Sort(lpxrc);
            if (_ampXRef[(int)SignalIndex.I2].Count == 0)
            {
                throw new Exception("Missing amplitude calibration. I2");
            }
            if (_ampXRef[(int)SignalIndex.I2][0].AmplitudeLPIx == -1)
            {
                throw new Exception("Missing amplitude calibration at phase angle calibration. I2");
            }
            if (_ampXRef[(int)SignalIndex.I2].Count > nrOfBreakpoints)
            {
                throw new Exception("Too many amplitude calibrations. I2");
            }
            if (_ampXRef[(int)SignalIndex.I2].FindIndex(FindLoadPointPhaseIndex) != -1)
            {
                throw new Exception("Missing  phase angle calibration at amplitude calibration. I2");
            }

            lpxrc.ParameterToCompare = Evnevio.Manufacturing.LoadPointParam.I3Amp;
            _ampXRef[(int)SignalIndex.I3].Sort(lpxrc);
            if (_ampXRef[(int)SignalIndex.I3].Count == 0)
            {
                throw new Exception("Missing amplitude calibration. I3");
            }
            if (_ampXRef[(int)SignalIndex.I3][0].AmplitudeLPIx == -1)
            {
                throw new Exception("Missing amplitude calibration at phase angle calibration. I3");
            }
            if (_ampXRef[(int)SignalIndex.I3].Count > nrOfBreakpoints)
            {
                throw new Exception("Too many amplitude calibrations. I3");
            }
            if (_ampXRef[(int)SignalIndex.I3].FindIndex(FindLoadPointPhaseIndex) != -1)
            {
                throw new Exception("Missing  phase angle calibration at amplitude calibration. I3");
            }

            // Frequency points have no minimum count; with none, GetFrequencyReference returns 0.
            lpxrc.ParameterToCompare = Evnevio.Manufacturing.LoadPointParam.Frequency;
            _freqXRef.Sort(lpxrc);
            if (_freqXRef.Count > nrOfBreakpoints)
            {
                throw new Exception("Too many frequency calibrations.");
            }
            // Steps through every LoadPointParam value from U1Amp to I3Phase and requires each
            // frequency point to equal the first in all of them; points may differ only in
            // parameters outside that range.
            for (Evnevio.Manufacturing.LoadPointParam parameter = Evnevio.Manufacturing.LoadPointParam.U1Amp;
                parameter <= Evnevio.Manufacturing.LoadPointParam.I3Phase; parameter++)
            {
                lpxrc.ParameterToCompare = parameter;
                for (int ix = 1; ix < _freqXRef.Count; ix++)
                {
                    if (lpxrc.Compare(_freqXRef[0], _freqXRef[ix]) != 0)
                    {
                        throw new Exception("Amplitude and phase must be identical for frequency calibration.");
                    }
                }
            }
        }
        #endregion Build break point crossreferences

        /// <summary>
        /// Returns the load point index of the frequency point whose frequency equals the amplitude
        /// and phase calibration frequency. It returns 0 when there are no frequency points and
        /// throws when none matches. Example: a calibration frequency of 50 with frequency points
        /// at indexes 6, 7 and 8 for 45, 50 and 55 returns 7.
        /// </summary>
        public int GetFrequencyReference()
        {
            if (_freqXRef.Count == 0)
            {
                return 0;
            }
            _parameterToFind = Evnevio.Manufacturing.LoadPointParam.Frequency;
            _parameterValueToFind = _calbrationFreq;
            LoadPointCrossRef existingLPXRef = _freqXRef.Find(FindLoadPointAmplitudeParameter);
            if (existingLPXRef == null)
            {
                throw new Exception("Amplitude calibration frequency must be retested at frequency calibration.");
            }
            return existingLPXRef.AmplitudeLPIx;
        }

        #region Find Load Points
        /// <summary>
        /// True when the entry has an amplitude point whose _parameterToFind value exactly equals
        /// _parameterValueToFind.
        /// </summary>
        private bool FindLoadPointAmplitudeParameter(LoadPointCrossRef lpxr)
        {
            if (lpxr.AmplitudeLPIx != -1 &&
                _inputLoadPoints[lpxr.AmplitudeLPIx].Parameter[(int)_parameterToFind] == _parameterValueToFind)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as above, applied to the entry's phase point.
        /// </summary>
        private bool FindLoadPointPhaseParameter(LoadPointCrossRef lpxr)
        {
            if (lpxr.PhaseLPIx != -1 &&
                _inputLoadPoints[lpxr.PhaseLPIx].Parameter[(int)_parameterToFind] == _parameterValueToFind)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Orders entries by the load point they reference, putting entries without that load point
        /// first. CompareAmplCalLP true selects AmplitudeLPIx and false selects PhaseLPIx.
        /// LoadPoints must be set before sorting, because indexes are resolved against it, and the
        /// inherited LoadPointCompare compares the two load points.
        /// </summary>
        private class LoadPointCrossRefComparer : Evnevio.Manufacturing.LoadPointCompare, IComparer<LoadPointCrossRef>
        {
            public List<Evnevio.Manufacturing.LoadPoint> LoadPoints;
            public bool CompareAmplCalLP = true;
            public int Compare(LoadPointCrossRef lpxr1, LoadPointCrossRef lpxr2)
            {
                if (CompareAmplCalLP)
                {
                    if (lpxr1.AmplitudeLPIx == -1)
                    {
                        if (lpxr2.AmplitudeLPIx == -1)
                        {
                            return 0;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else if (lpxr2.AmplitudeLPIx == -1)
                    {
                        return 1;
                    }
                    else
                    {
                        return base.Compare(LoadPoints[lpxr1.AmplitudeLPIx], LoadPoints[lpxr2.AmplitudeLPIx]);
                    }
                }
                else
                {
                    if (lpxr1.PhaseLPIx == -1)
                    {
                        if (lpxr2.PhaseLPIx == -1)
                        {
                            return 0;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else if (lpxr2.PhaseLPIx == -1)
                    {
                        return 1;
                    }
                    else
                    {
                        return base.Compare(LoadPoints[lpxr1.PhaseLPIx], LoadPoints[lpxr2.PhaseLPIx]);
                    }
                }
            }
        }
        /// <summary>
        /// Matches on the phase index itself rather than on a load point value;
        /// _parameterValueToFind is truncated to int.
        /// </summary>
        private bool FindLoadPointPhaseIndex(LoadPointCrossRef lpxr)
        {
            if (lpxr.PhaseLPIx == (int)_parameterValueToFind)
            {
                return true;
            }
            return false;
        }
        #endregion Find Load Points

        /// <summary>
        /// Builds one Signals value carrying the frequency and all six amplitude and phase pairs,
        /// then sends it to the generator in a single call.
        /// </summary>
        private void ApplyLoadPoint(Evnevio.Manufacturing.LoadPoint lp)
        {
            Signals signals = new Signals();
            signals.frequency = lp.Frequency;
            signals.SetSignal(Signals.TSignalIx.SIGNAL_U1, lp.U1Amp, lp.U1Phase);
            signals.SetSignal(Signals.TSignalIx.SIGNAL_U2, lp.U2Amp, lp.U2Phase);
            signals.SetSignal(Signals.TSignalIx.SIGNAL_U3, lp.U3Amp, lp.U3Phase);
            signals.SetSignal(Signals.TSignalIx.SIGNAL_I1, lp.I1Amp, lp.I1Phase);
            signals.SetSignal(Signals.TSignalIx.SIGNAL_I2, lp.I2Amp, lp.I2Phase);
            signals.SetSignal(Signals.TSignalIx.SIGNAL_I3, lp.I3Amp, lp.I3Phase);
            SignalGenerator.SetSignals(signals);
        }

        /// <summary>
        /// Called after each change of output levels and before the reading that follows.
        /// </summary>
        public delegate void AnalogOutputTransientDelegate();

        /// <summary>
        /// No-op for callers that need nothing to happen between setting and reading outputs.
        /// </summary>
        public void DefaultTransientDelegate()
        {
        }

        /// <summary>
        /// Calibrates every existing analog output of every subject, offset first and then gain at
        /// each OutputAmplBx level in order, writing the calibration after each step and reading
        /// again to check it. Instrument channels are numbered four per subject in list order, so
        /// output i of subject k is channel 4k+i. Only existing outputs are read, and readings are
        /// consumed in that same order. Example: two subjects whose outputs 0 and 2 exist read
        /// channels 0, 2, 4 and 6.
        /// </summary>
        public void CalibrateAnalogOutput(AnalogOutputTransientDelegate transientDelegate)
        {
            // Checked before the instrument flag, so a bad breakpoint list throws first.
            ValidateBreakPoints();

            if (!_analogInputInstrumentAttached)
            {
                throw new Exception("No DMM instrument attached.");
            }
            // Configures all four input types for each subject, whether or not each output exists.
            SetupAnalogInputInstrument();
            List<int> activeAnalogOutputs = new List<int>();
            // Counts every possible output, existing or not, so numbering stays at four per
            // subject.
            int activeChannel = 0;
            foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
            {
                calibrationSubject.PrepareForOutputCalibration();
                for (int i = 0; i < 4; i++)
                {
                    if (calibrationSubject.AnalogOutputExist[i])
                    {
                        activeAnalogOutputs.Add(activeChannel);
                    }
                    activeChannel++;
                }
            }
            foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
            {
                for (int i = 0; i < 4; i++)
                {
                    // All four outputs are driven to zero, including ones that do not exist.
                    calibrationSubject.SetAnalogOutputRelative(i, 0);
                }
            }
            transientDelegate();
            // outputIx below walks these readings in the same subject and channel order used to
            // build activeAnalogOutputs.
            double[] OffsetResult = AnalogInputInstrument.Read(activeAnalogOutputs.ToArray());
            //calibrate offset
            int outputIx = 0;
            foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (calibrationSubject.AnalogOutputExist[i])
                    {
                        calibrationSubject.CalibrateAnalogOutputOffset(i, OffsetResult[outputIx]);
                        outputIx++;
                    }
                }
                calibrationSubject.WriteAnalogOutputCalibration();
            }
            // Read again without calling the delegate, to check the written offset; with MaxOutput
            // 20 and the default tolerance, a reading above 0.008 in magnitude throws.
            double[] zeroCheckResult = AnalogInputInstrument.Read(activeAnalogOutputs.ToArray());
            outputIx = 0;
            foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (calibrationSubject.AnalogOutputExist[i])
                    {
                        if (Math.Abs(zeroCheckResult[outputIx]) > calibrationSubject.MaxOutput[i] * _allowedAnalogueOutputError)
                        {
                            throw new Exception("Too big offset.");
                        }
                        outputIx++;
                    }
                }
            }

            //calibrate gain
            for (int breakPoint = 0; breakPoint < _outputAmplBx.Count; breakPoint++)
            {
                foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        // Every output of every subject gets the same relative level at a
                        // breakpoint.
                        calibrationSubject.SetAnalogOutputRelative(i, _outputAmplBx[breakPoint]);
                    }
                }
                transientDelegate();
                // Reuses OffsetResult to hold the gain readings.
                OffsetResult = AnalogInputInstrument.Read(activeAnalogOutputs.ToArray());
                outputIx = 0;
                foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (calibrationSubject.AnalogOutputExist[i])
                        {
                            calibrationSubject.CalibrateAnalogOutputGain(i, _outputAmplBx[breakPoint], OffsetResult[outputIx]);
                            outputIx++;
                        }
                    }
                    calibrationSubject.WriteAnalogOutputCalibration();
                }

                // Check reading after the gain write; the expected value is the level times
                // MaxOutput, with the same tolerance as the offset check.
                double[] gainResult = AnalogInputInstrument.Read(activeAnalogOutputs.ToArray());
                outputIx = 0;
                foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (calibrationSubject.AnalogOutputExist[i])
                        {
                            CalibrationSubject.CheckDiff(gainResult[outputIx], _outputAmplBx[breakPoint] * calibrationSubject.MaxOutput[i],
                                calibrationSubject.MaxOutput[i] * _allowedAnalogueOutputError);
                            outputIx++;
                        }
                    }
                }
            }


            // Each subject leaves output calibration, then its serial number and report are
            // printed to the console.
            foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
            {
                calibrationSubject.ExitOutputCalibration();
                Console.WriteLine("Transducer: " + calibrationSubject.Transducer.InternalsReader.SerialNumber);
                calibrationSubject.DumpOutputCalibrationReport();
            }
        }
        /// <summary>
        /// Requires between 1 and nrOfBreakpoints entries in OutputAmplBx.
        /// </summary>
        private void ValidateBreakPoints()
        {
            if (OutputAmplBx.Count < 1 || OutputAmplBx.Count > nrOfBreakpoints)
            {
                throw new Exception("Wrong number of breakpoints.");
            }
        }

        /// <summary>
        /// Reads each subject's output configuration and passes the instrument one input type per
        /// channel, four per subject in list order; any hardware type other than Volt is set up as
        /// current.
        /// </summary>
        private void SetupAnalogInputInstrument()
        {
            List<InputType> inputTypes = new List<InputType>();
            foreach (CalibrationSubject calibrationSubject in _calibrationSubjects)
            {
                calibrationSubject.ReadAnalogOutputConfig();
                for (int i = 0; i < 4; i++)
                {
                    InputType it = InputType.Current;
                    if (calibrationSubject.AnalogueChannels[i].HardwareType == AnalogueHardwareType.Volt)
                    {
                        it = InputType.Voltage;
                    }

                    inputTypes.Add(it);
                }
            }
            _analogInputInstrument.Setup(inputTypes.ToArray());
        }

        /// <summary>
        /// True only for U1, U2 and U3.
        /// </summary>
        private bool IsVoltage(SignalIndex si)
        {
            bool isV = false;
            if (si == SignalIndex.U1 || si == SignalIndex.U2 || si == SignalIndex.U3)
            {
                isV = true;
            }
            return isV;
        }
    }
}
