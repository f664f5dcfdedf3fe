/*
 * Holds a list of input-register addresses forming a virtual Modbus map, serializable to XML, and
 * transfers it to the VirtualHoldingRegisters area of a transducer. Write sends two values per
 * entry: the address and the address plus one. Read requests two registers per map slot for the
 * configured size, keeps every second value and rebuilds the list from them. Reset empties the
 * list; the list setter does not mark changes.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Common;

namespace Evnevio.EvviFen.Configuration
{
    [Serializable]
    [XmlRoot()]
    public class VirtualModbusConfig : ConfigurationContext
    {

        #region Properties
        /// <summary>
        /// Number of entries Read asks for; 8 entries means 16 registers. Write does not use it and
        /// sends however many entries the list holds.
        /// </summary>
        private int _virtualModbusMapSize = 8;
        private List<ModBusInputRegister> _virtualModbusMap = new List<ModBusInputRegister>();
        [XmlIgnore  ]
        public int VirtualModbusMapSize
        {
            get
            {
                return _virtualModbusMapSize;
            }
            internal set
            {
                _virtualModbusMapSize = value;
            }
        }
        [XmlElement ]
        public List<ModBusInputRegister> VirtualModbusMap
        {
            get
            {
                return _virtualModbusMap;
            }
            set
            {
                _virtualModbusMap = value;
            }
        }

        #endregion

        #region Constructor
        public VirtualModbusConfig()
            : base(null)
        {
        }

        public VirtualModbusConfig(ProTransducer transducer)
            : base(transducer)
        {
        }

        #endregion

        #region ConfigurationContext members

        public override TransmitResult Write(IMessagePersistablePT persist)
        {
            TransmitResult transmitResult = new TransmitResult();
            // If no IMessagePersistablePT-interface object has been 
            // supplied, we use the internal Transducer object as 
            // default, but only if it is connected
            if (persist == null && Transducer.IsConnected)
            {
                persist = Transducer;
            }
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected);
                return transmitResult;
            }
            TransducerMessage transducerMessage =
                new TransducerMessage(ModBusHoldingRegister.VirtualHoldingRegisters);

            // Each entry takes two consecutive values in the message, its address and the next
            // address. An empty list sends a message with no parameters.
            foreach (ModBusInputRegister mapValue in _virtualModbusMap)
            {
                transducerMessage.Parameters.Add((ushort) mapValue);
                transducerMessage.Parameters.Add((ushort)(mapValue + 1));
            }           

            transmitResult.Add(persist.Write(transducerMessage));

            return transmitResult;
        }

        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            TransmitResult transmitResult = new TransmitResult();
            // If no IMessagePersistablePT-interface object has been 
            // supplied, we use the internal Transducer object as 
            // default, but only if it is connected
            if (persist == null && Transducer.IsConnected)
            {
                persist = Transducer;
            }
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected);
                return transmitResult;
            }
            TransducerReadMessage transducerMessage =
                new TransducerReadMessage(ModBusHoldingRegister.VirtualHoldingRegisters, (ushort)(_virtualModbusMapSize * 2));

            transmitResult.Add(persist.Read(ref transducerMessage));
            // The old list is cleared only after a successful read, so a failure leaves it
            // unchanged.
            if (transmitResult.Success())
            {
                _virtualModbusMap.Clear();
                // Keeps only even-indexed values; the odd positions correspond to the
                // address-plus-one values that Write sends.
                for (int i = 0; i < transducerMessage.Parameters.Count; i += 2)
                {
                    _virtualModbusMap.Add((ModBusInputRegister) transducerMessage.Parameters[i]);

                }

            }
            else
            {
                return transmitResult;
            }
            return transmitResult;
        }

        /// <summary>
        /// Empties the list but keeps VirtualModbusMapSize, so a later Read still asks for the same
        /// number of entries.
        /// </summary>
        public override void Reset()
        {
            _virtualModbusMap.Clear();
            HasChanges = false;
        }
        #endregion
    }
}
