/*
 * Checks the readers and hardware-description types of ProTransducer. Each device test seeds
 * Holding or Input words of a RegisterResponder, connects through ProTransducerTests.Connect,
 * calls Read and asserts the decoded values. The values checked cover build date, firmware, serial
 * number, instant floats, harmonics, event records and output states. Two tests need no device and
 * pin the Equals behaviour of AnalogueHardware and AnalogueHardwareConfiguration.
 */
using System.Collections.Generic;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Readers;
using Xunit;

namespace Evnevio.EvviFen.Tests
{
    public class ReaderTests
    {
        [Fact]
        public void InternalsReaderDecodesTheIdentityRegisters()
        {
            using (var device = new RegisterResponder())
            {
                ushort[] h = device.Holding;
                h[0x0283] = 2019;
                // High byte 0x0C gives month 12 and low byte 0x1F gives day 31.
                h[0x0284] = 0x0C1F;
                // 0x1305 is expected back as firmware 1.3.5. The remaining seeded words feed the
                // hardware, channel, protocol, class and auxiliary fields, of which the test pins
                // only the decoded results.
                h[0x0300] = 0x1305;
                h[0x0301] = 0x1400;
                h[0x0302] = 0x8A00;
                h[0x0305] = 0x1021;
                // With 0x0308 = 1 and 0x0309 = 2, the serial is 1 × 65536 + 2 = 65538, so the
                // first word is the high half.
                h[0x0308] = 0x0001;
                h[0x0309] = 0x0002;
                h[0x030A] = 5;
                h[0x030B] = 0x3030;
                ProTransducer transducer = ProTransducerTests.Connect(device);
                InternalsReader internals = transducer.InternalsReader;

                Assert.True(internals.Read().Success());

                Assert.Equal(2019, internals.BuildYear);
                Assert.Equal(12, internals.BuildMonth);
                Assert.Equal(31, internals.BuildDay);
                Assert.Equal("1.3.5", internals.FirmwareVersion.ToString());
                Assert.Equal(65538u, internals.SerialNumber);
                Assert.Equal(2, internals.AnalogueHardwareConfiguration.NumberOfOutputs);
                Assert.Equal(AnalogueHardwareType.Volt, internals.AnalogueHardwareConfiguration.AnalogueChannels[1].HardwareType);
                Assert.Equal(10.0, internals.AnalogueHardwareConfiguration.AnalogueChannels[1].Quantity);
                Assert.Equal(DigitalHardwareType.Relay110V, internals.DigitalHardwareConfiguration.DigitalChannels[0].HardwareType);
                Assert.Equal(CommChannelType.RS485, internals.CommChannelConfiguration.CommChannels[0].ChannelType);
                Assert.Equal(1, internals.ProtocolNumber);
                Assert.Equal("5", internals.ClassNumber.ClassNumber);
                Assert.Equal(AuxConfigurationType._24_48, internals.AuxConfiguration.AuxConfigurationType);
                transducer.Dispose();
            }
        }

        [Fact]
        public void InternalsReaderReadsTheProductTypeOfANewerFirmware()
        {
            using (var device = new RegisterResponder())
            {
                // Firmware 0x2000 reads as 2.0.0, and with it the reader is expected to issue a
                // request at 0x02E8.
                device.Holding[0x0300] = 0x2000;
                device.Holding[0x02E8] = 2;
                ProTransducer transducer = ProTransducerTests.Connect(device);

                Assert.True(transducer.InternalsReader.Read().Success());

                Assert.Equal("2.0.0", transducer.InternalsReader.FirmwareVersion.ToString());
                Assert.Contains(device.Requests, r => r.Item2 == 0x02E8);
                transducer.Dispose();
            }
        }

        [Fact]
        public void InstantValuesReaderReadsTheMeasuredFloats()
        {
            using (var device = new RegisterResponder())
            {
                // Each float takes two input registers, so 0x0004 maps to value index 4 / 2 = 2.
                // 0x00C2 (194) maps to 97, the last of 98 values.
                RegisterResponder.PutFloat(device.Input, 0x0004, 1234.5f);
                RegisterResponder.PutFloat(device.Input, 0x00C2, 7f);
                ProTransducer transducer = ProTransducerTests.Connect(device);

                Assert.True(transducer.InstantValuesReader.Read().Success());

                Assert.Equal(98, transducer.InstantValuesReader.Values.Count);
                Assert.Equal(1234.5f, transducer.InstantValuesReader.Values[2]);
                Assert.Equal(7f, transducer.InstantValuesReader.Values[97]);
                transducer.Dispose();
            }
        }

        [Fact]
        public void ReadersAndConfigurationsUseASuppliedTransducer()
        {
            using (var device = new RegisterResponder())
            {
                RegisterResponder.PutFloat(device.Input, 0x0004, 1234.5f);
                device.Holding[0x0000] = (ushort)MeasuringMethod.SinglePhase;
                device.Holding[0x0002] = (ushort)AnalogueOutputQuantity.ActivePower;
                ProTransducer transducer = ProTransducerTests.Connect(device);

                // These calls use the Read overloads that take the transducer explicitly. Each
                // must succeed and fill the same objects that the parameterless reads use.
                Assert.True(transducer.InstantValuesReader.Read(transducer).Success());
                Assert.True(transducer.InputConfig.Read(transducer).Success());
                Assert.True(transducer.EventLogReader.Read(transducer).Success());
                Assert.True(transducer.AnalogueOutputConfig.Read(transducer).Success());

                Assert.Equal(1234.5f, transducer.InstantValuesReader.Values[2]);
                Assert.Equal(MeasuringMethod.SinglePhase, transducer.InputConfig.MeasuringMethod);
                Assert.Equal(AnalogueOutputQuantity.ActivePower, transducer.AnalogueOutputConfig.AnalogueOutput[0].Quantity);
                transducer.Dispose();
            }
        }

