/*
 * Tests ProTransducer against a RegisterResponder whose Holding registers and Requests log are set
 * up or checked around each call, so every test checks both the decoded properties and the raw
 * register words. Most device tests go through Connect, which fails the test at once if the link
 * does not open. They then change a configuration block or run a command, and compare the
 * registers or the values read back. Tests without a responder exercise only local logic. The
 * tests with no responder still pin the behaviour of serialization, output limits and connecting
 * to an unreachable port.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;
using Xunit;

// Connect writes the shared settings object, whose first use under Mono is not thread-safe.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evnevio.EvviFen.Tests
{
    public class ProTransducerTests
    {
        /// <summary>
        /// Shared with ReaderTests: builds a transducer with address 1, points it at the
        /// responder's port and asserts that Connect(false, true) succeeds, so a test that uses it
        /// never starts on a dead link.
        /// </summary>
        internal static ProTransducer Connect(RegisterResponder device)
        {
            var transducer = new ProTransducer(1);
            transducer.Port = device.Port;
            Assert.True(transducer.Connect(false, true));
            return transducer;
        }

        [Fact]
        public void ConnectFindsTheApplicationAndReadsTheConfigurationBlocks()
        {
            using (var device = new RegisterResponder())
            {
                // These holding words are set before Connect so the configuration blocks it reads
                // see them.
                device.Holding[0x0060] = (ushort)DigitalOutputType.EnergyPulse;
                // The code 6 at 0x0200 is expected back as the RS422 baud rate string 19200.
                device.Holding[0x0200] = 6;
                // The three words from 0x0213 hold the description text that is expected back as
                // Feeder.
                device.Holding[0x0213] = 0x4665;
                device.Holding[0x0214] = 0x6564;
                device.Holding[0x0215] = 0x6572;
                var transducer = new ProTransducer(1);
                transducer.Port = device.Port;

                Assert.True(transducer.Connect());

                Assert.Equal(ConnectionMode.ApplicationMode, transducer.ConnectionMode);
                Assert.True(transducer.CanCommitChanges);
                // After a successful Connect the responder's token register is expected to be 0.
                // InputConfigIsWrittenInOneTransactionAndReadBack expects it to hold device.Token
                // only after a write.
                Assert.Equal(0, device.Holding[RegisterResponder.TokenRegister]);
                Assert.Equal(DigitalOutputType.EnergyPulse, transducer.DigitalOutputConfig.DigitalOutput[0].Function);
                Assert.Equal("19200", transducer.CommunicationConfig.BaudRateRS422);
                Assert.Equal("Feeder", transducer.GeneralConfig.Description);
                // DisConnect must report success and leave IsConnected false before Dispose.
                Assert.True(transducer.DisConnect());
                Assert.False(transducer.IsConnected);
                transducer.Dispose();
            }
        }

        [Fact]
        public void InputConfigIsWrittenInOneTransactionAndReadBack()
        {
            using (var device = new RegisterResponder())
            {
                ProTransducer transducer = Connect(device);
                InputConfig input = transducer.InputConfig;
                input.MeasuringMethod = MeasuringMethod.ThreeElementAsymetricalY;
                input.VoltagePrimary = new float[] { 20000, 20000, 20000 };
                input.VoltageSecondary = new float[] { 100, 100, 100 };
                input.CurrentPrimary = new float[] { 200, 200, 200 };
                input.CurrentSecondary = new float[] { 5, 5, 5 };
                // Clearing the log here means the assertions below count only the requests made by
                // Write.
                device.Requests.Clear();

                Assert.True(input.Write().Success());

                Assert.Equal((ushort)MeasuringMethod.ThreeElementAsymetricalY, device.Holding[0x0000]);
                Assert.Equal(200f, RegisterResponder.GetFloat(device.Holding, 0x0100));
                // The secondary voltage is kept as 100 in the configuration, but under this Y
                // method the register holds 100 / √3, about 57.735. This is checked to 3 decimals.
                Assert.Equal(100 / Math.Sqrt(3), RegisterResponder.GetFloat(device.Holding, 0x0102), 3);
                // The expected 40 equals the current primary 200 divided by the current secondary
                // 5.
                Assert.Equal(40f, RegisterResponder.GetFloat(device.Holding, 0x010C));
                // Exactly one request uses Modbus function 0x17 (read/write multiple registers),
                // and it must be the first one. The last must be a 0x10 write-multiple request at
                // 0x0270, so the block goes out as a single transaction.
                Assert.Single(device.Requests, r => r.Item1 == 0x17);
                Assert.Equal(0x17, device.Requests.First().Item1);
                Assert.Equal(Tuple.Create((byte)0x10, 0x0270), device.Requests.Last());
                Assert.Equal(device.Token, device.Holding[RegisterResponder.TokenRegister]);

                // Reset clears the local copy first, so the values asserted next can only come
                // from the registers that Read fetched.
                input.Reset();
                Assert.True(input.Read().Success());
                Assert.Equal(MeasuringMethod.ThreeElementAsymetricalY, input.MeasuringMethod);
                Assert.Equal(100f, input.VoltageSecondary[1], 3);
                Assert.Equal(200f, input.CurrentPrimary[2], 3);
                transducer.Dispose();
            }
        }

        [Fact]
        public void CommonCalibrationFrequenciesAreReadBackFromTheRegistersWritten()
        {
            using (var device = new RegisterResponder())
            {
                ProTransducer transducer = Connect(device);
                CalibrationConfig calibration = transducer.CalibrationConfig;
                ushort[] frequencies = { 4500, 4600, 4700, 4800, 4900, 5000, 5100, 5200 };
                // A clone is assigned so the original array stays untouched for the comparison at
                // the end.
                calibration.CommonCalibrationFrequency = (ushort[])frequencies.Clone();

                Assert.True(calibration.WriteCommonCalibrationBreakpoints(null).Success());
                // Zeroing the array before reading means that only a correct read can restore the
                // eight frequencies.
                calibration.CommonCalibrationFrequency = new ushort[8];
                Assert.True(calibration.ReadCommonCalibrationBreakpoints(null).Success());

                Assert.Equal(frequencies, calibration.CommonCalibrationFrequency);
                transducer.Dispose();
            }
        }

        [Fact]
        public void ARejectedPasswordLeavesTheDeviceUnchanged()
        {
            using (var device = new RegisterResponder())
            {
                // With the password refused, Connect still succeeds, but CanCommitChanges must be
                // false.
                device.RejectPassword = true;
                ProTransducer transducer = Connect(device);
                Assert.False(transducer.CanCommitChanges);

                transducer.GeneralConfig.Description = "Feeder";
                TransmitResult result = transducer.GeneralConfig.Write();

                Assert.True(result.Includes(TransmitResults.trError));
                // 0x0213 is the first description register from the connect test, and it must
                // still be 0, so nothing was written.
                Assert.Equal(0, device.Holding[0x0213]);
                transducer.Dispose();
            }
        }

        [Fact]
        public void LineToLineVoltageLimitsStartAtZeroVoltsAsLineToNeutralOnes()
        {
            var transducer = new ProTransducer(1);
            transducer.InputConfig.MeasuringMethod = MeasuringMethod.ThreeElementAsymetricalY;
            AnalogueOutputControlConfig output = transducer.AnalogueOutputConfig.AnalogueOutput[0];

            // No device is involved. Element 2 of the limits must be 0 for both a line-to-neutral
            // and a line-to-line voltage under the Y method.
            Assert.Equal(0, output.GetLimits(AnalogueOutputQuantity.VoltageL1N, 0)[2]);
            Assert.Equal(0, output.GetLimits(AnalogueOutputQuantity.VoltageL1L2, 0)[2]);
            transducer.Dispose();
        }

        [Fact]
        public void AConfigurationWithoutOutputNumbersIsTakenOverWithEachOutputsChannel()
        {
            var transducer = new ProTransducer(1);
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ProTransducer));
            var xml = new System.IO.StringWriter();
            serializer.Serialize(xml, transducer);
            var file = XDocument.Parse(xml.ToString());
            // Every OutputNumber element is stripped from the serialized default configuration
            // before it is loaded again. CopyFrom then has to give each analogue output its
            // nominal value from the matching hardware channel's Range[1].
            file.Descendants("OutputNumber").Remove();
            var loaded = (ProTransducer)serializer.Deserialize(file.CreateReader());

            transducer.CopyFrom(loaded);

            Assert.Equal(transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[0].Range[1],
                transducer.AnalogueOutputConfig.AnalogueOutput[0].NominalValue);
            transducer.Dispose();
        }

        [Fact]
        public void AnUnreachableTransducerReportsNotConnected()
        {
            var transducer = new ProTransducer(1);
            // Port 1 on the loopback address is expected to refuse the connection.
            transducer.Port = "127.0.0.1:1";

            Assert.False(transducer.Connect(false, true));
            // After the failed Connect, a read must return a result including trNotConnected
            // rather than throw.
            Assert.True(transducer.InputConfig.Read().Includes(TransmitResults.trNotConnected));
            transducer.Dispose();
        }

        [Fact]
        public void CommandsWriteTheirRegisters()
        {
            using (var device = new RegisterResponder())
            {
                ProTransducer transducer = Connect(device);
                // Set after Connect, so only the later calls can see this word. With it, the
                // expected flags after SanityCheck are IsCalibrated true and
                // HasHardwareConfiguration false.
                device.Holding[0x050D] = 0x0002;

                Assert.True(transducer.ZeroEventlog().Success());
                Assert.True(transducer.ResetMDValues().Success());
                Assert.True(transducer.ChangePassword("", "password").Success());
                transducer.SanityCheck();

                // ZeroEventlog and ResetMDValues together must leave 0xAA55 in both 0x0313 and
                // 0x0314.
                Assert.Equal(0xAA55, device.Holding[0x0313]);
                Assert.Equal(0xAA55, device.Holding[0x0314]);
                // ChangePassword with an empty old password is expected to write a count word of 8
                // for the eight-character password, then four words of its characters, two per
                // word, then a zero word.
                Assert.Equal(new ushort[] { 8, 0x7061, 0x7373, 0x776F, 0x7264, 0 }, device.Holding.Skip(0x025B).Take(6));
                Assert.True(transducer.IsCalibrated);
                Assert.False(transducer.HasHardwareConfiguration);
                transducer.Dispose();
            }
        }
    }
}
