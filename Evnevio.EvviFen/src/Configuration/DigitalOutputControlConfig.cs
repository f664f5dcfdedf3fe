using System;
using System.Xml.Serialization;
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen.Configuration
{
    /// <summary>
    /// Holds an configuration for a <see cref="DigitalOutput" /> type object
    /// </summary>
    /// <remarks>
    /// - <see cref="DigitalOutput" />:
    /// - <see cref="DigitalOutputConfig" />
    /// </remarks>
    [Serializable()]
    [XmlRoot()]
    public class DigitalOutputControlConfig
    {
        /// <summary>
        /// DEF
        /// </summary>
        public const float PulseConstantLowerLimit = .01f;
        /// <summary>
        /// DEF
        /// </summary>
        public const float PulseConstantUpperLimit = 99999;
        /// <summary>
        /// DEF
        /// </summary>
        public const uint PulseLengthLowerLimit = 10;
        /// <summary>
        /// DEF
        /// </summary>
        public const uint PulseLengthUpperLimit = 1000;

        #region Member Variables
        DigitalOutputType _function;
        uint _pulseLength = DefaultPulseLength;
        DigitalOutputEnergyType _energyType;
        bool _inverted;
        float _pulseConstant = DefaultPulseConstant;
        [XmlElement("OutputNumber")]
        public int _outputNumber;
        /// <summary>
        /// These statics are declared after the fields that use them, but static fields are set
        /// first, so new instances get 40 and 0.
        /// </summary>
        static uint DefaultPulseLength = 40;
        static float DefaultPulseConstant = 0;

        // Reference to transducer for finding min/max settings
        private ProTransducer _transducer;
        #endregion

        #region Properties

        /// <summary>
        /// Type of the digital output function (<see cref="DigitalOutputType" />)
        /// <seealso cref="DigitalOutputConfig" />
        /// 
        /// </summary>
        [XmlElement()]
        public DigitalOutputType Function
        {
            get { return _function; }
            set { _function = value; }
        }
        /// <summary>
        /// For pulse functions, this is the length in [ms] of the generated pulse.
        /// </summary>
        [XmlElement()]
        public uint PulseLength
        {
            get { return _pulseLength; }
            set { _pulseLength = value; }
        }
        /// <summary>
        /// <see cref="DigitalOutputEnergyType" />
        /// </summary>
        [XmlElement()]
        public DigitalOutputEnergyType EnergyType
        {
            get { return _energyType; }
            set { _energyType = value; }
        }


        /// <summary>
        /// If true, the digital outputs signal type are inverted.
        /// </summary>
        [XmlElement()]
        public bool Inverted
        {
            get { return _inverted; }
            set { _inverted = value; }
        }
        /// <summary>
        /// For pulse functions, the amount of primary energy units between 
        /// two generated pulses ([Wh], [VARh], [VAh]).
        /// </summary>
        [XmlElement()]
        public float PulseConstant
        {
            get { return _pulseConstant; }
            set { _pulseConstant = value; }
        }

        /// <summary>
        /// Reference to transducer
        /// </summary>
        [XmlIgnore()]
        internal ProTransducer Transducer
        {
            get { return _transducer; }
            set { _transducer = value; }
        }
        #endregion

        /// <summary>
        /// Constructor for serializing
        /// </summary>
        public DigitalOutputControlConfig()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transducer">Transducer to work with</param>
        public DigitalOutputControlConfig(ProTransducer transducer, int outputNumber)
        {
            _transducer = transducer;
            _outputNumber = outputNumber;
            Reset();
        }

        /// <summary>
        /// Gets the type of Hardware the digital output is equipped with.
        /// The channel has either the passive or active mode, otherwiese its not connected (unknown)
        /// </summary>
        /// <returns>passive, active, unknown</returns>
        public DigitalHardware GetHardware()
        {
            // This reads the device internals again on every call before indexing the channel by
            // output number.
            _transducer.InternalsReader.Read();
            return _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[_outputNumber];
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rhs">Object to copy member variables from</param>
        public DigitalOutputControlConfig(DigitalOutputControlConfig rhs)
        {
            // The copy goes through all instance fields, private ones included, so the copy shares
            // the same transducer reference.
            System.Reflection.FieldInfo[] _fields = this.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            foreach (System.Reflection.FieldInfo _field in _fields)
            {
                _field.SetValue(this, _field.GetValue(rhs));
            }
        }

        /// <summary>
        /// Reset member variables to defaults
        /// </summary>
        internal void Reset()
        {   // Defaults
            _function = DigitalOutputType.Inactive;
            _pulseLength = DefaultPulseLength;
            _energyType = DigitalOutputEnergyType.ActiveEnergyImport;
            _inverted = false;
            _pulseConstant = DefaultPulseConstant;
        }

        public bool ValidateSettings(ValidateBy validateBy, ref float pulseLength, ref float pulseConstant, ref float multiplier, ref bool parameterDisplayAsSecondary, ref float maxValue, string selectedText)
        {
            bool valid = true;
            // The primary values get margins: voltage times 1.2 and current times 2; only phase
            // index 0 is used.
            float _primarVoltagePerPhase = 1.2f * _transducer.InputConfig.VoltagePrimary[0];
            float _primaryCurrentPhase = 2 * _transducer.InputConfig.CurrentPrimary[0];
            float _secondarVoltagePerPhase = 1.3f * _transducer.InputConfig.VoltageSecondary[0] * 1.2f * _transducer.InputConfig.CurrentSecondary[0] * (float)Math.Sqrt(3);

            float _nominalPrimaryPower = _primarVoltagePerPhase * _primaryCurrentPhase * (float)Math.Sqrt(3);
            // Maximum pulse rate: with a 40 ms pulse length, 1 / (2 * 40) = 0.0125.
            float _maxPowerAtPuslconst = (float)(1 / (2 * pulseLength));

            float _adjustedPulseConstant;
            //Multiplicate pulse constant
            pulseConstant = pulseConstant * (multiplier * 3600);


            float primarySecondaryMultiplcate = 1;

            // For primary display, the pulse constant is scaled by the voltage ratio times the
            // current ratio.
            if (!parameterDisplayAsSecondary)
            {
                primarySecondaryMultiplcate = _transducer.InputConfig.VoltageRatio[0] * _transducer.InputConfig.CurrentRatio[0];
            }
            float _divider = 1;
            if (selectedText.ToLower().Contains("kilo"))
                multiplier = 1000f;
            else if (selectedText.ToLower().Contains("mega"))
                multiplier = 1000000f;
            else if (selectedText.ToLower().Contains("giga"))
                multiplier = 1000000000f;

            // Kilo leaves the pulse constant scaled only by the ratio; mega and giga also divide
            // by 1000 or 1000000 and set the divider used for maxValue.
            switch (multiplier.ToString("F0", System.Globalization.CultureInfo.InvariantCulture))
            {
                case "1000":
                    pulseConstant = pulseConstant * primarySecondaryMultiplcate;
                    break;
                case "1000000":
                    pulseConstant /= 1000;
                    pulseConstant = pulseConstant * primarySecondaryMultiplcate;
                    _divider = 1000;
                    break;
                case "1000000000":
                    pulseConstant /= 1000000;
                    pulseConstant = pulseConstant * primarySecondaryMultiplcate;
                    _divider = 1000000;
                    break;
            }
            _adjustedPulseConstant = _secondarVoltagePerPhase / 1000 * ((float)pulseConstant / 3600);
            _maxPowerAtPuslconst = 1f / (2 * pulseLength);
            if (validateBy == ValidateBy.PulseLength)
            {
                if (_adjustedPulseConstant > _maxPowerAtPuslconst)
                {
                    valid = false;
                    // When validating by pulse length, maxValue is the largest pulse constant
                    // allowed at this pulse length, in the selected unit.
                    maxValue = (1f / pulseLength) / 2 / (_secondarVoltagePerPhase / 1000) * 3600 / _divider;
                }
            }
            else
            {
                _adjustedPulseConstant = _secondarVoltagePerPhase / 1000 * ((float)pulseConstant / 3600);
                _maxPowerAtPuslconst = 1f / (2 * pulseLength);
                if (_adjustedPulseConstant > _maxPowerAtPuslconst)
                {
                    valid = false;
                    // Otherwise maxValue is computed from the adjusted pulse constant and scaled
                    // by 1000.
                    maxValue = (1f / (_adjustedPulseConstant * 2)) * 1000;
                }
            }
            return valid;
        }

        public float CalculateMaxPulseConstant(float pulseLength)
        {
            float _primarVoltagePerPhase = 1.2f * _transducer.InputConfig.VoltagePrimary[0];
            float _primaryCurrentPhase = 2 * _transducer.InputConfig.CurrentPrimary[0];

            float _nominalPrimaryPower = _primarVoltagePerPhase * _primaryCurrentPhase * (float)Math.Sqrt(3);
            // When the nominal power is zero, the division gives infinity, and the check below
            // turns that into 1.
            float _maxPulseConstant = (float)(((1 / (2 * pulseLength))) / _nominalPrimaryPower);

            if (float.IsInfinity(_maxPulseConstant))
            {
                _maxPulseConstant = 1;
            }
            return _maxPulseConstant;
        }
    }
}
