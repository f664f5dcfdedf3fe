using System;
using System.Collections.Generic;

namespace Evnevio.Manufacturing
{
    /// <summary>
    /// One point of a calibration: the amplitudes and phase angles (degrees) of the three voltages
    /// and currents, the frequency and an auxiliary supply value, and what the point calibrates.
    /// It serves both as the reference a signal generator applies and as what a transducer
    /// measured; Correction turns the pair into correction factors.
    /// </summary>
    public class LoadPoint
    {
        /// <summary>
        /// Phase angles of a symmetric three-phase system, U1 to U3 and I1 to I3, used where a
        /// constructor gets amplitudes only.
        /// </summary>
        private static readonly double[] DefaultPhases = { 0, -120, 120, 0, -120, 120 };

        private double[] _parameter = new double[(int)LoadPointParam.Aux + 1];
        private CalibrationFlag _calFlag;

        /// <summary>
        /// All values, indexed by LoadPointParam.
        /// </summary>
        public double[] Parameter
        {
            get { return _parameter; }
        }

        public CalibrationFlag CalFlag
        {
            get { return _calFlag; }
            set { _calFlag = value; }
        }

        public double U1Amp { get { return _parameter[(int)LoadPointParam.U1Amp]; } set { _parameter[(int)LoadPointParam.U1Amp] = value; } }
        public double U2Amp { get { return _parameter[(int)LoadPointParam.U2Amp]; } set { _parameter[(int)LoadPointParam.U2Amp] = value; } }
        public double U3Amp { get { return _parameter[(int)LoadPointParam.U3Amp]; } set { _parameter[(int)LoadPointParam.U3Amp] = value; } }
        public double I1Amp { get { return _parameter[(int)LoadPointParam.I1Amp]; } set { _parameter[(int)LoadPointParam.I1Amp] = value; } }
        public double I2Amp { get { return _parameter[(int)LoadPointParam.I2Amp]; } set { _parameter[(int)LoadPointParam.I2Amp] = value; } }
        public double I3Amp { get { return _parameter[(int)LoadPointParam.I3Amp]; } set { _parameter[(int)LoadPointParam.I3Amp] = value; } }
        public double U1Phase { get { return _parameter[(int)LoadPointParam.U1Phase]; } set { _parameter[(int)LoadPointParam.U1Phase] = value; } }
        public double U2Phase { get { return _parameter[(int)LoadPointParam.U2Phase]; } set { _parameter[(int)LoadPointParam.U2Phase] = value; } }
        public double U3Phase { get { return _parameter[(int)LoadPointParam.U3Phase]; } set { _parameter[(int)LoadPointParam.U3Phase] = value; } }
        public double I1Phase { get { return _parameter[(int)LoadPointParam.I1Phase]; } set { _parameter[(int)LoadPointParam.I1Phase] = value; } }
        public double I2Phase { get { return _parameter[(int)LoadPointParam.I2Phase]; } set { _parameter[(int)LoadPointParam.I2Phase] = value; } }
        public double I3Phase { get { return _parameter[(int)LoadPointParam.I3Phase]; } set { _parameter[(int)LoadPointParam.I3Phase] = value; } }
        public double Frequency { get { return _parameter[(int)LoadPointParam.Frequency]; } set { _parameter[(int)LoadPointParam.Frequency] = value; } }

        public LoadPoint()
        {
        }

        /// <summary>
        /// A measured point: three voltage and three current amplitudes, then their six phases.
        /// </summary>
        public LoadPoint(double[] values)
        {
            Array.Copy(values, _parameter, (int)LoadPointParam.I3Phase + 1);
        }

        public LoadPoint(double u1Amp, double u2Amp, double u3Amp,
                         double i1Amp, double i2Amp, double i3Amp,
                         double u1Phase, double u2Phase, double u3Phase,
                         double i1Phase, double i2Phase, double i3Phase,
                         double freq, double aux, CalibrationFlag calFlag)
            : this(new double[] { u1Amp, u2Amp, u3Amp, i1Amp, i2Amp, i3Amp, u1Phase, u2Phase, u3Phase, i1Phase, i2Phase, i3Phase })
        {
            Frequency = freq;
            _parameter[(int)LoadPointParam.Aux] = aux;
            _calFlag = calFlag;
        }

        public LoadPoint(double u1Amp, double u2Amp, double u3Amp,
                         double i1Amp, double i2Amp, double i3Amp,
                         double freq, CalibrationFlag calFlag)
            : this(u1Amp, u2Amp, u3Amp, i1Amp, i2Amp, i3Amp,
                   DefaultPhases[0], DefaultPhases[1], DefaultPhases[2], DefaultPhases[3], DefaultPhases[4], DefaultPhases[5],
                   freq, 0, calFlag)
        {
        }

        public LoadPoint(double uAmp, double iAmp, double freq, CalibrationFlag calFlag)
            : this(uAmp, uAmp, uAmp, iAmp, iAmp, iAmp, freq, calFlag)
        {
        }

        /// <summary>
        /// The corrections that turn measured into reference: for each amplitude the factor
        /// reference / measured (1 where nothing was measured), for each phase the angle
        /// reference - measured in degrees, brought into -180 to 180. Frequency and flags are the
        /// reference's.
        /// </summary>
        public static LoadPoint Correction(LoadPoint measured, LoadPoint reference)
        {
            LoadPoint correction = new LoadPoint();
            for (int ix = (int)LoadPointParam.U1Amp; ix <= (int)LoadPointParam.I3Amp; ix++)
            {
                correction._parameter[ix] = measured._parameter[ix] == 0 ? 1.0 : reference._parameter[ix] / measured._parameter[ix];
            }
            for (int ix = (int)LoadPointParam.U1Phase; ix <= (int)LoadPointParam.I3Phase; ix++)
            {
                double diff = Math.IEEERemainder(reference._parameter[ix] - measured._parameter[ix], 360.0);
                correction._parameter[ix] = diff == -180.0 ? 180.0 : diff;
            }
            correction.Frequency = reference.Frequency;
            correction._calFlag = reference._calFlag;
            return correction;
        }

        /// <summary>
        /// The mean of every value over the given points; the flags are the first point's.
        /// </summary>
        public static LoadPoint Average(List<LoadPoint> loadPoints)
        {
            LoadPoint average = new LoadPoint();
            foreach (LoadPoint loadPoint in loadPoints)
            {
                for (int ix = 0; ix < average._parameter.Length; ix++)
                {
                    average._parameter[ix] += loadPoint._parameter[ix] / loadPoints.Count;
                }
            }
            if (loadPoints.Count > 0)
            {
                average._calFlag = loadPoints[0]._calFlag;
            }
            return average;
        }
    }
}
