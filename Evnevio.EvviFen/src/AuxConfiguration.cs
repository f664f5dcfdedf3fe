/*
 * Holds an auxiliary limit pair and its configuration type, either set one by one or decoded from
 * a single packed 16-bit AuxLimits word. Only the AuxLimits setter updates all three values;
 * setting LowerLimit or HigherLimit directly, or using the two-argument constructor, leaves
 * AuxLimits and AuxConfigurationType unchanged.
 */
namespace Evnevio.EvviFen
{
    public class AuxConfiguration
    {
        private AuxConfigurationType _auxConfigurationType;
        public AuxConfigurationType AuxConfigurationType
        {
            get { return _auxConfigurationType; }
            set { _auxConfigurationType = value; }
        }

        private ushort _auxLimits;

        private ushort _lowerLimit;
        public ushort LowerLimit
        {
            get { return _lowerLimit; }
            set { _lowerLimit = value; }
        }

        private ushort _higherLimit;
        public ushort HigherLimit
        {
            get { return _higherLimit; }
            set { _higherLimit = value; }
        }

        public ushort AuxLimits
        {
            get { return _auxLimits; }
            set
            {
                _auxLimits = value;
                // Shifting left by 7 inside the 16-bit cast drops the top 7 bits, and the right
                // shift moves the rest back, so HigherLimit keeps bits 0 to 8 and LowerLimit gets
                // bits 9 to 15.
                _higherLimit = (ushort)(_auxLimits << 7);
                _higherLimit >>= 7;
                _lowerLimit = (ushort)(_auxLimits >> 9);
                // Example: 0x3030 gives lower 24 and higher 48, and 0x5114 gives 40 and 276, which
                // match the two types; any other word falls back to _40_276, whatever limits it
                // decodes to.
                switch (_auxLimits)
                {
                    case 0x3030:
                        _auxConfigurationType = AuxConfigurationType._24_48;
                        break;
                    case 0x5114:
                        _auxConfigurationType = AuxConfigurationType._40_276;
                        break;
                    default:
                        _auxConfigurationType = AuxConfigurationType._40_276;
                        break;
                }
            }
        }

        public AuxConfiguration()
        {
        }
        public AuxConfiguration(ushort hLimit, ushort lLimit)
        {
            _lowerLimit = lLimit;
            _higherLimit = hLimit;
        }
    }
}
