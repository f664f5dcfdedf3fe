/*
 * Exercises the transducer library without hardware: building a frame and its CRC, the
 * calibration-constant arithmetic, the multiplier and default-range rules, configuration and
 * item-code validation, and how connecting and reading fail when no device answers. Each test
 * builds a fresh Transducer. Transducer.Error is static, though, so the connection test reads
 * whatever the last failing call left there.
 */
using System;
using PTransducer;
using PTransducer.Common;
using Xunit;

namespace PTransducer.Tests
{
    public class TransducerTests
    {
        [Fact]
        public void FramesCarryTheV41CrcOfTheirBytes()
        {
            // A read request as ReadParameter builds it: length, address, operation 01, byte count.
            string frame = "05" + ((int)Enum_ParameterType.CONFIGURATION_VERSION).ToString("X4") + "01" + "02";
            // The CRC is taken over the bytes the hex text stands for, not over its ASCII
            // characters. It is then appended as four upper-case hex digits.
            frame += CommonFunction.GetV41CRC(CommonFunction.StringToByteArray(frame)).ToString("X4");

            Assert.Equal("051E140102167A", frame);
            // "123456789" is the customary check input for a CRC. Pinning its result fixes the
            // polynomial, start value and bit order apart from any frame.
            Assert.Equal(0x31C3, CommonFunction.GetV41CRC(System.Text.Encoding.ASCII.GetBytes("123456789")));
            // Turning the frame into bytes and back must give the same upper-case text, so a frame
            // built as text survives the trip to bytes unchanged.
            Assert.Equal(frame, CommonFunction.ByteArrayToString(CommonFunction.StringToByteArray(frame)));
        }

        [Fact]
        public void ZeroAdjustmentScalesTheConstantReadFromTheReplyFrame()
        {
            Transducer transducer = new Transducer();
            // PresentOutput is text in the current culture, so the expected values below also use
            // ToString rather than a literal with a fixed decimal separator.
            TransZeroAdjustmentDTO tod = new TransZeroAdjustmentDTO
            {
                OldCalibConstHex = "09080401043F0000002961",
                PresentOutput = 3.8.ToString()
            };

            transducer.CalculateNewCalibConstantValue(tod);

            Assert.True(tod.IsValid);
            // This is formatted with the current culture for the same reason. The old constant is
            // taken from the reply frame, and the new one is then derived from it.
            Assert.Equal(0.5.ToString(), tod.OldCalibConstant);
            Assert.Equal("3F06BCA2", tod.NewCalibConstHex);

            // The same DTO is used again. A present output of zero must clear IsValid and leave a
            // message in Exception rather than throw.
            tod.PresentOutput = "0";
            transducer.CalculateNewCalibConstantValue(tod);
            Assert.False(tod.IsValid);
            Assert.NotEmpty(tod.Exception);
        }

        [Fact]
        public void MultiplierAndDefaultRangesFollowPrimaryValuesAndWiring()
        {
            Transducer transducer = new Transducer();
            // With a 5000 A primary, the current multiplier is 1000 with prefix "k", so 5000 A
            // reads as 5 kA.
            transducer.InputOutputConfig.PrimaryCurrent = 5000;
            transducer.InputOutputConfig.PrimaryVoltage = 1;
            // prefix is passed by ref and overwritten on every call, so one variable serves all
            // three checks. It starts as null to show that the method sets it.
            string prefix = null;

            Assert.Equal(1000, transducer.CalculateMultiplier(Enum_MeasurementType.ThreePhase, Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY,
                Enum_Measurand.Current, Enum_LineParameter.PN_L1, ref prefix));
            Assert.Equal("k", prefix);
            // Phase to neutral: 1000 V / sqrt(3) = 577 V stays unprefixed; phase to phase 1000 V is 1 kV.
            Assert.Equal(1, transducer.CalculateMultiplier(Enum_MeasurementType.ThreePhase, Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY,
                Enum_Measurand.Voltage, Enum_LineParameter.PN_L1, ref prefix));
            Assert.Equal("", prefix);
            Assert.Equal(1000, transducer.CalculateMultiplier(Enum_MeasurementType.ThreePhase, Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY,
                Enum_Measurand.Voltage, Enum_LineParameter.PP_L1L2, ref prefix));

            double[] power = Transducer.SetDefaultParameter(Enum_MeasurementType.ThreePhase, Enum_OutputType.Current, Enum_Measurand.ActivePower,
                Enum_LineParameter.System, Enum_OperatingFreq.Freq_50, 100, 11, Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY);
            // The input span matches √3 × 11000 × 100 = 1905255.8, taken negative and positive,
            // with ±20 on the output side. Math.Round drops the fraction before the exact
            // comparison.
            Assert.Equal(new[] { -1905256.0, 1905256.0, -20, 20 }, Array.ConvertAll(power, Math.Round));

            double[] frequency = Transducer.SetDefaultParameter(Enum_MeasurementType.SinglePhase, Enum_OutputType.Voltage, Enum_Measurand.Frequency,
                Enum_LineParameter.System, Enum_OperatingFreq.Freq_60, 5, 0.064, Enum_MeasuringMethodWithWiring.SinglePhaseL1);
            // At 60 Hz the default frequency input runs from 58 to 62, with a voltage output of 0
            // to 10.
            Assert.Equal(new double[] { 58, 62, 0, 10 }, frequency);
        }

