using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace PTransducer
{
    /// <summary>
    /// Hold the Input and Output configuration
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot]
    public class InputOutputConfig
    {
        #region Fields
        /// <summary>
        /// These start at 0. The static default* values below are not copied into them by either
        /// constructor.
        /// </summary>
        double _primaryCurrent;
        double _primaryVoltage;
        double _secondaryCurrent;
        double _secondaryVoltage;

        /// <summary>
        /// Holds the measurement method
        /// </summary>
        Enum_MeasuringMethodWithWiring _measuringMethodWithWiring;

        /// <summary>
        /// Holds the measuring method
        /// </summary>
        Enum_MeasuringMethod _measuringMethod;

        /// <summary>
        /// Holds the wiring
        /// </summary>
        Enum_Wiring _wiring;

        /// <summary>
        /// Holds the operating frequency
        /// </summary>
        Enum_OperatingFreq _operationalFreq;

        /// <summary>
        /// Holds the response time
        /// </summary>
        int _responseTime;

        /// <summary>
        /// Default input output configuration, 
        /// primary current = 5, secondary current = 5
        /// primary voltage = 64 milli V, and secondary voltage = 64
        /// </summary>
        /// 
        [XmlIgnore]
        public static double defaultPrimaryCurrent = 5.0;
        /// <summary>
        /// Static members are never serialized by XmlSerializer, so these defaults do not appear in
        /// the XML file.
        /// </summary>
        [XmlIgnore]
        public static double defaultSecondaryCurrent = 5.0;
        [XmlIgnore]
        public static double defaultPrimaryVoltage = 0.064;  //64 milli V
        [XmlIgnore]
        public static double defaultSecondaryVoltage = 64.0;

        #endregion
        #region Properties

        /// <summary>
        /// Holds the Analog outputs
        /// </summary>
        [XmlElement]
        public List<AnalogueOutputs> AnalogueOutput
        {
            // Get-only list. XmlSerializer fills it by calling Add on the existing instance, so
            // the field must stay initialized at construction.
            get { return _analogueOutput; }
        }

        /// <summary>
        /// Not serialized. After loading from XML this returns the field default of 1000, not the
        /// value that was saved.
        /// </summary>
        [XmlIgnore]
        public int MultiplicationFactor
        {
            get { return _multiplicationFactor; }
            set { _multiplicationFactor = value; }
        }

        [XmlElement]
        public double PrimaryCurrent
        {
            get { return _primaryCurrent; }
            set { _primaryCurrent = value; }
        }
        
        [XmlElement]
        public double PrimaryVoltage
        {
            get { return _primaryVoltage; }
            set { _primaryVoltage = value; }
        }

        [XmlElement]
        public double SecondaryCurrent
        {
            get { return _secondaryCurrent; }
            set { _secondaryCurrent = value; }
        }

        [XmlElement]
        public double SecondaryVoltage
        {
            get { return _secondaryVoltage; }
            set { _secondaryVoltage = value; }
        }

        /// <summary>
        /// Holds the measurement method
        /// </summary>
        /// 
        [XmlIgnore]
        public Enum_MeasuringMethodWithWiring MeasuringMethodWithWiring
        {
            get { return _measuringMethodWithWiring; }
            set { _measuringMethodWithWiring = value; }
        }

        /// <summary>
        /// Holds the measuring method
        /// </summary>
        /// 
        [XmlElement]
        public Enum_MeasuringMethod MeasuringMethod
        {
            get { return _measuringMethod; }
            set { _measuringMethod = value; }
        }

        /// <summary>
        /// Holds the wiring type
        /// </summary>
        /// 
        [XmlElement]
        public Enum_Wiring Wiring
        {
            get { return _wiring; }
            set { _wiring = value; }
        }

        /// <summary>
        /// Holds the operating frequency
        /// </summary>
        /// 
        [XmlElement]
        public Enum_OperatingFreq OperationalFreq
        {
            get { return _operationalFreq; }
            set { _operationalFreq = value; }
        }

        /// <summary>
        /// Holds the response time
        /// </summary>
        /// 
        [XmlElement(ElementName = "ResponseTime")]
        public int ResponseTime
        {
            get { return _responseTime; }
            set { _responseTime = value; }
        }

        /// <summary>
        /// ModbusId and Baudrate are also not serialized. A reloaded object gets 1 and 9600.
        /// </summary>
        [XmlIgnore]
        public int ModbusId
        {
            get { return _modbusId; }
            set { _modbusId = value; }
        }

        [XmlIgnore]
        public int Baudrate
        {
            get { return _baudrate; }
            set { _baudrate = value; }
        }

        #endregion 

        /// <summary>
        /// Initialized here so that both constructors and the deserializer find a non-null list.
        /// </summary>
        List<AnalogueOutputs> _analogueOutput = new List<AnalogueOutputs>();
        int _multiplicationFactor = 1000;
        int _modbusId = 1;
        int _baudrate = 9600;
    

        /// <summary>
        /// The parameterless constructor is required by XmlSerializer. It leaves the output list
        /// empty.
        /// </summary>
        public InputOutputConfig()
        {
        }

        /// <summary>
        /// Adds one AnalogueOutputs per output. Zero or a negative count leaves the list empty.
        /// </summary>
        public InputOutputConfig(int NrOfOutput)
        {
            for (int i = 0; i < NrOfOutput; i++)
            {
                // Each entry starts with every range and breakpoint at 0, and with Measurand and
                // LineParameter at 0. Neither enum defines 0.
                _analogueOutput.Add(new AnalogueOutputs());
            }
        }

    }

    /// <summary>
    /// Analogue output configuration
    /// </summary>
    public class AnalogueOutputs
    {     
        /// <summary>
        /// One analogue channel's scaling. X is the input side and Y is the output side; the min,
        /// max and breakpoint pairs are stored as given, with no ordering checked here.
        /// </summary>
        Enum_Measurand _outputMeasurand;
        Enum_LineParameter _lineParameter;
        double _inputMinValue;
        double _outputMinValue;
        double _inputMaxValue;
        double _outputMaxValue;
        double _inputBreakpoint;
        double _outputBreakpoint;

        /// <summary>
        /// Holds the output measurand
        /// </summary>
        /// 
        [XmlElement(ElementName = "Measurand")]
        public Enum_Measurand OutputMeasurand
        {
            get { return _outputMeasurand; }
            set { _outputMeasurand = value; }
        }

        /// <summary>
        /// Holds the Line Parameter
        /// </summary>
        /// 
        [XmlElement(ElementName = "LineParameter")]
        public Enum_LineParameter LineParameter
        {
            get { return _lineParameter; }
            set { _lineParameter = value; }
        }

        /// <summary>
        /// Holds the Minimun input value
        /// </summary>
        /// 
        [XmlElement(ElementName = "Min_X")]
        public double InputMinValue
        {
            get { return _inputMinValue; }
            set { _inputMinValue = value; }
        }

        /// <summary>
        /// Holds the Minimum output value
        /// </summary>
        /// 
        [XmlElement(ElementName = "Min_Y")]
        public double OutputMinValue
        {
            get { return _outputMinValue; }
            set { _outputMinValue = value; }
        }

        /// <summary>
        /// Holds the Maximum input
        /// </summary>
        /// 
        [XmlElement(ElementName = "Max_X")]
        public double InputMaxValue
        {
            get { return _inputMaxValue; }
            set { _inputMaxValue = value; }
        }

        /// <summary>
        /// Holds the Maximum output
        /// </summary>
        /// 
        [XmlElement(ElementName = "Max_Y")]
        public double OutputMaxValue
        {
            get { return _outputMaxValue; }
            set { _outputMaxValue = value; }
        }

        /// <summary>
        /// Holds the Breakpoint input
        /// </summary>
        /// 
        [XmlElement(ElementName = "BreakPt_X")]
        public double InputBreakpoint
        {
            get { return _inputBreakpoint; }
            set { _inputBreakpoint = value; }
        }

        /// <summary>
        /// Holds the Breakpoint output
        /// </summary>
        /// 
        [XmlElement(ElementName = "BreakPt_Y")]
        public double OutputBreakpoint
        {
            get { return _outputBreakpoint; }
            set { _outputBreakpoint = value; }
        }

        /// <summary>
        /// Not serialized, so it is empty after loading until it is set again.
        /// </summary>
        [XmlIgnore]
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        string _prefix = "";    // Holds the prefix to indicate that its analogue out1, out2, out3 or out4
    }
}
