/*
 * Models one transducer device reached through a native ModBus master, holding both its
 * XML-serialisable configuration and its live connection. Connection settings such as port, port
 * type, baud rate, parity, stop bits, ModBus address, RTS delay and extra timeout are kept as
 * strings in a dictionary keyed by TransducerValue names. Typed properties parse those strings
 * back. Reset fills the settings with defaults and either creates each configuration section and
 * reader with this object as owner or resets the existing one. Connect opens the master and probes
 * for ModBus answers (application mode), falling back to an SX probe on a raw serial port
 * (bootloader mode), then optionally reads the sections. All register reads and writes in this
 * class go through ReadValues and WriteValues, which serialise access by locking this object, pin
 * the caller's array for the native call, and may wrap writes in a password-opened transaction
 * whose token is kept until commit or rollback.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Evnevio.Communication.Connections;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;
using Evnevio.EvviFen.Properties;
using Evnevio.EvviFen.Readers;
using Evnevio.MeasuringEquipment;
using Evnevio.SRecordLibrary;
using ModBusMasterDll;
using TransducerMaster = ModBusMasterDll.TransducerMasterWrapper;
using Evnevio.Common;

namespace Evnevio.EvviFen
{
    /// <summary>
    /// XmlSerializer writes the public read/write properties; the informational ones have empty
    /// setters, so they appear in the file but are not restored on load.
    /// </summary>
    [Serializable()]
    [XmlRoot(ElementName="Transducer")]
    public class ProTransducer : IMessagePersistablePT, IDisposable
	{
        #region Configuration tags
        /// <summary>
        /// Filled from the ConfigurationVersion attribute on load, but the ConfigVersion getter
        /// never reads it back; it reports the live or assembly version instead.
        /// </summary>
        private string _configurationVersion = string.Empty;

        /// <summary>
        /// Passed unchanged as the timeout argument of every master call made here: reads, writes,
        /// transaction begin and commit, and password change.
        /// </summary>
        private uint _defaultTimeout = 2000;

        /// <summary>
        /// The configuration sections below are created or reset by Reset. They can be replaced as
        /// whole objects by their setters, by deserialisation or by CopyFrom.
        /// </summary>
        private InputConfig _inputConfig; 
        
        private AnalogueOutputConfig _analogueOutputConfig;

        private DigitalOutputConfig _digitalOutputConfig;

        private CommunicationConfig _communicationConfig;

        private GeneralConfig _generalConfig;

        private VirtualModbusConfig _virtualModbusConfig;

        /// <summary>
        /// Exposed read-only through MaxVoltage and MaxCurrent; not serialised, because those
        /// properties have no setter.
        /// </summary>
        private const float _maxVoltage = 831.6f;

        private const float _maxCurrent = 10.0f;

        private bool _autoConversion = true;
        #endregion

        #region Other definitions
        /// <summary>
        /// Backs only the explicit IMessagePersistable Version property; nothing else in this class
        /// reads it.
        /// </summary>
        private Version _transducerVersion;

        /// <summary>
        /// Only the UInt16 constructor creates the master. An instance built with the parameterless
        /// constructor has none until TransducerMaster is assigned; XmlSerializer uses that
        /// constructor.
        /// </summary>
        private TransducerMaster _transducerMaster;

        /// <summary>
        /// Set by Connect from whether a transaction could be opened with the current password, and
        /// set back to true by DisConnect.
        /// </summary>
        private bool _canCommitChanges = true;

        /// <summary>
        /// Starts true and changes only when SanityCheck successfully reads the Health register.
        /// </summary>
        private bool _isCalibrated = true;

        private bool _hasHardwareConfiguration = true;

        /// <summary>
        /// Set from the master's Open result in Connect, and cleared by DisConnect or by the catch
        /// in Connect.
        /// </summary>
        private bool _isConnected = false;

        private ConnectionMode _connectionMode;

        /// <summary>
        /// Handed out by BeginTransaction and sent back by CommitTransaction; the IsInTransaction
        /// setter zeroes it whenever the flag goes false.
        /// </summary>
        private ushort _token = 0;

        private bool _isInTransaction;

        private CalibrationConfig _calibrationConfig;

        /// <summary>
        /// Sent as the transaction password in BeginTransaction; when empty, a 20-element zero
        /// array is sent instead.
        /// </summary>
        private string _password = string.Empty;

        private InstantValuesReader _instantValuesReader;

        private HarmonicsReader _harmonicsReader;

        private OutputValuesReader _outputValuesReader;

        private InternalsReader _internalsReader;

        private EventLogReader _eventLogReader;
        #endregion

        #region ConfigFileProperties
        /// <summary>
        /// Connection settings keyed by TransducerValue.ToString(), so each enum member has exactly
        /// one slot; a missing key reads as an empty string through GetValue.
        /// </summary>
        private Dictionary<String, String> _settings = new Dictionary<String, String>();

        #region Informational properties
        [XmlAttribute]
        public String AssemblyVersion
        {
            // Always reports the running assembly's version, whatever was in the file, because the
            // setter discards its input.
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            set
            {
                // nothing, only serialising/deserialising
                // purpose !
            }
        }

        /// <summary>
        /// If the device is connected the 're running' the configuration will taken from the device. If not connected the current Assemblyversion will be returned.
        /// </summary>
        [XmlAttribute(AttributeName = "ConfigurationVersion")]
        public String ConfigVersion
        {
            get
            {
                // Goes through ConfigurationVersion, so a loaded file's attribute is replaced on
                // the next save by the firmware version when connected, or the assembly version
                // when not.
                return ConfigurationVersion.ToString();
            }
            set
            {
                _configurationVersion = value;
            }
        }

        [XmlAttribute]
        public UInt32 SerialNumber
        {
            get
            {
                // Only as current as the internals reader's last successful Read.
                return _internalsReader.SerialNumber;
            }
            set
            {
                // nothing, only serialising/deserialising
                // purpose !
            }
        }
        #endregion

        [XmlElement]
        public UInt32 DefaultTimeout
        {
            get
            {
                return _defaultTimeout;
            }
            set
            {
                _defaultTimeout = value;
            }
        }

		[XmlElement]
		public UInt32 ModBusAddress
		{
			get
			{
				// UInt32.Parse throws FormatException if the setting is missing, since GetValue
				// then returns an empty string; Reset always stores a number here.
				return UInt32.Parse(GetValue(TransducerValue.ModBusAddress));
			}
			set
			{
				SetValue(TransducerValue.ModBusAddress,value.ToString());
			}
		}

		[XmlElement]
		public ConnectionType PortType
		{
			get
			{
				// Only the exact enum names USB and SERIAL (the RS485 port) are recognised; anything
				// else reads as NOT_SPECIFIED.
				ConnectionType portType = ConnectionType.NOT_SPECIFIED;
				String connectionType = GetValue(TransducerValue.PortType);
				// String.Equals is an ordinal, case-sensitive comparison, so a stored "usb" reads
				// back as NOT_SPECIFIED.
				if (connectionType.Equals(ConnectionType.USB.ToString()))
				{
					portType = ConnectionType.USB;
				}
				else if (connectionType.Equals(ConnectionType.SERIAL.ToString()))
				{
					portType = ConnectionType.SERIAL;
				}

				return portType;
			}
			set
			{
				// Stores the enum name, which is exactly what the getter compares against, so
				// set-then-get round-trips.
				SetValue(TransducerValue.PortType, value.ToString());
			}
		}

		[XmlElement]
		public String Port
		{
			get
			{
				// Used both by the master's Open in Connect and by the raw SerialPort in
				// TestSXCommand; Reset sets COM1.
				return GetValue(TransducerValue.Port);
			}
			set
			{
				SetValue(TransducerValue.Port, value);
			}
		}

		[XmlElement]
		public UInt32 BaudRate
		{
			get
			{
				// TestSXCommand may overwrite this with 9600 when the first probe times out; the
				// same parse rule as ModBusAddress applies.
				return UInt32.Parse(GetValue(TransducerValue.BaudRate));
			}
			set
			{
				SetValue(TransducerValue.BaudRate,value.ToString());
			}
		}

		[XmlElement]
		public String StopBits
		{
			get
			{
				// Kept as text: TestSXCommand treats exactly "1" as one stop bit and anything else
				// as two, while Connect converts it with StopBitsTHelper.
				return GetValue(TransducerValue.StopBits);
			}
			set
			{
				SetValue(TransducerValue.StopBits, value);
			}
		}

		[XmlElement]
		public Parity Parity
		{
			get
			{
				// Unrecognised or empty text falls back to None; the match is case-sensitive, so a
				// stored "odd" also gives None.
				Parity parity = Parity.None;
				String parityString = GetValue(TransducerValue.Parity);
				if (parityString.Equals(Parity.None.ToString()))
				{
					parity = Parity.None;
				}
				else if (parityString.Equals(Parity.Odd.ToString()))
				{
					parity = Parity.Odd;
				}
				else if (parityString.Equals(Parity.Even.ToString()))
				{
					parity = Parity.Even;
				}
				else if (parityString.Equals(Parity.Mark.ToString()))
				{
					parity = Parity.Mark;
				}
                else if (parityString.Equals(Parity.Space.ToString()))
				{
					parity = Parity.Space;
				}

				return parity;
			}
			set
			{
				SetValue(TransducerValue.Parity, value.ToString());
			}
		}
        #endregion

        #region Configuration Properties

        /// <summary>
        /// Assigning a section here does not point its Transducer back at this object; CopyFrom is
        /// the path that does that.
        /// </summary>
        [XmlElement]
        public InputConfig InputConfig
        {
            get
            {
                return _inputConfig;
            }
            set
            {
                _inputConfig = value;
            }
        }

        
        [XmlElement]
        public AnalogueOutputConfig AnalogueOutputConfig
        {
            get
            {
                return _analogueOutputConfig;
            }
            set
            {
                _analogueOutputConfig = value;
            }
        }

        [XmlElement]
        public DigitalOutputConfig DigitalOutputConfig
        {
            get
            {
                return _digitalOutputConfig;
            }
            set
            {
                _digitalOutputConfig = value;
            }
        }

        [XmlElement]
        public CommunicationConfig CommunicationConfig
        {
            get
            {
                return _communicationConfig;
            }
            set
            {
                _communicationConfig = value;
            }
        }

        [XmlElement]
        public GeneralConfig GeneralConfig
        {
            get
            {
                return _generalConfig;
            }
            set
            {
                _generalConfig = value;
            }
        }

        /// <summary>
        /// Is exposed via Profile and Messages
        /// </summary>
        [XmlIgnore]
        public VirtualModbusConfig VirtualModbusConfig
        {
            // Not written to the XML file, yet it is still committed by CommitCanges when
            // writeNonFileData is true, and it counts in HasChanges.
            get
            {
                return _virtualModbusConfig;
            }
            set
            {
                _virtualModbusConfig = value;
            }
        }

        public float MaxVoltage
        {
            get { return _maxVoltage; }
        }

        public float MaxCurrent
        {
            get { return _maxCurrent; }
        }
        #endregion

        #region Other Properties

        [XmlIgnore]
        public bool AutoConversion
        {
            // Only stored and exposed here; it is not serialised.
            get
            {
                return _autoConversion;
            }
            set
            {
                _autoConversion = value;
            }
        }

        /// <summary>
        /// Test if transducer is in application mode:
        ///   True: PushCommandBundle to transducer ready
        ///   False: Reload page/restart action
        /// </summary>
        [XmlIgnore]
        public bool CanCommitChanges
        {
            get 
            {
                return _canCommitChanges;
            }
            internal set
            {
                _canCommitChanges = value;
            }
        }


        /// <summary>
        /// When the tranducer is not calibrated a SanityCheck will return this state and may be compared with the Transducer Qualifier.
        /// </summary>
        [XmlIgnore]
        public bool IsCalibrated
        {
            get
            {
                return _isCalibrated;
            }
            internal set
            {
                _isCalibrated = value;
            }
        }


        /// <summary>
        /// When the tranducer has not the correct hardware configuration a SanityCheck will return this state and may be compared with the Transducer Qualifier.
        /// </summary>
        [XmlIgnore]
        public bool HasHardwareConfiguration
        {
            get
            {
                return _hasHardwareConfiguration;
            }
            internal set
            {
                _hasHardwareConfiguration = value;
            }
        }

        [XmlIgnore]
        public TransducerMaster TransducerMaster
        {
            // ReadValues, WriteValues, the transaction helpers, ChangePassword and DisConnect all
            // call the master through this property, so whatever is assigned here is the master
            // they use.
            get 
            {
                return _transducerMaster;
            }
            internal set
            {
                _transducerMaster = value;
            }
        }

        [XmlIgnore]
        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            internal set
            {
                _isConnected = value;
            }
        }

        [XmlIgnore]
        public ConnectionMode ConnectionMode
        {
            get
            {
                // UnknownMode after Connect opens the port but neither probe answers; the
                // connection then still counts as open.
                return _connectionMode;
            }
            internal set
            {
                _connectionMode = value;
            }
        }

        [XmlIgnore]
        public bool IsRS485Connection
        {
            get
            {
                // Compares the stored string directly, so it agrees with PortType ==
                // SERIAL.
                return GetValue(TransducerValue.PortType).Equals(ConnectionType.SERIAL.ToString());
            }
        }

        [XmlIgnore]
        public bool IsInTransaction
        {
            get
            {
                return _isInTransaction;
            }
            // Clearing the flag also zeroes _token, so a later CommitTransaction without a new
            // BeginTransaction sends token 0, the same value RollbackTransaction sends.
            internal set
            {
                _isInTransaction = value;
                if (!_isInTransaction)
                {
                    _token = 0;
                }
            }
        }

        [XmlIgnore]
        public CalibrationConfig CalibrationConfig
        {
            // Written by CommitCanges only when writeNonFileData is true, and not part of the XML
            // file.
            get { return _calibrationConfig; }
            set { _calibrationConfig = value; }
        }

        [XmlIgnore]
        public Evnevio.EvviFen.Readers.InstantValuesReader InstantValuesReader
        {
            // The readers are created or reset by Reset with this object as owner and are not
            // serialised.
            get 
            { 
                return _instantValuesReader; 
            }
            internal set
            {
                _instantValuesReader = value;
            }
        }

        [XmlIgnore]
        public Evnevio.EvviFen.Readers.HarmonicsReader HarmonicsReader
		{
            get 
            { 
                return _harmonicsReader; 
            }
            internal set
            {
                _harmonicsReader = value;
            }
		}

        [XmlIgnore]
        public Evnevio.EvviFen.Readers.OutputValuesReader OutputValuesReader
		{
            get 
            { 
                return _outputValuesReader; 
            }
            internal set
            {
                _outputValuesReader = value;
            }
		}

        [XmlElement]
        public Evnevio.EvviFen.Readers.InternalsReader InternalsReader
        {
            // Unlike the other readers this one is serialised, and CopyFrom takes it over only
            // while this instance is not connected.
            get
            {
                return _internalsReader;
            }
            set
            {
                _internalsReader = value;
            }
        }

        [XmlIgnore]
        public Evnevio.EvviFen.Readers.EventLogReader EventLogReader
        {
            get
            {
                return _eventLogReader;
            }
            internal set
            {
                _eventLogReader = value;
            }
        }

        [XmlIgnore]
        public String Password
        {
            // Not written to the XML file; BeginTransaction converts it with
            // StringHelper.ToSbyteArray each time a transaction opens.
            get { return _password; }
            set { _password = value; }
        }

        [XmlIgnore]
        public Version ConfigurationVersion
        {
            get
            {
                if (IsConnected)
                {
                    return _internalsReader.FirmwareVersion.GetVersion(3);
                }
                return new Version(AssemblyVersion);
            }
        }

        #endregion

        #region Constructor/destructor

        public ProTransducer()
		{
			// Runs Reset(0) but creates no master, so Connect returns false until TransducerMaster
			// is assigned, because the null master throws inside Connect's try block.
			Reset();
		}

		public ProTransducer(UInt16 modBusAddress)
		{
			try
			{
				// The master is created before Reset so that it exists once the object is built.
				// Reset then stores modBusAddress both in the settings and as the RS422 address of
				// the communication section.
				_transducerMaster = new ModBusMasterDll.TransducerMasterWrapper();
				Reset(modBusAddress);
			}
			catch
			{
				throw;
			}
		}

		#endregion

		#region IDisposable Members
        
        
        ~ProTransducer()
        {
            // Reached only when Dispose was never called, since Dispose suppresses finalisation.
            Dispose();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Disposes the master when one exists; the connection state flags are not changed
            // here.
            if (_transducerMaster != null)
            {
                _transducerMaster.Dispose();
            }
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Commits the changes by pushing the commandbundle to the transducer.
        /// </summary>
        public void CommitCanges()
        {
            // Commits everything, including the calibration and virtual ModBus sections.
            CommitCanges(true);
        }

        /// <summary>
        /// Commits the changes by pushing the commandbundle to the transducer.
        /// False: non-file data (just PAR-registers)
        /// True: All changes plus calibration
        /// </summary>
        public void CommitCanges(bool writeNonFileData)
        {
            #region commit 12000 registers
            // Sections are written in this fixed order: input, analogue output, calibration,
            // digital output, communication, general, virtual ModBus. A null section is skipped.
            if (_inputConfig != null)
            {
                _inputConfig.Write();
            }
                                                
            if (_analogueOutputConfig != null)
            {
                _analogueOutputConfig.Write();
            }
            #endregion
            
            #region commit files (3000 or 7000)
            // The calibration and virtual ModBus sections go out only when writeNonFileData is
            // true; with false, only the register sections are written.
            if ((_calibrationConfig != null) && writeNonFileData)
            {
                _calibrationConfig.Write();
            }
            #endregion

            #region commit 12000 registers
            if (_digitalOutputConfig != null)
            {
                _digitalOutputConfig.Write();
            }

            if (_communicationConfig != null)
            {
                _communicationConfig.Write();
            }

            if (_generalConfig != null)
            {
                _generalConfig.Write();
            }
            #endregion

            if ((_virtualModbusConfig != null) && writeNonFileData)
            {
                _virtualModbusConfig.Write();
            }
        }

        public void Reset()
        {
            // Address 0 is used, which also becomes the RS422 address of the communication
            // section.
            Reset(0);
        }

        public void Reset(ushort modBusAddress)
        {
            //This is for version 5 where the modbus settings are copied between 
            //ConfigurationTags and CommunicationConfig.
            ModBusAddress = modBusAddress;

            #region instantiate objects
            // Existing objects are reset rather than replaced, so references callers already hold
            // stay valid across repeated Reset calls. On the first call, each object is created
            // with this object as owner.
            if (_internalsReader != null) 
            { 
                _internalsReader.Reset(); 
            }
            else 
            {
                _internalsReader = new InternalsReader(this);
            }

            if (_inputConfig != null)
            {
                _inputConfig.Reset(); 
            }
            else
            {
                _inputConfig = new InputConfig(this);
            }

            if (_analogueOutputConfig != null)
            {
                _analogueOutputConfig.Reset();
            }
            else
            {
                _analogueOutputConfig = new AnalogueOutputConfig(this);
            }

            if (_calibrationConfig != null)
            {
                _calibrationConfig.Reset();
            }
            else
            {
                _calibrationConfig = new CalibrationConfig(this);
            }

            if (_digitalOutputConfig != null)
            {
                _digitalOutputConfig.Reset();
            }
            else
            {
                _digitalOutputConfig = new DigitalOutputConfig(this);
            }

            if (_communicationConfig != null)
            {
                _communicationConfig.Reset();
            }
            else
            {
                _communicationConfig = new CommunicationConfig(this);
            }
            // Set before the settings block because the last step of this method copies this RS422
            // address back into the ModBusAddress setting.
            _communicationConfig.ModBusAddressRS422 = modBusAddress;

            if (_generalConfig != null)
            {
                _generalConfig.Reset();
            }
            else
            {
                _generalConfig = new GeneralConfig(this);
            }

            if (_virtualModbusConfig != null)
            {
                _virtualModbusConfig.Reset();
            }
            else
            {
                _virtualModbusConfig = new VirtualModbusConfig(this);
            }

            if (_instantValuesReader != null)
            {
                _instantValuesReader.Reset();
            }
            else
            {
                _instantValuesReader = new InstantValuesReader(this);
            }

            if (_harmonicsReader != null)
            {
                _harmonicsReader.Reset();
            }
            else
            {
                _harmonicsReader = new HarmonicsReader(this);
            }

            if (_outputValuesReader != null)
            {
                _outputValuesReader.Reset();
            }
            else
            {
                _outputValuesReader = new OutputValuesReader(this);
            }

            if (_eventLogReader != null)
            {
                _eventLogReader.Reset();
            }
            else
            {
                _eventLogReader = new EventLogReader(this);
            }
            #endregion

            //Do not change the following lines of code unless you are really knowledgeable
            //about the ConfigFile and the PushCommands or ask one.

            SetValue(TransducerValue.PortType,"USB");
            // Together with the USB port type set above, the defaults are COM1, USB baud rate and
            // parity from the communication section, its RS422 stop bits, tracing off, an empty
            // trace file, an RTS off delay of 20 and an extra timeout of 20.
            SetValue(TransducerValue.Port,"COM1");
            SetValue(TransducerValue.BaudRate, _communicationConfig.BaudRateUSB);
            SetValue(TransducerValue.Parity, _communicationConfig.ParityUSB.ToString());
            SetValue(TransducerValue.StopBits, _communicationConfig.StopBitsRS422.ToString());
            SetValue(TransducerValue.Trace, "0");
            SetValue(TransducerValue.Tracefile, string.Empty);
            SetValue(TransducerValue.RTSOffDelay, "20");
            SetValue(TransducerValue.ExtraTimeout, "20");
            
            // Replaces the address stored at the start with the communication section's RS422
            // address, which was just set from modBusAddress.
            SetValue(TransducerValue.ModBusAddress, _communicationConfig.ModBusAddressRS422.ToString());
        }

        /// <summary>
        /// This method determines if the connection may communicate via ModBus which indicates if the software
        /// is in ApplicationMode or BootloaderMode
        /// </summary>
        /// <returns></returns>
        private bool TestModbusCommand()
        {
            // Reads one holding register, the RS422 slave address, and counts any successful read
            // as application mode; the value read is discarded.
            bool result = false;
            ushort[] parameters = new ushort[1];
            if (ReadValues(ModBusHoldingRegister.RS422SlaveAddress, parameters).Success())
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Send SX-command with or w/o aid of the RTC-line for RS485-hardware
        /// </summary>
        /// <param name="serialPort"></param>
        /// <param name="sendString"></param>
        private void SendSxCommand(SerialPort serialPort, String sendString)
        {
            // Only on the SERIAL (RS485) port type is RTS raised before the write and dropped
            // after the RTS off delay; on USB, RTS is left alone.
            if (PortType == ConnectionType.SERIAL)
            {
                serialPort.RtsEnable = true;
            }
            // A fixed 5 ms pause comes before every write, whichever port type is used.
            Thread.Sleep(5);
            serialPort.WriteLine(sendString);

            if (PortType == ConnectionType.SERIAL)
            {
                // Int32.Parse throws on an empty setting; with the Reset default the wait is 20
                // ms.
                Thread.Sleep(Int32.Parse(GetValue(TransducerValue.RTSOffDelay)));
                serialPort.RtsEnable = false;
            }
            // The next brake is only for reaction time of the transducer !!!
            Thread.Sleep(1);
        }

        /// <summary>
        /// Test sends SX-command.
        /// When no answers, checks if the SerialPort.BaudRate in correct.
        /// </summary>
        /// <returns>true => transducer answered</returns>
        private bool TestSXCommand()
        {
            bool result = false;

            // The master is closed first so the port is free for a raw SerialPort. When Connect
            // calls this, the master it just opened is closed and CanCommitChanges becomes true
            // again.
            if (_isConnected)
            {
                DisConnect();
            }

            // Built from the stored settings, with fixed values of 8 data bits, no handshake, a
            // carriage-return line terminator and 1000 ms read and write timeouts.
            SerialPort serialPort = new SerialPort();
            serialPort.PortName = Port;
            serialPort.BaudRate = (int)BaudRate;
            serialPort.DataBits = 8;
            // Only the exact text "1" gives one stop bit; "2", an empty string and anything else
            // give two.
            serialPort.StopBits = StopBits.Equals("1") ? System.IO.Ports.StopBits.One : System.IO.Ports.StopBits.Two;
            serialPort.Parity = Parity;
            serialPort.Handshake = Handshake.None;
            // WriteLine appends NewLine, so every SX command sent here ends with a single carriage
            // return.
            StringBuilder sbNewline = new StringBuilder();
            sbNewline.Append('\r');
            serialPort.NewLine = sbNewline.ToString();
            // Set the read/write timeouts
            serialPort.ReadTimeout = 1000;
            serialPort.WriteTimeout = 1000;
            // no default to serialports/usb-ports !!!
            serialPort.Open();

            // Open throws rather than returning when the port cannot be opened, and that exception
            // is not caught in this method.
            if (serialPort.IsOpen)
            {
                // SxCommand is SYN
                SXRecord sxRecord = new SXRecord();
                sxRecord.Command = SXCommand.SYN;

                SendSxCommand(serialPort, sxRecord.ToString());
                
                // Stays 0 when nothing is read, which makes the final comparison false.
                int result_Char = 0;
                try
                {
                    // ReadChar blocks for up to ReadTimeout, 1000 ms, waiting for one character.
                    result_Char = serialPort.ReadChar();
                }
                catch (TimeoutException)
                {
                    // On a timeout at any baud rate other than 9600, the probe is retried once at
                    // 9600. 9600 is stored into the BaudRate setting before the retry, so it stays
                    // there even if the retry gets no answer. For example, a timeout at 115200
                    // leaves BaudRate at 9600 for the next Connect.
                    if (9600 != BaudRate)
                    {
                        serialPort.Close();
                        // try a transducersPDM BaudRate
                        serialPort.BaudRate = 9600;
                        BaudRate = (uint)serialPort.BaudRate;
                        serialPort.Open();

                        if (serialPort.IsOpen)
                        {
                            SendSxCommand(serialPort, sxRecord.ToString());

                            try
                            {
                                result_Char = serialPort.ReadChar();
                            }
                            catch (TimeoutException)
                            {
                                // not a PDM-transducer
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // not a ST-transducer, but what ??
                    System.Console.WriteLine("Exception: {0}", exc.Message);
                }

                // Success needs the first character read to equal 0x06; any other reply, or none,
                // returns false.
                if (result_Char == (char)0x06)
                {
                    result = true;
                }
            }
            // Reached on every path that does not throw, whether or not the port opened.
            serialPort.Close();

            return result;
        }


        public bool Connect()
        {
            // Reads every section and accepts read errors, so a section that fails to read does
            // not stop the connection.
            return Connect(true, true);
        }

        /// <summary>
        /// Open connection to device. 
        /// Tries ModBus and then SxCommand
        /// </summary>
        /// <returns>true => success ( isConnected )</returns>
        public bool Connect(bool doReadChildObjects, bool doAcceptErrorsOnRead)
        {
            // Stored in application settings before the try block, so the flag is set even when
            // connecting fails.
            Settings.Default.AcceptErrorsOnRead = doAcceptErrorsOnRead;
            try
            {
                HasChanges(); // occurs before change the values 

                _connectionMode = ConnectionMode.UnknownMode; // default value
                ModBusMasterDll.BaudRateT baudRateT = BaudRateTHelper.string2BaudRateT(GetValue(TransducerValue.BaudRate));
                ModBusMasterDll.ParityT parityT = ParityTHelper.string2ParityT(GetValue(TransducerValue.Parity));
                ModBusMasterDll.StopBitsT stopBitsT = StopBitsTHelper.string2StopBitsT(StopBits);
                // Only the RS485 port type uses the ExtraTimeout setting; USB always uses 20.
                // uint.Parse on an empty RTSOffDelay or ExtraTimeout throws, and the catch below
                // turns that into a false result.
                bool rs485HW = IsRS485Connection;
                uint rtsOffDelay = uint.Parse(GetValue(TransducerValue.RTSOffDelay));
                uint extraTimeout = 0;
                if (rs485HW)
                {
                    extraTimeout = uint.Parse(GetValue(TransducerValue.ExtraTimeout));
                }
                else
                {
                    extraTimeout = 20;
                }

                // The open state comes straight from the master's Open result; nothing else is
                // attempted when it fails.
                _isConnected = _transducerMaster.Open(Port, baudRateT, stopBitsT, parityT, rs485HW, rtsOffDelay, extraTimeout);

                if (_isConnected)
                {
                    // The ModBus probe comes first; the SX probe runs only when the ModBus read
                    // fails.
                    if (TestModbusCommand())
                    {
                        _connectionMode = ConnectionMode.ApplicationMode;
                        // A transaction is opened and immediately rolled back, so the device keeps
                        // no changes; this only tests whether BeginTrans accepts the current
                        // password, which sets CanCommitChanges.
                        ModbusErrT errorCode = BeginTransaction();
                        _canCommitChanges = errorCode == ModbusErrT.MBE_NOERROR;
                        RollbackTransaction();
                    }
                    else if (TestSXCommand())
                    {
                        // TestSXCommand has already closed the master and cleared the flag, so
                        // this marks the object connected in bootloader mode while the master is
                        // closed.
                        _connectionMode = ConnectionMode.BootloaderMode;
                        _isConnected = true;
                        // no child objects if NOT inSTApp
                        doReadChildObjects = false;
                    }

                    // When neither probe answered, the mode stays UnknownMode and the sections are
                    // still read.
                    if (doReadChildObjects)
                    {
                        // failing to read child objects is not stopping the connection command for 330A/380A.
                        // In the UI the user gets an error message using below code.
                        // In code also the returned TransmitCollection can be checked
                        if (!InputConfig.Read().Success() && !doAcceptErrorsOnRead)
                        {
                            throw new Exception(String.Format(Resources.ReadingErrorMessage, Resources.InputConfig));
                        }
                        if (!_internalsReader.Read().Success() && !doAcceptErrorsOnRead)
                        {
                            throw new Exception(String.Format(Resources.ReadingErrorMessage, Resources.InternalsReader));
                        }
                        if (!AnalogueOutputConfig.Read().Success() && !doAcceptErrorsOnRead)
                        {
                            throw new Exception(String.Format(Resources.ReadingErrorMessage, Resources.AnalogueOutputConfig));
                        }
                        if (!DigitalOutputConfig.Read().Success() && !doAcceptErrorsOnRead)
                        {
                            throw new Exception(String.Format(Resources.ReadingErrorMessage, Resources.DigitalOutputConfig));
                        }
                        if (!CommunicationConfig.Read().Success() && !doAcceptErrorsOnRead)
                        {
                            throw new Exception(String.Format(Resources.ReadingErrorMessage, Resources.CommunicationConfig));
                        }
                        if (!GeneralConfig.Read().Success() && !doAcceptErrorsOnRead)
                        {
                            throw new Exception(String.Format(Resources.ReadingErrorMessage, Resources.GeneralConfig));
                        }
                    }
                }
            }
            catch
            {
                // Any exception in the try block is swallowed. The master is closed only when it
                // counted as open, and the method returns false.
                if (_isConnected)
                {
                    this.TransducerMaster.Close();
                    _isConnected = false;
                }
            }

            return _isConnected;
        }

		public bool DisConnect()
		{
			// The master is closed in finally, so it is closed even when HasChanges throws, for
			// example on a null section.
			try
			{
				HasChanges(); // occurs before change the values 
			}
			catch
			{
			}
			finally
			{
				// clean the Serial Port
				TransducerMaster.Close();
			}
			_canCommitChanges = true;
			_isConnected = false;

			// Always true, because the flag is cleared on the line above.
			return !_isConnected;
		}
		#endregion

		#region Configuration persistence
		public bool OpenConfiguration()
		{
			if (!IsConnected)
			{
				DisConnect();
			}
			return false;
		}

		public bool SaveConfiguration()
		{
			return true;
		}
		#endregion

		#region ConfigFileHandling
		public String GetValue(TransducerValue valueIdentifier)
		{
			try
			{
                    // A missing key throws KeyNotFoundException, which the catch turns into an
                    // empty string. Callers that parse the result then throw FormatException
                    // instead.
                    return _settings[valueIdentifier.ToString()];
			}
			catch
			{
				return String.Empty;
			}
		}

		public void SetValue(TransducerValue valueIdentifier, String value)
		{
			// Adds the key or overwrites it; the last write wins.
			_settings[valueIdentifier.ToString()]= value;
		}

		public void ApplyValue(TransducerValue valueIdentifier, String value)
		{
		}

		/// <summary>
		/// Tells wether the connection has changes relative to the tranducer.
		/// </summary>
		/// <returns></returns>
		public bool HasChanges()
		{
			// Short-circuits at the first section that reports changes. The calibration section is
			// not considered, and a null section throws NullReferenceException.
			return _inputConfig.HasChanges ||
				_analogueOutputConfig.HasChanges ||
				_digitalOutputConfig.HasChanges ||
				_communicationConfig.HasChanges ||
				_generalConfig.HasChanges ||
                _virtualModbusConfig.HasChanges;
		}


		#endregion

		#region Write registers methods

		/// <summary>
        /// Writes a modbus message to the transducer. Open and closes a transaction.
		/// When communication error any unsaved write actions are undone.
		/// When failure it is advised to restart the application.
		/// </summary>
        /// <param name="startAddress">The modbus start address.</param>
        /// <param name="parameters">The modbus values.</param>
		/// <returns>True on success </returns>
		public TransmitResult WriteValues(ModBusHoldingRegister startAddress, ushort[] parameters)
		{
			// Both overloads without a transaction argument open and commit their own transaction
			// around the write.
			return WriteValues((ushort)startAddress, parameters, TransactionOperation.BeginAndCommitTransaction);
		}


        /// <summary>
        /// Writes a modbus message to the transducer.
        /// When communication error any unsaved write actions are undone.
        /// When failure it is advised to restart the application.
        /// </summary>
        /// <param name="startAddress">The modbus start address.</param>
        /// <param name="parameters">The modbus values.</param>
        /// <param name="transactionOperation">Specifies if a transaction should be opened or closed.</param>
        /// <returns>True on success </returns>
		public TransmitResult WriteValues(ModBusHoldingRegister startAddress, ushort[] parameters, TransactionOperation transactionOperation)
		{
            return WriteValues((ushort)startAddress, parameters, transactionOperation);
        }

        /// <summary>
        /// Writes a modbus message to the transducer.
        /// Open and closes a transaction.
        /// When communication error any unsaved write actions are undone.
        /// When failure it is advised to restart the application.
        /// </summary>
        /// <param name="startAddress">The modbus start address.</param>
        /// <param name="parameters">The modbus values.</param>
        /// <returns>True on success </returns>
        public TransmitResult WriteValues(ushort startAddress, ushort[] parameters)
        {
            return WriteValues(startAddress, parameters, TransactionOperation.BeginAndCommitTransaction);
        }
      
        /// <summary>
        /// Writes a modbus message to the transducer.
        /// When communication error any unsaved write actions are undone.
        /// When failure it is advised to restart the application.
        /// </summary>
        /// <param name="startAddress">The modbus start address.</param>
        /// <param name="parameters">The modbus values.</param>
        /// <param name="transactionOperation">Specifies if a transaction should be opened or closed.</param>
        /// <returns>True on success </returns>
        public unsafe TransmitResult WriteValues(ushort startAddress, ushort[] parameters, TransactionOperation transactionOperation)
        {
            TransmitResult transmitResult = new TransmitResult();
            // Each call waits 10 ms before taking the lock, even when no other call is active.
            Thread.Sleep(10);
            // Locking this object serialises writes with reads and other writes on the same
            // instance. The transaction helpers called inside do not lock on their own.
            lock(this)
            {
                try
                {
                    // C use pinned address, so never delete this fixed code
                    fixed (UInt16* valuesToWrite = parameters)
                    {
                        ModbusErrT errorCode = ModbusErrT.MBE_NOERROR;

                        // Begin opens a transaction, Commit only commits one opened by an earlier
                        // call, and BeginAndCommit does both. NoAction, used by EnterBootloader
                        // and ResetTransducer, writes without either step.
                        if ((transactionOperation == TransactionOperation.BeginTransaction) || (transactionOperation == TransactionOperation.BeginAndCommitTransaction))
                        {
                            errorCode = BeginTransaction();
                        }

                        // When the transaction cannot be opened, nothing is written and the begin
                        // error is recorded as trError.
                        if (errorCode == ModbusErrT.MBE_NOERROR)
                        {
                            UInt16 numberOfRegisters = Convert.ToUInt16(parameters.Length);
                            // Convert.ToByte throws OverflowException for an address above 255;
                            // the catch below records that as trError because its Source is not
                            // the master library.
                            errorCode = TransducerMaster.WriteRegisters(Convert.ToByte(ModBusAddress), startAddress, numberOfRegisters, valuesToWrite, DefaultTimeout);
                            if (errorCode == ModbusErrT.MBE_RESPONCE_TIMEOUT)
                            {
                                transmitResult.Add(TransmitResults.trTimeout, errorCode);
                                // A rollback happens only when this same call opened the
                                // transaction; with Commit alone, an earlier opened transaction is
                                // left for the commit step below.
                                if ((transactionOperation == TransactionOperation.BeginAndCommitTransaction) || (transactionOperation == TransactionOperation.BeginTransaction))
                                {
                                    RollbackTransaction();
                                }
                            }
                            else if (errorCode != ModbusErrT.MBE_NOERROR)
                            {
                                transmitResult.Add(TransmitResults.trError, errorCode);
                                if ((transactionOperation == TransactionOperation.BeginAndCommitTransaction) || (transactionOperation == TransactionOperation.BeginTransaction))
                                {
                                    RollbackTransaction();
                                }
                            }

                            // For BeginAndCommit this step still runs after a failed write. By
                            // then RollbackTransaction has zeroed the token, so CommitTrans is
                            // sent with token 0, just as a rollback sends it.
                            if ((transactionOperation == TransactionOperation.CommitTransaction) || (transactionOperation == TransactionOperation.BeginAndCommitTransaction))
                            {
                                errorCode = CommitTransaction();
                                if (errorCode != ModbusErrT.MBE_NOERROR)
                                {
                                    transmitResult.Add(TransmitResults.trError, errorCode);
                                }
                            }
                        }
                        else
                        {
                            transmitResult.Add(TransmitResults.trError, errorCode);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions are classified by their Source: one raised from ModBusMasterDll
                    // is reported as trNotConnected, anything else as trError, both with the
                    // default error code.
                    if (exception.Source == "ModBusMasterDll")
                    {
                        transmitResult.Add(TransmitResults.trNotConnected, default(ModbusErrT));
                    }
                    else
                    {
                        transmitResult.Add(TransmitResults.trError, default(ModbusErrT));
                    }
                }
            }
            return transmitResult;
        }
        #endregion

        #region Read registers methods

		/// <summary>
		/// Reads the specified modbus register in the transducer.
		/// </summary>
        /// <param name="startAddress">The modbus start address.</param>
        /// <param name="parameters">The modbus values.</param>
		/// <returns>True on success </returns>
		public TransmitResult ReadValues(ModBusHoldingRegister startAddress, ushort[] parameters)
		{
			// Holding and input register reads share one implementation and differ only in the
			// isInputRegister flag passed to the master.
			return ReadValues((ushort)startAddress, parameters, false);
        }

        /// <summary>
        /// Reads the specified modbus input register in the transducer.
        /// </summary>
        /// <param name="startAddress">The modbus start address.</param>
        /// <param name="parameters">The modbus values.</param>
        /// <returns>True on success </returns>
        public TransmitResult ReadValues(ModBusInputRegister startAddress, ushort[] parameters)
        {
            return ReadValues((ushort)startAddress, parameters, true);
        }

        /// <summary>
        /// Reads the specified modbus registerin the transducer (in or holding).
        /// </summary>
        /// <param name="startAddress">The modbus start address.</param>
        /// <param name="parameters">The modbus values.</param>
        /// <returns>True on success </returns>
        public unsafe TransmitResult ReadValues(ushort startAddress, ushort[] parameters, bool isInputRegister)
		{
			TransmitResult transmitResult = new TransmitResult();
			Thread.Sleep(10);
			lock(this)
			{
				try
				{
					// C use pinned address, so never delete this fixed code
					fixed (UInt16* valuesToRead = parameters)
					{
                        // The caller's array length sets the register count, and the values are
                        // written into that same array in place; an array of 1 reads one register.
                        UInt16 numberOfRegisters = Convert.ToUInt16(parameters.Length);
                        ModbusErrT errorCode = TransducerMaster.ReadRegisters(Convert.ToByte(ModBusAddress), isInputRegister, startAddress, numberOfRegisters, valuesToRead, DefaultTimeout);
						// Reads use no transaction; a timeout is recorded as trTimeout and any
						// other error as trError.
						if (errorCode == ModbusErrT.MBE_RESPONCE_TIMEOUT)
						{
							transmitResult.Add(TransmitResults.trTimeout,errorCode);
						}
						else if (errorCode != ModbusErrT.MBE_NOERROR)
						{
							transmitResult.Add(TransmitResults.trError,errorCode);
						}
					}
				}
				catch(Exception exception)
				{
					// Exceptions are classified by Source exactly as in WriteValues.
					if (exception.Source == "ModBusMasterDll")
					{
						transmitResult.Add(TransmitResults.trNotConnected, default(ModbusErrT));
					}
					else
					{
						transmitResult.Add(TransmitResults.trError, default(ModbusErrT));
					}
				}
			}
			return transmitResult;
		}
        #endregion

        #region Transducer commands
        /// <summary>
		/// Starts the transducer in bootloaderMode
		/// </summary>
		/// <returns></returns>
		public TransmitResult EnterBootloader()
        {
            TransmitResult transmitResult = new TransmitResult();
            List<ushort> password = new List<ushort>();
            //Password
            password.Add(0xAA55);
            // Written with NoAction, so no transaction and no password are needed for this
            // register.
            transmitResult = WriteValues(ModBusHoldingRegister.BootLoader, password.ToArray(), TransactionOperation.NoAction);
            // The SX probe closes the master first, and a missing answer adds trError. The
            // following Connect result is not reflected in the returned result.
            if (!TestSXCommand())
            {
                transmitResult.Add(TransmitResults.trError);
            }
            Connect();
            return transmitResult;
        }

        /// <summary>
        /// Resets the transducer by calls the HardwarereSetCommand.
        /// </summary>
        /// <returns></returns>
        public TransmitResult ResetTransducer()
        {
            TransmitResult transmitResult = new TransmitResult();
            List<ushort> password = new List<ushort>();

            //Password
            password.Add(0xAA55);
            // Written without a transaction. The master is then closed, and after a 500 ms pause a
            // full Connect is attempted; its result is not part of the returned result.
            transmitResult = WriteValues(ModBusHoldingRegister.Reset, password.ToArray(), TransactionOperation.NoAction);
            DisConnect();
            Thread.Sleep(500);
            Connect();
            return transmitResult;
        }

        /// <summary>
        /// Clears the event log of the transducer.
        /// </summary>
        /// <returns></returns>
        public TransmitResult ZeroEventlog()
        {
            TransmitResult transmitResult = new TransmitResult();
            List<ushort> password = new List<ushort>();

            //Password
            password.Add(0xAA55);
            // Unlike the bootloader and reset commands, this write opens and commits its own
            // transaction, so nothing is written when BeginTrans rejects the password.
            transmitResult = WriteValues(ModBusHoldingRegister.ResetEventLog, password.ToArray());
            return transmitResult;
        }
        /// <summary>
        /// Resets the max/min phase and time averaged values of the transducer.
        /// </summary>
        /// <returns></returns>
        public TransmitResult ResetMDValues()
        {
            TransmitResult transmitResult = new TransmitResult();
            List<ushort> password = new List<ushort>();

            //Password
            password.Add(0xAA55);
            // Uses the same begin-and-commit transaction as ZeroEventlog.
            transmitResult = WriteValues(ModBusHoldingRegister.ResetMD, password.ToArray());
            return transmitResult;
        }

        /// <summary>
        /// Determines if the Transducer requires Calibration and if the Transducer has the correct hardware configuration which 
        /// may be compared with the Transducer Qualifier.
        /// </summary>
        public void SanityCheck()
        {
			TransmitResult transmitResult = new TransmitResult();
            ushort[] values = new ushort[1];

            // Bit 0 set means not calibrated, and bit 1 set means no hardware configuration. For
            // example, 0x0003 clears both flags and 0x0002 gives calibrated with no hardware
            // configuration. A failed read leaves both flags unchanged.
            if (ReadValues(ModBusHoldingRegister.Health, values).Success())
            {
                _isCalibrated = !((values[0] & 0X0001) == 0X0001);
                _hasHardwareConfiguration = !((values[0] & 0X0002) == 0X0002);
            }
        }

        /// <summary>
        /// Changes the password in the transducer.
        /// </summary>
        /// <param name="currentPassword"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        public unsafe TransmitResult ChangePassword(String currentPassword, String newPassword)
        {
            TransmitResult transmitResult = new TransmitResult();
            try
            {
                SByte[] sCurrentPassword;
                SByte[] sNewPassword;

                // An empty string becomes a 20-element zero array, and a null argument throws on
                // Length, which the catch below reports as trError. The change is sent directly,
                // without a transaction.
                if (currentPassword.Length > 0)
                {
                    sCurrentPassword = Evnevio.EvviFen.Common.StringHelper.ToSbyteArray(currentPassword);
                }
                else
                {
                    sCurrentPassword = new SByte[20];
                }

                if (newPassword.Length > 0)
                {
                    sNewPassword = Evnevio.EvviFen.Common.StringHelper.ToSbyteArray(newPassword);
                }
                else
                {
                    sNewPassword = new SByte[20];
                }
                fixed (SByte* pCurrentPassword = sCurrentPassword, pNewPassword = sNewPassword)
                {
                    ModbusErrT errorCode = TransducerMaster.ChangePwd(Convert.ToByte(ModBusAddress), pCurrentPassword, pNewPassword, DefaultTimeout);
                    if (errorCode != ModbusErrT.MBE_NOERROR)
                    {
                        transmitResult.Add(TransmitResults.trError,errorCode);
                    }
                }
            }
            catch
            {
                transmitResult.Add(TransmitResults.trError, default(ModbusErrT));
            }

            return transmitResult;
        }

        /// <summary>
        /// The password is converted the same way as in ChangePassword. The token comes back
        /// through a pointer to a local variable while the password array is pinned.
        /// </summary>
        internal unsafe ModbusErrT BeginTransaction() 
        {
            ModbusErrT result = ModbusErrT.MBE_NOERROR;
            SByte[] sPassword;
            if (_password.Length > 0)
            {
                sPassword = Evnevio.EvviFen.Common.StringHelper.ToSbyteArray(_password);
            }
            else
            {
                sPassword = new SByte[20];
            }

            UInt16 token = 0;

            fixed (SByte* sPasswordArray = sPassword)
            {
                result = TransducerMaster.BeginTrans(Convert.ToByte(ModBusAddress), sPasswordArray, &token, DefaultTimeout);
                // IsInTransaction is set before _token, so even on failure _token ends up holding
                // whatever the master left in token, 0 when it was not touched.
                IsInTransaction = result == ModbusErrT.MBE_NOERROR;
                _token = token;
            }

            return result;

        }

        internal ModbusErrT RollbackTransaction() 
        {
            // Rollback is a CommitTrans with token 0. Its result is ignored, so this method always
            // reports MBE_NOERROR.
            TransducerMaster.CommitTrans(Convert.ToByte(ModBusAddress), 0, DefaultTimeout);
            IsInTransaction = false;
            return ModbusErrT.MBE_NOERROR;
        }

        internal ModbusErrT CommitTransaction() 
        {
            // Sends the token saved by BeginTransaction. The transaction flag is cleared whether
            // or not the commit succeeded.
            ModbusErrT result = TransducerMaster.CommitTrans(Convert.ToByte(ModBusAddress), _token, DefaultTimeout);
            IsInTransaction = false;
            return result;
        }

        #endregion
        
   		#region Copy methods
		/// <summary>
		/// Takes over the 'child' objects of the given transducer and shares them.
		/// </summary>
		/// <param name="transducer"></param>
        public void CopyFrom(ProTransducer transducer)
		{
			//Move the objects to the new transducer
			_inputConfig = transducer.InputConfig;
			// The same section objects are taken over, not copied, and their owner is switched to
			// this object, so the source transducer's sections now act for this one. A null
			// section in the source throws.
			_inputConfig.Transducer = this;

			if (!IsConnected)
			{
				// Taken over only while not connected, and its owner link is not changed here. The
				// instant values, harmonics, output values and event log readers stay this
				// object's own.
				_internalsReader = transducer.InternalsReader;				
			}

			_analogueOutputConfig = transducer.AnalogueOutputConfig;
			_analogueOutputConfig.Transducer = this;
			// The output sections also have UpdateChilds called after their owner changes.
			_analogueOutputConfig.UpdateChilds();

			_calibrationConfig = transducer.CalibrationConfig;
			_calibrationConfig.Transducer = this;

			_digitalOutputConfig = transducer.DigitalOutputConfig;
			_digitalOutputConfig.Transducer = this;
			_digitalOutputConfig.UpdateChilds();

			_communicationConfig = transducer.CommunicationConfig;
			_communicationConfig.Transducer = this;

			_generalConfig = transducer.GeneralConfig;
			_generalConfig.Transducer = this;

            _virtualModbusConfig = transducer._virtualModbusConfig;
            _virtualModbusConfig.Transducer = this;
        }

        #endregion

        #region IMessagePersistablePT Members

        Version IMessagePersistable<TransducerMessage, TransmitResult, TransducerReadMessage, TransmitResult>.Version
        {
            get
            {
                return _transducerVersion;
            }
            set
            {
                _transducerVersion = value;
            }
        }

        TransmitResult IMessagePersistable<TransducerMessage, TransmitResult, TransducerReadMessage, TransmitResult>.Write(TransducerMessage message)
        {
            // The message's parameter list is copied into an array, then the start address and
            // transaction operation are passed through unchanged.
            ushort[] parameters = new ushort[message.Parameters.Count];
            message.Parameters.CopyTo(parameters);
            return WriteValues(message.StartAddress, parameters, message.TransactionOperation);
        }

        TransmitResult IMessagePersistable<TransducerMessage, TransmitResult, TransducerReadMessage, TransmitResult>.Read(ref TransducerReadMessage readMessage)
        {
            // Reads Count registers. Only on success are the values appended to
            // readMessage.Parameters, after any entries it already holds; a Count of 4 that
            // succeeds adds four values.
            ushort[] parameters = new ushort[readMessage.Count];
            TransmitResult result = ReadValues(readMessage.StartAddress, parameters, readMessage.IsInputRegister);
            if (result.Success())
            {
                readMessage.Parameters.AddRange(parameters);
            }

            return result;
        }
        #endregion
    }
}
