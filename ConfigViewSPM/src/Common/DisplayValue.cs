/*
 * Holds a measured value with its unit string and renders it with a chosen unit prefix. The
 * constructor splits the unit into prefix and base unit and stores the value in base-unit terms.
 * Assigning Prefix rescales the shown value from that stored amount, so the magnitude is kept
 * across prefix changes. The output methods read the current prefixed value and prefix.
 */
using System;
using ConfigViewSPM.Common;

namespace ConfigViewSPM.Common
{
    class DisplayValue
    {
        private double _originalValue = Double.NaN;     // Original value
        private double _prefixedValue = Double.NaN;     // Current value

        private double _unPrefixedValue = Double.NaN;   // Value without prefix

        private string _originalUnit = String.Empty;     // Original unit
        private string _unPrefixedunit = String.Empty;   // Unit without prefix
        private Prefix _prefix = Prefix.NotSet;          // The unit prefix

        internal Prefix Prefix
        {
            get
            {
                return _prefix;
            }
            set
            {
                // MeterDefault is ignored and leaves both prefix and shown value unchanged; any
                // other prefix rescales at once.
                if (value != Prefix.MeterDefault)
                {
                    _prefix = value;
                    CalculatePrefixedValue();
                }
            }
        }

        public DisplayValue(double value, string unit)
        {
            _originalValue = value;
            _prefixedValue = _originalValue;

            _originalUnit = unit;
            // ParseUnit relies on _prefixedValue already holding the constructor value.
            ParseUnit(unit);
        }

        internal static decimal GetNumberOfDecimals(double value)
        {
            decimal configDecimals = ConfigViewSPM.Properties.Settings.Default.DisplayDigits;

            return configDecimals;
        }

        private void ParseUnit(string unit)
        {
            _prefix = PrefixHelper.GetPrefix(unit);

            // Deca takes two leading characters of the unit and every other recognised prefix
            // takes one; with no prefix the whole string is the base unit.
            if (_prefix == Prefix.Deca)
            {
                _unPrefixedunit = unit.Substring(2);
            }
            else if (_prefix != Prefix.NotSet)
            {
                _unPrefixedunit = unit.Substring(1);
            }
            else
            {
                _unPrefixedunit = unit;
            }

            // Converts to the base unit: with a prefix multiplier of 1000, a value of 2.5 becomes
            // 2500.
            _unPrefixedValue = _prefixedValue * PrefixHelper.GetMultiplier(_prefix);
        }

        private void CalculatePrefixedValue()
        {
            // This is the inverse of the ParseUnit step: 2500 with a multiplier of 1000 shows as
            // 2.5.
            _prefixedValue = _unPrefixedValue / PrefixHelper.GetMultiplier(_prefix);
        }

        public string GetDisplayValue()
        {
            // The decimal count comes only from the DisplayDigits setting; the value does not
            // affect it.
            decimal numberOfDecimals = GetNumberOfDecimals(_prefixedValue);
            if (_prefixedValue.ToString() == "NaN")
                return "-";
            else
                return _prefixedValue.ToString("F" + numberOfDecimals.ToString());
        }

        public string GetPrefixedUnit()
        {
            // Only the exact, case-sensitive names Volt and Ampere are shortened to symbols.
            if (_unPrefixedunit.Equals("Volt"))
                return String.Format("{0}V", PrefixHelper.GetPrefixString(_prefix));
            else if (_unPrefixedunit.Equals("Ampere"))
                return String.Format("{0}A", PrefixHelper.GetPrefixString(_prefix));
            else
                return String.Format("{0}{1}", PrefixHelper.GetPrefixString(_prefix), _unPrefixedunit);
        }

        public override string ToString()
        {
            // Unlike GetDisplayValue, this uses default number formatting with no fixed decimals
            // and no separating space.
            return String.Format("{0}{1}{2}",
                _prefixedValue,
                PrefixHelper.GetPrefixString(_prefix),
                _unPrefixedunit);
        }
    }
}
