using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Evnevio.Mathematics;
using Evnevio.EvviFen.Properties;
using Evnevio.EvviFen;

namespace Evnevio.EvviFen
{
    /// <summary>
    /// Class for Analogue Hardware.
    /// This class holds the type and quantity of an analogue output of the transducer.
    /// The type can be: Ampere, Volt, NoHardware.
    /// The quantity is the max. value of the output,
    /// </summary>
    /// 

    [Serializable]
    [XmlRoot]
    public class AnalogueHardware
    {

        /// <summary>
        /// Variables
        /// </summary>
        private AnalogueHardwareType _analogueHardwareType;
        [XmlElement]
        public AnalogueHardwareType HardwareType
        {
            get
            {
                return this._analogueHardwareType;
            }
            set
            {
                _analogueHardwareType = value;
            }
        }

        /// <summary>
        /// Parameterless construction, as used by XML deserialization, starts at 20, while a zero
        /// register word sets 0.
        /// </summary>
        private double _quantity = 20;
        [XmlElement]
        public double Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                _quantity = value;
            }
        }

        /// <summary>
        /// Property to return the unit of the quantity of the analogue hardware,
        /// thus the quantity can be displayed with its unit in the settings
        /// e.g. "mA"
        /// </summary>
        [XmlIgnore]
        public string Unit
        {
            get
            {
                switch (this._analogueHardwareType)
                {
                    case AnalogueHardwareType.Ampere:
                        return "mA";
                    case AnalogueHardwareType.Volt:
                        return "V";
                    case AnalogueHardwareType.NoHardware:
                    default:
                        return String.Empty;
                }
            }
        }

        [XmlIgnore]
        public string ElectricUnit
        {
            get
            {
                switch (this._analogueHardwareType)
                {
                    case AnalogueHardwareType.Ampere:
                        return "A";
                    case AnalogueHardwareType.Volt:
                        return "V";
                    case AnalogueHardwareType.NoHardware:
                    default:
                        return String.Empty;
                }
            }
        }

        [XmlIgnore]
        public string RangeLabel
        {
            get
            {
                if (this._analogueHardwareType == AnalogueHardwareType.NoHardware)
                {
                    return Resources.NoHardware;
                }
                else
                {
                    // Symmetric range around zero, e.g. Ampere with quantity 20 gives "-20mA ..
                    // 20mA".
                    return String.Format("-{0}{1} .. {0}{1}", this._quantity, this.Unit);
                }
            }
        }

        [XmlIgnore]
        public List<double> Range
        {
            get
            {
                List<double> range = new List<double>();
                // Always returns two values, lower bound first, in base units.
                switch (this._analogueHardwareType)
                {
                    case AnalogueHardwareType.Ampere:
                        // Quantity is held in mA, so it is scaled to amperes, e.g. 20 gives -0.02
                        // and 0.02.
                        range.Add(-this._quantity / 1000);
                        range.Add(this._quantity / 1000);
                        break;
                    case AnalogueHardwareType.Volt:
                        range.Add(-this._quantity);
                        range.Add(this._quantity);
                        break;
                    case AnalogueHardwareType.NoHardware:
                    default:
                        // No hardware gives a zero-width range, not an empty list.
                        range.Add(0);
                        range.Add(0);
                        break;
                }
                return range;
            }
        }

        [XmlIgnore]
        public string LoadResistance{
            get
            {
                // The cast truncates, so e.g. 2.5 is matched as 2; unlisted values fall to the
                // default labels.
                int range = (int) this._quantity;
                switch (this._analogueHardwareType)
                {
                    // The default case also catches NoHardware and undefined type values, so they
                    // get current-output load labels.
                    case AnalogueHardwareType.Ampere:
                    default:
                        switch (range)
                        {
                            case 2:
                                return "≤ 7,5kΩ";
                            case 5:
                                return "≤ 3kΩ";
                                case 20:
                            default:
                                return "≤ 750Ω";
                        }
                    case AnalogueHardwareType.Volt:
                        switch (range)
                        {
                            case 2:
                                return "≥ 400Ω";
                            case 10:
                            default:
                                return "≥ 2kΩ";
                        }
                }
            }
        }

        /// <summary>
        /// Static field, holds the scaling of the given fixed point value
        /// </summary>
        private static short QVALUE = 8;

        /// <summary>
        /// Constructor
        /// </summary>
        public AnalogueHardware()
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        public AnalogueHardware(UInt16 initialization)
        {
            // A zero word means no output; the quantity is then 0 rather than the default 20.
            if (initialization == 0) 
            {
                this._analogueHardwareType = AnalogueHardwareType.NoHardware;
                this._quantity = 0;
            }
            else
            {
                // Bit 15 is cast straight to the type, so the enum's numeric values must match the
                // device's bit meaning.
                this._analogueHardwareType = (AnalogueHardwareType) (initialization >> 15);
                // The low 15 bits hold the quantity as a fixed-point value scaled by QVALUE.
                this._quantity = FixedPoint.Convert((Int16)(initialization & 32767), QVALUE);
            }
        }

        /// <summary>
        /// defines an implicit cast AnalogueHardware -> UInt16
        /// </summary>
        public static implicit operator UInt16(AnalogueHardware entry)
        {
            // Inverse of the word constructor: only the lowest bit of the type survives the shift
            // into bit 15, and the quantity uses the same QVALUE scaling.
            return (UInt16) (((UInt16)entry._analogueHardwareType << 15) | (UInt16) FixedPoint.Convert2Short(entry._quantity, QVALUE));
        }


        /// <summary>
        /// Overrides the standard implementation for comparison of different values.
        /// Compares each value with each other value and gives back, if they are the same in type and quantity.
        /// </summary>
        public override bool Equals(Object obj)
        {
            AnalogueHardware ahObj = obj as AnalogueHardware;

            // not an analogue hardware object
            if (ahObj == (AnalogueHardware)null)
            {
                return false;
            }

            return Equals(ahObj);
        }

        /// <summary>
        /// Overrides the standard implementation for comparison of different values.
        /// Compares each value with each other value and gives back, if they are the same in type and quantity.
        /// </summary>
        public bool Equals(AnalogueHardware ah)
        {
            // This goes through operator ==, which checks the reference first, so it does not
            // recurse.
            if (ah == (AnalogueHardware)null)
            {
                return false;
            }
            // Both sides are checked for NoHardware, so a.Equals(b) matches b.Equals(a).
            if (ah._analogueHardwareType == AnalogueHardwareType.NoHardware
                || this._analogueHardwareType == AnalogueHardwareType.NoHardware)
            {
                // does not matter. Use this case, so empty or not existing hardware will always be equal
                return true;
            }

            // Exact double comparison; quantities decoded from the same word compare equal.
            return ((this._analogueHardwareType == ah._analogueHardwareType)
                             && (this._quantity == ah._quantity));
        }

        /// <summary>
        /// == operator for two objects
        /// </summary>
        public static bool operator ==(AnalogueHardware ah1, AnalogueHardware ah2)
        {
            // check if null
            if (ReferenceEquals(ah1, null))
            {
                // Two nulls are equal; null and an instance are not.
                return ReferenceEquals(ah2, null);
            }
            // compare with normal equals method
            return ah1.Equals(ah2);
        }

        /// <summary>
        /// != operator for two objects
        /// </summary>
        public static bool operator !=(AnalogueHardware ah1, AnalogueHardware ah2)
        {
            return !(ah1 == ah2);
        }
    }
}
