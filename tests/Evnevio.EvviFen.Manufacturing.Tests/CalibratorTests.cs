/*
 * Runs Calibrator against a RegisterResponder device through a ProTransducer. The signal generator
 * writes what the transducer would measure straight into the device's input registers, with each
 * channel off by a chosen gain or phase error. The first test traces calibration from a load point
 * to the fixed-point corrections written into holding registers. The second checks how
 * ValidateLoadPoints orders load points into the amplitude and frequency cross-reference lists.
 * Calibrator is one shared instance from GetInstance, so the first test resets it before and after
 * use.
 */
using System;
using System.Collections.Generic;
using Evnevio.EvviFen.Tests;
using Evnevio.Manufacturing;
using Evnevio.MeasuringEquipment;
using Xunit;

namespace Evnevio.EvviFen.Manufacturing.Tests
{
    public class CalibratorTests
    {
        private const CalibrationFlag AllLines = CalibrationFlag.L1 | CalibrationFlag.L2 | CalibrationFlag.L3;
        private const CalibrationFlag AmplitudeAndPhase = AllLines | CalibrationFlag.VoltageAmplitude | CalibrationFlag.CurrentAmplitude |
            CalibrationFlag.VoltagePhase | CalibrationFlag.CurrentPhase;

        /// <summary>
        /// The generator's signals as the transducer measures them: each amplitude times a channel
        /// gain error, each phase plus a channel phase error, in the input registers the
        /// calibration maps to 0xA000 (six amplitudes, then six phases).
        /// </summary>
        private class MeasuredSignalGenerator : ISignalGenerator
        {
            private readonly RegisterResponder _device;
            /// <summary>
            /// Indices 0 to 5 follow the six signals passed to SetSignals; a gain of 1 means no
            /// error.
            /// </summary>
            public readonly double[] Gain = { 1, 1, 1, 1, 1, 1 };
            public readonly double[] PhaseError = new double[6];

            public MeasuredSignalGenerator(RegisterResponder device)
            {
                _device = device;
            }

            public void SetSignals(Signals signals)
            {
                for (int ix = 0; ix < 6; ix++)
                {
                    Harmonic fundamental = signals[ix].GetHarmonic(1);
                    // Each float takes two registers, so amplitude ix lands at 0xA000 + 2·ix, and
                    // the phases start 12 registers later.
                    RegisterResponder.PutFloat(_device.Input, 0xA000 + 2 * ix, (float)(fundamental.amplitude * Gain[ix]));
                    RegisterResponder.PutFloat(_device.Input, 0xA000 + 12 + 2 * ix, (float)(fundamental.phaseAngle + PhaseError[ix]));
                }
            }

            public void ResetSignals()
            {
                // Clearing 24 registers wipes the six amplitude floats and the six phase floats.
                Array.Clear(_device.Input, 0xA000, 24);
            }

            public void SetPowerSupply(double voltage) { }
            public void ResetPowerSupply() { }
            public void PrepareSequence(Signals from, Signals to, double time, double minStepTime) { }
            public void PrepareSequence(Signals from, Signals to, double time) { }
            public void ActivateSequence() { }
            public bool IsSequenceActive() { return false; }
            public void Shutdown() { }
        }

        /// <summary>
        /// Converts a value to a signed fixed-point number with q fraction bits, rounded away from
        /// zero, stored as the device's 16-bit pattern. For example, Fixed(-π/180, 14) is -0.01745
        /// × 16384 = -285.95, which rounds to -286 and is stored as 65250.
        /// </summary>
        private static ushort Fixed(double value, int q)
        {
            return (ushort)(short)Math.Round(value * Math.Pow(2, q), MidpointRounding.AwayFromZero);
        }

