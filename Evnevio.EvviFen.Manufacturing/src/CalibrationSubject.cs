/*
 * Calibrates a three-phase measuring transducer over Modbus, covering both its voltage and current
 * inputs and its four analogue outputs. For inputs, PrepareForInputCalibration unlocks and resets
 * the calibration, applies a fixed input setup and maps twelve virtual registers. MeasureLoadPoint
 * then averages NrOfSamples readings per load point, checks them and stores a correction at the
 * load point's index. The phase-angle, amplitude and frequency steps map those corrections through
 * the Calibrator's cross-reference tables into eight-entry fixed-point arrays and write them to
 * CalibrationConfig. For outputs, ReadAnalogOutputConfig and PrepareForOutputCalibration come
 * first, then offset and gain corrections are collected from externally measured values and
 * written together. Each Exit method writes zero to the lock register.
 */
using Evnevio.EvviFen;
using Evnevio.EvviFen.Configuration;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Readers;
using Evnevio.Mathematics;
using Evnevio.Manufacturing;
using Evnevio.Mathematics.Trigonometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace Evnevio.EvviFen.Manufacturing
{
    public partial class CalibrationSubject
    {
        /// <summary>
        /// Records which calibration sections have been written to the device since
        /// ResetInputCalibration cleared them. PerformAmplitudeCalibration refuses to run unless
        /// both breakpoint flags are set, so a phase-angle step must come first.
        /// </summary>
        private struct CalConfigWritten
        {
            public bool UBrks;
            public bool IBrks;
            public bool UAmp;
            public bool IAmp;
            public bool UPhase;
            public bool IPhase;
            public bool FBrks;
            public bool FAmp;
        };
        /// <summary>
        /// Device connection used for every read and write; the Transducer property gets and sets
        /// it.
        /// </summary>
        private ProTransducer _transducer;
        /// <summary>
        /// Averaged readings indexed by load point index, so entry n pairs with
        /// _calibrator.InputLoadPoints[n]; AnalyzeMeasurement grows it with blank LoadPoints to fit
        /// any index.
        /// </summary>
        private List<LoadPoint> _measurementResults = new List<LoadPoint>();
        /// <summary>
        /// Raw samples for the load point being measured; PerformMeasurement refills it from
        /// scratch on each call.
        /// </summary>
        private List<LoadPoint> _presentMeasurements = new List<LoadPoint>();
        private int _nrOfSamples = 10;
        /// <summary>
        /// Parallel to _measurementResults, one correction per load point index; the calibrate
        /// steps later overwrite the entries they use.
        /// </summary>
        private List<LoadPoint> _corrections = new List<LoadPoint>();
        private Calibrator _calibrator;
        /// <summary>
        /// Every array written to the device has exactly this many entries; CreateConfigArray pads
        /// short inputs and drops anything beyond it.
        /// </summary>
        private const int nrOfBreakpoints = 8;
        private AnalogueHardwareConfiguration _analogueHWConfig = new AnalogueHardwareConfiguration();
        /// <summary>
        /// One list per analogue output of raw gain-step measurements, appended in call order.
        /// </summary>
        private List<Double>[] _outputMeasurementResults = new List<Double>[4];
        /// <summary>
        /// Offset measurement per output; PrepareForOutputCalibration resets it to 100.0, and so
        /// does ReadAnalogOutputConfig for outputs with no hardware.
        /// </summary>
        private Double[] _outputMeasurementResultsOffset = new Double[4];
        /// <summary>
        /// Gain factors per output, reference divided by measured, in the order
        /// CalibrateAnalogOutputGain was called.
        /// </summary>
        private List<Double>[] _outputGainCorrections = new List<Double>[4];
        /// <summary>
        /// Offset correction per output, already scaled into device counts by
        /// CalibrateAnalogOutputOffset; it is rounded only when written.
        /// </summary>
        private Double[] _outputOffsetCorrection = new Double[4];
        /// <summary>
        /// Full-scale value per output, with mA figures converted to A, e.g. 20 mA becomes 0.02. It
        /// stays zero until ReadAnalogOutputConfig runs.
        /// </summary>
        private Double[] _maxOutput = new Double[4];
        /// <summary>
        /// True where the output has hardware. It defaults to all false, so
        /// ConfigureForOutputCalibration sets every output Inactive if ReadAnalogOutputConfig has
        /// not run.
        /// </summary>
        private bool[] _analogOutput = new bool[4];
        private CalConfigWritten _calConfigWritten;
        /// <summary>
        /// Value of holding register 1288 saved by SetLock so that RestoreLock can write it back.
        /// </summary>
        private ushort _phaseLockMode;

        internal ProTransducer Transducer
        {
            get { return _transducer; }
            set { _transducer = value; }
        }
        /// <summary>
        /// Number of readings averaged per load point by PerformMeasurement; it defaults to 10.
        /// </summary>
        public int NrOfSamples 
        {
            get { return _nrOfSamples; }
            set { _nrOfSamples = value; }
        }

        /// <summary>
        /// Channels of the hardware configuration; before ReadAnalogOutputConfig this is the
        /// freshly constructed default configuration.
        /// </summary>
        public List<AnalogueHardware> AnalogueChannels 
        {
            get { return _analogueHWConfig.AnalogueChannels; }
        }

        /// <summary>
        /// Returns the live array, so callers see and can change the same lists this class fills.
        /// </summary>
        public List<Double>[] OutputMeasurementResults
        {
            get { return _outputMeasurementResults; }
        }
        public Double[] OutputMeasurementResultsOffset
        {
            get { return _outputMeasurementResultsOffset; }
        }
        public Double[] MaxOutput
        {
            get { return _maxOutput; }
        }
        public bool[] AnalogOutputExist
        {
            get { return _analogOutput; }
        }

        /// <summary>
        /// Creates the four per-output lists up front, so Clear and Add calls never meet null, and
        /// keeps the Calibrator from GetInstance for reference load points and index tables.
        /// </summary>
        public CalibrationSubject(ProTransducer transducer)
        {
            this.Transducer = transducer;
            this._calibrator = Calibrator.GetInstance();
            for (int ix=0; ix < _outputMeasurementResults.Length; ix++)
            {
                _outputMeasurementResults[ix] = new List<Double>();
                _outputGainCorrections[ix] = new List<Double>();
            }
        }

        public void Reset()
        {
        }

        /// <summary>
        /// Unlocks calibration writes before resetting, because the write below goes to the device.
        /// Failure throws before the flags are cleared, which leaves the previous flag state in
        /// place.
        /// </summary>
        private void ResetInputCalibration()
        {
            EnableCalibrationWrite();
            Transducer.CalibrationConfig.ResetInput();
            if (!Transducer.CalibrationConfig.WriteInputCalibration(null).Success())
            {
                throw new Exception("Could not write input calibration.");
            }
            _calConfigWritten.UBrks = false;
            _calConfigWritten.IBrks = false;
            _calConfigWritten.UAmp = false;
            _calConfigWritten.IAmp = false;
            _calConfigWritten.UPhase = false;
            _calConfigWritten.IPhase = false;
            _calConfigWritten.FBrks = false;
            _calConfigWritten.FAmp = false;
        }

        /// <summary>
        /// Sets primary and secondary equal, 100 for every voltage and 1 for every current, so the
        /// readings are not scaled by a transformer ratio. The three-element wye method then gives
        /// each phase its own element.
        /// </summary>
        private void ConfigureForInputCalibration()
        {
            for (int i = 0; i < 3; ++i)
            {
                this.Transducer.InputConfig.VoltagePrimary[i] = 100;
                this.Transducer.InputConfig.VoltageSecondary[i] = this.Transducer.InputConfig.VoltagePrimary[i];
                this.Transducer.InputConfig.CurrentPrimary[i] = 1;
                this.Transducer.InputConfig.CurrentSecondary[i] = this.Transducer.InputConfig.CurrentPrimary[i];
            }
            this.Transducer.InputConfig.MeasuringMethod = MeasuringMethod.ThreeElementAsymetricalY;
            this.Transducer.InputConfig.Write();
        }

        /// <summary>
        /// Register order matters: LoadPoint values are built in this order, six amplitudes (U1–U3,
        /// I1–I3) followed by the six matching phase angles. GetPhaseCorrections relies on that +6
        /// offset.
        /// </summary>
        private void SetupMeasurements()
        {
            ModBusInputRegister[] modbusMap = new ModBusInputRegister[12]; 
            modbusMap[0] = ModBusInputRegister.VoltageL1N;
            modbusMap[1] = ModBusInputRegister.VoltageL2N;
            modbusMap[2] = ModBusInputRegister.VoltageL3N;
            modbusMap[3] = ModBusInputRegister.CurrentL1;
            modbusMap[4] = ModBusInputRegister.CurrentL2;
            modbusMap[5] = ModBusInputRegister.CurrentL3;
            modbusMap[6] = ModBusInputRegister.PhaseAngleVoltageL1;
            modbusMap[7] = ModBusInputRegister.PhaseAngleVoltageL2;
            modbusMap[8] = ModBusInputRegister.PhaseAngleVoltageL3;
            modbusMap[9] = ModBusInputRegister.PhaseAngleCurrentL1;
            modbusMap[10] = ModBusInputRegister.PhaseAngleCurrentL2;
            modbusMap[11] = ModBusInputRegister.PhaseAngleCurrentL3;
            Transducer.VirtualModbusConfig.VirtualModbusMap.Clear(); // Allow repeated calls to this method.
            Transducer.VirtualModbusConfig.VirtualModbusMap.AddRange(modbusMap);
            if (!Transducer.VirtualModbusConfig.Write().Success())
            {
                throw new Exception("Failed to setup measurement registers.");
            }
        }
        
        /// <summary>
        /// Order matters: reset and unlock first, then the input setup, then the register map that
        /// ReadLoadPoint checks for twelve entries. Clearing the lists drops load points from any
        /// earlier run.
        /// </summary>
        public void PrepareForInputCalibration()
        {
            ResetInputCalibration();
            ConfigureForInputCalibration();
            SetupMeasurements();
            this._measurementResults.Clear();
            this._corrections.Clear();
        }

        /// <summary>
        /// presentMeasurementIx must be a valid index into _calibrator.InputLoadPoints, because
        /// AnalyzeMeasurement compares the result against that reference.
        /// </summary>
        public void MeasureLoadPoint(int presentMeasurementIx)
        {
            PerformMeasurement();
            AnalyzeMeasurement(presentMeasurementIx);
        }


        /// <summary>
        /// Writes zero to the lock register after an input calibration; this needs no result from
        /// any earlier step.
        /// </summary>
        public void ExitInputCalibration()
        {
            DisableCalibrationWrite();
        }

        /// <summary>
        /// Writes phase corrections for I1–I3 and, first, their amplitude breakpoints, the
        /// amplitudes at which the phase corrections apply. Breakpoints use Q11, and correction
        /// angles are converted to radians and use Q14. Either failed write throws, leaving later
        /// sections unwritten.
        /// </summary>
        public void PerformCurrentPhaseAngleCalibration()
        {
            CalculatePhaseCorrections(new SignalIndex[] {SignalIndex.I1, SignalIndex.I2, SignalIndex.I3 });

            Double[] data = GetAmpBreakpoints(SignalIndex.I1); 
            Transducer.CalibrationConfig.AmplitudeCalibBreakpointsCurrentPhase1 = CreateConfigArray(data, 11, true);
            data = GetAmpBreakpoints(SignalIndex.I2);
            Transducer.CalibrationConfig.AmplitudeCalibBreakpointsCurrentPhase2 = CreateConfigArray(data, 11, true);
            data = GetAmpBreakpoints(SignalIndex.I3);
            Transducer.CalibrationConfig.AmplitudeCalibBreakpointsCurrentPhase3 = CreateConfigArray(data, 11, true);

            if (!Transducer.CalibrationConfig.WriteAmplitudeBreakpoints(null).Success())
            {
                throw new Exception("Communication Error.");
            }
            _calConfigWritten.UBrks = true;
            _calConfigWritten.IBrks = true;

            // Phase corrections are read at PhaseLPIx, the load points CalculatePhaseCorrections
            // has just refreshed against the reference.
            Double[] x = GetPhaseCorrections(SignalIndex.I1);
            Transducer.CalibrationConfig.PhaseCalibCorrGivenAmplitudeCurrentPhase1 = CreateConfigArray(x, 14, false);
            x = GetPhaseCorrections(SignalIndex.I2);
            Transducer.CalibrationConfig.PhaseCalibCorrGivenAmplitudeCurrentPhase2 = CreateConfigArray(x, 14, false);
            x = GetPhaseCorrections(SignalIndex.I3);
            Transducer.CalibrationConfig.PhaseCalibCorrGivenAmplitudeCurrentPhase3 = CreateConfigArray(x, 14, false);

            if (!Transducer.CalibrationConfig.WritePhaseCalibCorrGivenAmplitude(null).Success())
            {
                throw new Exception("Communication Error.");
            }
            _calConfigWritten.IPhase = true;
        }

        /// <summary>
        /// In CalibrateReference mode SetCurrentAsAngleReference runs instead of the current phase
        /// step; otherwise the current phase is calibrated first. The voltage breakpoints and phase
        /// corrections are then written the same way, with Q5 breakpoints.
        /// </summary>
        public void PerformPhaseAngleCalibration()
        {
            if (_calibrator.AngleCalib == AngleCalibration.CalibrateReference)
            {
                SetCurrentAsAngleReference();
            }
            else
            {
                PerformCurrentPhaseAngleCalibration();
            }

            CalculatePhaseCorrections(new SignalIndex[] { SignalIndex.U1, SignalIndex.U2, SignalIndex.U3 });

            Double[] data = GetAmpBreakpoints(SignalIndex.U1);
            Transducer.CalibrationConfig.AmplitudeCalibBreakpointsVoltagePhase1 = CreateConfigArray(data, 5, true);
            data = GetAmpBreakpoints(SignalIndex.U2);
            Transducer.CalibrationConfig.AmplitudeCalibBreakpointsVoltagePhase2 = CreateConfigArray(data, 5, true);
            data = GetAmpBreakpoints(SignalIndex.U3);
            Transducer.CalibrationConfig.AmplitudeCalibBreakpointsVoltagePhase3 = CreateConfigArray(data, 5, true);

            if (!Transducer.CalibrationConfig.WriteAmplitudeBreakpoints(null).Success())
            {
                throw new Exception("Communication Error.");
            }
            // These flags gate PerformAmplitudeCalibration; they are set here even when the
            // current breakpoints came from the other branch.
            _calConfigWritten.UBrks = true;
            _calConfigWritten.IBrks = true;

            Double[] x = GetPhaseCorrections(SignalIndex.U1);
            Transducer.CalibrationConfig.PhaseCalibCorrGivenAmplitudeVoltagePhase1 = CreateConfigArray(x, 14, false);
            x = GetPhaseCorrections(SignalIndex.U2);
            Transducer.CalibrationConfig.PhaseCalibCorrGivenAmplitudeVoltagePhase2 = CreateConfigArray(x, 14, false);
            x = GetPhaseCorrections(SignalIndex.U3);
            Transducer.CalibrationConfig.PhaseCalibCorrGivenAmplitudeVoltagePhase3 = CreateConfigArray(x, 14, false);

            if (!Transducer.CalibrationConfig.WritePhaseCalibCorrGivenAmplitude(null).Success())
            {
                throw new Exception("Communication Error.");
            }
            _calConfigWritten.UPhase = true;
        }

        /// <summary>
        /// Recomputes the amplitude corrections for all six signals against the reference first,
        /// then needs both breakpoint flags from a phase-angle step. Without them it throws before
        /// writing anything.
        /// </summary>
        public void PerformAmplitudeCalibration()
        {
            CalculateAmplitudeCorrections();
            if (!_calConfigWritten.UBrks || !_calConfigWritten.IBrks)
            {
                throw new Exception("Error in amplitude calibration.");
            }

            // Each correction table is stored in Q14 with an offset of 1.0, and entries past the
            // supplied data are padded with 0.
            Double[] data = GetAmplitudeCorrections(SignalIndex.U1);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenAmplitudeVoltagePhase1 = CreateConfigArray(data, 14, 1.0, false);
            data = GetAmplitudeCorrections(SignalIndex.U2);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenAmplitudeVoltagePhase2 = CreateConfigArray(data, 14, 1.0, false);
            data = GetAmplitudeCorrections(SignalIndex.U3);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenAmplitudeVoltagePhase3 = CreateConfigArray(data, 14, 1.0, false);

            data = GetAmplitudeCorrections(SignalIndex.I1);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenAmplitudeCurrentPhase1 = CreateConfigArray(data, 14, 1.0, false);
            data = GetAmplitudeCorrections(SignalIndex.I2);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenAmplitudeCurrentPhase2 = CreateConfigArray(data, 14, 1.0, false);
            data = GetAmplitudeCorrections(SignalIndex.I3);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenAmplitudeCurrentPhase3 = CreateConfigArray(data, 14, 1.0, false);

            if (!Transducer.CalibrationConfig.WriteAmplitudeCalibCorrGivenAmplitude(null).Success())
            {
                throw new Exception("Communication Error.");
            }
            _calConfigWritten.UAmp = true;
            _calConfigWritten.IAmp = true;
        }

        /// <summary>
        /// Frequency corrections are taken against the measured load point at the calibrator's
        /// reference index rather than against the reference values, so the reference entry itself
        /// compares with itself.
        /// </summary>
        public void PerformFrequencyCalibration()
        {
            int referenceIx = _calibrator.GetFrequencyReference(); 

            foreach (SignalIndex si in new SignalIndex[] { SignalIndex.U1, SignalIndex.U2, SignalIndex.U3,
                SignalIndex.I1, SignalIndex.I2, SignalIndex.I3 })
            for (int jx = 0; jx < _calibrator.FreqXRef.Count; jx++)
            {
                int ix = _calibrator.FreqXRef[jx].AmplitudeLPIx;
                _corrections[ix] = LoadPoint.Correction(_measurementResults[ix], _measurementResults[referenceIx]);
            }

            // Breakpoints are the nominal reference frequencies, not measured ones, stored in Q8
            // and padded with Int16.MinValue.
            Double[] breakPoints = GetFreqBreakpoints(); 
            Transducer.CalibrationConfig.CommonCalibrationFrequency = CreateConfigArray(breakPoints, 8, true);
            if (!Transducer.CalibrationConfig.WriteCommonCalibrationBreakpoints(null).Success())
            {
                throw new Exception("Communication Error.");
            }
            _calConfigWritten.FBrks = true;

            // Frequency corrections use Q16 with an offset of 1.0 and are taken at the same load
            // point indices as the breakpoints, so entry n of each array pairs with breakpoint n.
            Double[] data = GetFrequencyCorrections(SignalIndex.U1);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenFrequencyVoltagePhase1 = CreateConfigArray(data, 16, 1.0, false);
            data = GetFrequencyCorrections(SignalIndex.U2);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenFrequencyVoltagePhase2 = CreateConfigArray(data, 16, 1.0, false);
            data = GetFrequencyCorrections(SignalIndex.U3);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenFrequencyVoltagePhase3 = CreateConfigArray(data, 16, 1.0, false);

            data = GetFrequencyCorrections(SignalIndex.I1);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenFrequencyCurrentPhase1 = CreateConfigArray(data, 16, 1.0, false);
            data = GetFrequencyCorrections(SignalIndex.I2);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenFrequencyCurrentPhase2 = CreateConfigArray(data, 16, 1.0, false);
            data = GetFrequencyCorrections(SignalIndex.I3);
            Transducer.CalibrationConfig.AmplitudeCalibCorrGivenFrequencyCurrentPhase3 = CreateConfigArray(data, 16, 1.0, false);

            if (!Transducer.CalibrationConfig.WriteAmplitudeCalibCorrGivenFrequency(null).Success())
            {
                throw new Exception("Communication Error.");
            }
            _calConfigWritten.FAmp = true;
        }

        /// <summary>
        /// Scales each measured RMS amplitude by √2, e.g. 100 V read gives a breakpoint of about
        /// 141.42. The order follows AmpXRef for this signal, and the readings come from measured
        /// results rather than from reference values.
        /// </summary>
        private Double[] GetAmpBreakpoints(SignalIndex si)
        {
            Double[] retData = new Double[_calibrator.AmpXRef[(int)si].Count];
            for (int ix = 0; ix < _calibrator.AmpXRef[(int)si].Count; ix++)
            {
                int offIx = _calibrator.AmpXRef[(int)si][ix].AmplitudeLPIx;
                retData[ix] = this._measurementResults[offIx].Parameter[(int)si] * Math.Sqrt(2.0);
            }
            return retData;
        }

        /// <summary>
        /// The array length and order follow FreqXRef; each entry is the frequency of the reference
        /// load point it names.
        /// </summary>
        private Double[] GetFreqBreakpoints()
        {
            Double[] retData = new Double[_calibrator.FreqXRef.Count];
            for (int ix = 0; ix < _calibrator.FreqXRef.Count; ix++)
            {
                int offIx = _calibrator.FreqXRef[ix].AmplitudeLPIx;
                retData[ix] = _calibrator.InputLoadPoints[offIx].Frequency;
            }
            return retData;
        }

        /// <summary>
        /// Reads the phase parameter at offset +6, matching the register order from
        /// SetupMeasurements, and converts it from degrees to radians, e.g. 0.5° becomes about
        /// 0.0087.
        /// </summary>
        private Double[] GetPhaseCorrections(SignalIndex si)
        {
            Double[] retData = new Double[_calibrator.AmpXRef[(int)si].Count];
            for (int ix = 0; ix < _calibrator.AmpXRef[(int)si].Count; ix++)
            {
                int offIx = _calibrator.AmpXRef[(int)si][ix].PhaseLPIx;
                retData[ix] = AngleConverter.RadiansFromDegrees(this._corrections[offIx].Parameter[((int)si) + 6]);
            }
            return retData;
        }

        /// <summary>
        /// Entry order follows AmpXRef, taken at AmplitudeLPIx, the same indices GetAmpBreakpoints
        /// uses, so each correction lines up with its breakpoint.
        /// </summary>
        private Double[] GetAmplitudeCorrections(SignalIndex si)
        {
            Double[] retData = new Double[_calibrator.AmpXRef[(int)si].Count];
            for (int ix = 0; ix < _calibrator.AmpXRef[(int)si].Count; ix++)
            {
                int offIx = _calibrator.AmpXRef[(int)si][ix].AmplitudeLPIx;
                retData[ix] = _corrections[offIx].Parameter[(int)si];
            }
            return retData;
        }

        /// <summary>
        /// Uses the same FreqXRef indices as GetFreqBreakpoints, so entry n matches breakpoint n.
        /// </summary>
        private Double[] GetFrequencyCorrections(SignalIndex si)
        {
            Double[] retData = new Double[_calibrator.FreqXRef.Count];
            for (int ix = 0; ix < _calibrator.FreqXRef.Count; ix++)
            {
                int offIx = _calibrator.FreqXRef[ix].AmplitudeLPIx;
                retData[ix] = _corrections[offIx].Parameter[(int)si];
            }
            return retData;
        }


        /// <summary>
        /// Overwrites the stored corrections only at each signal's PhaseLPIx entries, always
        /// against the calibrator's reference values. _measurementResults must already hold those
        /// indices, or indexing throws.
        /// </summary>
        private void CalculatePhaseCorrections(SignalIndex[] signals)
        {
            foreach (SignalIndex si in signals)
            for (int ix=0; ix < _calibrator.AmpXRef[(int)si].Count; ix++)
            {
                int offIx = _calibrator.AmpXRef[(int)si][ix].PhaseLPIx;
                this._corrections[offIx] = LoadPoint.Correction(this._measurementResults[offIx], _calibrator.InputLoadPoints[offIx]);
            }
        }

        /// <summary>
        /// Recomputes the correction at every AmplitudeLPIx for all six signals, replacing any
        /// value left there by an earlier step.
        /// </summary>
        private void CalculateAmplitudeCorrections()
        {
            foreach (SignalIndex si in new SignalIndex[] { SignalIndex.U1, SignalIndex.U2, SignalIndex.U3,
                SignalIndex.I1, SignalIndex.I2, SignalIndex.I3 })
            for (int ix = 0; ix < _calibrator.AmpXRef[(int)si].Count; ix++)
            {
                int offIx = _calibrator.AmpXRef[(int)si][ix].AmplitudeLPIx;
                this._corrections[offIx] = LoadPoint.Correction(this._measurementResults[offIx], _calibrator.InputLoadPoints[offIx]);
           }
        }

        /// <summary>
        /// Each sample is a separate device read; a communication failure throws part way through,
        /// leaving a partial sample list.
        /// </summary>
        private void PerformMeasurement()
        {
            _presentMeasurements.Clear();
            for (int jx = 0; jx < NrOfSamples; jx++)
            {
                _presentMeasurements.Add(ReadLoadPoint());
            }
        }

        /// <summary>
        /// Pads both lists with blank LoadPoints up to the index, e.g. index 3 on empty lists adds
        /// four entries. The average is stored before the checks, so a failed check leaves the new
        /// average beside the old correction.
        /// </summary>
        private void AnalyzeMeasurement(int presentMeasurementIx)
        {
            while (_measurementResults.Count < (presentMeasurementIx +1))
            {
                _measurementResults.Add(new LoadPoint());
                _corrections.Add(new LoadPoint());
            }
            _measurementResults[presentMeasurementIx] = LoadPoint.Average(_presentMeasurements);
            CheckLoadPointAverage(_presentMeasurements, _measurementResults[presentMeasurementIx]);
            CheckLoadPointAgainstReference(_measurementResults[presentMeasurementIx], _calibrator.InputLoadPoints[presentMeasurementIx]);
            _corrections[presentMeasurementIx] = LoadPoint.Correction(_measurementResults[presentMeasurementIx], _calibrator.InputLoadPoints[presentMeasurementIx]);
        }

        /// <summary>
        /// Each sample must stay within an absolute 0.1 of the average for voltages and 0.002 for
        /// currents; only amplitudes are checked, not phases.
        /// </summary>
        private void CheckLoadPointAverage(List<LoadPoint> measurements, LoadPoint average)
        {
            foreach (LoadPoint measurement in measurements)
            {
                CheckDiff(measurement.U1Amp, average.U1Amp, 0.1);
                CheckDiff(measurement.U2Amp, average.U2Amp, 0.1);
                CheckDiff(measurement.U3Amp, average.U3Amp, 0.1);
                CheckDiff(measurement.I1Amp, average.I1Amp, 0.002);
                CheckDiff(measurement.I2Amp, average.I2Amp, 0.002);
                CheckDiff(measurement.I3Amp, average.I3Amp, 0.002);
            }
        }

        /// <summary>
        /// Amplitudes must be within 10% of the reference, checked only above 1.0 for voltage and
        /// 0.05 for current, so near-zero references never reach the division in CheckRelDiff. For
        /// example, a 100 V reference accepts 109 and rejects 111.
        /// </summary>
        private void CheckLoadPointAgainstReference(LoadPoint measurement, LoadPoint reference)
        {
            if (reference.U1Amp > 1.0) CheckRelDiff(measurement.U1Amp, reference.U1Amp, 0.1);
            if (reference.U2Amp > 1.0) CheckRelDiff(measurement.U2Amp, reference.U2Amp, 0.1);
            if (reference.U3Amp > 1.0) CheckRelDiff(measurement.U3Amp, reference.U3Amp, 0.1);
            if (reference.I1Amp > 0.05) CheckRelDiff(measurement.I1Amp, reference.I1Amp, 0.1);
            if (reference.I2Amp > 0.05) CheckRelDiff(measurement.I2Amp, reference.I2Amp, 0.1);
            if (reference.I3Amp > 0.05) CheckRelDiff(measurement.I3Amp, reference.I3Amp, 0.1);

            // Phases must be within 5 of the reference, using lower amplitude thresholds than
            // above. A phase can therefore be checked while its amplitude is not.
            if (reference.U1Amp > 0.1) CheckDiff(measurement.U1Phase, reference.U1Phase, 5.0);
            if (reference.U2Amp > 0.1) CheckDiff(measurement.U2Phase, reference.U2Phase, 5.0);
            if (reference.U3Amp > 0.1) CheckDiff(measurement.U3Phase, reference.U3Phase, 5.0);
            if (reference.I1Amp > 0.005) CheckDiff(measurement.I1Phase, reference.I1Phase, 5.0);
            if (reference.I2Amp > 0.005) CheckDiff(measurement.I2Phase, reference.I2Phase, 5.0);
            if (reference.I3Amp > 0.005) CheckDiff(measurement.I3Phase, reference.I3Phase, 5.0);
        }

        /// <summary>
        /// Resets the device side first, then activates outputs by their _analogOutput flags, then
        /// clears the local results. The 100.0 written to each offset matches what
        /// ReadAnalogOutputConfig writes for absent hardware.
        /// </summary>
        public void PrepareForOutputCalibration()
        {
            ResetOutputCalibration();
            ConfigureForOutputCalibration();
            for (int ix = 0; ix < 4; ix++)
            {
                _outputMeasurementResults[ix].Clear();
                _outputMeasurementResultsOffset[ix] = 100.0;
                _outputGainCorrections[ix].Clear();
                _outputOffsetCorrection[ix] = 0.0;
            }
        }

        public void ExitOutputCalibration()
        {
            DisableCalibrationWrite();
        }

        /// <summary>
        /// Replaces the whole hardware configuration with the one read from the device, then
        /// derives full scale and presence for four channels. It must run before
        /// PrepareForOutputCalibration, which reads the presence flags.
        /// </summary>
        public void ReadAnalogOutputConfig()
        {
            _analogueHWConfig = Transducer.InternalsReader.AnalogueHardwareConfiguration;
            for (int ix = 0; ix < 4; ix++)
            {
                _maxOutput[ix] = _analogueHWConfig.AnalogueChannels[ix].Quantity;
                if (_analogueHWConfig.AnalogueChannels[ix].Unit == "mA")
                {
                    _maxOutput[ix] /= 1000.0;
                }
                // Channels without hardware are flagged absent and their results are reset.
                // ConfigureForOutputCalibration then sets them to Inactive instead of
                // RemoteControl.
                if (_analogueHWConfig.AnalogueChannels[ix].HardwareType == AnalogueHardwareType.NoHardware)
                {
                    _outputMeasurementResultsOffset[ix] = 100.0;
                    _outputMeasurementResults[ix].Clear();
                    _analogOutput[ix] = false;
                }
                else
                {
                    _analogOutput[ix] = true;
                }
            }
        }


        /// <summary>
        /// Unlocks, resets the output calibration and writes the calibrator's output breakpoints in
        /// Q14, padded with Int16.MinValue. Only the first eight breakpoints reach the device.
        /// </summary>
        private void ResetOutputCalibration()
        {
            CalibrationConfig config = Transducer.CalibrationConfig;
            EnableCalibrationWrite();
            config.ResetAnalogOutput();

            Double[] data = _calibrator.OutputAmplBx.ToArray();
            config.CommonCalibrationBreakpointsAnalogOutput = CreateConfigArray(data, 14, true);
            if (!config.WriteCalibrationAnalogOutput(null).Success())
            {
                throw new Exception("Could not write analog output calibration.");
            }
        }
        /// <summary>
        /// Outputs with hardware are put under remote control so SetAnalogOutput can drive them;
        /// the rest are made Inactive. The result of Write is not checked here.
        /// </summary>
        private void ConfigureForOutputCalibration()
        {
            AnalogueOutputConfig config = Transducer.AnalogueOutputConfig;
            if (_analogOutput[0])
            {
                config.AnalogueOutput[0].Quantity = AnalogueOutputQuantity.RemoteControl;
            }
            else
            {
                config.AnalogueOutput[0].Quantity = AnalogueOutputQuantity.Inactive;
            }
            if (_analogOutput[1])
            {
                config.AnalogueOutput[1].Quantity = AnalogueOutputQuantity.RemoteControl;
            }
            else
            {
                config.AnalogueOutput[1].Quantity = AnalogueOutputQuantity.Inactive;
            }
            if (_analogOutput[2])
            {
                config.AnalogueOutput[2].Quantity = AnalogueOutputQuantity.RemoteControl;
            }
            else
            {
                config.AnalogueOutput[2].Quantity = AnalogueOutputQuantity.Inactive;
            }
            if (_analogOutput[3])
            {
                config.AnalogueOutput[3].Quantity = AnalogueOutputQuantity.RemoteControl;
            }
            else
            {
                config.AnalogueOutput[3].Quantity = AnalogueOutputQuantity.Inactive;
            }
            config.Write(null);
        }

        /// <summary>
        /// Scales a fraction of full scale, e.g. 0.5 on a 20 mA output, 0.02 A, gives 0.01.
        /// </summary>
        private Double ConvertRelativeToAbsolute(int outputIx, Double relative)
        {
            return relative * _maxOutput[outputIx];
        }

        /// <summary>
        /// Refreshes the reader from the device before indexing, so the value is the present one
        /// rather than cached.
        /// </summary>
        private float GetAnalogOutput(int outputIx)
        {
            this.Transducer.OutputValuesReader.Read();
            return Transducer.OutputValuesReader.AnalogueValues[outputIx];
        }

        /// <summary>
        /// Blocks for three seconds after each set, presumably to let the output settle; callers
        /// setting many outputs wait that long each time.
        /// </summary>
        public void SetAnalogOutput(int outputIx, float level)
        {
            Transducer.OutputValuesReader.SetAnalogOutput(outputIx, level);
            Thread.Sleep(3000);
        }
        public void SetAnalogOutputRelative(int outputIx, Double level)
        {
            Double abs = ConvertRelativeToAbsolute(outputIx, level);

            SetAnalogOutput(outputIx, (float)abs);
        }

        /// <summary>
        /// Scales the measured offset into device counts and negates it, e.g. full scale 0.02 and a
        /// reading of 0.0001 give -131.072. The raw value is stored before the 5% of full scale
        /// check runs, so a rejected reading is still recorded.
        /// </summary>
        public void CalibrateAnalogOutputOffset(int outputIx, Double meas)
        {
            Double referenceDiv = 26214.4 / _maxOutput[outputIx];
            _outputMeasurementResultsOffset[outputIx] = meas;

            CheckDiff(meas, 0.0, _maxOutput[outputIx] * 0.05);
            _outputOffsetCorrection[outputIx] = -meas * referenceDiv;
        }

        /// <summary>
        /// Stores the reading before the 10% check, then the factor reference/measured, e.g.
        /// 0.01/0.0098 ≈ 1.0204. A zero reading fails the check before the division.
        /// </summary>
        public void CalibrateAnalogOutputGain(int outputIx, Double relAmpl, Double meas)
        {
            _outputMeasurementResults[outputIx].Add(meas);
            Double abs = ConvertRelativeToAbsolute(outputIx, relAmpl);
            CheckRelDiff(meas, abs, 0.1);
            _outputGainCorrections[outputIx].Add(abs / meas);
        }

        /// <summary>
        /// Offsets are rounded and stored as their 16-bit pattern, e.g. -131.072 → -131 → 65405.
        /// Gain lists are converted in Q16 with an offset of 1.0 and padded with 0. Each output is
        /// then set to its own read-back value, adding three seconds per output.
        /// </summary>
        public void WriteAnalogOutputCalibration()
        {
            CalibrationConfig config = Transducer.CalibrationConfig;

            // The rounded corrections are cast to short and then to ushort before they are stored.
            config.CalibrationAnalogOutput1Offset = (ushort)(short)(Math.Round(_outputOffsetCorrection[0]));
            config.CalibrationAnalogOutput2Offset = (ushort)(short)(Math.Round(_outputOffsetCorrection[1]));
            config.CalibrationAnalogOutput3Offset = (ushort)(short)(Math.Round(_outputOffsetCorrection[2]));
            config.CalibrationAnalogOutput4Offset = (ushort)(short)(Math.Round(_outputOffsetCorrection[3]));

            config.CalibrationAnalogOutput1 = CreateConfigArray(_outputGainCorrections[0], 16, 1.0, false);
            config.CalibrationAnalogOutput2 = CreateConfigArray(_outputGainCorrections[1], 16, 1.0, false);
            config.CalibrationAnalogOutput3 = CreateConfigArray(_outputGainCorrections[2], 16, 1.0, false);
            config.CalibrationAnalogOutput4 = CreateConfigArray(_outputGainCorrections[3], 16, 1.0, false);
            config.WriteCalibrationAnalogOutput(null);
            SetAnalogOutput(0, GetAnalogOutput(0));
            SetAnalogOutput(1, GetAnalogOutput(1));
            SetAnalogOutput(2, GetAnalogOutput(2));
            SetAnalogOutput(3, GetAnalogOutput(3));
        }

        /// <summary>
        /// Prints each array on its own line after its label; the breakpoint list is the same for
        /// all four outputs and is repeated per output.
        /// </summary>
        public void DumpOutputCalibrationReport()
        {
            Console.Write("_outputMeasurementResultsOffset (all outputs)");
            Display(_outputMeasurementResultsOffset);
            Console.Write("_outputOffsetCorrection (all outputs)");
            Display(_outputOffsetCorrection);

            for (int ix=0; ix<4; ix++)
            {

                Console.Write("_calibrator.OutputAmplBx output: " + ix);
                Display(_calibrator.OutputAmplBx.ToArray());
                Console.Write("_outputMeasurementResults output: " + ix);
                Display(_outputMeasurementResults[ix].ToArray());
                Console.Write("_outputGainCorrections output: " + ix);
                Display(_outputGainCorrections[ix].ToArray());
            }
        }

        /// <summary>
        /// Writes a fixed value to the lock/unlock register; every calibration write in this class
        /// follows a call to this method.
        /// </summary>
        private void EnableCalibrationWrite()
        {
            ushort[] writeData = { 34727 };
            Transducer.WriteValues(ModBusHoldingRegister.LockUnlock_Register, writeData);
        }
        private void DisableCalibrationWrite()
        {
            ushort[] writeData = { 0 };
            Transducer.WriteValues(ModBusHoldingRegister.LockUnlock_Register, writeData);
        }

        /// <summary>
        /// True only for U1, U2 and U3; every current signal gives false.
        /// </summary>
        private bool IsVoltage(SignalIndex si)
        {
            bool retVal = false;
            if (si == SignalIndex.U1 || si == SignalIndex.U2 || si == SignalIndex.U3)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Starts and ends with a line break, with each value followed by "; ".
        /// </summary>
        private void Display(Double[] data)
        {
            Console.WriteLine();
            for (int jx = 0; jx < data.Length; jx++)
            {
                Console.Write(data[jx] + "; ");
            }
            Console.WriteLine();
        }

        /// <summary>
        /// Uses the current time as reference and passes no signal index, so only the lock flag is
        /// checked.
        /// </summary>
        public bool VerifyLock()
        {
            return VerifyLock(DateTime.Now);
        }
        public bool VerifyLock(DateTime referenceTime)
        {
            return VerifyLock(referenceTime, -1);
        }

        /// <summary>
        /// Waits until 200 ms past the reference, then polls register 264 for up to 5 s until its
        /// second word is 1. After a 2 s pause it polls again. With signalIx not -1 the first word
        /// must equal it as well. Failure throws, so the method only ever returns true.
        /// </summary>
        private bool VerifyLock(DateTime referenceTime, int signalIx)
        {
            ushort[] data = new ushort[2];
            bool locked;
            TimeSpan diff;
            diff = DateTime.Now - referenceTime;
            if (diff.Milliseconds < 200)
            {
                Thread.Sleep(200 - diff.Milliseconds);
            }

            data[1] = 0;

            DateTime begin = DateTime.Now.AddSeconds(5);
            while ((data[1] != 1) && (DateTime.Now < begin))
            {
                if (!this.Transducer.ReadValues(264, data, true).Success()) 
                {
                    throw new Exception("Communication error");
                }
            }

            Thread.Sleep(2000);
            data[1] = 0;
            begin = DateTime.Now.AddSeconds(5);
            while ((data[1] != 1) && (DateTime.Now < begin ))
            {
                if (!this.Transducer.ReadValues(264, data, true).Success())
                {
                    throw new Exception("Communication error");
                }
            }

            locked = true;
            if (signalIx != -1)
            {
                if (data[0] != signalIx)
                {
                    locked = false;
                }
            }
            if (data[1] != 1) locked = false;
            if (!locked)
            {
                throw new Exception("Failed to lock. verify that the signal generator is attached to the transducer.");
            }
            return locked;
        }

        /// <summary>
        /// Saves register 1288 for RestoreLock, then writes 2 to it and the signal index to 1289.
        /// Reads and writes here go unchecked.
        /// </summary>
        private void SetLock(DateTime referenceTime, int signalIx)
        {
            ushort[] data = new ushort[1];
            TimeSpan diff;
            diff = DateTime.Now - referenceTime;
            if (diff.Milliseconds < 200)
            {
                Thread.Sleep(200 - diff.Milliseconds);
            }

            Transducer.ReadValues(1288, data, false);
            _phaseLockMode = data[0];
            data[0] = 2;
            Transducer.WriteValues(1288, data);
            data[0] = (ushort) signalIx;
            Transducer.WriteValues(1289, data);
        }
        /// <summary>
        /// Writes back the value saved by SetLock; without an earlier SetLock the saved value is
        /// still 0.
        /// </summary>
        private void RestoreLock()
        {
            ushort[] data = new ushort[1];
            data[0] = _phaseLockMode;
            Transducer.WriteValues(1288, data);
        }

        /// <summary>
        /// Reads as many virtual input registers as the map holds and copies them out; the success
        /// of the read is not checked.
        /// </summary>
        private void ReadVirtualInputRegisters(out double[] values)
        {
            ushort len = (ushort)Transducer.VirtualModbusConfig.VirtualModbusMap.Count;
            values = new double[len];
            Transducer.InstantValuesReader.SetCalcCounterIndex(-1);
            Transducer.InstantValuesReader.ReadContinuousData(null, ModBusInputRegister.VirtualInputRegisters, len);
            for (int ix = 0; ix < len; ix++)
            {
                values[ix] = Transducer.InstantValuesReader.Values[ix];
            }
        }

        

        /// <summary>
        /// Refuses any map other than the twelve registers set up by SetupMeasurements, so
        /// LoadPoint is always built from six amplitudes followed by six phases.
        /// </summary>
        private LoadPoint ReadLoadPoint()
        {
            ushort len = (ushort)Transducer.VirtualModbusConfig.VirtualModbusMap.Count;
            if (len != 12) 
                throw new Exception("Error in VirtualModbusConfig");
            double[] values = new double[len];
            Transducer.InstantValuesReader.SetCalcCounterIndex(-1);
            if (!Transducer.InstantValuesReader.ReadContinuousData(null, ModBusInputRegister.VirtualInputRegisters, len).Success())
            {
                throw new Exception("Communication Error");
            }
            for (int ix = 0; ix < len; ix++)
            {
                values[ix] = Transducer.InstantValuesReader.Values[ix];
            }
            return new LoadPoint(values);
        }

        /// <summary>
        /// Fills one row per measurement, each a full read of the virtual registers.
        /// </summary>
        private void ReadVirtualInputRegisters(out double[][] values, int nrOfMeasurements)
        {
            values = new double[nrOfMeasurements][];
            for (int ix = 0; ix < nrOfMeasurements; ix++)
            {
                ReadVirtualInputRegisters(out values[ix]);
            }
        }

        /// <summary>
        /// A reference below 1e-7 in magnitude throws rather than dividing. Otherwise the relative
        /// error must not exceed maxRelDiff, e.g. 0.0195 against 0.02 gives 0.025.
        /// </summary>
        private static void CheckRelDiff(double meas, double reference, double maxRelDiff)
        {
            if (Math.Abs(reference) < 1e-7) throw new Exception("Too small reference for relative comparision.");

            if (Math.Abs((meas - reference) / reference) > maxRelDiff)
            {
                throw new Exception("Measurements outside acceptable limit.");
            }
        }
        /// <summary>
        /// Element-wise check; the length comes from meas, so the other arrays must be at least as
        /// long.
        /// </summary>
        private static void CheckRelDiff(Double[] meas, Double[] reference, Double[] maxRelDiff)
        {
            int vectLen = meas.Length;
            for (int ix = 0; ix < vectLen; ix++)
            {
                CheckRelDiff(meas[ix], reference[ix], maxRelDiff[ix]);
            } 
        }

        /// <summary>
        /// A difference exactly equal to maxDiff passes; only a larger one throws.
        /// </summary>
        public static void CheckDiff(double meas, double reference, double maxDiff)
        {
            if (Math.Abs(meas - reference) > maxDiff)
            {
                throw new Exception("Measurements outside acceptable limit.");
            }
        }
        /// <summary>
        /// Element-wise absolute check; the length comes from meas.
        /// </summary>
        private static void CheckDiff(Double[] meas, Double[] refPhase, Double[] maxDiff)
        {
            int vectLen = meas.Length;
            for (int ix = 0; ix < vectLen; ix++)
            {
                CheckDiff(meas[ix], refPhase[ix], maxDiff[ix]);
            }
        }
        /// <summary>
        /// Compares every element of every row to the matching average; row length comes from the
        /// first row, which must exist.
        /// </summary>
        private static void CheckDiff(Double[][] input, Double[] ave, Double[] maxDiff)
        {
            // First dim in input is the number of measurements.
            int nrOfMeasurements = input.Length;
            int vectorLen = input[0].Length; 
            for (int ix = 0; ix < nrOfMeasurements; ix++)
            {
                for (int jx = 0; jx < vectorLen; jx++)
                {
                    if (Math.Abs(input[ix][jx] - ave[jx]) > maxDiff[jx])
                    {
                        throw new Exception("Too big variance between measurements.");
                    }
                }
            }
        }

        private ushort[] CreateConfigArray(List<Double> doubleList, short qValue, double offset, bool breakPoints)
        {
            return CreateConfigArray(doubleList.ToArray(), qValue, offset, breakPoints);
        }

        private ushort[] CreateConfigArray(Double[] doubleArray, short qValue, bool breakPoints)
        {
            return CreateConfigArray(doubleArray, qValue, 0, breakPoints);
        }
        /// <summary>
        /// Always returns eight values. Missing entries get Int16.MinValue for breakpoints, the
        /// lowest possible value, or 0 for corrections. Inputs longer than eight are cut off.
        /// FixedPoint.Convert2Short applies qValue and offset.
        /// </summary>
        private ushort[] CreateConfigArray(Double[] doubleArray, short qValue, Double offset, bool breakPoints)
        {
            short[] retData = new short[nrOfBreakpoints];
            for (int ix = 0; ix < nrOfBreakpoints; ix++)
            {
                if (ix < doubleArray.Length)
                {
                    retData[ix] = FixedPoint.Convert2Short(doubleArray[ix], qValue, offset);
                }
                else
                {
                    if (breakPoints)
                    {
                        retData[ix] = Int16.MinValue; // Smallest value
                    }
                    else
                    {
                        retData[ix] = 0;
                    }
                }
            }
            return MakeUshort(retData);
        }

        /// <summary>
        /// Keeps each 16-bit pattern unchanged, e.g. -1 becomes 65535 and Int16.MinValue becomes
        /// 32768.
        /// </summary>
        private ushort[] MakeUshort(short[] array)
        {
            ushort[] varray = new ushort[array.Length];
            for (int ix = 0; ix < array.Length; ix++)
            {
                varray[ix] = (ushort)array[ix];
            }
            return varray;
        }

        /// <summary>
        /// Swaps rows and columns; the column count comes from the first row, so input must be
        /// non-empty and rectangular.
        /// </summary>
        private static Double[][] Transpose(Double[][] input)
        {
            int rows = input.Length; // first index of input array

            int columns = input[0].Length; // second index of input array

            // Create a new array of pointers:
            Double[][] retVal = new Double[columns][];

            // Create new arrays and attach them to the pointers:
            for (int i = 0; i < columns; ++i)
                retVal[i] = new Double[rows];

            for (int row = 0; row < rows; ++row)
            {
                for (int col = 0; col < columns; ++col)
                {
                    retVal[col][row] = input[row][col];
                }
            }
            return retVal;
        }

        /// <summary>
        /// Column-wise mean over all rows, e.g. rows {1,2} and {3,4} give {2,3}; the first row sets
        /// the vector length.
        /// </summary>
        private static double[] Average(double[][] input)
        {
            int nrOfRows = input.Length;
            int vectorLen = input[0].Length;
            double[] retVal = new double[vectorLen];
            for (int row = 0; row < nrOfRows; ++row)
            {
                for (int col = 0; col < vectorLen; ++col)
                {
                    retVal[col] += input[row][col];
                }
            }
            for (int col = 0; col < vectorLen; ++col)
            {
                retVal[col] /= nrOfRows;
            }
            return retVal;
        }

        private static void DumpArray(short[][] arr)
        {
            foreach (Int16[] array in arr)
            {
                DumpArray(array);
            }
        }

        /// <summary>
        /// Writes values tab-separated on one console line.
        /// </summary>
        private static void DumpArray(short[] arr)
        {
            foreach (Int16 val in arr)
            {
                Console.Write(val + "\t");
            }
            Console.WriteLine();
        }

        private static void DumpArray(double[][] arr)
        {
            foreach (double[] array in arr)
            {
                DumpArray(array);
            }
        }

        private static void DumpArray(double[] arr)
        {
            foreach (double val in arr)
            {
                Console.Write(val + "\t");
            }
            Console.WriteLine();
        }
    }
}
