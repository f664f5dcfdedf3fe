using System;
using System.Xml;
using System.Xml.Serialization;

namespace PTransducer
{
    /// <summary>
    /// Holds the general configuration of the PTransducer device
    /// Go through the product document and fill the config
    /// 1. No. of Output Channel
    /// 2. Measurement Type
    /// 3. Aux Tupe
    /// 4. Output Type
    /// </summary>
    /// 
    [Serializable()]
    [System.Xml.Serialization.XmlRoot]
    public class GeneralConfig
    {

        /// <summary>
        /// Excluded from XML, like most members here. Only XmlFileConfigurationVersion and
        /// OutputType are written to the config file.
        /// </summary>
        uint _MFGDateinSecondsSince1988;
        string _firmwareVersion;
        string _custSerialNo;
        string _modbusID;
        string _serialNo;
        string _fwConfigurationVersion;

        /// <summary>
        /// The enum fields below start at 0. Enum_MeasurementType, Enum_AuxPowerSupply,
        /// Enum_OutputType, Enum_NoOfOutput and Enum_MeasurementAccuracy have no member with value
        /// 0, so until a value is assigned these hold an undefined value. Only Enum_FunctionType
        /// has a 0 member (Resistance).
        /// </summary>
        Enum_MeasurementType _measurmentType;
        Enum_AuxPowerSupply _auxType;
        Enum_OutputType _outputType;
        Enum_NoOfOutput _nrOfOutput;
        Enum_MeasurementAccuracy _measurementAccuracy;

        /// <summary>
        /// Both versions start from the application setting, so a new object reports the tool's own
        /// configuration version. On deserialization, XmlFileConfigurationVersion is overwritten by
        /// the file's element when the element is present.
        /// </summary>
        string _swConfigurationVersion = Properties.Settings.Default.ConfigurationVersion;
        string _xmlFileConfigurationVersion = Properties.Settings.Default.ConfigurationVersion;
        Enum_FunctionType _functionType;
        /// <summary>
        /// Brand and HW configuration start on real members (Secure, Default) rather than on 0,
        /// which neither enum defines.
        /// </summary>
        Enum_Brand _brandType = Enum_Brand.Secure;

        Enum_HWConfiguration _hwConfig = Enum_HWConfiguration.Default;

        /// <summary>
        /// Raw count of seconds from a 1988 epoch, kept as uint, so it never goes negative.
        /// </summary>
        [XmlIgnore]
        public uint MFGDateinSecondsSince1988
        {
            get { return _MFGDateinSecondsSince1988; }
            set { _MFGDateinSecondsSince1988 = value; }
        }

        /// <summary>
        /// Holds the FW version
        /// </summary>
        [XmlIgnore]
        public string FirmWareVersion
        {
            get { return _firmwareVersion; }
            set { _firmwareVersion = value; }
        }

        /// <summary>
        /// Holds the customer serial number
        /// </summary>
        [XmlIgnore]
        public string CustomerSerialNo
        {
            get { return _custSerialNo; }
            set { _custSerialNo = value; }
        }

        /// <summary>
        /// Holds the modbus ID
        /// </summary>
        [XmlIgnore]
        public string ModbusID
        {
            get { return _modbusID; }
            set { _modbusID = value; }
        }

        /// <summary>
        /// Holds the device serial number
        /// </summary>
        [XmlIgnore]
        public string SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }

        /// <summary>
        /// Holds the software configuration version
        /// </summary>
        [XmlIgnore]
        public string SwConfigurationVersion
        {
            get { return _swConfigurationVersion; }
            set { _swConfigurationVersion = value; }
        }
        /// <summary>
        /// holds the firmware configuration version
        /// </summary>
        [XmlIgnore]
        public string FwConfigurationVersion
        {
            get { return _fwConfigurationVersion; }
            set { _fwConfigurationVersion = value; }
        }
        /// <summary>
        /// holds the xml file configuration version
        /// </summary>
        [XmlElement]
        public string XmlFileConfigurationVersion
        {
            get { return _xmlFileConfigurationVersion; }
            set { _xmlFileConfigurationVersion = value; }
        }

        /// <summary>
        /// Holds the measurement type
        /// </summary>
        [XmlIgnore]
        public Enum_MeasurementType MeasurmentType
        {
            get { return _measurmentType; }
            set { _measurmentType = value; }
        }
        /// <summary>
        /// Holds the supply type 
        /// </summary>
        [XmlIgnore]
        public Enum_AuxPowerSupply AuxType
        {
            get { return _auxType; }
            set { _auxType = value; }
        }

        /// <summary>
        /// Holds the Output type
        /// </summary>
        /// 

        [XmlElement]
        public Enum_OutputType OutputType
        {
            // Serialized by member name. If the value is still the unset 0, XmlSerializer has no
            // name to write for it.
            get { return _outputType; }
            set { _outputType = value; }
        }

        /// <summary>
        /// Holds the number of output
        /// </summary>
        /// 
        [XmlIgnore]
        public Enum_NoOfOutput NrOfOutput
        {
            get { return _nrOfOutput; }
            set { _nrOfOutput = value; }
        }
        /// <summary>
        /// Holds the measurment accuracy
        /// </summary>
        /// 
        [XmlIgnore]
        public Enum_MeasurementAccuracy MeasurementAccuracy
        {
            get { return _measurementAccuracy; }
            set { _measurementAccuracy = value; }
        }

        /// <summary>
        /// Holds the function type
        /// </summary>
        [XmlIgnore]
        public Enum_FunctionType FunctionType
        {
            get { return _functionType; }
            set { _functionType = value; }
        }

        /// <summary>
        /// Holds the brand type
        /// </summary>
        [XmlIgnore]
        public Enum_Brand Brand
        {
            get { return _brandType; }
            set { _brandType = value; }
        }

        [XmlIgnore]
        public Enum_HWConfiguration HWConfig
        {
            get { return _hwConfig; }
            set { _hwConfig = value; }
        }

    }
}