        [Fact]
        public void ValidationChecksAccuracyAndFunctionAgainstHardware()
        {
            Transducer transducer = new Transducer();
            // A new Transducer's defaults must already be valid, so each later change is judged on
            // its own.
            Assert.True(transducer.IsValidConfiguration());

            transducer.GeneralConfig.MeasurementAccuracy = Enum_MeasurementAccuracy.Pt5;
            Assert.True(transducer.IsValidConfiguration());

            // Default (AC) single-phase hardware cannot run the DC current function.
            transducer.GeneralConfig.FunctionType = Enum_FunctionType.DCCurrent;
            Assert.False(transducer.IsValidConfiguration());
        }

        [Fact]
        public void AResistanceUnitWithOneMilliampereOutputsIsStillCheckedForItsOtherRules()
        {
            // Resistance (PT1, hardware 4), current outputs, class 1.0, resistance function; 4-wire PT100.
            Transducer transducer = new Transducer();
            transducer.ItemCode = "PT1614110";
            transducer.InputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.FourWire;
            transducer.InputOutputConfig.Wiring = Enum_Wiring.PT100;
            transducer.InputOutputConfig.ResponseTime = 250;
            // Every analogue output gets the same resistance mapping, so no output left at its
            // defaults can fail the check for reasons of its own.
            foreach (AnalogueOutputs output in transducer.InputOutputConfig.AnalogueOutput)
            {
                output.OutputMeasurand = Enum_Measurand.Resistance;
                output.LineParameter = Enum_LineParameter.Resistance;
                output.InputMaxValue = 100;
                output.InputBreakpoint = 50;
                output.OutputMinValue = 0;
                output.OutputMaxValue = 1;
                output.OutputBreakpoint = 0.5;
            }
            Assert.True(transducer.IsValidConfiguration());

            // Resistance units take 200 to 10000 ms.
            transducer.InputOutputConfig.ResponseTime = 5;
            Assert.False(transducer.IsValidConfiguration());
        }

        [Fact]
        public void ItemCodesDecodeAndMatchAsTheValidatorAccepts()
        {
            // Self-powered (8) three-phase (3) active power (6) is valid; with the current function (5) it is not.
            ItemCodeHandler handler = new ItemCodeHandler { GenConfig = new GeneralConfig() };
            // The static check and the handler's decoding must agree on the same code, both
            // accepting it or both rejecting it.
            Assert.True(ItemCodeHandler.ValidateItemCode_New("DPT823116"));
            handler.SetTransducerInfo_New("DPT823116");
            Assert.True(handler.IsValidIteCode);
            Assert.False(ItemCodeHandler.ValidateItemCode_New("DPT823115"));
            handler.SetTransducerInfo_New("DPT823115");
            Assert.False(handler.IsValidIteCode);

            // A multi-function unit with default hardware stands in for a DC current unit, not the reverse.
            Assert.True(ItemCodeHandler.CheckCompatibility_New("DPT612112", "DPT61111F"));
            // Swapping the two codes flips the result, so the order of the arguments matters to
            // every caller.
            Assert.False(ItemCodeHandler.CheckCompatibility_New("DPT61111F", "DPT612112"));
        }

        [Fact]
        public void ConnectWithoutASerialPortReportsACommunicationFailure()
        {
            Transducer transducer = new Transducer();

            // Opening a port name that no system has fails. Connect reports this by returning
            // false rather than throwing.
            Assert.False(transducer.Connect("/dev/ttyS-no-such-port"));
            Assert.False(transducer.IsConnected);
            // Error is a static member, so it is read from the class after the call, not from the
            // instance.
            Assert.Equal(Enum_ErrorCode.CommunicationFailure, Transducer.Error);
        }

        [Fact]
        public void ContinuousReadingFailsWhenTheDeviceGivesNoReply()
        {
            // Marked connected, but no device answers the reading requests.
            Transducer transducer = new Transducer();
            // IsConnected is set directly, skipping Connect, so ReadContinuousData sends its
            // requests at once and gets no answer.
            transducer.IsConnected = true;

            // The method takes the transducer to read as its argument; here that is the same
            // instance.
            Assert.False(transducer.ReadContinuousData(transducer));
        }
    }
}
