using System;
using System.Collections.Generic;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;

namespace Evnevio.EvviFen.Readers
{
    /// <summary>
    /// Reads the present level of the analogue outputs and the state of the digital outputs, and
    /// sets them by remote control (an output follows these values when its quantity or function
    /// is RemoteControl).
    /// Guess (the register choice is not in the code): the analogue levels are the input registers
    /// OutputValue1..4, one float of two registers each, in amperes or volts; the digital states
    /// and the digital remote control are the holding registers RemoteControlDigitalOutput1..2,
    /// 0 for open and 1 for closed; the analogue remote control is RemoteControlAnalogueOutput1..4,
    /// one float each.
    /// </summary>
    public class OutputValuesReader : BaseReader
    {
        private List<float> _analogueValues = new List<float>();
        public List<float> AnalogueValues
        {
            get { return _analogueValues; }
        }

        private List<ushort> _digitalValues = new List<ushort>();
        public List<ushort> DigitalValues
        {
            get { return _digitalValues; }
        }

        public OutputValuesReader(ProTransducer transducer)
            : base(transducer)
        {
        }

        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            var transmitResult = new TransmitResult();
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected, 0);
                return transmitResult;
            }

            var readmessage = new TransducerReadMessage(ModBusInputRegister.OutputValue1, (ushort)(AnalogueOutputConfig.NumberOfOutputs * 2));
            transmitResult.Add(persist.Read(ref readmessage));
            if (!transmitResult.Success())
                return transmitResult;
            var analogueValues = TwoAddressFloatHelper.ToFloat(readmessage.Parameters.ToArray());

            readmessage = new TransducerReadMessage(ModBusHoldingRegister.RemoteControlDigitalOutput1, DigitalOutputConfig.NumberOfOutputs);
            transmitResult.Add(persist.Read(ref readmessage));
            if (!transmitResult.Success())
                return transmitResult;

            // New lists rather than refilled ones: readers of the old lists keep a consistent set.
            _analogueValues = analogueValues;
            _digitalValues = new List<ushort>(readmessage.Parameters);
            return transmitResult;
        }

        /// <summary>
        /// Sets analogue output outputIx (0-based) to level, in amperes or volts.
        /// </summary>
        public TransmitResult SetAnalogOutput(int outputIx, float level)
        {
            var transmitResult = new TransmitResult();
            if (!Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected);
                return transmitResult;
            }
            return Transducer.WriteValues((ushort)(ModBusHoldingRegister.RemoteControlAnalogueOutput1 + 2 * outputIx), TwoAddressFloatHelper.ToUInt16Array(level));
        }

        /// <summary>
        /// Closes (true) or opens (false) digital output outputIx (0-based).
        /// </summary>
        public TransmitResult SetDigitalOutput(int outputIx, bool close)
        {
            var transmitResult = new TransmitResult();
            if (!Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected);
                return transmitResult;
            }
            return Transducer.WriteValues((ushort)(ModBusHoldingRegister.RemoteControlDigitalOutput1 + outputIx), new ushort[] { (ushort)(close ? 1 : 0) });
        }

        public void Reset()
        {
            _analogueValues = new List<float>();
            _digitalValues = new List<ushort>();
        }
    }
}