        [Fact]
        public void InputCalibrationWritesTheCorrectionsOfTheMeasuredErrors()
        {
            using (var device = new RegisterResponder())
            {
                device.Input[0x0109] = 1;
                var generator = new MeasuredSignalGenerator(device);
                // Signal 0 reads 1 % low, signal 3 reads 1 % high and signal 1 reads its phase 1.0
                // high; every other channel is exact.
                generator.Gain[0] = 0.99;
                generator.Gain[3] = 1.01;
                generator.PhaseError[1] = 1.0;
                var transducer = new ProTransducer(1);
                transducer.Port = device.Port;
                Assert.True(transducer.Connect(false, true));
                Calibrator calibrator = Calibrator.GetInstance();
                calibrator.Reset();
                calibrator.AddProTransducer(transducer);
                calibrator.AttachSignalGenerator(generator);

                calibrator.CalibrateInput(new List<LoadPoint> { new LoadPoint(230, 5, 50, AmplitudeAndPhase) });

                ushort[] h = device.Holding;
                // At 0.99 gain, the 230 V signal has a measured peak of 230 × 0.99 × √2 ≈ 322.016.
                // In Q5 that is × 32 ≈ 10304.5, which rounds to 10305.
                Assert.Equal(Fixed(230 * 0.99 * Math.Sqrt(2), 5), h[0x1018]);
                Assert.Equal(0x8000, h[0x1019]);
                Assert.Equal(Fixed(5 * 1.01 * Math.Sqrt(2), 11), h[0x1078]);
                // The gain correction is 1/gain − 1. For 0.99 that gives 16384 / 99 ≈ 165.49, so
                // 165. For 1.01 it gives −0.0099 × 16384 ≈ −162.2, so −162.
                Assert.Equal(Fixed(1 / 0.99 - 1, 14), h[0x1020]);
                Assert.Equal(Fixed(1 / 1.01 - 1, 14), h[0x1080]);
                Assert.Equal(0, h[0x1040]);
                // The phase error of 1.0 comes back as a correction in radians with the opposite
                // sign.
                Assert.Equal(Fixed(-Math.PI / 180, 14), h[0x1048]);
                Assert.Equal(0, h[0x1028]);
                Assert.Equal(0, h[0x02E9]);
                // Reset leaves the shared instance empty for any later use.
                calibrator.Reset();
                transducer.Dispose();
            }
        }

        [Fact]
        public void LoadPointsArePairedIntoSortedBreakpoints()
        {
            Calibrator calibrator = Calibrator.GetInstance();
            var loadPoints = new List<LoadPoint>
            {
                new LoadPoint(230, 5, 50, AmplitudeAndPhase),
                new LoadPoint(57.5, 1, 50, AmplitudeAndPhase),
                new LoadPoint(230, 5, 55, AllLines | CalibrationFlag.Frequency),
                new LoadPoint(230, 5, 50, AllLines | CalibrationFlag.Frequency),
            };

            // Points 0 and 1 calibrate amplitude and phase at 5 A and 1 A; points 2 and 3
            // calibrate frequency at 55 Hz and 50 Hz.
            calibrator.ValidateLoadPoints(loadPoints);

            Assert.Equal(AngleCalibration.DontCalibrateReferece, calibrator.AngleCalib);
            // Sorted by rising current, the 1 A point (index 1) comes before the 5 A point (index
            // 0).
            Assert.Equal(new[] { 1, 0 }, calibrator.AmpXRef[(int)SignalIndex.I2].ConvertAll(x => x.AmplitudeLPIx));
            Assert.Equal(new[] { 1, 0 }, calibrator.AmpXRef[(int)SignalIndex.I2].ConvertAll(x => x.PhaseLPIx));
            // Frequency points sort the same way, 50 Hz (index 3) before 55 Hz (index 2), and the
            // 50 Hz point becomes the frequency reference.
            Assert.Equal(new[] { 3, 2 }, calibrator.FreqXRef.ConvertAll(x => x.AmplitudeLPIx));
            Assert.Equal(3, calibrator.GetFrequencyReference());

            loadPoints.Add(new LoadPoint(230, 5, 60, CalibrationFlag.L1 | CalibrationFlag.VoltageAmplitude));
            // Assert.Throws matches only the exact type Exception, not a derived one, so
            // validation must throw the base class once the 60 Hz voltage-only point on L1 is
            // added.
            Assert.Throws<Exception>(() => calibrator.ValidateLoadPoints(loadPoints));
        }
    }
}
