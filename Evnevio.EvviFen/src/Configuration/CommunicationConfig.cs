using System;
using System.Xml.Serialization;
using System.IO.Ports;

using ModBusMasterDll;

using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen.Configuration
{
    /// <summary>
    /// Holds the initial intern transducer values for RS422
    /// 
    /// Therese values are:
    /// 
    ///  - BaudRate
    ///  - StopBits
    ///  - Parity
    ///  - DataBits
    ///  - Modbus address
    ///  - ResponseDelay
    ///  - AllowConfigurationOnRS422
    /// </summary>
    /// <remarks>
    /// - <see cref="CommunicationConfig" />
    /// </remarks>
    [Serializable()]
    [XmlRoot()]
    public class CommunicationConfig : ConfigurationContext
    {
        /// <summary>
        /// DEF
        /// </summary>
        public const uint ResponseDelayLowerLimit = 0;
        /// <summary>
        /// DEF
        /// </summary>
        public const uint ResponseDelayUpperLimit = 500;

        #region Member Variables
        /// <summary>
        /// The RS422 fields start at the same values Reset assigns, so a block made for XML
        /// deserialization already holds the device defaults.
        /// </summary>
        string _baudRateRS422 = "9600";
        Parity _parityRS422 = Parity.Even;
        StopBits _stopBitsRS422 = StopBits.One;
        ModBusMasterDll.DataBitsT _dataBitsRS422 = ModBusMasterDll.DataBitsT.T8;
        ushort _modBusAddressRS422 = DefaultModBusAddress;
        ushort _responseDelayRS422 = DefaultResponseDelayRS422;
        /// <summary>
        /// These statics are declared after the instance fields that use them, but static fields
        /// are set before any instance exists, so the instance fields always get 1 and 20 here.
        /// </summary>
        static ushort DefaultModBusAddress = 1;
        static ushort DefaultResponseDelayRS422 = 20;
        bool _allowConfigurationOnRS422 = false;

        string _baudRateUSB = "38400";
        Parity _parityUSB = Parity.Even;
        StopBits _stopBitsUSB = StopBits.One;
        ModBusMasterDll.DataBitsT _dataBitsUSB = ModBusMasterDll.DataBitsT.T8;
        ushort _modBusAddressUSB = DefaultModBusAddress;
        #endregion

        #region Properties
        /// <summary>
        /// The communication baudrate via rs422
        /// </summary>
        [XmlElement()]
        public string BaudRateRS422
        {
            get { return _baudRateRS422; }
            set 
            {
                _baudRateRS422 = value;
                HasChanges = true;
            }
        }

        /// <summary>
        /// The communication TransducerParity via rs422
        /// </summary>
        [XmlElement()]
        public Parity ParityRS422
        {
            get { return _parityRS422; }
            set 
            {
                _parityRS422 = value;
                HasChanges = true;
            }
        }
        /// <summary>
        /// The communication StopBits via rs422
        /// </summary>
        [XmlElement()]
        public StopBits StopBitsRS422
        {
            get { return _stopBitsRS422; }
            set 
            {
                _stopBitsRS422 = value; 
                HasChanges = true;
            }
        }
        /// <summary>
        /// The communication DataBits via rs422
        /// </summary>
        [XmlElement()]
        public ModBusMasterDll.DataBitsT DataBitsRS422
        {
            get { return _dataBitsRS422; }
            set 
            { 
                _dataBitsRS422 = value; 
                HasChanges = true;
            }
        }

        /// <summary>
        /// The communication ModBusAddress via rs422
        /// </summary>
        [XmlElement()]
        public ushort ModBusAddressRS422
        {
            get { return _modBusAddressRS422; }
            set 
            {
                _modBusAddressRS422 = value;
                HasChanges = true;
            }
        }
        /// <summary>
        /// The communication ResponseDelay via rs422
        /// </summary>
        [XmlElement()]
        public ushort ResponseDelayRS422
        {
            get { return _responseDelayRS422; }
            set 
            {
                // This setter sets HasChanges, so changing only the response delay marks the
                // block as modified.
                _responseDelayRS422 = value;
                HasChanges = true;
            }
        }

        /// <summary>
        /// The protocol option via rs422
        /// </summary>
        [XmlElement()]
        public bool AllowConfigurationOnRS422
        {
            get { return _allowConfigurationOnRS422; }
            set 
            { 
                _allowConfigurationOnRS422 = value; 
                HasChanges = true;
            }
        }

        /// <summary>
        /// The communication baudrate via USB
        /// </summary>
        [XmlElement()]
        public string BaudRateUSB
        {
            get { return _baudRateUSB; }
            set
            {
                _baudRateUSB = value;
                HasChanges = true;
            }
        }

        /// <summary>
        /// The communication TransducerParity via USB
        /// </summary>
        [XmlElement()]
        public Parity ParityUSB
        {
            get { return _parityUSB; }
            set
            {
                _parityUSB = value;
                HasChanges = true;
            }
        }
        /// <summary>
        /// The communication StopBits via USB
        /// </summary>
        [XmlElement()]
        public StopBits StopBitsUSB
        {
            get { return _stopBitsUSB; }
            set
            {
                _stopBitsUSB = value;
                HasChanges = true;
            }
        }
        /// <summary>
        /// The communication DataBits via USB
        /// </summary>
        [XmlElement()]
        public DataBitsT DataBitsUSB
        {
            get { return _dataBitsUSB; }
            set
            {
                _dataBitsUSB = value;
                HasChanges = true;
            }
        }

        /// <summary>
        /// The communication ModBusAddress via USB
        /// </summary>
        [XmlElement()]
        public ushort ModBusAddressUSB
        {
            get { return _modBusAddressUSB; }
            set
            {
                _modBusAddressUSB = value;
                HasChanges = true;
            }
        }
        #endregion

        /// <summary>
        /// Constructor for serializing
        /// </summary>
        public CommunicationConfig()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transducer">Transducer to work with</param>
        public CommunicationConfig(ProTransducer transducer)
            : base(transducer)
        {
        }

        /// <summary>
        /// Write member variables to device
        /// </summary>
        /// <param name="persist">Alternate persistable object to write on. If null, transducer will be the channel for write</param>
        public override TransmitResult Write(IMessagePersistablePT persist)
        {
            TransmitResult result = new TransmitResult();
            // A null persist falls back to the transducer only while it is connected; otherwise
            // the method returns trNotConnected and writes nothing.
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                result.Add(TransmitResults.trNotConnected);
                return result;
            }

            TransducerMessage message;


            #region RS422: BaudRate, Parity, Stopbits, DataBits, ModBusAddress & ResponseDelay
            // This message opens a transaction that the message to AllowConfigOnRS422 commits,
            // so the two writes must stay in this order.
            message = new TransducerMessage(ModBusHoldingRegister.CommunicationParameters, TransactionOperation.BeginTransaction);
            // BaudRate            
            message.Parameters.Add((ushort)BaudRateTHelper.string2BaudRateT(this._baudRateRS422));

            // Stopbits
            ushort uStopBits = 0;
            // Any stop-bit value other than One or Two is sent as 0, the same code as One.
            switch (_stopBitsRS422)
            {
                case StopBits.One:
                    uStopBits = 0;
                    break;
                case StopBits.Two:
                    uStopBits = 2;
                    break;
            }
            message.Parameters.Add(uStopBits);

            // Parity
            ushort uParity = 0;
            // Any parity other than Even, None or Odd is sent as 0, the same code as Even.
            switch (_parityRS422)
            {
                case Parity.Even:
                    uParity = 0;
                    break;
                case Parity.None:
                    uParity = 2;
                    break;
                case Parity.Odd:
                    uParity = 3;
                    break;
            }
            message.Parameters.Add(uParity);


            // ModBus address & Response-Delay
            message.Parameters.Add(_modBusAddressRS422);
            
            // ModBus address für USB schreiben
            message.Parameters.Add(_modBusAddressUSB);

            // Response-Delay für RS422 schreiben
            message.Parameters.Add(_responseDelayRS422);

            // The result collects every write, so a failure here is reported even though the
            // commit message is still sent.
            result.Add(persist.Write(message));
            #endregion

            #region Protocol Allow Configuration on RS422
            message = new TransducerMessage(ModBusHoldingRegister.AllowConfigOnRS422, TransactionOperation.CommitTransaction);

            // Parameter zum Temporär-Speicher im uC hinzufügen
            message.Parameters.Add((ushort)(this._allowConfigurationOnRS422 ? 1 : 0));

            // Schreibvorgang starten...
            result.Add(persist.Write(message));
            #endregion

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
            // read rs422 channel values
            message = new TransducerReadMessage(ModBusHoldingRegister.CommunicationParameters, 6);
            result.Add(persist.Read(ref message));
            if (result.Success())
            {
                // initalise with RS422 values read
                _baudRateRS422 = BaudRateTHelper.BaudRateT2string((BaudRateT)Convert.ToUInt32(message.Parameters[0]));
                // Index 2 holds parity and index 1 holds stop bits, matching the order in Write;
                // unknown codes fall back to Even and One.
                switch (message.Parameters[2])
                {
                    case 2:
                        _parityRS422 = Parity.None;
                        break;
                    case 3:
                        _parityRS422 = Parity.Odd;
                        break;
                    case 0:
                    default:
                        _parityRS422 = Parity.Even;
                        break;
                }
                switch (message.Parameters[1])
                {
                    case 0:
                        _stopBitsRS422 = StopBits.One;
                        break;
                    case 2:
                        _stopBitsRS422 = StopBits.Two;
                        break;
                    default:
                        _stopBitsRS422 = StopBits.One;
                        break;
                }
                _modBusAddressRS422 = message.Parameters[3];
                _modBusAddressUSB = message.Parameters[4];
                _responseDelayRS422 = message.Parameters[5];
            }
            else
                return result;

            // This read runs only after the first read succeeded, since the method returns early
            // on failure.
            message = new TransducerReadMessage(ModBusHoldingRegister.AllowConfigOnRS422, 1);
            result.Add(persist.Read(ref message));
            if (result.Success())
            {
                // Only the value 1 means allowed; any other register value reads as false.
                _allowConfigurationOnRS422 = message.Parameters[0] == 1 ? true : false;
            }
            else
                return result;
            return result;
        }

        /// <summary>
        /// Reset member variables to defaults
        /// </summary>
        public override void Reset()
        {   // Defaults
            // The USB stop bits and data bits are not reset here, so they keep their current
            // values.
            _baudRateRS422 = "9600";
            _parityRS422 = Parity.Even;
            _stopBitsRS422 = StopBits.One;
            _responseDelayRS422 = 20;
            _modBusAddressRS422 = DefaultModBusAddress;

            _allowConfigurationOnRS422 = false;

            _baudRateUSB = "38400";
            _parityUSB = Parity.Even;
            _modBusAddressUSB = DefaultModBusAddress;

            // Reset has changes flag
            HasChanges = false;
        }
    }
}
