/*
 * Flattens several Modbus driver measurement objects into one shape for display or storage: a
 * category tag, an identifier string, a unit string and a float value. Each constructor takes one
 * driver object type, sets the category, and copies that object's type name or label, unit and
 * value. The parameterless constructor gives a blank entry, and the copy constructor duplicates an
 * existing entry. Every field can be changed afterwards through its read/write property, and the
 * setters do no validation.
 */
using static ESL.ModbusDriver.MBS_o_GlobalDeclaration;
using ESL.ModbusDriver.DO;

namespace ConfigViewSPM
{
    public class InstantaneousParam
    {
        /// <summary>
        /// Category of the measurement; together with _valueIdentifier it tells which quantity
        /// _value holds.
        /// </summary>
        private InstParamType _intstantParamType;
        private float _value;
        private string _unit;
        /// <summary>
        /// Label that tells apart measurements of the same category, such as the different voltage
        /// types.
        /// </summary>
        private string _valueIdentifier;

        public InstantaneousParam()
        {
            // Blank entry: empty strings rather than null for identifier and unit, and a value of
            // zero.
            _intstantParamType = InstParamType.PhaseLibratyInst;
            _valueIdentifier = string.Empty;
            _unit = string.Empty;
            _value = 0;
        }

        public InstantaneousParam(MBS_o_VoltageInstParam voltageParam)           // MBS_o_VoltageInstParam_Data
        {
            _intstantParamType = InstParamType.VoltageInst;
            // The identifier is the text form of VoltageType; unit and value are copied as the
            // driver object holds them.
            _valueIdentifier = voltageParam.VoltageType.ToString();
            _unit = voltageParam.VoltageUnit;
            _value = voltageParam.VoltageValue;
        }

        public InstantaneousParam(MBS_o_CurrentInstParam currentParam)       //  MBS_o_CurrentInstParam_Data
        {
            _intstantParamType = InstParamType.CurrentInst;
            _valueIdentifier = currentParam.CurrentType.ToString();
            _unit = currentParam.CurrentUnit;
            _value = currentParam.CurrentValue;
        }
        public InstantaneousParam(MBS_o_PhaseAngleInstParam phaseAngleParam)      // MBS_o_PhaseAngleInstParam_Data
        {
            _intstantParamType = InstParamType.PhaseAngleInst;
            _valueIdentifier = phaseAngleParam.PhaseAngleType.ToString();
            _unit = phaseAngleParam.PhaseAngleUnit;
            _value = phaseAngleParam.PhaseAngleValue;
        }
        public InstantaneousParam(MBS_o_PowerFacterInstParam powerFacterParam)    //  MBS_o_PowerFacterInstParam_Data
        {
            _intstantParamType = InstParamType.PowerFacterInst;
            _valueIdentifier = powerFacterParam.PowerFactorType.ToString();
            _unit = powerFacterParam.PowerFactorUnit;
            _value = powerFacterParam.PowerFactorValue;
        }
        public InstantaneousParam(MBS_o_THDInstParam tHDParam)          // MBS_o_THDInstParam_Data
        {
            _intstantParamType = InstParamType.THDInst;
            _valueIdentifier = tHDParam.THDType.ToString();
            _unit = tHDParam.THDUnit;
            _value = tHDParam.THDValue;
        }
        public InstantaneousParam(MBS_o_FrequencyParam frequencyParam)         // MBS_o_FrequencyParam_Data
        {
            _intstantParamType = InstParamType.PowerFacterInst;
            // Unlike the other driver objects, the identifier here is the FrequencyName string
            // itself and not the text form of a type member.
            _valueIdentifier = frequencyParam.FrequencyName;
            _unit = frequencyParam.FrequencyUnit;
            _value = frequencyParam.FrequencyValue;
        }

        public InstantaneousParam(MBS_o_MeterTemperature mtrTemp)
        {
            _intstantParamType = InstParamType.Temperature;
            // No type member is read from the temperature object, so a fixed label identifies it.
            _valueIdentifier = "Meter Temperature";
            _value = mtrTemp.TempValue;
            _unit = mtrTemp.TempUnit;
        }
        /// <summary>
        /// The float is copied by value and the strings are immutable, so later changes to either
        /// object do not affect the other; a null argument throws NullReferenceException.
        /// </summary>
        public InstantaneousParam(InstantaneousParam previousInstantaneousParam)
        {
            _intstantParamType = previousInstantaneousParam.IntstantParamType;
            _value = previousInstantaneousParam.Value;
            _unit = previousInstantaneousParam.Unit;
            _valueIdentifier = previousInstantaneousParam.ValueIdentifier;
        }


        /// <summary>
        /// The property names keep the field's spelling, so code that refers to it must use
        /// IntstantParamType.
        /// </summary>
        public InstParamType IntstantParamType
        {
            get { return _intstantParamType; }
            set { _intstantParamType = value; }
        }

        public float Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public string ValueIdentifier
        {
            get { return _valueIdentifier; }
            set { _valueIdentifier = value; }
        }

        
    }
}
