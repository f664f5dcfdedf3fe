namespace Evnevio.EvviFen.Manufacturing
{
    public partial class CalibrationSubject
    {
        /// <summary>
        /// Used instead of the current phase calibration when the currents were calibrated
        /// before the voltage phase points (AngleCalibration.CalibrateReference): the current of
        /// each line then serves as the angle reference of that line's voltage. Each measured
        /// voltage phase at a voltage phase point is moved by the current's deviation from its
        /// reference at the same point, so the voltage corrections computed next are taken
        /// against the current rather than against the transducer's own angle reference.
        /// Guess: the body is not in the repository; it follows the other branch, which builds
        /// corrections with LoadPoint.Correction against a reference entry.
        /// </summary>
        private void SetCurrentAsAngleReference()
        {
            foreach (SignalIndex si in new SignalIndex[] { SignalIndex.U1, SignalIndex.U2, SignalIndex.U3 })
            {
                for (int ix = 0; ix < _calibrator.AmpXRef[(int)si].Count; ix++)
                {
                    int offIx = _calibrator.AmpXRef[(int)si][ix].PhaseLPIx;
                    // The current of the same line sits three places after the voltage, and the
                    // phases six places after the amplitudes.
                    int currentPhaseIx = (int)si + 3 + 6;
                    Evnevio.Manufacturing.LoadPoint currentCorrection =
                        Evnevio.Manufacturing.LoadPoint.Correction(_measurementResults[offIx], _calibrator.InputLoadPoints[offIx]);
                    _measurementResults[offIx].Parameter[(int)si + 6] += currentCorrection.Parameter[currentPhaseIx];
                }
            }
        }
    }
}
