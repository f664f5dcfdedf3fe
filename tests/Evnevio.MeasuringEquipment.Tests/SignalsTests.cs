/*
 * Exercises Signals: setting harmonics by signal index and reading them back as per-signal
 * matrices, overload checks, and subtraction and division between two signal systems.
 */
using Evnevio.MeasuringEquipment;
using Xunit;

namespace Evnevio.MeasuringEquipment.Tests
{
    public class SignalsTests
    {
        [Fact]
        public void SignalsSetByIndexAreReadBackByRowAndPhase()
        {
            var signals = new Signals();
            signals.frequency = 50;
            signals.SetSignal(Signals.TSignalIx.SIGNAL_U2, 230, -120);
            // Per the assertions, the value 5 places amplitude 1.5 and phase 30 in column 4, while
            // the three-argument call fills column 0.
            signals.SetSignal(Signals.TSignalIx.SIGNAL_I3, 5, 1.5, 30);

            double[,] amplitudes = signals.GetHarmonicAmplitudes(5);
            double[,] phases = signals.GetHarmonicPhases(5);

            Assert.Equal(230, amplitudes[(int)Signals.TSignalIx.SIGNAL_U2, 0]);
            Assert.Equal(-120, phases[(int)Signals.TSignalIx.SIGNAL_U2, 0]);
            Assert.Equal(1.5, amplitudes[(int)Signals.TSignalIx.SIGNAL_I3, 4]);
            Assert.Equal(30, phases[(int)Signals.TSignalIx.SIGNAL_I3, 4]);
            // A signal never set reads 0.
            Assert.Equal(0, amplitudes[(int)Signals.TSignalIx.SIGNAL_U1, 0]);

            Signal u2 = signals[(int)Signals.TSignalIx.SIGNAL_U2];
            Signal i3 = signals[(int)Signals.TSignalIx.SIGNAL_I3];
            Assert.True(u2.IsVoltage());
            // The phase number follows the index name: U2 gives 2, I3 gives 3.
            Assert.Equal(2u, u2.GetPhase());
            Assert.False(i3.IsVoltage());
            Assert.Equal(3u, i3.GetPhase());
        }

        [Fact]
        public void CurrentsAreCheckedAgainstTheirOwnLimit()
        {
            var signals = new Signals(230, 6);
            Signals.TSignalUnit unit;

            // The first argument is 300 in both calls; the test expects 5 to be reported as an
            // overload of the current unit and 10 not.
            Assert.True(signals.IsOverload(300, 5, out unit));
            Assert.Equal(Signals.TSignalUnit.SIGNAL_CURRENT, unit);
            Assert.False(signals.IsOverload(300, 10, out unit));
        }

        [Fact]
        public void DifferenceOfTwoSystemsIsScaledPerSignal()
        {
            var measured = new Signals(231, 5.5) { frequency = 50 };
            var reference = new Signals(230, 5) { frequency = 49 };

            // Traced: U3 amplitude is (231 - 230) / 2 = 0.5 and I1 is (5.5 - 5) / 2 = 0.25.
            // Frequency stays 50, the left operand's, and is neither subtracted nor divided.
            Signals error = (measured - reference) / 2;

            Assert.Equal(50, error.frequency);
            Assert.Equal(0.5, error[(int)Signals.TSignalIx.SIGNAL_U3][0].amplitude);
            Assert.Equal(0.25, error[(int)Signals.TSignalIx.SIGNAL_I1][0].amplitude);
            Assert.Equal(0, error[(int)Signals.TSignalIx.SIGNAL_I2][0].phaseAngle);
            // Assert.Throws needs exactly System.Exception, not a subclass, when subtracting a
            // signal built from a Harmonic(3, 1, 0).
            Assert.Throws<System.Exception>(() => measured[0] - new Signal(Signals.TSignalIx.SIGNAL_U1, new Harmonic(3, 1, 0)));
        }
    }
}
