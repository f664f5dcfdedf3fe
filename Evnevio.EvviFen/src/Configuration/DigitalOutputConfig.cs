using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen.Configuration
{
    /// <summary>
    /// Holds the intern digital output parameters
    /// </summary>
    /// <remarks>
    /// - <see cref="DigitalOutputControlConfig"/>
    /// </remarks>
    [Serializable()]
    [XmlRoot()]
    public class DigitalOutputConfig : ConfigurationContext
    {
        #region Constants

        /// <summary>
        /// Fixed value. The current Transducer has only two digital outputs. On value has to be set to each index 
        /// within the <see cref="DigitalOutput" /> list.
        /// </summary>
        [XmlElement()]
        public static ushort NumberOfOutputs = 2;
        #endregion

        #region Membervariables

        /// <summary>
        /// Only the transducer constructor fills this list, so an instance made for XML
        /// deserialization starts empty until the list is deserialized.
        /// </summary>
        List<DigitalOutputControlConfig> _digitalOutput = new List<DigitalOutputControlConfig>();
        #endregion

        #region Properties

        [XmlElement()]
        public List<DigitalOutputControlConfig> DigitalOutput
        {
            get { return _digitalOutput; }
            set
            {
                _digitalOutput = value;
            }
        }

        #endregion

        /// <summary>
        /// Constructor for serializing
        /// </summary>
        public DigitalOutputConfig()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transducer">Transducer to work with</param>
        public DigitalOutputConfig(ProTransducer transducer)
            : base(transducer)
        {
            // One control block is created per output, with its index as the output number used
            // for the hardware lookup.
            for (int i = 0; i < NumberOfOutputs; i++)
                _digitalOutput.Add(new DigitalOutputControlConfig(transducer, i));
        }

        /// <summary>
        /// Write member variables to device
        /// </summary>
        /// <param name="persist">Alternate persistable object to write on. If null, transducer will be the channel for write</param>
        public override TransmitResult Write(IMessagePersistablePT persist)
        {
            TransmitResult result = new TransmitResult();
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                result.Add(TransmitResults.trNotConnected);
                return result;
            }

            // Queries:
            TransducerMessage message;

            // The block starts with the functions, pulse lengths, energy types and inverted flags
            // of output 0 and then output 1, followed by the two pulse constants; Read depends on
            // this order.
            message = new TransducerMessage(ModBusHoldingRegister.DigitalOutputParameters);

            // Indices 0 and 1 must exist, so the list must hold at least NumberOfOutputs entries
            // before Write or Read is called.
            message.Parameters.Add((ushort)_digitalOutput[0].Function);
            message.Parameters.Add((ushort)_digitalOutput[1].Function);
            message.Parameters.Add((ushort)_digitalOutput[0].PulseLength);
            message.Parameters.Add((ushort)_digitalOutput[1].PulseLength);
            message.Parameters.Add((ushort)_digitalOutput[0].EnergyType);
            message.Parameters.Add((ushort)_digitalOutput[1].EnergyType);
            message.Parameters.Add((ushort)(_digitalOutput[0].Inverted ? 1 : 0));
            message.Parameters.Add((ushort)(_digitalOutput[1].Inverted ? 1 : 0));

            // Each float pulse constant takes two registers, so the message has 8 + 2 + 2 = 12
            // registers.
            ushort[] _uVal = TwoAddressFloatHelper.ToUInt16Array(_digitalOutput[0].PulseConstant);
            message.Parameters.AddRange(_uVal);

            _uVal = TwoAddressFloatHelper.ToUInt16Array(_digitalOutput[1].PulseConstant);
            message.Parameters.AddRange(_uVal);

            result.Add(persist.Write(message));

            return result;
        }

        /// <summary>
        /// Read member variables from device
        /// </summary>
        /// <param name="persist">Alternate persistable object to read from. If null, transducer will be the channel for read</param>
        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            TransmitResult result = new TransmitResult();
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                result.Add(TransmitResults.trNotConnected);
                return result;
            }

            TransducerReadMessage message;

            // Twelve registers: 8 single values and 2 floats of two registers each.
            message = new TransducerReadMessage(ModBusHoldingRegister.DigitalOutputParameters, 12);
            result.Add(persist.Read(ref message));

            if (result.Success())
            {
                int n = 0;
                _digitalOutput[0].Function = (DigitalOutputType)message.Parameters[n++];
                _digitalOutput[1].Function = (DigitalOutputType)message.Parameters[n++];
                _digitalOutput[0].PulseLength = message.Parameters[n++];
                _digitalOutput[1].PulseLength = message.Parameters[n++];
                _digitalOutput[0].EnergyType = (DigitalOutputEnergyType)message.Parameters[n++];
                _digitalOutput[1].EnergyType = (DigitalOutputEnergyType)message.Parameters[n++];
                _digitalOutput[0].Inverted = message.Parameters[n++] == 1 ? true : false;
                _digitalOutput[1].Inverted = message.Parameters[n++] == 1 ? true : false;

                // The four registers hold the pulse constant of output 0 followed by output 1, two
                // registers each.
                List<ushort> _uVals = new List<ushort>(4);
                _uVals.Add(message.Parameters[n++]);
                _uVals.Add(message.Parameters[n++]);
                _uVals.Add(message.Parameters[n++]);
                _uVals.Add(message.Parameters[n++]);

                // Both outputs are converted from the same four registers, taking result index 0
                // and index 1.
                _digitalOutput[0].PulseConstant = TwoAddressFloatHelper.ToFloat(_uVals.ToArray())[0];
                _digitalOutput[1].PulseConstant = TwoAddressFloatHelper.ToFloat(_uVals.ToArray())[1];
            }
            else
                return result;

            return result;
        }

        /// <summary>
        /// Reset member variables to defaults
        /// </summary>
        public override void Reset()
        {
            foreach (DigitalOutputControlConfig c in _digitalOutput)
                c.Reset();

            // Reset has changes flag
            HasChanges = false;
        }

        /// <summary>
        /// Updates the transducer reference for all member childs
        /// </summary>
        internal void UpdateChilds()
        {
            // Call this after deserialization, because the Transducer property of the children is
            // ignored in XML and stays null.
            foreach (DigitalOutputControlConfig c in _digitalOutput)
                c.Transducer = Transducer;
        }
    }
}