        [Fact]
        public void HardwareWithAndWithoutOutputsComparesTheSameBothWays()
        {
            var ampere = new AnalogueHardware(0x1400);
            var none = new AnalogueHardware(0);
            var built = new AnalogueHardwareConfiguration(new ushort[] { 0x1400, 0x1400, 0x1400, 0x1400 });

            // Only symmetry is required here, whatever the answer: comparing an empty channel with
            // a filled one must agree in both directions.
            Assert.Equal(ampere.Equals(none), none.Equals(ampere));
            // A configuration built from four words must not equal a default-constructed one.
            Assert.False(built.Equals(new AnalogueHardwareConfiguration()));
        }

        [Fact]
        public void HardwareFilledThroughItsListComparesItsChannels()
        {
            // Built through the object initializer's list rather than the word constructor, so
            // Equals must still compare its channels against the word-built volt configuration.
            var ampere = new AnalogueHardwareConfiguration { AnalogueChannels = new List<AnalogueHardware> { new AnalogueHardware(0x1400), new AnalogueHardware(0x1400) } };
            var volt = new AnalogueHardwareConfiguration(new ushort[] { 0x2400, 0x2400, 0, 0 });

            Assert.False(ampere.Equals(volt));
        }

        [Fact]
        public void HarmonicsReaderFillsCurrentRowsThenVoltageRows()
        {
            using (var device = new RegisterResponder())
            {
                // The float at index 3 of the block at 0x1000 must land in the Uph1 amplitude row.
                // The Iph1 amplitude at 3 staying 0 shows it did not land in the current row.
                RegisterResponder.PutFloat(device.Input, 0x1000 + 2 * 3, 4.5f);
                // The float at index 1 of the block at 0x11B2 must land in the Iph1 phase row.
                RegisterResponder.PutFloat(device.Input, 0x11B2 + 2 * 1, 30f);
                ProTransducer transducer = ProTransducerTests.Connect(device);
                HarmonicsReader harmonics = transducer.HarmonicsReader;

                Assert.True(harmonics.Read().Success());

                Assert.Equal(4.5f, harmonics.Amplitudes[(int)TSignalIx.Uph1, 3]);
                Assert.Equal(30f, harmonics.Phases[(int)TSignalIx.Iph1, 1]);
                Assert.Equal(0f, harmonics.Amplitudes[(int)TSignalIx.Iph1, 3]);
                transducer.Dispose();
            }
        }

        [Fact]
        public void EventLogReaderReadsEveryRecordInBlocks()
        {
            using (var device = new RegisterResponder())
            {
                // 0xD000 holds the record count. Each record takes 8 words from 0xD001, and its
                // first word is the Id, so record 15 reads 100 + 15 = 115.
                device.Input[0xD000] = 16;
                for (int record = 0; record < 16; record++)
                {
                    device.Input[0xD001 + 8 * record] = (ushort)(100 + record);
                }
                // Record 0's words 1 and 2 form TickCount with the high word first, giving
                // 0x00010002. Word 3 becomes Data[0].
                device.Input[0xD001 + 1] = 0x0001;
                device.Input[0xD001 + 2] = 0x0002;
                device.Input[0xD001 + 3] = 0x00AA;
                ProTransducer transducer = ProTransducerTests.Connect(device);
                EventLogReader eventLog = transducer.EventLogReader;

                Assert.True(eventLog.Read().Success());

                Assert.Equal(16, eventLog.Events.Count);
                Assert.Equal(0x00010002u, eventLog.Events[0].TickCount);
                Assert.Equal(0x00AA, eventLog.Events[0].Data[0]);
                Assert.Equal(115, eventLog.Events[15].Id);
                transducer.Dispose();
            }
        }

        [Fact]
        public void OutputValuesReaderReadsAndRemoteControlsTheOutputs()
        {
            using (var device = new RegisterResponder())
            {
                RegisterResponder.PutFloat(device.Input, 0x0052, 0.012f);
                // The digital states are read before SetDigitalOutput, so DigitalValues keeps {0,
                // 1} even after output 0 is set.
                device.Holding[0x0521] = 1;
                ProTransducer transducer = ProTransducerTests.Connect(device);
                OutputValuesReader outputs = transducer.OutputValuesReader;

                Assert.True(outputs.Read().Success());
                Assert.True(outputs.SetAnalogOutput(3, 0.004f).Success());
                Assert.True(outputs.SetDigitalOutput(0, true).Success());

                Assert.Equal(4, outputs.AnalogueValues.Count);
                Assert.Equal(0.012f, outputs.AnalogueValues[1]);
                Assert.Equal(new ushort[] { 0, 1 }, outputs.DigitalValues);
                // SetAnalogOutput(3, 0.004f) must store its float at holding 0x0516, and
                // SetDigitalOutput(0, true) must set 0x0520 to 1.
                Assert.Equal(0.004f, RegisterResponder.GetFloat(device.Holding, 0x0516));
                Assert.Equal(1, device.Holding[0x0520]);
                transducer.Dispose();
            }
        }
    }
}
