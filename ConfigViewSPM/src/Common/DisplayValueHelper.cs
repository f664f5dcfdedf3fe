/*
 * Formats numeric readings, units and timestamps as display strings. CalculateDisplayValue scales
 * a value through PrefixedValue and trims decimals so the total digit count stays near the
 * DisplayDigits setting. The FormatDisplayValue overloads choose between that scaled form and a
 * fixed-decimal form, and can append a short unit symbol.
 */
using System;
using Evnevio.Mathematics;

namespace ConfigViewSPM.Common
{
    class DisplayValueHelper
    {
        internal static string CalculateDisplayValue(double value)
        {
            // Passes a scalar range of 0 to 18 to PrefixedValue.
            return CalculateDisplayValue(value, 0, 18);
        }

        internal static string CalculateDisplayValue(double value, double minScalar, double maxScalar)
        {
            
            PrefixedValue prefixedValue = new PrefixedValue(value, minScalar, maxScalar);
            decimal numberOfDecimals = ConfigViewSPM.Properties.Settings.Default.DisplayDigits; 
            
            //Calc number of decimals to display 
            decimal numberOfDecimalsToShow = 0;
            // Each integer digit of the scaled magnitude costs one decimal. With DisplayDigits 4,
            // a scaled 123.4 has three integer digits and keeps one decimal, giving 123.4.
            // Magnitudes of 100000 or more all lose six.
            if (Math.Abs(prefixedValue.ScaledValue) >= 100000)
            {
                numberOfDecimalsToShow = numberOfDecimals - 6;
            }
            else if (Math.Abs(prefixedValue.ScaledValue) >= 10000)
            {
                numberOfDecimalsToShow = numberOfDecimals - 5;
            }
            else if (Math.Abs(prefixedValue.ScaledValue) >= 1000)
            {
                numberOfDecimalsToShow = numberOfDecimals - 4;
            }
            else if (Math.Abs(prefixedValue.ScaledValue) >= 100)
            {
                numberOfDecimalsToShow = numberOfDecimals - 3;
            }
            else if (Math.Abs(prefixedValue.ScaledValue) >= 10)
            {
                numberOfDecimalsToShow = numberOfDecimals - 2;
            }
            else
            {
                numberOfDecimalsToShow = numberOfDecimals - 1;
            }
            // Floors the count at zero, so large values show no decimals rather than getting a
            // negative precision.
            if (numberOfDecimalsToShow < 0)
                numberOfDecimalsToShow = 0;

            // A space separates the scaled value from the prefix, so callers append a unit
            // directly after the prefix.
            return String.Format("{0} {1}", prefixedValue.ScaledValue.ToString("F" + numberOfDecimalsToShow.ToString()), prefixedValue.Prefix);
        }

        internal static decimal GetNumberOfDecimals(double value)
        {
            // Ignores the value and always returns the DisplayDigits setting.
            decimal configDecimals = ConfigViewSPM.Properties.Settings.Default.DisplayDigits;

            return configDecimals;
        }

        internal static string GetDisplayUnit(string unit)
        {
            // Change displayed unit for electrical values
            switch (unit.ToLower())
            {
                // Matching is case-insensitive, and any other unit is returned unchanged. The unit
                // must not be null because it is lowercased first.
                case "volt":
                    return "V";
                case "ampere":
                    return "A";
                case "degree":
                    return "°";
                default:
                    return unit;
            }
        }

		internal static string FormatDisplayValue(double value, string unit, bool doCalculateValue)
		{
            // Without the extra flag, the unit is not shown.
            return FormatDisplayValue(value, unit, doCalculateValue, false);
		}
        internal static string FormatDisplayValue(double value, string unit, bool doCalculateValue, bool doDisplayUnit)
        {
            string displayUnit = string.Empty;
            if (doDisplayUnit)
                displayUnit = GetDisplayUnit(unit);

            // Special case: Display '-' if value is NaN
            if (value.ToString() == "NaN")
                return "-";

            if (doCalculateValue)
                return String.Format("{0}{1}", CalculateDisplayValue(value), displayUnit);
            else
            {
                // Replace numer of decimals
                decimal numberOfDecimals = GetNumberOfDecimals(value);

                // In the fixed-decimal path a space always precedes the unit, which stays empty
                // unless doDisplayUnit was set.
                return String.Format("{0} {1}", value.ToString("F" + numberOfDecimals.ToString()), displayUnit);
            }
        }
        internal static string FormatDisplayValue(double value, string unit)
        {
            return FormatDisplayValue(value, unit, true);
        }

        internal static string FormatDisplayValue(double value, string unit, double minScalar, double maxScalar)
        {
            // The unit is appended as given, without symbol mapping or the NaN check of the other
            // overloads.
            return String.Format("{0}{1}", CalculateDisplayValue(value, minScalar, maxScalar), unit);
        }

        internal static string FormatDateTimeValue(DateTime dt)
        {
            // Uses a two-digit year and a 24-hour clock; '/' in a custom format becomes the
            // current culture's date separator.
            return dt.ToString("dd/MM/yy HH:mm:ss");
        }
    }
}
