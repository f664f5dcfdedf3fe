/*
 * Talks to one transducer over a serial link and keeps its configuration in a GeneralConfig and an
 * InputOutputConfig, which are saved to XML together with the item code. Every device exchange is
 * built the same way: a hex command string is formed, SendWithCRCReply appends a CRC and sends it
 * under a static lock, and the checked reply comes back as hex text. Read methods cut that text
 * into fixed-width fields and decode them into the config objects, and write methods encode the
 * same fields in the same order. Connect(port) must run first, because it sets the measurement
 * type and the connected flag that the later reads rely on. ReadConfiguration then chains the
 * version, general, factory and input/output reads and runs IsValidConfiguration, loading defaults
 * when any step fails. The error code is static, so all instances share it.
 */
namespace PTransducer
{
    #region NameSpaces

    using System;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using Evnevio.Mathematics;
    using PTransducer.Properties;
    using PTransducer.Reading;
    using Spark.Connections;
    using System.Configuration;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// This class contains all the enumerations and parameters read from the device
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "Transducer")]
    public class Transducer
    {
        #region Member Variables

        /// <summary>
        /// Created once in the constructor and reused for every command. Connect(port) applies the
        /// port settings to it, Connect() and Disconnect() reopen or close it, and
        /// ReadWriteCalibConstant opens it on Port when it is found closed.
        /// </summary>
        private SerialConnection _serialConnection; // serial connection
        /// <summary>
        /// Taken only inside SendWithCRCReply. Because the field is static, two Transducer objects
        /// bound to different ports still queue behind each other for each exchange.
        /// </summary>
        private static readonly object _object = new object(); // locker object for sending commands to device
        /// <summary>
        /// Holds a default name until Connect(port) or the Port setter replaces it.
        /// ReadWriteCalibConstant uses this name when it has to open the link itself.
        /// </summary>
        private string _port = "COM1"; // Port name
        /// <summary>
        /// Parsed from the BaudRate application setting when the object is constructed. int.Parse
        /// throws on a missing or non-numeric setting, so construction fails in that case. A parsed
        /// value of 0 is replaced by 4800 in the constructor.
        /// </summary>
        private int _baudRate = int.Parse(ConfigurationManager.AppSettings["BaudRate"]); // Baud Rate
        /// <summary>
        /// Static, so every instance writes to the same code. Most failure paths overwrite it,
        /// while Connect(port) and IsValidConfiguration reset it to None. It therefore reports the
        /// last failure recorded by any instance in the process.
        /// </summary>
        private static Enum_ErrorCode _error = Enum_ErrorCode.None; // error enum
        /// <summary>
        /// Built in the constructor with this instance passed in. The ItemCode property has no
        /// storage of its own and goes only through this handler.
        /// </summary>
        private ItemCodeHandler _itemCodeHandler; // ItemCodeHandler instace
        private GeneralConfig _generalConfig; // GeneralConfig instance
        private InputOutputConfig _inputOutputConfig;  // IOconfig instance
        /// <summary>
        /// Target of the live readings that ReadContinuousData writes into the OutputValReader of
        /// the transducer passed to it.
        /// </summary>
        private OutputValuesReader _outputValReader;   // Fetching induvidual output values instance
        /// <summary>
        /// Set true by Connect(port) only after the firmware reply and the version comparison pass,
        /// or by Connect() before reopening the port. ReadGeneralConfig,
        /// ReadFactoryConfigHardwareInfo, ReadInputOutputConfig and the write methods return false
        /// without touching the device while it is false. IsValidConfiguration also skips its
        /// firmware-version gates when it is false.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// Set by AbortCommunication and cleared at the start of every WaitforReceiving.
        /// ReadContinuousData checks it between commands so that a running read cycle can stop
        /// early.
        /// </summary>
        private bool _abortedByUser;
        /// <summary>
        /// Filled at the end of a successful Connect(port) with the character form of the firmware
        /// reply. Nothing else in this class reads it.
        /// </summary>
        private string fwVersion = string.Empty;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        [XmlIgnore]
        public static Enum_ErrorCode Error
        {
            // Static accessor over the shared _error field. XmlIgnore keeps the error code out of
            // saved configuration files.
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Gets the port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        [XmlIgnore]
        public string Port
        {
            // Only stores the name. Setting it does not reconfigure a connection that is already
            // open.
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Gets the item code.
        /// </summary>
        /// <value>
        /// The item code.
        /// </value>
        [XmlElement]
        public string ItemCode
        {
            // Rebuilt by the item-code handler on every read, and passed to the handler on every
            // write. XmlSerializer saves and restores the item code through these two accessors,
            // so loading a file pushes the stored code into the handler.
            get { return _itemCodeHandler.GetItemCode_New(); }
            set
            {
                _itemCodeHandler.SetTransducerInfo_New(value);
            }
        }

        /// <summary>
        /// Gets the general configuration.
        /// </summary>
        /// <value>
        /// The general configuration.
        /// </value>
        [XmlElement]
        public GeneralConfig GeneralConfig
        {
            // Every read, write and validation method goes through _generalConfig, so replacing
            // the object here changes what all of them see.
            get { return _generalConfig; }
            set { _generalConfig = value; }
        }

        /// <summary>
        /// Gets the input output configuration.
        /// </summary>
        /// <value>
        /// The input output configuration.
        /// </value>
        [XmlElement]
        public InputOutputConfig InputOutputConfig
        {
            // The object stored here carries MultiplicationFactor, the primary and secondary
            // values and the analogue outputs. Every scaling step in this class reads from it.
            get { return _inputOutputConfig; }
            set { _inputOutputConfig = value; }
        }

        /// <summary>
        /// Gets the output val reader.
        /// </summary>
        /// <value>
        /// The output val reader.
        /// </value>
        [XmlIgnore]
        public OutputValuesReader OutputValReader
        {
            // Setter is internal, so outside callers can read the live readings but cannot swap
            // the reader object.
            get { return _outputValReader; }
            internal set { _outputValReader = value; }
        }

        /// <summary>
        /// Returns the present connection status.
        /// </summary>
        [XmlIgnore]
        public bool IsConnected
        {
            // Changing this only flips the flag that gates device access. It does not open or
            // close the port.
            get { return _isConnected; }
            set { _isConnected = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Transducer"/> class.
        /// </summary>
        public Transducer()
        {
            // Instantiate all objects of the class
            _serialConnection = new SerialConnection();

            // The BaudRate setting was already parsed in the field initializer. Here a value of 0
            // is replaced by a fixed fallback of 4800.
            if (_baudRate == 0)
            _baudRate = 4800;

            // Both config objects must exist before InitializeTransducerObj runs, because it
            // writes into them. InitializeTransducerObj indexes AnalogueOutput from 0 to 3, so the
            // InputOutputConfig built here must supply four entries.
            _generalConfig = new GeneralConfig();
            _inputOutputConfig = new InputOutputConfig(4);
            _outputValReader = new OutputValuesReader();
            // The Brand setting is compared, ignoring case, with the name of one enum member to
            // pick between two default item codes. Any other value takes the second code. A
            // missing setting throws a NullReferenceException on ToString during construction.
            string brandName = ConfigurationManager.AppSettings["Brand"].ToString();
            string defaultIC = null;

            if (brandName.ToUpper() == Enum_Brand.Secure.ToString().ToUpper())
            {
                defaultIC = "PT1-6-1-1-1-2-F";
            }
            else
            {
                defaultIC = "DPT-6-1-1-1-2-F";
            }
            // Created after the config objects and before InitializeTransducerObj, because the
            // ItemCode setter used there calls into this handler.
            _itemCodeHandler = new ItemCodeHandler(this);
            InitializeTransducerObj(defaultIC);
        }

        /// <summary>
        /// Close Serial Connection.
        /// </summary>
        public void serialConnectionClose()
        {
            // Any exception from Close is swallowed. _isConnected is left unchanged, so callers
            // that also need the flag cleared use Disconnect.
            try
            {
                _serialConnection.Close();
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Connects the specified port.Connect is successful reads configuration version number and general config
        /// </summary>
        /// <param name="port">The port.</param>
        /// <returns></returns>
        public bool Connect(string port)
        {
            // clear error
            _error = Enum_ErrorCode.None;
            // The flag starts false. Every failure path below returns with it still false, and
            // only the full success path sets it.
            _isConnected = false;
            _port = port;

            // Fixed framing is 8 data bits, no parity and one stop bit, with 2000 ms read and send
            // timeouts. The baud rate comes from the setting or its 4800 fallback.
            try
            {
                // Open Serial port and connect with the device                
                _serialConnection.PortName = port;
                _serialConnection.Baudrate = _baudRate;
                _serialConnection.Parity = Parity.None;
                _serialConnection.DataBits = 8;
                _serialConnection.StopBits = StopBits.One;
                _serialConnection.ReadTimeout = 2000;
                _serialConnection.SendTimeout = 2000;
                _serialConnection.Open();
                // Requests 7 bytes, so a good reply yields 14 hex characters. ReadParameter
                // already tries up to six times, so an empty result means no valid reply arrived
                // at all. In that case the port is closed below.
                string deviceInfo = ReadParameter(Enum_ParameterType.GEN_FW_VERSION, 7);
                if (!string.IsNullOrEmpty(deviceInfo))
                {
                    // The return value is ignored. If this read fails, FwConfigurationVersion
                    // keeps whatever value it held before.
                    ReadConfigurationVersion();
                    

                    // Both versions are strings parsed as decimal text, for example "0003" becomes
                    // 3. When the software's version is lower than the device's, the link is
                    // refused with OldConfigViewError and the port is closed. A string with hex
                    // letters throws here and ends in the catch below as CommunicationFailure.
                    if (Convert.ToInt32(_generalConfig.SwConfigurationVersion) < Convert.ToInt32(_generalConfig.FwConfigurationVersion))
                    {
                        Error = Enum_ErrorCode.OldConfigViewError;
                        _serialConnection.Close();
                        return false;
                    }

                    // Characters 6 to 7 of the firmware reply are parsed as one hex byte and
                    // become the measurement type. It must be set here, before
                    // ReadFactoryConfigHardwareInfo, which derives HWConfig from it.
                    _generalConfig.MeasurmentType = (Enum_MeasurementType)Convert.ToInt32(deviceInfo.Substring(6, 2), 16);
                    // Characters 10 to 11 and 12 to 13 are each read as an ASCII digit by
                    // subtracting 48. For example "31" (0x31 = 49) gives 1 and "32" gives 2, so
                    // the version becomes "12". A reply shorter than 14 characters throws here.
                    _generalConfig.FirmWareVersion = ((Convert.ToByte(deviceInfo.Substring(10, 2), 16) - 48).ToString() + (Convert.ToByte(deviceInfo.Substring(12, 2), 16) - 48)); ;
                    // Set before ReadGeneralConfig, because that method returns false without
                    // reading when the flag is false.
                    _isConnected = true;

                    // The result is ignored, so a failed general-block read still leaves the link
                    // open and the flag true.
                    ReadGeneralConfig();
                    fwVersion = ConvertHextoASCII(deviceInfo);
                }
                else
                {
                    // On an empty reply the port is closed and the method returns false. _error
                    // keeps whatever code the failed exchange left.
                    if (_serialConnection.IsConnected)
                    {
                        _serialConnection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                if (_serialConnection.IsConnected)
                {
                    _serialConnection.Close();
                }
                // Reached on any exception above, such as an open failure, a short reply or a
                // non-numeric field. The port is closed if it was open.
                _error = Enum_ErrorCode.CommunicationFailure;
                return _isConnected;
            }
            return _isConnected;
        }

        /// <summary>
        /// Turns each pair of hex digits into one character by its code value, for example "4142"
        /// gives "AB". An odd-length string makes the last Substring throw, and a non-hex pair
        /// makes the conversion throw. Either way the message is written to the console and an
        /// empty string is returned.
        /// </summary>
        public static string ConvertHextoASCII(string hexString)
        {
            try
            {
                string asciiString = string.Empty;
                for (int i = 0; i < hexString.Length; i += 2)
                {
                    string hs = hexString.Substring(i, 2);
                    UInt64 decval = System.Convert.ToUInt64(hs, 16);
                    char character = System.Convert.ToChar(System.Convert.ToInt64(hs, 16));
                    asciiString += character;

                }

                return asciiString;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Connects this instance.
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            // Reopens the port with the settings last applied by Connect(port). It exchanges
            // nothing with the device, so no configuration is refreshed. The flag is set before
            // Open, so it ends true on success and is reset in the catch.
            FileLogger.WriteLog("Connect starts");
            try
            {
                _isConnected = true;
                _serialConnection.Open();
            }
            catch
            {
                _isConnected = false;
                FileLogger.WriteLog("Connect Exception - _isConnected: " + _isConnected.ToString());
                return false;
            }
            return IsConnected;
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        /// <returns></returns>
        public bool Disconnect()
        {
            // Acts only when the flag is set. It restores XmlFileConfigurationVersion from the
            // application settings before closing. The result is IsConnected, which is false after
            // a successful disconnect and also false after a failed one.
            FileLogger.WriteLog("Disconnect starts");
            try
            {
                if (_isConnected)
                {
                    _isConnected = false;
                    this.GeneralConfig.XmlFileConfigurationVersion = PTransducer.Properties.Settings.Default.ConfigurationVersion;
                    if (_serialConnection != null)
                    {
                        _serialConnection.Close();

                    }
                }
            }
            catch (Exception ex)
            {
                _isConnected = false;
                FileLogger.WriteLog("Disconnect Exception - _isConnected: " + _isConnected.ToString());
                return false;
            }
            return IsConnected;
        }

        /// <summary>
        /// Reads the configuration version.
        /// </summary>
        /// <returns></returns>
        public bool ReadConfigurationVersion()
        {
            // An empty string from GetConfigurationVersion means the read failed. In that case
            // FwConfigurationVersion is left untouched. Otherwise the four hex characters are
            // stored as they are, and Connect(port) later parses them as decimal text.
            string strConfigVerion = GetConfigurationVersion();
            if (strConfigVerion.Length == 0)
                return false;

            _generalConfig.FwConfigurationVersion = strConfigVerion;

            return true;
        }

        /// <summary>
        /// Gets the configuration version.
        /// </summary>
        /// <returns></returns>
        public string GetConfigurationVersion()
        {
            // Asks for 2 bytes, so a successful reply is four hex characters. ReadParameter's six
            // attempts apply, and it returns an empty string when all of them fail.
            return ReadParameter(Enum_ParameterType.CONFIGURATION_VERSION, 2);
        }

        /// <summary>
        /// Reads the configuration and stores the data.This method performs all the reads if only the prior ones are successful.
        /// </summary>
        /// <returns>True if the configuration read is successful and valid, else false and the default configuration is loaded</returns>
        public bool ReadConfiguration()
        {
            // The Brand setting is read up front so the matching defaults can be loaded at the end
            // if anything fails.
            string brand = ConfigurationManager.AppSettings["Brand"].ToString();
            bool success = false;
            bool isValidConfig = false;
            FileLogger.WriteLog("Read Configuration starts");
            try
            {
                // Check if communication is successful
                if (!(ReadConfigurationVersion() && ReadGeneralConfig() && ReadFactoryConfigHardwareInfo() && ReadInputOutputConfig()))
                {
                    success = false;
                }
                else
                {
                    success = true;
                }
            }
            catch (Exception)
            {
                // An exception, which ReadInputOutputConfig can rethrow, returns false at once.
                // Defaults are not loaded in this case, so any values already decoded stay in
                // place.
                return false;
            }

            if (success)
            {
                // Validation runs only after all four reads succeed. IsValidConfiguration resets
                // the shared error to None first, and CurruptData is set here only when it rejects
                // the data.
                isValidConfig = IsValidConfiguration();
                if (!isValidConfig)
                    _error = Enum_ErrorCode.CurruptData;
            }

            // If config is proper then return true
            success &= isValidConfig;

            // Load defaults if data read is corrupt
            if (!success)
            {
                // Default values displayed                
                if (brand.ToUpper() == Enum_Brand.Secure.ToString().ToUpper())
                {
                    // The same brand-based default item codes as the constructor. The item code is
                    // passed to InitializeTransducerObj, which resets every field the failed read
                    // may have left half-filled.
                    InitializeTransducerObj("PT1-6-1-1-1-2-F");
                }
                else
                {
                    InitializeTransducerObj("DPT-6-1-1-1-2-F");
                }
            }

            // True only when all four reads and the validation passed. On false the object now
            // holds the brand defaults, not device data.
            return success;
        }

        /// <summary>
        /// Validate the device configuration info
        /// </summary>
        /// <returns></returns>
        public bool IsValidConfiguration()
        {
            // ret &= false is used throughout so that every rule is evaluated and one failure
            // keeps the result false.
            bool ret = true;
            // Cleared at the start. This method never sets a failure code itself;
            // ReadConfiguration sets CurruptData when the result is false.
            Error = Enum_ErrorCode.None;

            // Check for P_sec
            if (_generalConfig.MeasurmentType != Enum_MeasurementType.ResistanceT)
            {
                // For every type except resistance, SecondaryCurrent must lie between 0.2 and 7.5
                // inclusive. For example 5 passes and 10 fails. Resistance devices skip this
                // check.
                if (_inputOutputConfig.SecondaryCurrent >= 0.2 &&
                    _inputOutputConfig.SecondaryCurrent <= 7.5)
                { }
                else
                    ret &= false;
            }

            // Check response
            if (_generalConfig.MeasurmentType == Enum_MeasurementType.ResistanceT)
            {
                // Resistance devices accept a ResponseTime from 200 to 10000, and all other types
                // accept 5 to 50. These lower bounds equal the defaults set in
                // InitializeTransducerObj. With the ×5 scaling in ReadCommonFieldConfigInfo, a raw
                // device value of 1 to 10 passes for non-resistance types.
                if (_inputOutputConfig.ResponseTime >= 200 && _inputOutputConfig.ResponseTime <= 10000) { }
                else
                    ret &= false;
            }
            else if (_inputOutputConfig.ResponseTime >= 5 && _inputOutputConfig.ResponseTime <= 50) { }
            else
                ret &= false;

            // Check Frequency
            if (_generalConfig.MeasurmentType != Enum_MeasurementType.ResistanceT)
            {
                // Only non-resistance types are checked here. The operating frequency must be one
                // of the two enum members, 50 or 60.
                if (_inputOutputConfig.OperationalFreq.Equals(Enum_OperatingFreq.Freq_50) ||
                    _inputOutputConfig.OperationalFreq.Equals(Enum_OperatingFreq.Freq_60)) { }
                else
                    ret &= false;
            }

            // Check measuring method by measurement type
            if (_generalConfig.MeasurmentType == Enum_MeasurementType.SinglePhase &&
                (_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.SinglePhase) &&
                (_inputOutputConfig.Wiring == Enum_Wiring.L1)) { }
            else if ((_generalConfig.MeasurmentType == Enum_MeasurementType.ThreePhase) &&
                ((_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.ThreeElement) ||
                (_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.TwoElement) ||
                (_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.SinglePhase))) { }
            else if ((_generalConfig.MeasurmentType == Enum_MeasurementType.ResistanceT) &&
                ((_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.FourWire) ||
                (_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.TwoThreeWire))) { }
            else
                ret &= false;

            // Check for Measuring Method and Wiring
            if ((_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.SinglePhase) &&
                (_inputOutputConfig.Wiring == Enum_Wiring.L1)) { }
            else if ((_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.ThreeElement) &&
                ((_inputOutputConfig.Wiring == Enum_Wiring.AsymmetricY) ||
                (_inputOutputConfig.Wiring == Enum_Wiring.balanced))) { }
            else if ((_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.TwoElement) &&
                ((_inputOutputConfig.Wiring == Enum_Wiring.AsymmetricD) ||
                (_inputOutputConfig.Wiring == Enum_Wiring.balancedU12_L1) ||
                (_inputOutputConfig.Wiring == Enum_Wiring.balancedU23_L1) ||
                (_inputOutputConfig.Wiring == Enum_Wiring.balancedU31_L1) ||
                (_inputOutputConfig.Wiring == Enum_Wiring.balancedU12_U23_L1))) { }
            else if ((_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.FourWire ||
                (_inputOutputConfig.MeasuringMethod == Enum_MeasuringMethod.TwoThreeWire)) &&
                ((_inputOutputConfig.Wiring == Enum_Wiring.PT100) ||
                (_inputOutputConfig.Wiring == Enum_Wiring.PT500) ||
                (_inputOutputConfig.Wiring == Enum_Wiring.PT1000) ||
                (_inputOutputConfig.Wiring == Enum_Wiring.RT_0_to_15Kohm))) { }
            else
                ret &= false;

            // Check for Measurement Type
            switch (_generalConfig.MeasurmentType)
            {
                // The two chains above first tie the measuring method to the measurement type:
                // single phase needs the SinglePhase method with L1 wiring, three phase allows
                // ThreeElement, TwoElement or SinglePhase, and resistance allows FourWire or
                // TwoThreeWire. They then require the wiring to belong to that method. This switch
                // rejects any measurement type outside the three known ones.
                case Enum_MeasurementType.ResistanceT:
                case Enum_MeasurementType.SinglePhase:
                case Enum_MeasurementType.ThreePhase:
                    break;

                default:
                    ret &= false;
                    break;
            }

            // Check for AuxType
            switch (_generalConfig.AuxType)
            {
                // High and Low auxiliary supplies pass for any device. Self passes only for a
                // single-phase Voltage function, or for a three-phase function other than Current.
                // Any other aux value sets the result false.
                case Enum_AuxPowerSupply.High:
                case Enum_AuxPowerSupply.Low:
                    break;

                case Enum_AuxPowerSupply.Self:
                    if (_generalConfig.MeasurmentType == Enum_MeasurementType.SinglePhase &&
                        _generalConfig.FunctionType == Enum_FunctionType.Voltage) { }
                    else if (_generalConfig.MeasurmentType == Enum_MeasurementType.ThreePhase &&
                        _generalConfig.FunctionType != Enum_FunctionType.Current) { }
                    else
                        ret &= false;
                    break;

                default:
                    ret &= false;
                    break;
            }

            // Check for Output Type
            switch (_generalConfig.OutputType)
            {
                // The output type must be Current or Voltage. Any other value, Both included, sets
                // the result false here.
                case Enum_OutputType.Current:
                case Enum_OutputType.Voltage:
                    break;

                default:
                    ret &= false;
                    break;
            }

            // Check the function Type in case of SinglePhase
            switch (_generalConfig.MeasurmentType)
            {
                // Single-phase devices with Default hardware may use any function except DCCurrent
                // and PossibleError. DC hardware requires DCCurrent. Other hardware values have no
                // case in this inner switch and pass. All other measurement types need _3P or
                // Resistance hardware, without a cross-check against which one.
                case Enum_MeasurementType.SinglePhase:
                    switch (_generalConfig.HWConfig)
                    {
                        case Enum_HWConfiguration.Default:
                            if (_generalConfig.FunctionType != Enum_FunctionType.DCCurrent &&
                                _generalConfig.FunctionType != Enum_FunctionType.PossibleError) { }
                            else
                                ret &= false;
                            break;

                        case Enum_HWConfiguration.DC:
                            if (_generalConfig.FunctionType == Enum_FunctionType.DCCurrent) { }
                            else
                                ret &= false;
                            break;

                    }
                    break;

                default:

                    switch (_generalConfig.HWConfig)
                    {
                        case Enum_HWConfiguration._3P:
                        case Enum_HWConfiguration.Resistance:
                            break;

                        default:
                            ret &= false;
                            break;
                    }
                    break;
            }

            // Check for Brand
            switch (_generalConfig.Brand)
            {
                // The brand read from the factory block must be one of the two listed brand
                // members.
                case Enum_Brand.Secure:
                case Enum_Brand.TALSAVIA:
                    break;

                default:
                    ret &= false;
                    break;
            }


            // Check for Measurement Accuracy
            switch (_generalConfig.MeasurementAccuracy)
            {
                // Accuracy must be one of the four listed members. Several output-range rules
                // below depend on which one it is.
                case Enum_MeasurementAccuracy.class1:
                case Enum_MeasurementAccuracy.Pt2:
                case Enum_MeasurementAccuracy.Pt5:
                case Enum_MeasurementAccuracy.classOpen:
                    break;

                default:
                    ret &= false;
                    break;
            }

            // Check for NoOfOutput
            switch (_generalConfig.NrOfOutput)
            {
                // Two outputs always pass, and Four passes only on three-phase devices. Every
                // other value, One included, fails. A device reporting One therefore has its
                // channel read by ReadInputOutputConfig but is rejected here.
                case Enum_NoOfOutput.Two:
                    break;

                case Enum_NoOfOutput.Four:
                    if (_generalConfig.MeasurmentType == Enum_MeasurementType.ThreePhase) { }
                    else
                        ret &= false;
                    break;

                default:
                    ret &= false;
                    break;
            }

            // Check for FunctionType
            if (_generalConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
            {
                // Each measurement type allows its own set of functions. Single phase allows
                // Voltage, DCCurrent, Frequency, Current, ActivePower and MultiFunction. Three
                // phase adds the reactive, apparent and power-factor functions but drops
                // DCCurrent. Resistance allows only Resistance.
                switch (_generalConfig.FunctionType)
                {

                    case Enum_FunctionType.Voltage:
                    case Enum_FunctionType.DCCurrent:
                    case Enum_FunctionType.Frequency:
                    case Enum_FunctionType.Current:
                    case Enum_FunctionType.ActivePower:
                    case Enum_FunctionType.MultiFunction:
                        break;

                    default:
                        ret &= false;
                        break;
                }
            }
            else if (_generalConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
            {
                switch (_generalConfig.FunctionType)
                {
                    case Enum_FunctionType.Voltage:
                    case Enum_FunctionType.Frequency:
                    case Enum_FunctionType.Current:
                    case Enum_FunctionType.ActivePower:
                    case Enum_FunctionType.ReactivePower:
                    case Enum_FunctionType.PowerFactor:
                    case Enum_FunctionType.ApparentPower:
                    case Enum_FunctionType.MultiFunction:
                        break;

                    default:
                        ret &= false;
                        break;
                }
            }
            else
            {
                switch (_generalConfig.FunctionType)
                {
                    case Enum_FunctionType.Resistance:
                        break;

                    default:
                        ret &= false;
                        break;
                }
            }

            // Check for Line Parameter
            for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
            {
                // Loops (int)NrOfOutput times over AnalogueOutput, so that value must not exceed
                // the number of entries. The line parameter of each output is checked against the
                // device's function type, not against that output's own measurand. Resistance
                // allows Resistance or NA, DCCurrent allows the two shunt values or NA, and every
                // other function allows phase-neutral, phase-phase, System or NA.
                switch (_generalConfig.FunctionType)
                {
                    case Enum_FunctionType.Resistance:
                        if (_inputOutputConfig.AnalogueOutput[i].LineParameter == Enum_LineParameter.Resistance ||
                            _inputOutputConfig.AnalogueOutput[i].LineParameter == Enum_LineParameter.NA)
                        {
                            ;
                        }
                        else
                            ret &= false;
                        break;

                    case Enum_FunctionType.DCCurrent:
                        switch (_inputOutputConfig.AnalogueOutput[i].LineParameter)
                        {
                            case Enum_LineParameter.External_Shunt:
                            case Enum_LineParameter.Internal_Shunt:
                            case Enum_LineParameter.NA:
                                break;

                            default:
                                ret &= false;
                                break;
                        }
                        break;

                    default:
                        switch (_inputOutputConfig.AnalogueOutput[i].LineParameter)
                        {
                            case Enum_LineParameter.PN_L1:
                            case Enum_LineParameter.PN_L2:
                            case Enum_LineParameter.PN_L3:
                            case Enum_LineParameter.PP_L1L2:
                            case Enum_LineParameter.PP_L2L3:
                            case Enum_LineParameter.PP_L3L1:
                            case Enum_LineParameter.System:
                            case Enum_LineParameter.NA:
                                break;

                            default:
                                ret &= false;
                                break;
                        }
                        break;
                }
            }

            // Check for Measuring quantity
            for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
            {
                // Each output's measurand must match the function type or be RemoteControl.
                // Voltage also accepts DCVoltage. ApparentPower and Frequency pass only through
                // firmware gates. MultiFunction uses per-type lists. Any function with no branch,
                // such as PowerFactor, fails for every output.
                if (_generalConfig.FunctionType == Enum_FunctionType.Voltage &&
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.Voltage) { }
                else if (_generalConfig.FunctionType == Enum_FunctionType.Voltage &&
                    (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.DCVoltage ||
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)) { }
                else if (_generalConfig.FunctionType == Enum_FunctionType.Current &&
                    (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.Current ||
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)) { }
                else if (_generalConfig.FunctionType == Enum_FunctionType.DCCurrent &&
                    (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.DCCurrent ||
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)) { }
                else if (_generalConfig.FunctionType == Enum_FunctionType.Resistance &&
                    (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.Resistance ||
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)) { }
                else if (_generalConfig.FunctionType == Enum_FunctionType.ActivePower &&
                    (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.ActivePower ||
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)) { }
                else if (_generalConfig.FunctionType == Enum_FunctionType.ReactivePower &&
                    (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.ReactivePower ||
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)) { }
                else if (_generalConfig.FunctionType == Enum_FunctionType.ApparentPower &&
                    (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.ApparentPower ||
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl))
                {
                    // The firmware gate applies only while connected. FwConfigurationVersion is
                    // parsed as decimal text and must be at least 1. When not connected, as when
                    // checking loaded defaults or a file, the gate is skipped.
                    if (!_isConnected ||
                        (_isConnected && Convert.ToInt32(_generalConfig.FwConfigurationVersion) >= Convert.ToInt32("0001"))) { }
                    else
                        ret &= false;
                }
                else if (_generalConfig.FunctionType == Enum_FunctionType.Frequency &&
                    (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.Frequency ||
                    _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl))
                {
                    // Frequency outputs on single-phase devices pass whenever connected. On
                    // three-phase devices they need the same firmware gate. Disconnected checks
                    // always pass this step.
                    if (!_isConnected ||
                        (_isConnected &&
                        (_generalConfig.MeasurmentType == Enum_MeasurementType.SinglePhase ||
                        (_generalConfig.MeasurmentType == Enum_MeasurementType.ThreePhase &&
                        Convert.ToInt32(_generalConfig.FwConfigurationVersion) >= Convert.ToInt32("0001"))))) { }
                    else
                        ret &= false;
                }
                else if (_generalConfig.FunctionType == Enum_FunctionType.MultiFunction)
                {
                    // A single-phase multifunction output may carry any of these eight measurands,
                    // including DC and resistance ones.
                    if (_generalConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
                    {
                        switch (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand)
                        {
                            case Enum_Measurand.DCVoltage:
                            case Enum_Measurand.DCCurrent:
                            case Enum_Measurand.Resistance:
                            case Enum_Measurand.Frequency:
                            case Enum_Measurand.Voltage:
                            case Enum_Measurand.Current:
                            case Enum_Measurand.ActivePower:
                            case Enum_Measurand.RemoteControl:
                                break;

                            default:
                                ret &= false;
                                break;
                        }
                    }
                    else
                    {
                        // Three-phase multifunction devices get the wider list only when
                        // disconnected or when the firmware gate passes. That list adds Frequency,
                        // ApparentPower, LoadPowerFactor and RemoteControl.
                        if (!_isConnected ||
                        (_isConnected && Convert.ToInt32(_generalConfig.FwConfigurationVersion) >= Convert.ToInt32("0001")))
                        {
                            switch (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand)
                            {
                                case Enum_Measurand.Frequency:
                                case Enum_Measurand.Voltage:
                                case Enum_Measurand.Current:
                                case Enum_Measurand.ActivePower:
                                case Enum_Measurand.ReactivePower:
                                case Enum_Measurand.ApparentPower:
                                case Enum_Measurand.PowerFactor:
                                case Enum_Measurand.LoadPowerFactor:
                                case Enum_Measurand.RemoteControl:
                                    break;

                                default:
                                    ret &= false;
                                    break;
                            }
                        }
                        else
                        {
                            // Fallback list when connected to firmware that fails the gate. Only
                            // these five measurands pass, and RemoteControl is not among them.
                            switch (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand)
                            {
                                case Enum_Measurand.Voltage:
                                case Enum_Measurand.Current:
                                case Enum_Measurand.ActivePower:
                                case Enum_Measurand.ReactivePower:
                                case Enum_Measurand.PowerFactor:
                                    break;

                                default:
                                    ret &= false;
                                    break;
                            }
                        }
                    }
                }
                else
                    ret &= false;
            }

            // Check for in break point and out break point of all outputs
            for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
            {
                // Both breakpoints of every counted output must lie within their own ranges,
                // inclusive at both ends. The defaults pass, for example an output breakpoint of
                // 12 inside 4 to 20, or an input breakpoint at the midpoint of 0 and the primary
                // value.
                if (_inputOutputConfig.AnalogueOutput[i].InputBreakpoint > _inputOutputConfig.AnalogueOutput[i].InputMaxValue ||
                    _inputOutputConfig.AnalogueOutput[i].InputBreakpoint < _inputOutputConfig.AnalogueOutput[i].InputMinValue ||
                    _inputOutputConfig.AnalogueOutput[i].OutputBreakpoint > _inputOutputConfig.AnalogueOutput[i].OutputMaxValue ||
                    _inputOutputConfig.AnalogueOutput[i].OutputBreakpoint < _inputOutputConfig.AnalogueOutput[i].OutputMinValue)
                {
                    ret &= false;
                }
                else
                {
                }
            }

            // Check for Output Range by measurement type
            if (_generalConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
            {
                // The output range tables skip RemoteControl outputs, which are checked at the
                // end. Minimum and maximum are truncated to int before being compared with
                // Enum_OutputRangeValue members, so any fractional part is dropped. For
                // single-phase current outputs, the minimum must be zero or four.
                if (_generalConfig.OutputType == Enum_OutputType.Current)
                {
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.RemoteControl)
                        {
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMinValue)
                            {
                                case (int)Enum_OutputRangeValue.zero:
                                case (int)Enum_OutputRangeValue.four: break;

                                default: ret &= false; break;
                            }

                            // The twenty maximum suits any accuracy. The smaller maximums two and
                            // five need Pt5, class1 or classOpen accuracy, and one needs class1 or
                            // classOpen.
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMaxValue)
                            {
                                case (int)Enum_OutputRangeValue.twenty: break;
                                case (int)Enum_OutputRangeValue.two:
                                case (int)Enum_OutputRangeValue.five: ret &= (_generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.Pt5 ||
                                                                              _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.class1 ||
                                                                              _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.classOpen); break;

                                case (int)Enum_OutputRangeValue.one: ret &= (_generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.class1 ||
                                                                              _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.classOpen); break;

                                default: ret &= false; break;
                            }
                        }
                    }
                }
                else
                {
                    // Single-phase voltage outputs must start at zero and end at five or ten, with
                    // no accuracy condition.
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.RemoteControl)
                        {
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMinValue)
                            {
                                case (int)Enum_OutputRangeValue.zero: break;

                                default: ret &= false; break;
                            }

                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMaxValue)
                            {
                                case (int)Enum_OutputRangeValue.five:
                                case (int)Enum_OutputRangeValue.ten: break;

                                default: ret &= false; break;
                            }
                        }
                    }
                }
            }
            else if (_generalConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
            {
                // Three-phase current outputs accept the negTwenty, negTen, zero and four minimums
                // for any accuracy. The narrower negative minimums negFive, negTwo and negOne need
                // Pt5, class1 or classOpen.
                if (_generalConfig.OutputType == Enum_OutputType.Current)
                {
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.RemoteControl)
                        {
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMinValue)
                            {
                                case (int)Enum_OutputRangeValue.negTwenty:
                                case (int)Enum_OutputRangeValue.negTen:
                                case (int)Enum_OutputRangeValue.zero:
                                case (int)Enum_OutputRangeValue.four: break;

                                case (int)Enum_OutputRangeValue.negFive:
                                case (int)Enum_OutputRangeValue.negTwo:
                                case (int)Enum_OutputRangeValue.negOne: ret &= (_generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.Pt5 ||
                                                                                _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.class1 ||
                                                                                _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.classOpen); break;

                                default: ret &= false; break;
                            }

                            // The ten and twenty maximums suit any accuracy. One, two and five
                            // need Pt5, class1 or classOpen.
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMaxValue)
                            {
                                case (int)Enum_OutputRangeValue.ten:
                                case (int)Enum_OutputRangeValue.twenty: break;

                                case (int)Enum_OutputRangeValue.one:
                                case (int)Enum_OutputRangeValue.two:
                                case (int)Enum_OutputRangeValue.five: ret &= (_generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.Pt5 ||
                                                                              _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.class1 ||
                                                                              _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.classOpen); break;

                                default: ret &= false; break;
                            }
                        }
                    }
                }
                else
                {
                    // Three-phase voltage outputs allow a negTen, negFive or zero minimum and a
                    // five or ten maximum, with no accuracy condition.
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.RemoteControl)
                        {
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMinValue)
                            {
                                case (int)Enum_OutputRangeValue.negTen:
                                case (int)Enum_OutputRangeValue.negFive:
                                case (int)Enum_OutputRangeValue.zero: break;

                                default: ret &= false; break;
                            }

                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMaxValue)
                            {
                                case (int)Enum_OutputRangeValue.five:
                                case (int)Enum_OutputRangeValue.ten: break;

                                default: ret &= false; break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Resistance devices reach this else. With OutputType Both, the minimum must be
                // zero or four and the maximum any of six listed values. Both has already set the
                // result false in the output-type switch above.
                if (_generalConfig.OutputType == Enum_OutputType.Both)
                {
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.RemoteControl)
                        {
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMinValue)
                            {
                                case (int)Enum_OutputRangeValue.zero:
                                case (int)Enum_OutputRangeValue.four: break;

                                default: ret &= false; break;
                            }

                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMaxValue)
                            {
                                case (int)Enum_OutputRangeValue.one:
                                case (int)Enum_OutputRangeValue.two:
                                case (int)Enum_OutputRangeValue.four:
                                case (int)Enum_OutputRangeValue.five:
                                case (int)Enum_OutputRangeValue.ten:
                                case (int)Enum_OutputRangeValue.twenty: break;

                                default: ret &= false; break;
                            }
                        }
                    }
                }
                else if (_generalConfig.OutputType == Enum_OutputType.Current)
                {
                    // Resistance current outputs: the one maximum needs class1 or classOpen, two
                    // needs class1, Pt5 or classOpen, and five is allowed for any accuracy except
                    // Pt2. The ten and twenty maximums are always allowed.
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.RemoteControl)
                        {
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMinValue)
                            {
                                case (int)Enum_OutputRangeValue.zero:
                                case (int)Enum_OutputRangeValue.four: break;

                                default: ret &= false; break;
                            }

                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMaxValue)
                            {
                                case (int)Enum_OutputRangeValue.one: ret &= (_generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.class1 ||
                                                                              _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.classOpen); break;

                                case (int)Enum_OutputRangeValue.two: ret &= (_generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.class1 ||
                                                                              _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.Pt5 ||
                                                                              _generalConfig.MeasurementAccuracy == Enum_MeasurementAccuracy.classOpen); break;

                                case (int)Enum_OutputRangeValue.five: ret &= (_generalConfig.MeasurementAccuracy != Enum_MeasurementAccuracy.Pt2);
                                                                    break;

                                case (int)Enum_OutputRangeValue.ten:
                                case (int)Enum_OutputRangeValue.twenty: break;

                                default: ret &= false; break;
                            }
                        }
                    }
                }
                else
                {
                    // Resistance outputs of any other type are held to the voltage table: a zero
                    // minimum and a five or ten maximum.
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_inputOutputConfig.AnalogueOutput[i].OutputMeasurand != Enum_Measurand.RemoteControl)
                        {
                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMinValue)
                            {
                                case (int)Enum_OutputRangeValue.zero: break;

                                default: ret &= false; break;
                            }

                            switch ((int)_inputOutputConfig.AnalogueOutput[i].OutputMaxValue)
                            {
                                case (int)Enum_OutputRangeValue.five:
                                case (int)Enum_OutputRangeValue.ten: break;

                                default: ret &= false; break;
                            }
                        }
                    }
                }
            }


            // Check the output values of remote control outputs
            switch (_generalConfig.MeasurmentType)
            {
                // RemoteControl outputs are checked only on OutputMinValue, compared numerically
                // rather than against enum members. Single-phase current outputs allow 0 to 20 and
                // voltage outputs 0 to 10. Output types without a branch are not checked.
                case Enum_MeasurementType.SinglePhase:
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_generalConfig.OutputType == Enum_OutputType.Current &&
                            _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)
                        {
                            ret &= (_inputOutputConfig.AnalogueOutput[i].OutputMinValue >= 0 &&
                                _inputOutputConfig.AnalogueOutput[i].OutputMinValue <= 20) ? true : false;
                        }
                        else if (_generalConfig.OutputType == Enum_OutputType.Voltage &&
                            _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)
                        {
                            ret &= (_inputOutputConfig.AnalogueOutput[i].OutputMinValue >= 0 &&
                                _inputOutputConfig.AnalogueOutput[i].OutputMinValue <= 10) ? true : false;
                        }
                    }
                    break;

                // Three-phase remote-control outputs allow negative values, -20 to 20 for current
                // and -10 to 10 for voltage.
                case Enum_MeasurementType.ThreePhase:
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_generalConfig.OutputType == Enum_OutputType.Current &&
                            _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)
                        {
                            ret &= (_inputOutputConfig.AnalogueOutput[i].OutputMinValue >= -20 &&
                                _inputOutputConfig.AnalogueOutput[i].OutputMinValue <= 20) ? true : false;
                        }
                        else if (_generalConfig.OutputType == Enum_OutputType.Voltage &&
                            _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)
                        {
                            ret &= (_inputOutputConfig.AnalogueOutput[i].OutputMinValue >= -10 &&
                                _inputOutputConfig.AnalogueOutput[i].OutputMinValue <= 10) ? true : false;
                        }
                    }
                    break;

                // Resistance uses the single-phase limits. With OutputType Both, output index 0 is
                // held to the current limit and index 1 to the voltage limit, and any further
                // index is not checked.
                case Enum_MeasurementType.ResistanceT:
                    for (int i = 0; i < (int)_generalConfig.NrOfOutput; i++)
                    {
                        if (_generalConfig.OutputType == Enum_OutputType.Current &&
                            _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)
                        {
                            ret &= (_inputOutputConfig.AnalogueOutput[i].OutputMinValue >= 0 &&
                                _inputOutputConfig.AnalogueOutput[i].OutputMinValue <= 20) ? true : false;
                        }
                        else if (_generalConfig.OutputType == Enum_OutputType.Voltage &&
                            _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)
                        {
                            ret &= (_inputOutputConfig.AnalogueOutput[i].OutputMinValue >= 0 &&
                                _inputOutputConfig.AnalogueOutput[i].OutputMinValue <= 10) ? true : false;
                        }
                        else if (_generalConfig.OutputType == Enum_OutputType.Both &&
                            _inputOutputConfig.AnalogueOutput[i].OutputMeasurand == Enum_Measurand.RemoteControl)
                        {
                            if (i == 0)
                            {
                                ret &= (_inputOutputConfig.AnalogueOutput[i].OutputMinValue >= 0 &&
                                _inputOutputConfig.AnalogueOutput[i].OutputMinValue <= 20) ? true : false;
                            }
                            else if (i == 1)
                            {
                                ret &= (_inputOutputConfig.AnalogueOutput[i].OutputMinValue >= 0 &&
                                _inputOutputConfig.AnalogueOutput[i].OutputMinValue <= 10) ? true : false;
                            }
                        }
                    }
                    break;

                default:
                    break;
            }

            // False if any rule above failed. Every rule is evaluated, so the result does not
            // depend on the order of the checks.
            return ret;
        }

        /// <summary>Reads the serial no.
        /// To perform this method, the transducer should be already connected.
        /// This method will first check and make sure that the port is connected.
        /// If the port is connected then only the further read operation will be performed.</summary>
        public bool ReadCustomerSerialNo()
        {
            try
            {
                // Reads the device only while connected, otherwise it returns false with _error
                // untouched. The 8-byte field comes back as 16 hex characters and is turned into
                // text by the ToAscii extension.
                if (_isConnected)
                {
                    string hexString = ReadParameter(Enum_ParameterType.CUST_SERIAL_NO, 8);

                    if (hexString.Length == 0)
                        return false;

                    _generalConfig.CustomerSerialNo = hexString.ToAscii();

                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                // Exceptions go back to the caller instead of becoming false.
                throw exc;
            }
        }

        /// <summary>
        /// Reads the parameter General.
        /// </summary>
        /// <returns></returns>
        public bool ReadGeneralConfig()
        {
            try
            {
                // Reads a 12-byte block as 24 hex characters. Characters 0 to 7 are stored as the
                // unsigned MFGDateinSecondsSince1988 value. Characters 8 to 15 become an
                // eight-digit decimal serial, for example "00003039" gives 12345 and then
                // "00012345".
                FileLogger.WriteLog("General Configuration");
                if (_isConnected)
                {
                    string Hex = ReadBlock(Enum_Blocks.GEN_BLOCK, 12);
                    if (Hex.Length == 0)
                        return false;

                    _generalConfig.SerialNo = Convert.ToInt32(Hex.Substring(8, 8), 16).ToString("00000000");
                    _generalConfig.MFGDateinSecondsSince1988 = Convert.ToUInt32(Hex.Substring(0, 8), 16);

                    return true;
                }
                else
                {
                    // Not connected: records DisConnected and logs it without sending anything.
                    _error = Enum_ErrorCode.DisConnected;
                    FileLogger.WriteLog("ReadGeneralConfig: DisConnected");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A short block or a bad field lands here. It returns false without setting an
                // error code.
                return false;
            }
        }

        /// <summary>
        /// Reads the factory configuration.
        /// </summary>
        /// <returns></returns>
        public bool ReadFactoryConfigHardwareInfo()
        {
            try
            {
                FileLogger.WriteLog("Factory Configuration");
                if (_isConnected)
                {
                    // The 7-byte factory block holds one byte per field in a fixed order: brand,
                    // aux supply, output count, accuracy, function, output type and operating
                    // frequency. WriteFactoryConfig sends back the same order.
                    string Hex = ReadBlock(Enum_Blocks.FCP_BLOCK, 7);

                    if (Hex.Length == 0)
                        return false;

                    _generalConfig.Brand = (Enum_Brand)Convert.ToInt32(Hex.Substring(0, 2), 16);
                    _generalConfig.AuxType = (Enum_AuxPowerSupply)Convert.ToInt32(Hex.Substring(2, 2), 16);
                    _generalConfig.NrOfOutput = (Enum_NoOfOutput)Convert.ToInt32(Hex.Substring(4, 2), 16);
                    _generalConfig.MeasurementAccuracy = (Enum_MeasurementAccuracy)Convert.ToInt32(Hex.Substring(6, 2), 16);
                    _generalConfig.FunctionType = (Enum_FunctionType)Convert.ToInt32(Hex.Substring(8, 2), 16);
                    // HWConfig is not read from the device. It is derived from MeasurmentType, set
                    // by Connect(port), and the function just read. Single phase gives DC for
                    // DCCurrent and Default otherwise, three phase gives _3P, and any other type
                    // gives Resistance.
                    if (_generalConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
                    {
                        _generalConfig.HWConfig = (_generalConfig.FunctionType == Enum_FunctionType.DCCurrent)
                            ? Enum_HWConfiguration.DC : Enum_HWConfiguration.Default;
                    }
                    else if (_generalConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                    {
                        _generalConfig.HWConfig = Enum_HWConfiguration._3P;
                    }
                    else
                        _generalConfig.HWConfig = Enum_HWConfiguration.Resistance;
                    _generalConfig.OutputType = (Enum_OutputType)Convert.ToInt32(Hex.Substring(10, 2), 16);
                    _inputOutputConfig.OperationalFreq = (Enum_OperatingFreq)Convert.ToInt32(Hex.Substring(12, 2), 16);


                    // The Modbus read is a side effect that stores ModbusID. Its result is not
                    // checked, so this method returns true even when that block comes back empty.
                    ReadModbusSettings();
                    return true;
                }
                else
                {
                    _error = Enum_ErrorCode.DisConnected;
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Initializes the transducer obj.
        /// </summary>
        /// <param name="itemCode">The item code.</param>
        public void InitializeTransducerObj(string itemCode)
        {
            // For Configuration Change
            GeneralConfig.XmlFileConfigurationVersion = Settings.Default.ConfigurationVersion;

            // Set Item code
            ItemCode = itemCode;

            // Set General Tab Configuration
            InputOutputConfig.OperationalFreq = Enum_OperatingFreq.Freq_50;
            // Primary and secondary values come from the defaults exposed by InputOutputConfig.
            // The output ranges below are derived from them, so they must be assigned first.
            InputOutputConfig.PrimaryCurrent = InputOutputConfig.defaultPrimaryCurrent;
            InputOutputConfig.SecondaryCurrent = InputOutputConfig.defaultSecondaryCurrent;
            InputOutputConfig.PrimaryVoltage = InputOutputConfig.defaultPrimaryVoltage;
            InputOutputConfig.SecondaryVoltage = InputOutputConfig.defaultSecondaryVoltage;
            // The default response time depends on MeasurmentType as it stands after the item code
            // above is assigned. It is 200 for resistance and 5 otherwise, the lowest values
            // IsValidConfiguration accepts.
            InputOutputConfig.ResponseTime = (GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT) ? 200 : 5;
            // SinglePhase gets SinglePhaseL1. Every other type, resistance included, gets
            // ThreeElementAsymmetricY.
            if (GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
                InputOutputConfig.MeasuringMethodWithWiring = Enum_MeasuringMethodWithWiring.SinglePhaseL1;
            else
                InputOutputConfig.MeasuringMethodWithWiring = Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY;
            // Splits the combined value into MeasuringMethod and Wiring, which are the fields
            // IsValidConfiguration actually checks. It must follow the assignment above.
            SetSeprateMethodNdWiring();

            // Set Analogue Output Tab configuration
            InputOutputConfig.AnalogueOutput[0].OutputMeasurand = Enum_Measurand.Current;
            // Output 0 maps a current from 0 up to PrimaryCurrent onto the four-to-twenty output
            // members.
            InputOutputConfig.AnalogueOutput[0].LineParameter = Enum_LineParameter.PN_L1;
            InputOutputConfig.AnalogueOutput[0].InputMinValue = 0;
            InputOutputConfig.AnalogueOutput[0].InputMaxValue = (double)InputOutputConfig.PrimaryCurrent;
            InputOutputConfig.AnalogueOutput[0].OutputMinValue = (double)Enum_OutputRangeValue.four;
            InputOutputConfig.AnalogueOutput[0].OutputMaxValue = (double)Enum_OutputRangeValue.twenty;
            // Breakpoints sit at the midpoints of both ranges, for example a PrimaryCurrent of 100
            // gives an input breakpoint of 50. This keeps them inside the limits that
            // IsValidConfiguration enforces.
            InputOutputConfig.AnalogueOutput[0].InputBreakpoint = (InputOutputConfig.AnalogueOutput[0].InputMinValue + InputOutputConfig.AnalogueOutput[0].InputMaxValue) / 2;
            InputOutputConfig.AnalogueOutput[0].OutputBreakpoint = (InputOutputConfig.AnalogueOutput[0].OutputMinValue + InputOutputConfig.AnalogueOutput[0].OutputMaxValue) / 2;

            InputOutputConfig.AnalogueOutput[1].OutputMeasurand = Enum_Measurand.Voltage;
            InputOutputConfig.AnalogueOutput[1].LineParameter = Enum_LineParameter.PN_L1;
            InputOutputConfig.AnalogueOutput[1].InputMinValue = 0;
            // The voltage input range uses PrimaryVoltage scaled by 1000, for example 0.4 gives
            // 400. CalculateRatio and SetDefaultParameter use the same scaling.
            InputOutputConfig.AnalogueOutput[1].InputMaxValue = (double)InputOutputConfig.PrimaryVoltage * 1000;
            InputOutputConfig.AnalogueOutput[1].OutputMinValue = (double)Enum_OutputRangeValue.four;
            InputOutputConfig.AnalogueOutput[1].OutputMaxValue = (double)Enum_OutputRangeValue.twenty;
            InputOutputConfig.AnalogueOutput[1].InputBreakpoint = (InputOutputConfig.AnalogueOutput[1].InputMinValue + InputOutputConfig.AnalogueOutput[1].InputMaxValue) / 2;
            InputOutputConfig.AnalogueOutput[1].OutputBreakpoint = (InputOutputConfig.AnalogueOutput[1].OutputMinValue + InputOutputConfig.AnalogueOutput[1].OutputMaxValue) / 2;

            InputOutputConfig.AnalogueOutput[2].OutputMeasurand = Enum_Measurand.Current;
            InputOutputConfig.AnalogueOutput[2].LineParameter = Enum_LineParameter.PN_L1;
            InputOutputConfig.AnalogueOutput[2].InputMinValue = 0;
            InputOutputConfig.AnalogueOutput[2].InputMaxValue = (double)InputOutputConfig.PrimaryCurrent;
            InputOutputConfig.AnalogueOutput[2].OutputMinValue = (double)Enum_OutputRangeValue.four;
            InputOutputConfig.AnalogueOutput[2].OutputMaxValue = (double)Enum_OutputRangeValue.twenty;
            // Outputs 2 and 3 take their breakpoints from outputs 0 and 1. Those outputs have
            // identical ranges, so the midpoints still fall inside output 2's and 3's own ranges.
            InputOutputConfig.AnalogueOutput[2].InputBreakpoint = (InputOutputConfig.AnalogueOutput[0].InputMinValue + InputOutputConfig.AnalogueOutput[0].InputMaxValue) / 2;
            InputOutputConfig.AnalogueOutput[2].OutputBreakpoint = (InputOutputConfig.AnalogueOutput[0].OutputMinValue + InputOutputConfig.AnalogueOutput[0].OutputMaxValue) / 2;

            InputOutputConfig.AnalogueOutput[3].OutputMeasurand = Enum_Measurand.Voltage;
            InputOutputConfig.AnalogueOutput[3].LineParameter = Enum_LineParameter.PN_L1;
            InputOutputConfig.AnalogueOutput[3].InputMinValue = 0;
            InputOutputConfig.AnalogueOutput[3].InputMaxValue = (double)InputOutputConfig.PrimaryVoltage * 1000;
            InputOutputConfig.AnalogueOutput[3].OutputMinValue = (double)Enum_OutputRangeValue.four;
            InputOutputConfig.AnalogueOutput[3].OutputMaxValue = (double)Enum_OutputRangeValue.twenty;
            InputOutputConfig.AnalogueOutput[3].InputBreakpoint = (InputOutputConfig.AnalogueOutput[1].InputMinValue + InputOutputConfig.AnalogueOutput[1].InputMaxValue) / 2;
            InputOutputConfig.AnalogueOutput[3].OutputBreakpoint = (InputOutputConfig.AnalogueOutput[1].OutputMinValue + InputOutputConfig.AnalogueOutput[1].OutputMaxValue) / 2;
        }

        /// <summary>
        /// Reads the modbus settings.
        /// </summary>
        /// <returns></returns>
        public string[] ReadModbusSettings()
        {
            // Both entries stay null if the read fails. The 4-byte block splits into two 2-byte
            // fields: characters 0 to 3 become the Modbus ID as decimal text, for example "0011"
            // gives "17", and characters 4 to 7 become the name of the matching Enum_BaudRate
            // member.
            string[] value = new string[2];
            string Hex = ReadBlock(Enum_Blocks.FDCP_BLOCK_MODBUS_SETTINGS, 4);
            if (Hex.Length == 0)
                return value; //255-ModBusId,255-BaudRate

            value[0] = Convert.ToInt32(Hex.Substring(0, 4), 16).ToString();
            value[1] = ((Enum_BaudRate)Convert.ToInt32(Hex.Substring(4, 4), 16)).ToString();

            // Only the ID is stored in GeneralConfig. The baud rate is only returned.
            _generalConfig.ModbusID = value[0];

            return value;
        }

        /// <summary>
        /// Updates the analogoutput.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="BlockData">The block data.</param>
        /// <returns></returns>
        private bool UpdateAnalogoutput(byte index, string BlockData)
        {
            // Receives the prefix chosen by CalculateMultiplier. It is stored on the output only
            // after every value has decoded.
            string sPrefix="";
            try
            {
                // An empty string here means ReadBlock got a short reply. The output is left
                // unchanged and false is returned.
                if (BlockData.Length == 0)
                    return false;

                // The 32-byte block is 64 hex characters in eight 4-byte fields: measurand, line
                // parameter, output min, output max, input breakpoint, output breakpoint, input
                // min and input max. Measurand and line parameter are decoded first because the
                // scaling below depends on them. Base-16 Convert.ToInt32 reads two's complement,
                // so "FFFFFFEC" gives -20 and negative ranges survive.
                _inputOutputConfig.AnalogueOutput[index].OutputMeasurand = (Enum_Measurand)Convert.ToInt32(BlockData.Substring(0, 8), 16);
                _inputOutputConfig.AnalogueOutput[index].LineParameter = (Enum_LineParameter)Convert.ToInt32(BlockData.Substring(8, 8), 16);

                // Uses the current MeasuringMethodWithWiring and primary values, so
                // ReadCommonFieldConfigInfo must have run before this.
                double multiplier = CalculateMultiplier(_generalConfig.MeasurmentType,
                                                        _inputOutputConfig.MeasuringMethodWithWiring,
                                                        _inputOutputConfig.AnalogueOutput[index].OutputMeasurand,
                                                        _inputOutputConfig.AnalogueOutput[index].LineParameter, ref sPrefix);

                int UnitFactor = GetUnitFactor(_inputOutputConfig.AnalogueOutput[index].OutputMeasurand);
                double ratio = CalculateRatio(_inputOutputConfig.AnalogueOutput[index].OutputMeasurand);

                double value = Convert.ToInt32(BlockData.Substring(16, 8), 16);
                // Output-side values are only divided by MultiplicationFactor. For example a
                // factor of 1000 and a raw value of 20000 give 20.
                _inputOutputConfig.AnalogueOutput[index].OutputMinValue = value / _inputOutputConfig.MultiplicationFactor;

                value = Convert.ToInt32(BlockData.Substring(24, 8), 16);
                _inputOutputConfig.AnalogueOutput[index].OutputMaxValue = value / _inputOutputConfig.MultiplicationFactor;

                value = Convert.ToInt32(BlockData.Substring(32, 8), 16);
                // Input-side values are raw × ratio ÷ (MultiplicationFactor × UnitFactor ×
                // multiplier), rounded to 3 places. For example a voltage with ratio 100,
                // UnitFactor 1, factor 100 and multiplier 1 turns raw 4000 into 4000.
                // WriteAnalogoutput applies the inverse.
                _inputOutputConfig.AnalogueOutput[index].InputBreakpoint = Math.Round((value * ratio / (_inputOutputConfig.MultiplicationFactor * UnitFactor * multiplier)), 3);

                value = Convert.ToInt32(BlockData.Substring(40, 8), 16);
                _inputOutputConfig.AnalogueOutput[index].OutputBreakpoint = Math.Round((value / (_inputOutputConfig.MultiplicationFactor)), 3);

                value = Convert.ToInt32(BlockData.Substring(48, 8), 16);
                _inputOutputConfig.AnalogueOutput[index].InputMinValue = Math.Round((value * ratio / (_inputOutputConfig.MultiplicationFactor * UnitFactor * multiplier)), 3);
                value = Convert.ToInt32(BlockData.Substring(56, 8), 16);
                _inputOutputConfig.AnalogueOutput[index].InputMaxValue = Math.Round((value * ratio / (_inputOutputConfig.MultiplicationFactor * UnitFactor * multiplier)), 3);
                _inputOutputConfig.AnalogueOutput[index].Prefix = sPrefix;
                return true;
            }
            catch (Exception ex)
            {
                // Rethrown to ReadInputOutputConfig, which rethrows it too, so ReadConfiguration
                // ends with false.
                throw ex;
            }
        }

        /// <summary>
        /// Reads the 28-byte common block as seven 4-byte fields: combined method/wiring,
        /// MultiplicationFactor, primary voltage, primary current, secondary voltage, secondary
        /// current and response time. WriteCommonFieldConfigInfo sends back the same layout.
        /// </summary>
        private bool ReadCommonFieldConfigInfo()
        {
            try
            {
                if (IsConnected)
                {
                    string Hex = ReadBlock(Enum_Blocks.FDCP_BLOCK_COMMON, 28);
                    if (Hex.Length == 0)
                        return false;

                    _inputOutputConfig.MeasuringMethodWithWiring = (Enum_MeasuringMethodWithWiring)Convert.ToInt32(Hex.Substring(0, 8), 16);
                    // The factor is decoded before the values that are divided by it. For example
                    // a factor of 100 and a raw 0x28 (40) give 0.4. A factor of 0 gives an
                    // infinite or NaN double instead of throwing.
                    _inputOutputConfig.MultiplicationFactor = Convert.ToInt32(Hex.Substring(8, 8), 16);
                    double value = Convert.ToInt32(Hex.Substring(16, 8), 16);
                    _inputOutputConfig.PrimaryVoltage = value / _inputOutputConfig.MultiplicationFactor;

                    value = Convert.ToInt32(Hex.Substring(24, 8), 16);
                    _inputOutputConfig.PrimaryCurrent = value / _inputOutputConfig.MultiplicationFactor;
                    value = Convert.ToInt32(Hex.Substring(32, 8), 16);
                    _inputOutputConfig.SecondaryVoltage = value / _inputOutputConfig.MultiplicationFactor;
                    value = Convert.ToInt32(Hex.Substring(40, 8), 16);
                    _inputOutputConfig.SecondaryCurrent = value / _inputOutputConfig.MultiplicationFactor;
                    value = Convert.ToInt32(Hex.Substring(48, 8), 16);
                    // The raw response time is stored as is for resistance devices and multiplied
                    // by 5 otherwise, so raw 4 becomes 20. The write path divides by 5 again.
                    if (GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT)
                    {
                        _inputOutputConfig.ResponseTime = (int)value; ;
                    }
                    else
                    {
                        _inputOutputConfig.ResponseTime = (int)value*5;
                    }
                    
                    return true;
                }
                else
                {
                    _error = Enum_ErrorCode.DisConnected;
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Rethrown, so ReadInputOutputConfig's caller sees the failure as an exception.
                throw exc;
            }
        }

        /// <summary>
        /// Reads the parameter InputOutput.
        /// </summary>
        /// <returns></returns>
        public bool ReadInputOutputConfig()
        {
            try
            {
                FileLogger.WriteLog("Input-Output Configuration");
                // Uses the IsConnected property, which reads the same flag as _isConnected.
                if (IsConnected)
                {
                    #region Analogue Output Comman Tab

                    FileLogger.WriteLog("Common field Configuration");
                    // The result is ignored. If this block fails, the channels below are decoded
                    // with the previous factor and primary values.
                    ReadCommonFieldConfigInfo();
                    // Keeps MeasuringMethod and Wiring in step with the combined value just read,
                    // as IsValidConfiguration expects.
                    SetSeprateMethodNdWiring();

                    #endregion

                    #region Analogue Output Tab

                    // The number of channel blocks comes from NrOfOutput, set by the factory
                    // block. With Four, the CH4 block goes into index 3 and the CH3 block into
                    // index 2. Each UpdateAnalogoutput result is ignored, so an empty block leaves
                    // that output as it was. Unknown counts read no channels but still return
                    // true.
                    switch (_generalConfig.NrOfOutput)
                    {
                        case Enum_NoOfOutput.Four:
                            FileLogger.WriteLog("Analogue Output1 Configuration");
                            UpdateAnalogoutput(0, ReadBlock(Enum_Blocks.FDCP_BLOCK_CH1, 32));
                            FileLogger.WriteLog("Analogue Output2 Configuration");
                            UpdateAnalogoutput(1, ReadBlock(Enum_Blocks.FDCP_BLOCK_CH2, 32));
                            FileLogger.WriteLog("Analogue Output3 Configuration");
                            UpdateAnalogoutput(3, ReadBlock(Enum_Blocks.FDCP_BLOCK_CH4, 32));
                            FileLogger.WriteLog("Analogue Output4 Configuration");
                            UpdateAnalogoutput(2, ReadBlock(Enum_Blocks.FDCP_BLOCK_CH3, 32));
                            break;

                        case Enum_NoOfOutput.Two:
                            FileLogger.WriteLog("Analogue Output1 Configuration");
                            UpdateAnalogoutput(0, ReadBlock(Enum_Blocks.FDCP_BLOCK_CH1, 32));
                            FileLogger.WriteLog("Analogue Output2 Configuration");
                            UpdateAnalogoutput(1, ReadBlock(Enum_Blocks.FDCP_BLOCK_CH2, 32));
                            break;


                        case Enum_NoOfOutput.One:
                            FileLogger.WriteLog("Analogue Output1 Configuration");
                            UpdateAnalogoutput(0, ReadBlock(Enum_Blocks.FDCP_BLOCK_CH1, 32));
                            break;

                        default:
                            break;
                    }
                    #endregion

                    return true;
                }
                else
                {
                    _error = Enum_ErrorCode.DisConnected;
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the type of the measurand n line parameter according to function.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <param name="measurand">The measurand.</param>
        /// <param name="lineParameter">The line parameter.</param>
        public static void SetMeasurandNLineParameter(Enum_FunctionType function, Enum_Measurand[] measurand, Enum_LineParameter[] lineParameter)
        {
            // Fills the first four entries of both caller arrays, so arrays shorter than 4 throw
            // IndexOutOfRangeException. A single-quantity function gives every entry the same
            // measurand with its usual line parameter. Functions with no case leave the arrays
            // untouched.
            switch (function)
            {
                case Enum_FunctionType.Resistance:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.Resistance;
                        lineParameter[j] = Enum_LineParameter.Resistance;
                    }
                    break;
                case Enum_FunctionType.ActivePower:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.ActivePower;
                        lineParameter[j] = Enum_LineParameter.PN_L1;
                    }
                    break;
                case Enum_FunctionType.ReactivePower:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.ReactivePower;
                        lineParameter[j] = Enum_LineParameter.PN_L1;
                    }
                    break;
                case Enum_FunctionType.Voltage:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.Voltage;
                        lineParameter[j] = Enum_LineParameter.PN_L1;
                    }
                    break;
                case Enum_FunctionType.Current:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.Current;
                        lineParameter[j] = Enum_LineParameter.PN_L1;
                    }
                    break;
                case Enum_FunctionType.DCCurrent:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.DCCurrent;
                        lineParameter[j] = Enum_LineParameter.Internal_Shunt;
                    }
                    break;
                case Enum_FunctionType.PowerFactor:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.PowerFactor;
                        lineParameter[j] = Enum_LineParameter.System;
                    }
                    break;
                case Enum_FunctionType.Frequency:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.Frequency;
                        lineParameter[j] = Enum_LineParameter.System;
                    }
                    break;
                case Enum_FunctionType.ApparentPower:
                    for (int j = 0; j < 4; j++)
                    {
                        measurand[j] = Enum_Measurand.ApparentPower;
                        lineParameter[j] = Enum_LineParameter.PN_L1;
                    }
                    break;
                // MultiFunction gives each entry its own measurand in a fixed order: current,
                // voltage, active power and reactive power, all on PN_L1.
                case Enum_FunctionType.MultiFunction:
                    measurand[0] = Enum_Measurand.Current;
                    lineParameter[0] = Enum_LineParameter.PN_L1;
                    measurand[1] = Enum_Measurand.Voltage;
                    lineParameter[1] = Enum_LineParameter.PN_L1;
                    measurand[2] = Enum_Measurand.ActivePower;
                    lineParameter[2] = Enum_LineParameter.PN_L1;
                    measurand[3] = Enum_Measurand.ReactivePower;
                    lineParameter[3] = Enum_LineParameter.PN_L1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the seprate method nd wiring.
        /// </summary>
        public void SetSeprateMethodNdWiring()
        {
            // Splits the combined method-with-wiring value into its two parts.
            // GetMeasuringMethodWithWiring does the reverse. A combined value with no case leaves
            // both fields as they were.
            switch (_inputOutputConfig.MeasuringMethodWithWiring)
            {
                case Enum_MeasuringMethodWithWiring.SinglePhaseL1:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.SinglePhase;
                    _inputOutputConfig.Wiring = Enum_Wiring.L1;
                    break;

                case Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.ThreeElement;
                    _inputOutputConfig.Wiring = Enum_Wiring.AsymmetricY;
                    break;

                case Enum_MeasuringMethodWithWiring.ThreeElementBalanced:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.ThreeElement;
                    _inputOutputConfig.Wiring = Enum_Wiring.balanced;
                    break;

                case Enum_MeasuringMethodWithWiring.TwoElementAsymmetricD:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoElement;
                    _inputOutputConfig.Wiring = Enum_Wiring.AsymmetricD;
                    break;

                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_L1:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoElement;
                    _inputOutputConfig.Wiring = Enum_Wiring.balancedU12_L1;
                    break;
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_U23_L1:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoElement;
                    _inputOutputConfig.Wiring = Enum_Wiring.balancedU12_U23_L1;
                    break;
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU23_L1:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoElement;
                    _inputOutputConfig.Wiring = Enum_Wiring.balancedU23_L1;
                    break;
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU31_L1:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoElement;
                    _inputOutputConfig.Wiring = Enum_Wiring.balancedU31_L1;
                    break;

                case Enum_MeasuringMethodWithWiring.TwoThreeWire_RT_0_to_15Kohm:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoThreeWire;
                    _inputOutputConfig.Wiring = Enum_Wiring.RT_0_to_15Kohm;
                    break;

                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT100:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoThreeWire;
                    _inputOutputConfig.Wiring = Enum_Wiring.PT100;
                    break;

                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT500:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoThreeWire;
                    _inputOutputConfig.Wiring = Enum_Wiring.PT500;
                    break;

                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT1000:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.TwoThreeWire;
                    _inputOutputConfig.Wiring = Enum_Wiring.PT1000;
                    break;

                case Enum_MeasuringMethodWithWiring.FourWire__RT_0_to_15Kohm:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.FourWire;
                    _inputOutputConfig.Wiring = Enum_Wiring.RT_0_to_15Kohm;
                    break;
                case Enum_MeasuringMethodWithWiring.FourWire_PT100:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.FourWire;
                    _inputOutputConfig.Wiring = Enum_Wiring.PT100;
                    break;

                case Enum_MeasuringMethodWithWiring.FourWire_PT500:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.FourWire;
                    _inputOutputConfig.Wiring = Enum_Wiring.PT500;
                    break;

                case Enum_MeasuringMethodWithWiring.FourWire_PT1000:
                    _inputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.FourWire;
                    _inputOutputConfig.Wiring = Enum_Wiring.PT1000;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the block.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="noofbytes">The noofbytes.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public string ReadBlock(Enum_Blocks parameter, byte noofbytes)
        {
            // Frame: "05", the block id as 4 hex digits, "01" where writes use "02", and the byte
            // count as 2 hex digits. SendWithCRCReply appends the CRC. The payload starts at
            // character 10 of the reply, so 12 bytes need at least 34 characters and are taken
            // from 10 to 33. Shorter replies give an empty string. There is no retry, and
            // exceptions are rewrapped keeping only their message.
            try
            {
                string SendString = "05" + ((int)parameter).ToString("X4") + "01" + noofbytes.ToString("X2");
                string Reply = SendWithCRCReply(SendString);
                if (Reply.Length >= ((noofbytes * 2) + 10))
                    return Reply.Substring(10, noofbytes * 2);
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Reads the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="noofbytes">The noofbytes.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        private string ReadReadingParameter(Enum_ReadingParameterType parameter, byte noofbytes)
        {
            try
            {
                // Same frame as ReadBlock but without a length check. An empty reply gives null,
                // which later makes int.Parse throw in the caller. A short non-empty reply throws
                // here.
                string SendString = "05" + ((int)parameter).ToString("X4") + "01" + noofbytes.ToString("X2");
                string Reply = SendWithCRCReply(SendString);
                if (Reply != "") return Reply.Substring(10, noofbytes * 2);
                else return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Reads the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="noofbytes">The noofbytes.</param>
        /// <returns></returns>
        public string ReadParameter(Enum_ParameterType parameter, byte noofbytes)
        {
            // Up to six attempts, counting i down from 5 to 0. Exceptions are swallowed, including
            // the Substring failure when a reply is shorter than 10 + 2 × noofbytes characters,
            // and such a reply simply counts as a failed try. The first usable payload is logged
            // and returned. An empty string means every attempt failed.
            for (int i = 5; i >= 0; i--)
            {
                try
                {
                    string SendString = "05" + ((int)parameter).ToString("X4") + "01" + noofbytes.ToString("X2");
                    string Reply = SendWithCRCReply(SendString);
                    if (Reply != "")
                    {
                        FileLogger.WriteLog("Reply recieved: " + Reply.Substring(10, noofbytes * 2));
                        return Reply.Substring(10, noofbytes * 2);
                    }
                    else
                        if (i == 0)
                            return "";
                }
                catch (Exception)
                { }
            }
            return "";
        }

        /// <summary>
        /// Reads the firmware information over RS485.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <param name="buadrate">The baud rate.</param>
        /// <returns></returns>
        public string ReadFirmwareInfoByRS485(string port, int buadrate)
        {
            // Uses a separate connection opened on the given port and baud rate, not
            // _serialConnection. It does not take the static lock. Open is not inside a try, so a
            // failure to open reaches the caller.
            SerialConnection serialConnection = new SerialConnection();
            FileLogger.WriteLog("RS485 comms starts");
            serialConnection.Baudrate = buadrate;
            serialConnection.PortName = port;
            serialConnection.DataBits = 8;
            serialConnection.Parity = Parity.None;
            serialConnection.StopBits = StopBits.One;

            serialConnection.Open();
            string reply = "";
            // Up to six attempts. Each sends the same fixed request and waits up to 20 × 100 ms
            // for the first byte to arrive.
            for (int i = 5; i >= 0; i--)
            {
                byte[] SendData = CommonFunction.StringToByteArray("0103A8070004D5A8");

                // Send command to RS485 port
                serialConnection.Send(SendData);

                // Wait for RS485 reply
                int delay = 20;
                while (serialConnection.BytesAvailable == 0)
                {
                    delay--;
                    Thread.Sleep(100);
                    if (delay == 0)
                        break;
                }
                // The request array is reused as the receive buffer, sized to whatever is buffered
                // at this moment. Zero bytes give an empty string, and the loop tries again.
                Array.Resize<byte>(ref SendData, serialConnection.BytesAvailable);
                // Read RS485 reply
                serialConnection.Read(SendData);
                reply = CommonFunction.ByteArrayToString(SendData);
                if (!string.IsNullOrEmpty(reply))
                    break;
                FileLogger.WriteLog("RS485 comms reply : " + reply);
                if (i == 0)
                    break;
            }
            serialConnection.Close();
            FileLogger.WriteLog("RS485 comms reply : " + reply);
            if (!string.IsNullOrEmpty(reply))
            {
                // Takes 14 hex characters (7 bytes) starting at character 8 and passes them to
                // CommonFunction.ReverseBytewise. A reply shorter than 22 characters throws to the
                // caller, after the port has already been closed.
                return CommonFunction.ReverseBytewise(reply.Substring(8, 14));
            }

            return reply;
        }

        /// <summary>
        /// Reads the parameter int.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="noofbytes">The noofbytes.</param>
        /// <returns></returns>
        public bool ReadParameterInt(Enum_ParameterType parameter, int noofbytes, ref int Value)
        {
            try
            {
                // Value is zeroed first, so every failure leaves 0. The hex text is parsed as an
                // int, for example "FFFF" from 2 bytes gives 65535 and "FFFFFFFF" from 4 bytes
                // gives -1.
                Value = 0;
                string Hex = ReadParameter(parameter, (byte)noofbytes);
                if (string.IsNullOrEmpty(Hex))
                    return false;

                Value = Convert.ToInt32(Hex, 16);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the parameter reply string.
        /// </summary>
        /// <param name="reply">The reply.</param>
        /// <returns></returns>
        private double GetParameterReplyString(string reply)
        {
            // Parses hex into an int and widens it to double. Eight digits are read as two's
            // complement, so "FFFFFFFF" gives -1 and signed readings come out negative. A null
            // reply, which ReadReadingParameter returns on silence, throws ArgumentNullException.
            return int.Parse(reply, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Connections the check with MSP.
        /// </summary>
        /// <param name="_transducer">The _transducer.</param>
        /// <returns></returns>
        public string ConnectionCheckWithMSP(Transducer _transducer)
        {
            string reply = "";
            try
            {
                // Sends over this instance's connection, but picks the reading parameter from the
                // first output of the transducer passed in. It returns "" when not connected and
                // null when the device does not answer. Exceptions are rethrown.
                if (IsConnected)
                {
                    Enum_ReadingParameterType t1 = GetParameterToRead(_transducer.InputOutputConfig.AnalogueOutput[0]);
                    // Send command to device
                    reply = ReadReadingParameter(t1, 4);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return reply;
        }

        /// <summary>
        /// Continuously reads the data and updates the OutputreadingForm controls
        /// </summary>
        public bool ReadContinuousData(Transducer _transducer)
        {
            string reply = "";
            // Intercept from settings. It is subtracted from raw DAC counts for outputs 1 and 2 on
            // three-phase devices and always for outputs 3 and 4.
            float intercept = Settings.Default.INTERCEPT;
            try
            {
                // The abort flag is checked before each command. WaitforReceiving clears it at the
                // start of every wait, so an abort stops this method only if a check sees it
                // before the next command begins.
                if (_abortedByUser)
                    return false;

                if (IsConnected)
                {
                    #region Output Readings

                    // Get measurements to be read
                    Enum_ReadingParameterType t1 = GetParameterToRead(_transducer.InputOutputConfig.AnalogueOutput[0]);
                    Enum_ReadingParameterType t2 = GetParameterToRead(_transducer.InputOutputConfig.AnalogueOutput[1]);

                    // Placeholders for outputs 3 and 4. They are replaced and used only when the
                    // device has four outputs.
                    Enum_ReadingParameterType t3 = Enum_ReadingParameterType.ActivePowerL1;
                    Enum_ReadingParameterType t4 = Enum_ReadingParameterType.ActivePowerL1;
                    if (_transducer.GeneralConfig.NrOfOutput == Enum_NoOfOutput.Four)
                    {
                        t3 = GetParameterToRead(_transducer.InputOutputConfig.AnalogueOutput[2]);
                        t4 = GetParameterToRead(_transducer.InputOutputConfig.AnalogueOutput[3]);
                    }

                    // for unit conversion 
                    double multiplier = CalculateMultiplier(_transducer.GeneralConfig.MeasurmentType, _transducer.InputOutputConfig.MeasuringMethodWithWiring,
                                                _transducer.InputOutputConfig.AnalogueOutput[0].OutputMeasurand,
                                                _transducer.InputOutputConfig.AnalogueOutput[0].LineParameter, ref reply);

                    // CalculateMultiplier above wrote its prefix into reply through ref. The read
                    // below overwrites it.
                    int UnitFactor = GetUnitFactor(_transducer.InputOutputConfig.AnalogueOutput[0].OutputMeasurand);

                    double ratio = CalculateRatio(_transducer.InputOutputConfig.AnalogueOutput[0].OutputMeasurand);
                    if (_abortedByUser)
                        return false;

                    // Read Ch1 measured input
                    reply = ReadReadingParameter(t1, 4);
                    // Same scaling as UpdateAnalogoutput: raw × ratio ÷ (MultiplicationFactor ×
                    // UnitFactor × multiplier), rounded to 3 places. If a read returns null, the
                    // parse throws and the method returns false, with earlier outputs already
                    // updated.
                    _transducer.OutputValReader.Output1_IN =
                        Math.Round(GetParameterReplyString(reply) * ratio /
                        (_transducer.InputOutputConfig.MultiplicationFactor * UnitFactor * multiplier), 3);

                    multiplier = CalculateMultiplier(_transducer.GeneralConfig.MeasurmentType, _transducer.InputOutputConfig.MeasuringMethodWithWiring,
                                                _transducer.InputOutputConfig.AnalogueOutput[1].OutputMeasurand,
                                                _transducer.InputOutputConfig.AnalogueOutput[1].LineParameter, ref reply);

                    UnitFactor = GetUnitFactor(_transducer.InputOutputConfig.AnalogueOutput[1].OutputMeasurand);

                    ratio = CalculateRatio(_transducer.InputOutputConfig.AnalogueOutput[1].OutputMeasurand);
                    if (_abortedByUser)
                        return false;

                    // Read Ch2 measured input
                    reply = ReadReadingParameter(t2, 4);
                    // Output 2 is scaled with its own multiplier, unit factor and ratio, computed
                    // just above from its own measurand.
                    _transducer.OutputValReader.Output2_IN =
                        Math.Round(GetParameterReplyString(reply) * ratio /
                        (_transducer.InputOutputConfig.MultiplicationFactor * UnitFactor * multiplier), 3);

                    if (_transducer.GeneralConfig.NrOfOutput == Enum_NoOfOutput.Four)
                    {
                        multiplier = CalculateMultiplier(_transducer.GeneralConfig.MeasurmentType, _transducer.InputOutputConfig.MeasuringMethodWithWiring,
                                                _transducer.InputOutputConfig.AnalogueOutput[2].OutputMeasurand,
                                                _transducer.InputOutputConfig.AnalogueOutput[2].LineParameter, ref reply);

                        UnitFactor = GetUnitFactor(_transducer.InputOutputConfig.AnalogueOutput[2].OutputMeasurand);

                        ratio = CalculateRatio(_transducer.InputOutputConfig.AnalogueOutput[2].OutputMeasurand);
                        if (_abortedByUser)
                            return false;

                        // Read Ch3 measured input
                        reply = ReadReadingParameter(t3, 4);
                        // Outputs 3 and 4 are only read when the device reports four outputs.
                        // Otherwise their values keep what was last stored.
                        _transducer.OutputValReader.Output3_IN =
                            Math.Round(GetParameterReplyString(reply) * ratio /
                            (_transducer.InputOutputConfig.MultiplicationFactor * UnitFactor * multiplier), 3);

                        multiplier = CalculateMultiplier(_transducer.GeneralConfig.MeasurmentType, _transducer.InputOutputConfig.MeasuringMethodWithWiring,
                                                    _transducer.InputOutputConfig.AnalogueOutput[3].OutputMeasurand,
                                                    _transducer.InputOutputConfig.AnalogueOutput[3].LineParameter, ref reply);

                        UnitFactor = GetUnitFactor(_transducer.InputOutputConfig.AnalogueOutput[3].OutputMeasurand);

                        ratio = CalculateRatio(_transducer.InputOutputConfig.AnalogueOutput[3].OutputMeasurand);
                        if (_abortedByUser)
                            return false;
                        // Read Ch4 measured input
                        reply = ReadReadingParameter(t4, 4);
                        _transducer.OutputValReader.Output4_IN =
                            Math.Round(GetParameterReplyString(reply) * ratio /
                            (_transducer.InputOutputConfig.MultiplicationFactor * UnitFactor * multiplier), 3);
                    }

                    if (_abortedByUser)
                        return false;
                    // Both DAC constants are 4-byte readings. Each is parsed from hex into an int
                    // and converted by CommonFunction.GetHexToFloat.
                    reply = ReadReadingParameter(Enum_ReadingParameterType.DAC_CurrentConstant, 4);
                    float CalConst_i = CommonFunction.GetHexToFloat(int.Parse(reply, System.Globalization.NumberStyles.HexNumber));

                    if (_abortedByUser)
                        return false;
                    reply = ReadReadingParameter(Enum_ReadingParameterType.DAC_VoltageConstant, 4);
                    float CalConst_v = CommonFunction.GetHexToFloat(int.Parse(reply, System.Globalization.NumberStyles.HexNumber));

                    // Current output uses the current constant. Any other output type, voltage
                    // included, uses the voltage constant.
                    float CalConstant = _transducer.GeneralConfig.OutputType == Enum_OutputType.Current ? CalConst_i : CalConst_v;

                    // Single-phase and resistance outputs are raw counts ÷ (MultiplicationFactor ×
                    // constant), rounded to 1 place. For example raw 16000, factor 100 and
                    // constant 10 give 16.0. Three-phase devices subtract the intercept from the
                    // raw count first.
                    if (_transducer.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase ||
                        _transducer.GeneralConfig.MeasurmentType == Enum_MeasurementType.ResistanceT)
                    {
                        if (_abortedByUser)
                            return false;
                        // Read Ch1 output
                        reply = ReadReadingParameter(Enum_ReadingParameterType.DAC_Count_OP1, 2);
                        _transducer.OutputValReader.Output1_OUT =
                            Math.Round((GetParameterReplyString(reply)) /
                            (_transducer.InputOutputConfig.MultiplicationFactor
                            * CalConstant), 1);

                        if (_abortedByUser)
                            return false;
                        // Read Ch2 output
                        reply = ReadReadingParameter(Enum_ReadingParameterType.DAC_Count_OP2, 2);
                        _transducer.OutputValReader.Output2_OUT =
                            Math.Round((GetParameterReplyString(reply)) /
                            (_transducer.InputOutputConfig.MultiplicationFactor
                            * CalConstant), 1);
                    }
                    else
                    {
                        if (_abortedByUser)
                            return false;
                        // Read Ch1 output
                        reply = ReadReadingParameter(Enum_ReadingParameterType.DAC_Count_OP1, 2);
                        _transducer.OutputValReader.Output1_OUT =
                            Math.Round((GetParameterReplyString(reply) - intercept) /
                            (_transducer.InputOutputConfig.MultiplicationFactor
                            * CalConstant), 1);


                        if (_abortedByUser)
                            return false;
                        // Read Ch2 output
                        reply = ReadReadingParameter(Enum_ReadingParameterType.DAC_Count_OP2, 2);
                        _transducer.OutputValReader.Output2_OUT =
                            Math.Round((GetParameterReplyString(reply) - intercept) /
                            (_transducer.InputOutputConfig.MultiplicationFactor
                            * CalConstant), 1);
                    }

                    // Outputs 3 and 4 always subtract the intercept. IsValidConfiguration allows
                    // four outputs only on three-phase devices.
                    if (_transducer.GeneralConfig.NrOfOutput == Enum_NoOfOutput.Four)
                    {
                        if (_abortedByUser)
                            return false;
                        // Read Ch3 output
                        reply = ReadReadingParameter(Enum_ReadingParameterType.DAC_Count_OP3, 2);
                        _transducer.OutputValReader.Output3_OUT =
                            Math.Round((GetParameterReplyString(reply) - intercept) /
                            (_transducer.InputOutputConfig.MultiplicationFactor
                            * CalConstant), 1);

                        if (_abortedByUser)
                            return false;
                        // Read Ch4 output
                        reply = ReadReadingParameter(Enum_ReadingParameterType.DAC_Count_OP4, 2);
                        _transducer.OutputValReader.Output4_OUT =
                            Math.Round((GetParameterReplyString(reply) - intercept) /
                            (_transducer.InputOutputConfig.MultiplicationFactor
                            * CalConstant), 1);
                    }
                    #endregion
                }
                else
                {
                    // When not connected, all four outputs get random values whatever NrOfOutput
                    // says. Each bound is truncated to int, and r.Next(max − min + 1) + min covers
                    // min to max inclusive, for example 4 to 20 gives Next(17) + 4. A maximum
                    // below the minimum makes Next throw, and the catch returns false.
                    Random r = new Random((int)DateTime.Now.Ticks);
                    _transducer.OutputValReader.Output1_IN =
                        r.Next((int)_transducer.InputOutputConfig.AnalogueOutput[0].InputMaxValue -
                        (int)_transducer.InputOutputConfig.AnalogueOutput[0].InputMinValue + 1) +
                        (int)_transducer.InputOutputConfig.AnalogueOutput[0].InputMinValue;
                    _transducer.OutputValReader.Output1_OUT =
                        r.Next((int)_transducer.InputOutputConfig.AnalogueOutput[0].OutputMaxValue -
                        (int)_transducer.InputOutputConfig.AnalogueOutput[0].OutputMinValue + 1) +
                        (int)_transducer.InputOutputConfig.AnalogueOutput[0].OutputMinValue;

                    _transducer.OutputValReader.Output2_IN =
                        r.Next((int)_transducer.InputOutputConfig.AnalogueOutput[1].InputMaxValue -
                        (int)_transducer.InputOutputConfig.AnalogueOutput[1].InputMinValue + 1) +
                        (int)_transducer.InputOutputConfig.AnalogueOutput[1].InputMinValue;
                    _transducer.OutputValReader.Output2_OUT =
                        r.Next((int)_transducer.InputOutputConfig.AnalogueOutput[1].OutputMaxValue -
                        (int)_transducer.InputOutputConfig.AnalogueOutput[1].OutputMinValue + 1) +
                        (int)_transducer.InputOutputConfig.AnalogueOutput[1].OutputMinValue;

                    _transducer.OutputValReader.Output3_IN =
                        r.Next((int)_transducer.InputOutputConfig.AnalogueOutput[2].InputMaxValue -
                        (int)_transducer.InputOutputConfig.AnalogueOutput[2].InputMinValue + 1) +
                        (int)_transducer.InputOutputConfig.AnalogueOutput[2].InputMinValue;
                    _transducer.OutputValReader.Output3_OUT =
                        r.Next((int)_transducer.InputOutputConfig.AnalogueOutput[2].OutputMaxValue -
                        (int)_transducer.InputOutputConfig.AnalogueOutput[2].OutputMinValue + 1) +
                        (int)_transducer.InputOutputConfig.AnalogueOutput[2].OutputMinValue;

                    _transducer.OutputValReader.Output4_IN =
                        r.Next((int)_transducer.InputOutputConfig.AnalogueOutput[3].InputMaxValue -
                        (int)_transducer.InputOutputConfig.AnalogueOutput[3].InputMinValue + 1) +
                        (int)_transducer.InputOutputConfig.AnalogueOutput[3].InputMinValue;
                    _transducer.OutputValReader.Output4_OUT =
                        r.Next((int)_transducer.InputOutputConfig.AnalogueOutput[3].OutputMaxValue -
                        (int)_transducer.InputOutputConfig.AnalogueOutput[3].OutputMinValue + 1) +
                        (int)_transducer.InputOutputConfig.AnalogueOutput[3].OutputMinValue;
                }
                // True means every value read in this pass was stored, or that simulated values
                // were produced while disconnected.
                return true;
            }
            catch (Exception ex)
            {
                // Any parse or communication exception ends the pass with false. Values already
                // written in this pass remain.
                return false;
            }
        }

        /// <summary>
        /// Gets the parameter to read.
        /// </summary>
        /// <param name="_analogueOutput">The _analogue output.</param>
        /// <returns></returns>
        private Enum_ReadingParameterType GetParameterToRead(AnalogueOutputs _analogueOutput)
        {
            // Maps an output's measurand and line parameter to the device reading to request. A
            // line parameter with no case, such as a phase-to-phase value for current, leaves the
            // inner switch and returns None.
            switch (_analogueOutput.OutputMeasurand)
            {
                // DC current read through an external shunt is taken from the DC voltage reading.
                // The internal shunt uses the DC current reading.
                case Enum_Measurand.DCCurrent:
                    switch (_analogueOutput.LineParameter)
                    {
                        case Enum_LineParameter.External_Shunt:
                            return Enum_ReadingParameterType.DC_VoltageL1;
                        case Enum_LineParameter.Internal_Shunt:
                            return Enum_ReadingParameterType.DC_CurrentL1;
                    }
                    break;
                case Enum_Measurand.DCVoltage:
                    return Enum_ReadingParameterType.DC_VoltageL1;
                case Enum_Measurand.Current:
                    switch (_analogueOutput.LineParameter)
                    {
                        case Enum_LineParameter.PN_L1:
                            return Enum_ReadingParameterType.CurrrentL1;
                        case Enum_LineParameter.PN_L2:
                            return Enum_ReadingParameterType.CurrrentL2;
                        case Enum_LineParameter.PN_L3:
                            return Enum_ReadingParameterType.CurrrentL3;
                        case Enum_LineParameter.System:
                            return Enum_ReadingParameterType.CurrentSystem;
                    }
                    break;
                case Enum_Measurand.Voltage:
                    switch (_analogueOutput.LineParameter)
                    {
                        case Enum_LineParameter.PN_L1:
                            return Enum_ReadingParameterType.VoltageL1;
                        case Enum_LineParameter.PN_L2:
                            return Enum_ReadingParameterType.VoltageL2;
                        case Enum_LineParameter.PN_L3:
                            return Enum_ReadingParameterType.VoltageL3;
                        case Enum_LineParameter.PP_L1L2:
                            return Enum_ReadingParameterType.VoltageL1_L2;
                        case Enum_LineParameter.PP_L2L3:
                            return Enum_ReadingParameterType.VoltageL2_L3;
                        case Enum_LineParameter.PP_L3L1:
                            return Enum_ReadingParameterType.VoltageL3_L1;
                        case Enum_LineParameter.System:
                            return Enum_ReadingParameterType.VoltageSystem;
                    }
                    break;
                case Enum_Measurand.ActivePower:
                    switch (_analogueOutput.LineParameter)
                    {
                        case Enum_LineParameter.PN_L1:
                            return Enum_ReadingParameterType.ActivePowerL1;
                        case Enum_LineParameter.PN_L2:
                            return Enum_ReadingParameterType.ActivePowerL2;
                        case Enum_LineParameter.PN_L3:
                            return Enum_ReadingParameterType.ActivePowerL3;
                        case Enum_LineParameter.System:
                            return Enum_ReadingParameterType.ActivePowerSystem;
                    }
                    break;
                case Enum_Measurand.ReactivePower:
                    switch (_analogueOutput.LineParameter)
                    {
                        case Enum_LineParameter.PN_L1:
                            return Enum_ReadingParameterType.ReactivePowerL1;
                        case Enum_LineParameter.PN_L2:
                            return Enum_ReadingParameterType.ReactivePowerL2;
                        case Enum_LineParameter.PN_L3:
                            return Enum_ReadingParameterType.ReactivePowerL3;
                        case Enum_LineParameter.System:
                            return Enum_ReadingParameterType.ReactivePowerSystem;
                    }
                    break;
                case Enum_Measurand.PowerFactor:
                    switch (_analogueOutput.LineParameter)
                    {
                        case Enum_LineParameter.PN_L1:
                            return Enum_ReadingParameterType.PowerFactorL1;
                        case Enum_LineParameter.PN_L2:
                            return Enum_ReadingParameterType.PowerFactorL2;
                        case Enum_LineParameter.PN_L3:
                            return Enum_ReadingParameterType.PowerFactorL3;
                        case Enum_LineParameter.System:
                            return Enum_ReadingParameterType.PowerFactorSystem;
                    }
                    break;
                case Enum_Measurand.LoadPowerFactor:
                    switch (_analogueOutput.LineParameter)
                    {
                        case Enum_LineParameter.PN_L1:
                            return Enum_ReadingParameterType.LoadPowerFactorL1;
                        case Enum_LineParameter.PN_L2:
                            return Enum_ReadingParameterType.LoadPowerFactorL2;
                        case Enum_LineParameter.PN_L3:
                            return Enum_ReadingParameterType.LoadPowerFactorL3;
                        case Enum_LineParameter.System:
                            return Enum_ReadingParameterType.LoadPowerFactorSystem;
                    }
                    break;
                case Enum_Measurand.ApparentPower:
                    switch (_analogueOutput.LineParameter)
                    {
                        case Enum_LineParameter.PN_L1:
                            return Enum_ReadingParameterType.ApparentPowerL1;
                        case Enum_LineParameter.PN_L2:
                            return Enum_ReadingParameterType.ApparentPowerL2;
                        case Enum_LineParameter.PN_L3:
                            return Enum_ReadingParameterType.ApparentPowerL3;
                        case Enum_LineParameter.System:
                            return Enum_ReadingParameterType.ApparentPowerSystem;
                    }
                    break;
                // Resistance outputs are read from the CurrrentL1 reading.
                case Enum_Measurand.Resistance:
                    return Enum_ReadingParameterType.CurrrentL1;
                // Frequency, and any measurand without a case such as RemoteControl, reads
                // FrequencyL1 whatever the line parameter.
                case Enum_Measurand.Frequency:
                default:
                    return Enum_ReadingParameterType.FrequencyL1;
            }
            return Enum_ReadingParameterType.None;
        }
        #region Write Configuration

        /// <summary>
        /// Writes all the configurations to the device.
        /// </summary>
        /// <returns></returns>
        public bool WriteConfiguration()
        {
            // Writes only the input/output configuration. The factory block, serial numbers and
            // Modbus settings each have their own write method.
            bool success = false;

            try
            {
                // Not connected: records DisConnected and returns false without sending.
                // Exceptions from the write also give false.
                if (IsConnected)
                {
                    success = WriteInputOutputConfig();
                }
                else
                    _error = Enum_ErrorCode.DisConnected;
            }
            catch (Exception)
            {
                return false;
            }
            return success;
        }

        /// <summary>
        /// Writes the serial no.
        /// </summary>
        /// <returns></returns>
        public bool WriteSerialNo()
        {
            // SerialNo is parsed as decimal text and sent as 8 hex digits, for example "00012345"
            // becomes "00003039". This is the reverse of ReadGeneralConfig. A non-numeric serial
            // throws to the caller.
            if (WriteParameter(Enum_ParameterType.GEN_CCA_SRNO, Convert.ToInt32(_generalConfig.SerialNo).ToString("X8")))
                return true;
            return false;
        }

        /// <summary>
        /// Writes the customer serial no.
        /// </summary>
        /// <returns></returns>
        public bool WriteCustomerSerialNumber(string custSerialNo)
        {
            // Only exactly 8 characters are sent. Each character becomes one ASCII byte, so
            // "ABCD1234" is sent as "4142434431323334". Any other length returns false without
            // contacting the device.
            if (custSerialNo.Length == 8)
            {
                string hex = CommonFunction.ByteArrayToString(Encoding.ASCII.GetBytes(custSerialNo));
                if (WriteParameter(Enum_ParameterType.CUST_SERIAL_NO, hex))
                    return true;
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the customer serial number.
        /// </summary>
        /// <returns></returns>
        public string ReadCustomerSerialNumber()
        {
            // Reads the field twice. The first read only tests for an empty reply, and the second
            // is decoded with Encoding.Default. Eight NUL characters, as from a never-written
            // field, give null.
            if (string.IsNullOrEmpty(ReadParameter(Enum_ParameterType.CUST_SERIAL_NO, 8)))
                return null;

            byte[] newByteArray = CommonFunction.StringToByteArray(ReadParameter(Enum_ParameterType.CUST_SERIAL_NO, 8));
            string res = Encoding.Default.GetString(newByteArray);

            if (res == "\0\0\0\0\0\0\0\0")
                return null;

            return res;
        }

        /// <summary>
        /// Writes the type of the output.
        /// </summary>
        /// <returns></returns>
        public bool WriteOutputType()
        {
            // Sends the output type as a single byte, two hex digits.
            if (WriteParameter(Enum_ParameterType.FCP_OUTPUT_TYPE, Convert.ToInt32((int)_generalConfig.OutputType).ToString("X2")))
                return true;
            return false;

        }

        /// <summary>
        /// Writes the MFG date.
        /// </summary>
        /// <returns></returns>
        public bool WriteMFGDate()
        {
            // Sends the stored MFG value as 8 hex digits, matching the first field decoded by
            // ReadGeneralConfig.
            if (WriteParameter(Enum_ParameterType.GEN_MFG_DATE, _generalConfig.MFGDateinSecondsSince1988.ToString("X8")))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the factory config.
        /// </summary>
        /// <returns></returns>
        public bool WriteFactoryConfig()
        {
            // Builds the 7-byte factory block, two hex digits per field, in the order
            // ReadFactoryConfigHardwareInfo decodes. HWConfig and MeasurmentType are not part of
            // the block.
            string strData = "";
            try
            {
                strData = ((int)_generalConfig.Brand).ToString("X2");
                strData += ((int)_generalConfig.AuxType).ToString("X2");
                strData += ((int)_generalConfig.NrOfOutput).ToString("X2");
                strData += ((int)_generalConfig.MeasurementAccuracy).ToString("X2");
                strData += ((int)_generalConfig.FunctionType).ToString("X2");
                strData += ((int)_generalConfig.OutputType).ToString("X2");
                strData += ((int)_inputOutputConfig.OperationalFreq).ToString("X2");

                // The single & evaluates both sides, so the flag write "0F" (15 as X2) always
                // happens, even when the block write fails.
                return WriteBlock(Enum_Blocks.FCP_BLOCK, strData) & WriteParameter(Enum_ParameterType.FLAG_FACT, 15.ToString("X2"));
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the factory config at customization.
        /// </summary>
        /// <returns></returns>
        public bool WriteFactoryConfigAtCustomization()
        {
            try
            {
                // Result ignored. Only the function write, the two-byte flag write and the
                // read-back decide the outcome.
                WriteParameter(Enum_ParameterType.FCP_MEASUREMENT_ACCURACY, ((int)_generalConfig.MeasurementAccuracy).ToString("X2"));
                // == binds tighter than &, so the FLAG_FACT read-back is compared with "0F0F"
                // first. That bool is then joined by & with the two write results. All three calls
                // always run.
                return WriteParameter(Enum_ParameterType.FCP_FUNCTION_TYPE, ((int)_generalConfig.FunctionType).ToString("X2"))
                    & WriteParameter(Enum_ParameterType.FLAG_FACT, (15.ToString("X2") + 15.ToString("X2")))
                    & ReadParameter(Enum_ParameterType.FLAG_FACT, 2) == "0F0F";
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the common field configuration information.
        /// </summary>
        /// <returns></returns>
        private bool WriteCommonFieldConfigInfo()
        {
            // Mirror of ReadCommonFieldConfigInfo. Each value is multiplied by
            // MultiplicationFactor and truncated to int, for example 0.4 × 100 gives 40, sent as
            // "00000028", and 0.405 × 100 also gives 40. Negative values are sent in two's
            // complement.
            bool success = false;
            try
            {
                if (IsConnected)
                {
                    FileLogger.WriteLog("WriteCommonFieldConfigInfo starts");
                    string strData = ((int)_inputOutputConfig.MeasuringMethodWithWiring).ToString("X8");
                    strData += _inputOutputConfig.MultiplicationFactor.ToString("X8");
                    strData += ((int)(_inputOutputConfig.PrimaryVoltage * _inputOutputConfig.MultiplicationFactor)).ToString("X8");
                    strData += ((int)(_inputOutputConfig.PrimaryCurrent * _inputOutputConfig.MultiplicationFactor)).ToString("X8");
                    strData += ((int)(_inputOutputConfig.SecondaryVoltage * _inputOutputConfig.MultiplicationFactor)).ToString("X8");
                    strData += ((int)(_inputOutputConfig.SecondaryCurrent * _inputOutputConfig.MultiplicationFactor)).ToString("X8");
                    // Resistance devices send the response time as is. Others send it divided by 5
                    // with integer division, so 23 becomes 4 and reads back as 20.
                    if (_generalConfig.MeasurmentType == Enum_MeasurementType.ResistanceT)
                    {
                        strData += _inputOutputConfig.ResponseTime.ToString("X8");
                    }
                    else
                    {
                        strData += (_inputOutputConfig.ResponseTime / 5).ToString("X8");
                    }
                    
                    FileLogger.WriteLog("WriteCommonFieldConfigInfo ends");

                    // The common block's success is decided entirely by WriteBlock's comparison
                    // with the expected acknowledgement.
                    success = WriteBlock(Enum_Blocks.FDCP_BLOCK_COMMON, strData);
                }
                else
                {
                    _error = Enum_ErrorCode.DisConnected;
                }
                return success;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the modbus settings.
        /// </summary>
        /// <param name="modbusId">The modbus id.</param>
        /// <param name="baudRate">The baud rate.</param>
        /// <returns></returns>
        public bool WriteModbusSettings(int modbusId, Enum_BaudRate baudRate)
        {
            // Two 4-digit lowercase hex fields, for example ID 17 with baud enum 3 gives
            // "00110003". The layout matches what ReadModbusSettings decodes.
            string Hex = modbusId.ToString("x4");
            Hex += ((int)baudRate).ToString("x4");

            bool success = WriteBlock(Enum_Blocks.FDCP_BLOCK_MODBUS_SETTINGS, Hex);
            // &= keeps the block result but still sends the "0F0F" flag when the block write
            // failed.
            success &= WriteParameter(Enum_ParameterType.FLAG_FACT, (15.ToString("X2") + 15.ToString("X2")));
            return success;
        }

        /// <summary>
        /// Writes the analogoutput.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="Address">The address.</param>
        /// <returns></returns>
        private bool WriteAnalogoutput(byte index, int Address)
        {
            // Inverse of UpdateAnalogoutput, using the same multiplier, unit factor and ratio so
            // that a value read and written back keeps its encoding.
            bool success = false;
            string sPrefix = "";
            try
            {

                if (IsConnected)
                {
                    double multiplier = CalculateMultiplier(_generalConfig.MeasurmentType, _inputOutputConfig.MeasuringMethodWithWiring,
                                                _inputOutputConfig.AnalogueOutput[index].OutputMeasurand,
                                                _inputOutputConfig.AnalogueOutput[index].LineParameter, ref sPrefix);

                    int UnitFactor = GetUnitFactor(_inputOutputConfig.AnalogueOutput[index].OutputMeasurand);

                    double ratio = CalculateRatio(_inputOutputConfig.AnalogueOutput[index].OutputMeasurand);

                    // Field order and width match the 64-character layout that UpdateAnalogoutput
                    // decodes.
                    string strData = ((int)_inputOutputConfig.AnalogueOutput[index].OutputMeasurand).ToString("X8");
                    strData += ((int)_inputOutputConfig.AnalogueOutput[index].LineParameter).ToString("X8");
                    strData += ((int)(_inputOutputConfig.AnalogueOutput[index].OutputMinValue * _inputOutputConfig.MultiplicationFactor)).ToString("X8");
                    strData += ((int)(_inputOutputConfig.AnalogueOutput[index].OutputMaxValue * _inputOutputConfig.MultiplicationFactor)).ToString("X8");
                    // Input values are value × MultiplicationFactor × multiplier × UnitFactor ÷
                    // ratio, truncated to int. For example 4000 × 100 × 1 × 1 ÷ 100 gives 4000,
                    // sent as "00000FA0". Output-side values are only multiplied by the factor.
                    strData += ((int)(_inputOutputConfig.AnalogueOutput[index].InputBreakpoint * _inputOutputConfig.MultiplicationFactor * multiplier * UnitFactor / ratio)).ToString("X8");
                    strData += ((int)(_inputOutputConfig.AnalogueOutput[index].OutputBreakpoint * _inputOutputConfig.MultiplicationFactor)).ToString("X8");
                    strData += ((int)(_inputOutputConfig.AnalogueOutput[index].InputMinValue * _inputOutputConfig.MultiplicationFactor * multiplier * UnitFactor / ratio)).ToString("X8");
                    strData += ((int)(_inputOutputConfig.AnalogueOutput[index].InputMaxValue * _inputOutputConfig.MultiplicationFactor * multiplier * UnitFactor / ratio)).ToString("X8");
                    // Address is a plain number chosen by WriteInputOutputConfig and cast to
                    // Enum_Blocks for WriteBlock.
                    success = WriteBlock((Enum_Blocks)Address, strData);
                }
                else
                {
                    _error = Enum_ErrorCode.DisConnected;

                }
                return success;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the input output config.
        /// </summary>
        /// <returns></returns>
        public bool WriteInputOutputConfig()
        {
            // success starts true and is combined with &= after each write. A failure does not
            // stop the later writes, but the final result is false.
            bool success = true;
            string strData = "";
            try
            {
                if (_isConnected)
                {

                    FileLogger.WriteLog("WriteInputOutputConfig starts");
                    // The output type is written here only for three-phase devices. Other types
                    // keep what the factory block holds.
                    if (this.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                    {
                        strData = ((int)_generalConfig.OutputType).ToString("X2");
                        success &= WriteParameter(Enum_ParameterType.FCP_OUTPUT_TYPE, strData);
                    }
                    strData = ((int)_inputOutputConfig.OperationalFreq).ToString("X2");
                    success &= WriteParameter(Enum_ParameterType.FCP_OP_FREQ_ID, strData);
                    
                    // The channel blocks below are encoded with the MultiplicationFactor sent in
                    // this common block. Both are written from the same InputOutputConfig state.
                    success &= WriteCommonFieldConfigInfo();

                    // Channels go to fixed block numbers according to NrOfOutput. An unknown count
                    // writes no channels but still sends the flag.
                    switch (_generalConfig.NrOfOutput)
                    {
                        case Enum_NoOfOutput.Four:
                            FileLogger.WriteLog("WriteAnalogoutput1 starts : status -" + success.ToString());
                            success &= WriteAnalogoutput(0, 7776);
                            FileLogger.WriteLog("WriteAnalogoutput2 starts : status -" + success.ToString());
                            success &= WriteAnalogoutput(1, 7808);
                            FileLogger.WriteLog("WriteAnalogoutput3 starts : status -" + success.ToString());
                            success &= WriteAnalogoutput(2, 7872);
                            FileLogger.WriteLog("WriteAnalogoutput4 starts : status -" + success.ToString());
                            success &= WriteAnalogoutput(3, 7904);
                            FileLogger.WriteLog("WriteAnalogoutput4 ends : status -" + success.ToString());
                            break;

                        case Enum_NoOfOutput.Two:
                            FileLogger.WriteLog("WriteAnalogoutput1 starts : status -" + success.ToString());
                            success &= WriteAnalogoutput(0, 7776);
                            FileLogger.WriteLog("WriteAnalogoutput2 starts : status -" + success.ToString());
                            success &= WriteAnalogoutput(1, 7808);
                            
                            FileLogger.WriteLog("WriteAnalogoutput2 ends : status -" + success.ToString());
                            break;


                        case Enum_NoOfOutput.One:
                            success &= WriteAnalogoutput(0, 7776);
                            break;

                        default:
                            break;
                    }
                    FileLogger.WriteLog("WriteInputOutputConfig ends : status -" + success.ToString());
                    // The "0F0F" flag is written last, after the blocks, whether or not they
                    // succeeded.
                    success &= WriteParameter(Enum_ParameterType.FLAG_FACT, (15.ToString("X2") + 15.ToString("X2")));                    
                    return success;
                }
                else
                {
                    _error = Enum_ErrorCode.DisConnected;
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a hex block of data to a block.
        /// </summary>
        /// <param name="BlockID">The block to be written.</param>
        /// <param name="HexBlockData">The hexadecimal string which has to be written to the block.</param>
        /// <returns></returns>
        public bool WriteBlock(Enum_Blocks BlockID, string HexBlockData)
        {
            try
            {
                // The first byte is 5 plus the data length, for example 7 data bytes give "0C".
                // Then come the block id, "02", the byte count and the data, with the CRC added by
                // SendWithCRCReply.
                string strCommand = (5 + (HexBlockData.Length / 2)).ToString("X2") + ((int)BlockID).ToString("X4")
                    + "02" + (HexBlockData.Length / 2).ToString("X2") + HexBlockData;
                string strReply = SendWithCRCReply(strCommand);
                // The reply's first two characters are parsed as decimal, not hex. A "05" reply
                // gives 5, so 14 characters are compared: length, block id, "00", count and the
                // 4-digit CRC.
                int iLength = Convert.ToInt16(strReply.Substring(0, 2));

                string strRecv = strReply.Substring(0, (iLength * 2) + 4);
                // The expected acknowledgement is rebuilt locally with its own CRC, so a match
                // also confirms the block id and the byte count.
                string strExpected = "05" + ((int)BlockID).ToString("X4") + "00" + (HexBlockData.Length / 2).ToString("X2");
                strExpected += CommonFunction.GetV41CRC(CommonFunction.StringToByteArray(strExpected)).ToString("X4");
                if (strRecv == strExpected)
                {
                    return true;
                }
                else
                {
                    // Any other reply sets InvalidResponse. There is no retry.
                    _error = Enum_ErrorCode.InvalidResponse;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An empty reply makes Substring throw, giving false with _error as
                // SendWithCRCReply set it.
                return false;
            }
        }

        /// <summary>
        /// Like WriteBlock, but the caller supplies the address as 4 hex characters and the whole
        /// reply, CRC included, is compared. It makes up to six attempts and has no try block, so
        /// exceptions reach the caller.
        /// </summary>
        public bool WriteToMemory(string addr, string data)
        {
            for (int i = 5; i >= 0; i--)
            {
                string strWriteF264Values = (5 + (data.Length / 2)).ToString("X2") + addr + "02" + (data.Length / 2).ToString("X2") + data;
                string strReplyF264Values = SendWithCRCReply(strWriteF264Values);
                string strWriteF264ValuesRet = "05" + addr + "00" + (data.Length / 2).ToString("X2");
                strWriteF264ValuesRet += CommonFunction.GetV41CRC(CommonFunction.StringToByteArray(strWriteF264ValuesRet)).ToString("X4");
                if (strReplyF264Values == strWriteF264ValuesRet)
                {
                    return true;
                }
                if (i == 0)
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Up to six attempts. The whole reply must equal the rebuilt acknowledgement, for example
        /// "0F0F" is sent as "07", the parameter id, "02", "02", "0F0F". After the last failed
        /// attempt it sets InvalidResponse and logs. Exceptions give false.
        /// </summary>
        public bool WriteParameter(Enum_ParameterType parameter, string HexValue)
        {
            try
            {
                for (int i = 5; i >= 0; i--)
                {
                    int noofbytes = HexValue.Length / 2;
                    string strCommand = (5 + noofbytes).ToString("X2") + ((int)parameter).ToString("X4")
                        + "02" + noofbytes.ToString("X2") + HexValue;
                    string strReply = SendWithCRCReply(strCommand);

                    string strRecv = strReply;
                    string strExpected = "05" + ((int)parameter).ToString("X4") + "00" + noofbytes.ToString("X2");
                    strExpected += CommonFunction.GetV41CRC(CommonFunction.StringToByteArray(strExpected)).ToString("X4");
                    if (strRecv == strExpected)
                    {
                        return true;
                    }
                    if (i == 0)
                    {
                        _error = Enum_ErrorCode.InvalidResponse;
                        FileLogger.WriteLog("WriteParameter:InvalidResponse");
                        return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Sets the default parameter.
        /// </summary>
        /// <param name="_measType">Type of the _measurement.</param>
        /// <param name="_outputType">Type of the _output.</param>
        /// <param name="measurand">The measurand.</param>
        /// <param name="lineParameter">The line parameter.</param>
        /// <param name="operationalFreq">The operational freq.</param>
        /// <param name="primaryCurrent">The primary current.</param>
        /// <param name="primaryVoltage">The primary voltage.</param>
        /// <param name="measuringMethodWithWiring">The measuring method with wiring.</param>
        /// <returns></returns>
        public static double[] SetDefaultParameter(Enum_MeasurementType _measType, Enum_OutputType _outputType,
            Enum_Measurand measurand,
            Enum_LineParameter lineParameter,
            Enum_OperatingFreq operationalFreq,
            double primaryCurrent,
            double primaryVoltage,
            Enum_MeasuringMethodWithWiring measuringMethodWithWiring)
        {
            // Returns input min, input max, output min and output max, in that order. Combinations
            // that match no case below keep the zeros from the new array.
            double[] retVal = new double[4];
            // Current outputs default to a maximum of 20, and every other output type to 10.
            double defaulMaxValue = (_outputType == Enum_OutputType.Current) ? 20 : 10;
            double defaulMinValue;
            if (_outputType == Enum_OutputType.Current)
            {
                // && binds tighter than ||, so ReactivePower, ApparentPower, PowerFactor and
                // LoadPowerFactor get the negative minimum for every measurement type. ActivePower
                // gets it only when the type is not SinglePhase. Everything else starts at 4 for
                // current outputs or 0 for voltage outputs.
                defaulMinValue = ((_measType != Enum_MeasurementType.SinglePhase) && (measurand == Enum_Measurand.ActivePower) || (measurand == Enum_Measurand.ReactivePower) ||
                    (measurand == Enum_Measurand.ApparentPower) || (measurand == Enum_Measurand.PowerFactor) ||
                    (measurand == Enum_Measurand.LoadPowerFactor))
                    ? -20 : 4;
            }
            else
            {
                defaulMinValue = ((_measType != Enum_MeasurementType.SinglePhase) && (measurand == Enum_Measurand.ActivePower) || (measurand == Enum_Measurand.ReactivePower) ||
                    (measurand == Enum_Measurand.ApparentPower) || (measurand == Enum_Measurand.PowerFactor) ||
                    (measurand == Enum_Measurand.LoadPowerFactor))
                    ? -10 : 0;
            }

            switch (measuringMethodWithWiring)
            {
                case Enum_MeasuringMethodWithWiring.SinglePhaseL1:
                    switch (measurand)
                    {
                        case Enum_Measurand.Current:
                            retVal[0] = 0;
                            retVal[1] = primaryCurrent;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                        case Enum_Measurand.DCCurrent:
                            // An external shunt gets an input range of 0 to 75, and any other line
                            // parameter 4 to 20.
                            if (lineParameter == Enum_LineParameter.External_Shunt)
                            {
                                retVal[0] = 0;
                                retVal[1] = 75;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            else
                            {
                                retVal[0] = 4;
                                retVal[1] = 20;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            break;
                        case Enum_Measurand.DCVoltage:
                        case Enum_Measurand.Voltage:
                            // Voltage input max is the primary scaled by 1000, for example 0.4
                            // gives 400.
                            retVal[1] = (double)primaryVoltage * 1000;
                            retVal[0] = 0;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                        case Enum_Measurand.Frequency:
                            // 50 Hz devices get 48 to 52, and any other frequency 58 to 62.
                            if (operationalFreq == Enum_OperatingFreq.Freq_50)
                            {
                                retVal[0] = 48;
                                retVal[1] = 52;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            else
                            {
                                retVal[0] = 58;
                                retVal[1] = 62;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            break;
                        case Enum_Measurand.ActivePower:
                            // A single-phase device starts active power at 0. Single-phase wiring
                            // on another type gets a symmetric ± range. For example 5 × 0.4 × 1000
                            // gives ±2000.
                            if (_measType == Enum_MeasurementType.SinglePhase)
                            {
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                                retVal[0] = 0;
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000;
                            }
                            else
                            {
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                                retVal[0] = -(double)primaryCurrent * primaryVoltage * 1000;
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000;
                            }
                            break;
                        case Enum_Measurand.ReactivePower:
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            retVal[0] = -(double)primaryCurrent * primaryVoltage * 1000;
                            retVal[1] = (double)primaryCurrent * primaryVoltage * 1000;
                            break;
                        case Enum_Measurand.ApparentPower:
                            retVal[0] = 0;
                            retVal[1] = (double)primaryCurrent * primaryVoltage * 1000;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                        case Enum_Measurand.PowerFactor:
                        case Enum_Measurand.LoadPowerFactor:
                            // Power factor ranges from -1 to 1 only for System or phase-neutral
                            // line parameters. Any other parameter leaves the zeros.
                            if ((lineParameter == Enum_LineParameter.System) ||
                                (lineParameter == Enum_LineParameter.PN_L1) ||
                                (lineParameter == Enum_LineParameter.PN_L2) ||
                                (lineParameter == Enum_LineParameter.PN_L3))
                            {
                                retVal[0] = -1;
                                retVal[1] = 1;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            break;
                        case Enum_Measurand.RemoteControl:
                            retVal[0] = -1;
                            retVal[1] = 1;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                    }
                    break;

                case Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY:
                    switch (measurand)
                    {
                        case Enum_Measurand.Frequency:
                            if (operationalFreq == Enum_OperatingFreq.Freq_50)
                            {
                                retVal[0] = 48;
                                retVal[1] = 52;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            else
                            {
                                retVal[0] = 58;
                                retVal[1] = 62;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            break;
                        case Enum_Measurand.Current:
                            // Current defaults are set only for System or phase-neutral
                            // parameters. Any other parameter leaves the zeros.
                            if ((lineParameter == Enum_LineParameter.System) ||
                                (lineParameter == Enum_LineParameter.PN_L1) ||
                                (lineParameter == Enum_LineParameter.PN_L2) ||
                                (lineParameter == Enum_LineParameter.PN_L3))
                            {
                                retVal[0] = 0;
                                retVal[1] = primaryCurrent;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            break;
                        case Enum_Measurand.Voltage:
                            retVal[0] = 0;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            // Phase-neutral and System voltages are divided by √3, for example 0.4
                            // gives 400 ÷ √3 ≈ 230.9. Phase-phase voltages keep the full 400.
                            if ((lineParameter == Enum_LineParameter.System) ||
                                (lineParameter == Enum_LineParameter.PN_L1) ||
                                (lineParameter == Enum_LineParameter.PN_L2) ||
                                (lineParameter == Enum_LineParameter.PN_L3))
                            {
                                retVal[1] = (double)primaryVoltage * 1000 / Math.Sqrt(3);
                            }
                            else
                                retVal[1] = (double)primaryVoltage * 1000;
                            break;

                        case Enum_Measurand.ActivePower:
                        case Enum_Measurand.ReactivePower:
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            // System power is multiplied by √3 and per-phase power divided by it.
                            // For example 100 × 0.4 × 1000 gives about ±69282 for System and about
                            // ±23094 per phase.
                            if (lineParameter == Enum_LineParameter.System)
                            {
                                retVal[0] = -(double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                            }
                            else
                            {
                                retVal[0] = -(double)primaryCurrent * primaryVoltage * 1000 / Math.Sqrt(3);
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 / Math.Sqrt(3);
                            }
                            break;
                        case Enum_Measurand.ApparentPower:
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            if (lineParameter == Enum_LineParameter.System)
                            {
                                retVal[0] = 0;
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                            }
                            else
                            {
                                retVal[0] = 0;
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 / Math.Sqrt(3);
                            }
                            break;
                        case Enum_Measurand.PowerFactor:
                        case Enum_Measurand.LoadPowerFactor:
                            if ((lineParameter == Enum_LineParameter.System) ||
                                (lineParameter == Enum_LineParameter.PN_L1) ||
                                (lineParameter == Enum_LineParameter.PN_L2) ||
                                (lineParameter == Enum_LineParameter.PN_L3))
                            {
                                retVal[0] = -1;
                                retVal[1] = 1;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            break;
                        case Enum_Measurand.RemoteControl:
                            retVal[0] = -1;
                            retVal[1] = 1;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                    }
                    break;

                case Enum_MeasuringMethodWithWiring.ThreeElementBalanced:
                    switch (measurand)
                    {
                        case Enum_Measurand.Frequency:
                            if (operationalFreq == Enum_OperatingFreq.Freq_50)
                            {
                                retVal[0] = 48;
                                retVal[1] = 52;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            else
                            {
                                retVal[0] = 58;
                                retVal[1] = 62;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            break;
                        case Enum_Measurand.Current:
                            retVal[0] = 0;
                            retVal[1] = primaryCurrent;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                        case Enum_Measurand.Voltage:
                            retVal[0] = 0;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            // Balanced wiring divides by √3 only for System and PN_L1. The other
                            // phase-neutral parameters take the full phase-phase value.
                            if ((lineParameter == Enum_LineParameter.System) ||
                                (lineParameter == Enum_LineParameter.PN_L1))
                            {
                                retVal[1] = (double)primaryVoltage * 1000 / Math.Sqrt(3);
                            }
                            else
                            {
                                retVal[1] = (double)primaryVoltage * 1000;
                            }
                            break;

                        case Enum_Measurand.ActivePower:
                        case Enum_Measurand.ReactivePower:
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            if (lineParameter == Enum_LineParameter.System)
                            {
                                retVal[0] = -(double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                            }
                            else
                            {
                                retVal[0] = -(double)primaryCurrent * primaryVoltage * 1000 / Math.Sqrt(3);
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 / Math.Sqrt(3);
                            }
                            break;
                        case Enum_Measurand.ApparentPower:
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            if (lineParameter == Enum_LineParameter.System)
                            {
                                retVal[0] = 0;
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                            }
                            else
                            {
                                retVal[0] = 0;
                                retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 / Math.Sqrt(3);
                            }
                            break;
                        case Enum_Measurand.PowerFactor:
                        case Enum_Measurand.LoadPowerFactor:
                        case Enum_Measurand.RemoteControl:
                            retVal[0] = -1;
                            retVal[1] = 1;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                    }
                    break;

                case Enum_MeasuringMethodWithWiring.TwoElementAsymmetricD:
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_U23_L1:
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_L1:
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU23_L1:
                case Enum_MeasuringMethodWithWiring.TwoElementBalancedU31_L1:
                    switch (measurand)
                    {
                        case Enum_Measurand.Frequency:
                            if (operationalFreq == Enum_OperatingFreq.Freq_50)
                            {
                                retVal[0] = 48;
                                retVal[1] = 52;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            else
                            {
                                retVal[0] = 58;
                                retVal[1] = 62;
                                retVal[2] = defaulMinValue;
                                retVal[3] = defaulMaxValue;
                            }
                            break;
                        case Enum_Measurand.Current:
                            retVal[0] = 0;
                            retVal[1] = primaryCurrent;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                        case Enum_Measurand.Voltage:
                            retVal[0] = 0;
                            retVal[1] = (double)primaryVoltage * 1000;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;

                        case Enum_Measurand.ActivePower:
                        case Enum_Measurand.ReactivePower:
                            // Two-element wirings always use the √3-multiplied system power,
                            // whatever the line parameter.
                            retVal[0] = -(double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                            retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                        case Enum_Measurand.ApparentPower:
                            retVal[0] = 0;
                            retVal[1] = (double)primaryCurrent * primaryVoltage * 1000 * Math.Sqrt(3);
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                        case Enum_Measurand.PowerFactor:
                        case Enum_Measurand.LoadPowerFactor:
                        case Enum_Measurand.RemoteControl:
                            retVal[0] = -1;
                            retVal[1] = 1;
                            retVal[2] = defaulMinValue;
                            retVal[3] = defaulMaxValue;
                            break;
                    }
                    break;

                // Resistance wirings ignore the measurand and line parameter and use fixed input
                // ranges: 0 to 14000, 4000, 500 or 400 depending on the wiring.
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_RT_0_to_15Kohm:
                case Enum_MeasuringMethodWithWiring.FourWire__RT_0_to_15Kohm:
                    retVal[0] = 0;
                    retVal[1] = 14000;
                    retVal[2] = defaulMinValue;
                    retVal[3] = defaulMaxValue;
                    break;
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT1000:
                case Enum_MeasuringMethodWithWiring.FourWire_PT1000:
                    retVal[0] = 0;
                    retVal[1] = 4000;
                    retVal[2] = defaulMinValue;
                    retVal[3] = defaulMaxValue;
                    break;
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT500:
                case Enum_MeasuringMethodWithWiring.FourWire_PT500:
                    retVal[0] = 0;
                    retVal[1] = 500;
                    retVal[2] = defaulMinValue;
                    retVal[3] = defaulMaxValue;
                    break;
                case Enum_MeasuringMethodWithWiring.TwoThreeWire_PT100:
                case Enum_MeasuringMethodWithWiring.FourWire_PT100:
                    retVal[0] = 0;
                    retVal[1] = 400;
                    retVal[2] = defaulMinValue;
                    retVal[3] = defaulMaxValue;
                    break;
            }

            return retVal;
        }



        /// <summary>
        /// Calculates the ratio.
        /// </summary>
        /// <param name="measurand">The measurand.</param>
        /// <returns></returns>
        public double CalculateRatio(Enum_Measurand measurand)
        {
            // CT ratio is primary ÷ secondary current, for example 100 ÷ 5 gives 20. VT ratio is
            // primary voltage × 1000 ÷ secondary, for example 11 × 1000 ÷ 110 gives 100. A zero
            // secondary gives an infinite double rather than an exception.
            double ratio;
            double CTRatio = _inputOutputConfig.PrimaryCurrent / _inputOutputConfig.SecondaryCurrent;
            double VTRatio = (_inputOutputConfig.PrimaryVoltage * 1000) / _inputOutputConfig.SecondaryVoltage;
            switch (measurand)
            {
                case Enum_Measurand.Current:
                    ratio = CTRatio;
                    break;
                case Enum_Measurand.Voltage:
                case Enum_Measurand.DCVoltage:
                    ratio = VTRatio;
                    break;
                case Enum_Measurand.ActivePower:
                case Enum_Measurand.ReactivePower:
                case Enum_Measurand.ApparentPower:
                    // Power quantities use the product of both ratios, 2000 in the example above.
                    ratio = CTRatio * VTRatio;
                    break;
                // Every other measurand, such as frequency, power factor, DC current or
                // resistance, is not scaled.
                default:
                    ratio = 1;
                    break;
            }
            return ratio;
        }

        /// <summary>
        /// Calculates the prefix for the label and scales the values.
        /// </summary>
        /// <param name="measurand">The measurand.</param>
        /// <returns></returns>
        public string CalculateMultiplierForLabel(ref double maxValue, ref double minValue,
            Enum_MeasurementType measType,
            Enum_MeasuringMethodWithWiring measuringMethod,
            Enum_Measurand measurand,
            Enum_LineParameter lineParameter)
        {
            // Finds the multiplier and prefix for the measurand, then may rescale the caller's
            // bounds for display.
            string _prefix = "";
            double tempmultiplier = CalculateMultiplier(measType, measuringMethod,
                                                measurand,
                                                lineParameter, ref _prefix);

            string tempPrefix = _prefix;
            // Only a maximum above 1000 is rescaled, and never on resistance devices. The prefix
            // then comes from the scaled maximum, and both bounds are divided by 1000, for example
            // 11000 becomes 11. At exactly 1000 the bounds are left as they are.
            if (maxValue > 1000)
            {
                Evnevio.Mathematics.PrefixedValue prefixedVal = new Evnevio.Mathematics.PrefixedValue(maxValue * tempmultiplier);
                if (measType != Enum_MeasurementType.ResistanceT)
                {
                    tempPrefix = prefixedVal.Prefix;
                    maxValue = maxValue / 1000;
                    minValue = minValue / 1000;
                }
            }
            return tempPrefix;
        }

        /// <summary>
        /// Calculates the multiplier.
        /// </summary>
        /// <param name="measType">Type of the _measurement.</param>
        /// <param name="measuringMethod">The measuring method.</param>
        /// <param name="measurand">The measurand.</param>
        /// <param name="lineParameter">The line parameter.</param>
        /// <param name="_prefix">The _prefix.</param>
        /// <returns></returns>
        public double CalculateMultiplier(Enum_MeasurementType measType, Enum_MeasuringMethodWithWiring measuringMethod,
            Enum_Measurand measurand,
            Enum_LineParameter lineParameter,
            ref string _prefix)
        {
            // Builds a PrefixedValue from the nominal full-scale value of the measurand and
            // returns its multiplier. The prefix is passed back through the ref argument.
            // Measurands with no case return 1 and leave _prefix unchanged.
            double multiplier;

            switch (measurand)
            {
                case Enum_Measurand.Current:
                    // Current always uses PrimaryCurrent, whatever the measurement type or wiring.
                    Evnevio.Mathematics.PrefixedValue prefixedVal = new Evnevio.Mathematics.PrefixedValue(_inputOutputConfig.PrimaryCurrent);
                    multiplier = prefixedVal.Multiplier;
                    _prefix = prefixedVal.Prefix;
                    break;
                case Enum_Measurand.Voltage:
                case Enum_Measurand.DCVoltage:
                    // Single-phase devices, and single-phase wiring on any type, use primary ×
                    // 1000. Three-phase System or phase-neutral voltages use primary × 1000 ÷ √3,
                    // for example 400 ÷ √3 ≈ 230.9. Phase-phase voltages keep the full value.
                    if ((measType == Enum_MeasurementType.SinglePhase) || (measuringMethod == Enum_MeasuringMethodWithWiring.SinglePhaseL1))
                    {
                        prefixedVal = new Evnevio.Mathematics.PrefixedValue(_inputOutputConfig.PrimaryVoltage * 1000);
                    }
                    else if ((lineParameter == Enum_LineParameter.System) ||
                        (lineParameter == Enum_LineParameter.PN_L1) ||
                        (lineParameter == Enum_LineParameter.PN_L2) ||
                        (lineParameter == Enum_LineParameter.PN_L3))
                    {
                        prefixedVal = new Evnevio.Mathematics.PrefixedValue(_inputOutputConfig.PrimaryVoltage * 1000 / Math.Sqrt(3));
                    }
                    else
                    {
                        prefixedVal = new Evnevio.Mathematics.PrefixedValue(_inputOutputConfig.PrimaryVoltage * 1000);
                    }
                    multiplier = prefixedVal.Multiplier;
                    _prefix = prefixedVal.Prefix;
                    break;
                case Enum_Measurand.ActivePower:
                case Enum_Measurand.ReactivePower:
                case Enum_Measurand.ApparentPower:
                    // Power uses voltage × 1000 × current. It is multiplied by √3 for System and
                    // divided by √3 for per-phase parameters on three-phase wiring, following the
                    // same pattern as SetDefaultParameter.
                    if ((measType == Enum_MeasurementType.SinglePhase) || (measuringMethod == Enum_MeasuringMethodWithWiring.SinglePhaseL1))
                    {
                        prefixedVal = new Evnevio.Mathematics.PrefixedValue(_inputOutputConfig.PrimaryVoltage * 1000 * _inputOutputConfig.PrimaryCurrent);
                    }
                    else if (lineParameter == Enum_LineParameter.System)
                    {
                        prefixedVal = new Evnevio.Mathematics.PrefixedValue(_inputOutputConfig.PrimaryVoltage * 1000 * _inputOutputConfig.PrimaryCurrent * Math.Sqrt(3));
                    }
                    else
                    {
                        prefixedVal = new Evnevio.Mathematics.PrefixedValue(_inputOutputConfig.PrimaryVoltage * 1000 * _inputOutputConfig.PrimaryCurrent / Math.Sqrt(3));
                    }
                    multiplier = prefixedVal.Multiplier;
                    _prefix = prefixedVal.Prefix;
                    break;
                default:
                    multiplier = 1;
                    break;
            }
            return multiplier;
        }

        /// <summary>
        /// Gets the unit factor.
        /// </summary>
        /// <param name="measurand">The measurand.</param>
        /// <returns></returns>
        public int GetUnitFactor(Enum_Measurand measurand)
        {
            // Current and both power-factor measurands are scaled by an extra 1000 in the input
            // conversions. All others use 1.
            switch (measurand)
            {
                case Enum_Measurand.Current:
                case Enum_Measurand.PowerFactor:
                case Enum_Measurand.LoadPowerFactor:
                    return 1000;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Gets the name of the measuring method with wiring.
        /// </summary>
        /// <param name="selectedMeasuringMethod">The selected measuring method.</param>
        /// <param name="selectedWiring">The selected wiring.</param>
        /// <returns></returns>
        public static Enum_MeasuringMethodWithWiring GetMeasuringMethodWithWiring(
            Enum_MeasuringMethod selectedMeasuringMethod, Enum_Wiring selectedWiring)
        {
            // Inverse of SetSeprateMethodNdWiring. Any unmatched wiring falls to the last choice
            // listed for its method: balanced for ThreeElement, U31 for TwoElement, and PT100 for
            // the resistance methods. SinglePhase, and any other method, maps to SinglePhaseL1.
            switch (selectedMeasuringMethod)
            {
                case Enum_MeasuringMethod.ThreeElement:
                    return (selectedWiring == Enum_Wiring.AsymmetricY) ? Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY :
                        Enum_MeasuringMethodWithWiring.ThreeElementBalanced;

                case Enum_MeasuringMethod.TwoElement:
                    return (selectedWiring == Enum_Wiring.AsymmetricD) ? Enum_MeasuringMethodWithWiring.TwoElementAsymmetricD :
                        ((selectedWiring == Enum_Wiring.balancedU12_U23_L1) ? Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_U23_L1 :
                        ((selectedWiring == Enum_Wiring.balancedU12_L1) ? Enum_MeasuringMethodWithWiring.TwoElementBalancedU12_L1 :
                        ((selectedWiring == Enum_Wiring.balancedU23_L1) ? Enum_MeasuringMethodWithWiring.TwoElementBalancedU23_L1 :
                        Enum_MeasuringMethodWithWiring.TwoElementBalancedU31_L1)));

                case Enum_MeasuringMethod.FourWire:
                    return (selectedWiring == Enum_Wiring.RT_0_to_15Kohm) ? Enum_MeasuringMethodWithWiring.FourWire__RT_0_to_15Kohm :
                        ((selectedWiring == Enum_Wiring.PT1000) ? Enum_MeasuringMethodWithWiring.FourWire_PT1000 :
                            ((selectedWiring == Enum_Wiring.PT500) ? Enum_MeasuringMethodWithWiring.FourWire_PT500 :
                            Enum_MeasuringMethodWithWiring.FourWire_PT100));

                case Enum_MeasuringMethod.TwoThreeWire:
                    return (selectedWiring == Enum_Wiring.RT_0_to_15Kohm) ? Enum_MeasuringMethodWithWiring.TwoThreeWire_RT_0_to_15Kohm :
                        ((selectedWiring == Enum_Wiring.PT1000) ? Enum_MeasuringMethodWithWiring.TwoThreeWire_PT1000 :
                            ((selectedWiring == Enum_Wiring.PT500) ? Enum_MeasuringMethodWithWiring.TwoThreeWire_PT500 :
                            Enum_MeasuringMethodWithWiring.TwoThreeWire_PT100));
                default:
                    return Enum_MeasuringMethodWithWiring.SinglePhaseL1;
            }
        }

        #endregion

        /// <summary>
        /// Sets the calibration mode.
        /// </summary>
        /// <returns></returns>
        public bool SetCalibrationMode()
        {
            // Writes "0002" to CALIB_IP_MODE. ExitCalibrationMode writes "0001" to the same
            // parameter.
            return WriteParameter(Enum_ParameterType.CALIB_IP_MODE, "0002");
        }

        /// <summary>
        /// Exits the calibration mode.
        /// </summary>
        /// <returns></returns>
        public bool ExitCalibrationMode()
        {
            // Result comes from WriteParameter's acknowledgement check with its six attempts.
            return WriteParameter(Enum_ParameterType.CALIB_IP_MODE, "0001");
        }

        /// <summary>
        /// Copies from.
        /// </summary>
        /// <param name="transducer">The transducer.</param>
        public void CopyFrom(Transducer transducer)
        {
            // Takes the other transducer's InputOutputConfig and rebuilds the combined
            // method/wiring from its split fields. The item code goes through both objects'
            // handlers. Only OutputType is taken from the other GeneralConfig.
            _inputOutputConfig = transducer.InputOutputConfig;
            _inputOutputConfig.MeasuringMethodWithWiring = GetMeasuringMethodWithWiring(_inputOutputConfig.MeasuringMethod, _inputOutputConfig.Wiring);
            ItemCode = transducer.ItemCode;
            _generalConfig.OutputType = transducer.GeneralConfig.OutputType;
        }

        /// <summary>
        /// Sets the output values.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool SetOutputValues(int value)
        {
            // The value is sent as 4 hex digits, for example 1000 becomes "03E8". ret is always
            // true, so the result equals WriteParameter's result.
            bool ret = true;
            return ret & WriteParameter(Enum_ParameterType.CALIB_IP_COUNTS_DAC1, value.ToString("X4"));
        }

        /// <summary>
        /// Determines whether [is valid CRC] [the specified reply].
        /// </summary>
        /// <param name="reply">The reply.</param>
        /// <returns></returns>
        private bool IsValidCRC(string reply)
        {
            // The last 4 hex characters are the received CRC, and it is compared with the CRC
            // computed over everything before them. A reply shorter than 4 characters throws.
            string strRecvCRC = reply.Substring(reply.Length - 4, 4);
            string strCRC = CommonFunction.GetV41CRC(CommonFunction.StringToByteArray(reply.Substring(0, reply.Length - 4))).ToString("X4");
            if (strCRC == strRecvCRC)
                return true;

            return false;
        }

        /// <summary>
        /// Sends with CRC reply.
        /// </summary>
        /// <param name="HexStr">The hex string.</param>
        /// <returns></returns>
        private string SendWithCRCReply(string HexStr)
        {
            // The buffer first holds the outgoing frame and is later resized to hold the reply.
            byte[] revBytes = new byte[64];

            // Appends the 4-digit CRC over the frame, so every command sent through here carries a
            // checksum that callers never add themselves.
            HexStr += CommonFunction.GetV41CRC(CommonFunction.StringToByteArray(HexStr)).ToString("X4");
            revBytes = CommonFunction.StringToByteArray(HexStr);

            // The static lock covers flush, send, wait and read, so commands from several instances
            // or threads never interleave their bytes on the wire, and each reply is read by the
            // command that asked for it.
            lock (_object)
            {
                try
                {
                    if (!(_serialConnection is null))
                    {
                        // Sends only when the port name is still among the system's ports. A
                        // missing port skips the send but still goes on to wait and read.
                        string[] ports = SerialPort.GetPortNames();
                        if (ports.Contains(_serialConnection.PortName))
                        {
                            // Flushing before the send drops leftover bytes, so the reply read
                            // below belongs to this command.
                            _serialConnection.Flush();
                            _serialConnection.Send(revBytes);
                            // A fixed 250 ms pause after sending, before WaitforReceiving begins
                            // polling.
                            Thread.Sleep(250);
                        }
                    }
                    else
                    {
                        _error = Enum_ErrorCode.WriteUnsuccessful;
                        FileLogger.WriteLog("WriteUnsuccessful");
                        return "";
                    }
                }
                catch (Exception ex)
                {
                    _error = Enum_ErrorCode.WriteUnsuccessful;
                    FileLogger.WriteLog("WriteUnsuccessful");
                    return "";
                }
                FileLogger.WriteLog("Command send: " + HexStr);

                // Wait till the reply received
                WaitforReceiving();
                try
                {
                    // Clears the outgoing frame so that no stale bytes can be mistaken for a
                    // reply.
                    Array.Resize<byte>(ref revBytes, 0);

                    if (!(_serialConnection is null))
                    {
                        // Sized to the bytes buffered at this moment. Bytes that arrive later stay
                        // in the driver and are dropped by the next Flush.
                        Array.Resize<byte>(ref revBytes, _serialConnection.BytesAvailable);
                        FileLogger.WriteLog("SerialConnection bytes available: " + _serialConnection.BytesAvailable);
                        Array.Clear(revBytes, 0, revBytes.Length);

                        string[] ports = SerialPort.GetPortNames();
                        if (ports.Contains(_serialConnection.PortName))
                        {
                            _serialConnection.Read(revBytes, 0, revBytes.Length);
                        }
                    }
                    else
                    {
                        _error = Enum_ErrorCode.ReadUnsuccessful;
                        FileLogger.WriteLog("ReadUnsuccessful");
                        return "";
                    }

                }
                catch (Exception ex)
                {
                    _error = Enum_ErrorCode.ReadUnsuccessful;
                    FileLogger.WriteLog("ReadUnsuccessful");
                    return "";
                }
            }

            // The reply is turned back into hex text, which is what all callers parse.
            string CheckForEmptyString = CommonFunction.ByteArrayToString(revBytes);
            FileLogger.WriteLog("Reply recieved: " + CheckForEmptyString);

            // If empty string then reply is not valid
            if (String.IsNullOrEmpty(CheckForEmptyString))
            {
                // Silence sets EmptyField. Callers treat an empty return as no reply.
                _error = Enum_ErrorCode.EmptyField;
                FileLogger.WriteLog("EmptyField");
                return "";
            }

            // If CRC is not valid then reply is wrong
            if (!IsValidCRC(CheckForEmptyString))
            {
                // A CRC mismatch sets InvalidCRC and returns an empty string, the same as silence.
                _error = Enum_ErrorCode.InvalidCRC;
                FileLogger.WriteLog("InvalidCRC");
                return "";
            }

            // The returned text still ends with its CRC. That is why WriteParameter and WriteBlock
            // build their expected replies with a CRC attached.
            return CheckForEmptyString;
        }

        /// <summary>
        /// Aborts the communication.
        /// </summary>
        public void AbortCommunication()
        {
            // Only sets the flag. It takes effect at the next check in WaitforReceiving or
            // ReadContinuousData.
            _abortedByUser = true;
        }


        /// <summary>
        /// Waits until the data is received.It waits for 2 seconds to receive the reply
        /// </summary>
        private void WaitforReceiving()
        {
            // 20 polls of 100 ms, about 2 seconds. The wait ends as soon as any byte is buffered,
            // not when the whole reply has arrived, or when the abort flag is set. The flag is
            // cleared first, so each command starts unaborted.
            int timeToWait = 20;
            _abortedByUser = false;
            try
            {
                while (_serialConnection != null && _serialConnection.BytesAvailable == 0)
                {
                    timeToWait--;
                    Thread.Sleep(100);
                    if (timeToWait == 0 || _abortedByUser)
                        break;

                }
            }
            catch (Exception exc)
            {

            }
        }

        /// <summary>
        /// Reads the write calib constant.
        /// </summary>
        /// <param name="Command">The command.</param>
        /// <returns></returns>
        public string ReadWriteCalibConstant(string Command)
        {
            // Only even-length, non-empty hex commands are sent. If the link is closed, it is
            // reopened on Port first.
            string Reply = "";
            if (!string.IsNullOrEmpty(Command) && Command.Length % 2 == 0)
            {
                if (!_serialConnection.IsConnected)
                {
                    _serialConnection.PortName = Port;
                    _serialConnection.Open();
                }

                // The length byte is 1 plus the command's byte count, for example a 5-byte command
                // gets "06". The CRC is added by SendWithCRCReply.
                if (_serialConnection.IsConnected)
                {
                    //Adding Size of packet
                    Command = (1 + Command.Length / 2).ToString("X2") + Command;

                    Reply = SendWithCRCReply(Command);
                }
            }
            return Reply;
        }

        /// <summary>
        /// Calculates new calib constant value.
        /// </summary>
        /// <param name="tod">The tod.</param>
        /// <returns></returns>
        public Common.TransZeroAdjustmentDTO CalculateNewCalibConstantValue(Common.TransZeroAdjustmentDTO tod)
        {
            // Results and the error text are reset first, so a failed call always leaves IsValid
            // false with the message in Exception.
            tod.Exception = string.Empty;
            tod.IsValid = false;
            // Target output from the TARGET_OUTPUT_VALUE setting. A missing or unparsable setting
            // falls back to decimal(4000, 0, 0, false, 3), which is 4.000.
            string halfVal = ConfigurationManager.AppSettings["TARGET_OUTPUT_VALUE"];
            try
            {

                decimal dOutputVal;
                if (!decimal.TryParse(halfVal, out dOutputVal))
                    dOutputVal = new decimal(4000, 0, 0, false, 3);

                // The old constant is the 8 hex characters starting at character 10 of the stored
                // reply, converted by CommonFunction.GetHexToFloat.
                float float_OldCalibConst = CommonFunction.GetHexToFloat(Convert.ToInt32(tod.OldCalibConstHex.Substring(10, 8), 16));
                float float_NewCalibConstant;
                // Three-phase devices correct the constant additively: (target − present) × 1000 ÷
                // 3 + old. For example 4 − 3.97 gives 0.03 × 1000 ÷ 3 = 10 added. Other types
                // scale it by target ÷ present, for example 4 ÷ 5 × 2.0 gives 1.6.
                if (GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                {
                    float_NewCalibConstant = ((float.Parse((dOutputVal - decimal.Parse(tod.PresentOutput)).ToString())) * 1000 / 3 + float_OldCalibConst);
                }
                else
                {
                    float_NewCalibConstant = ((float.Parse((dOutputVal / decimal.Parse(tod.PresentOutput)).ToString())) * float_OldCalibConst);

                }
                // The new constant is converted back to hex with CommonFunction.GetFloatToHex and
                // returned together with both values as text.
                string NewCalibConstHex = CommonFunction.GetFloatToHex(float_NewCalibConstant);
                tod.OldCalibConstant = float_OldCalibConst.ToString();
                tod.NewCalibConstant = float_NewCalibConstant.ToString();
                tod.NewCalibConstHex = NewCalibConstHex;
                tod.IsValid = true;
            }
            catch (Exception ex)
            {
                // A present output of 0 throws DivideByZeroException in the proportional branch,
                // and a non-numeric value throws FormatException. Either ends here with the
                // message recorded and IsValid false.
                tod.Exception = ex.Message;
                tod.IsValid = false;
            }
            return tod;
        }

        #endregion
    }
}
