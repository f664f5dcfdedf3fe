/*
 * Keeps a class number that is valid only as 2 or 5, defaulting to 2, and renders it as text, with
 * "X" standing for any other value.
 */
using System;

namespace Evnevio.EvviFen
{
    public class ClassConfiguration
    {
        private UInt16 _classNumber = 2;
        public string ClassNumber
        {
            get
            {
                if (_classNumber == 2 || _classNumber == 5)
                    return _classNumber.ToString();
                return "X";
            }
            set
            {
                // Any string other than exactly "2" or "5" stores 0, which both getters then show
                // as "X".
                if (value == "2" || value == "5")
                    _classNumber = UInt16.Parse(value);
                else
                    _classNumber = 0;
            }
        }

        public string ClassNumberString
        {
            get
            {
                switch (_classNumber)
                {
                    case 2:
                        return "0.2";
                    case 5:
                        return "0.5";
                    default:
                        return "X";
                }
            }
        }

        public ClassConfiguration()
        {
        }
        /// <summary>
        /// The value is stored without a check; the getters still show anything other than 2 or 5
        /// as "X".
        /// </summary>
        public ClassConfiguration(ushort initialization)
        {
            _classNumber = initialization;
        }
    }
}
