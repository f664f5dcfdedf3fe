/*
 * Extends LoadPoint with a wiring measuring method, so a load point carries both signal values and
 * how they are measured. Each constructor hands its amplitudes, phases, frequency and flag to the
 * base unchanged and then sets the method. Overloads that take no method default it to
 * three-element Y. Two static helpers convert between wiring codes such as "3P4W" and
 * MeasuringMethod values, and both fall back to the four-wire default for anything they do not
 * list.
 */
using Evnevio.EvviFen.Communication;
using Evnevio.Manufacturing;

namespace Evnevio.EvviFen.Manufacturing {
    /// <summary>
    /// Has no access modifier, so the class is internal to its assembly.
    /// </summary>
    class TransducerLoadPoint: LoadPoint {
        /// <summary>
        /// A public mutable field that every constructor assigns.
        /// </summary>
        public  MeasuringMethod MeasurementMethod;

        public TransducerLoadPoint(double u1Amp, double u2Amp, double u3Amp, 
                                   double i1Amp, double i2Amp, double i3Amp,
                                   double u1Phase, double u2Phase, double u3Phase,
                                   double i1Phase, double i2Phase, double i3Phase,
                                   double freq, double aux, CalibrationFlag calFlag, MeasuringMethod measurementmethod):
            base(u1Amp, u2Amp, u3Amp, i1Amp, i2Amp, i3Amp, u1Phase, u2Phase, u3Phase,
            i1Phase, i2Phase, i3Phase, freq, aux, calFlag) {
            MeasurementMethod = measurementmethod;
        }

        /// <summary>
        /// Takes amplitudes and frequency only; phases and aux come from the matching base
        /// overload.
        /// </summary>
        public TransducerLoadPoint(double u1Amp, double u2Amp, double u3Amp,
                                   double i1Amp, double i2Amp, double i3Amp,
                                   double freq, CalibrationFlag calFlag, MeasuringMethod measurementmethod) :
            base(u1Amp, u2Amp, u3Amp, i1Amp, i2Amp, i3Amp, freq, calFlag) {
            MeasurementMethod = measurementmethod;
        }

        /// <summary>
        /// Takes one voltage amplitude and one current amplitude and passes them to the base
        /// unchanged.
        /// </summary>
        public TransducerLoadPoint(double uAmp, double iAmp, double freq, CalibrationFlag calFlag, MeasuringMethod measurementmethod)
            : base(uAmp, iAmp, freq, calFlag) {
            MeasurementMethod = measurementmethod;
        }

        /// <summary>
        /// Implicitly runs the base parameterless constructor first.
        /// </summary>
        public TransducerLoadPoint() {
            MeasurementMethod = MeasuringMethod.ThreeElementAsymetricalY;
        }

        /// <summary>
        /// The base reads the whole array, and the method defaults here because no method is
        /// passed.
        /// </summary>
        public TransducerLoadPoint(double[] values): base(values) {
            MeasurementMethod = MeasuringMethod.ThreeElementAsymetricalY;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "3p4w", empty text or null all return
        /// three-element Y instead of throwing.
        /// </summary>
        public static MeasuringMethod GetMeaurementMethodFromString(string measuremethod) {
            switch (measuremethod) {
                case "3P4W":
                    return MeasuringMethod.ThreeElementAsymetricalY;
                case "2P3W":
                    return MeasuringMethod.M2P3W;
                case "1P2W":
                    return MeasuringMethod.SinglePhase;
                case "3P3W":
                    return MeasuringMethod.TwoElementAsymetricalD;
                default:
                    return MeasuringMethod.ThreeElementAsymetricalY;
            }
        }

        /// <summary>
        /// Reverses the parser for the four listed methods; any other value gives "3P4W", which
        /// parses to three-element Y.
        /// </summary>
        public static string GetMeaurementMethodString(MeasuringMethod measuremethod) {
            switch (measuremethod) {
                case MeasuringMethod.ThreeElementAsymetricalY:
                    return "3P4W";
                case MeasuringMethod.M2P3W:
                    return "2P3W";
                case MeasuringMethod.SinglePhase:
                    return "1P2W";
                case MeasuringMethod.TwoElementAsymetricalD:
                    return "3P3W";
                default:
                    return "3P4W";
            }
        }
    }
}
