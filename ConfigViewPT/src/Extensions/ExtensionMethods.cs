using System;

namespace ConfigViewPT.Extensions {
    public static class ExtensionMethods {
        /// <summary>
        /// Returns a string representation of this double rounded to 3 decimal places.
        /// </summary>
        public static string ToDoubleString(this double value) {
            // Midpoints round to even by default, and ToString follows the current culture, so the
            // decimal separator may be a comma.
            return Math.Round(value, 3).ToString();
        }

        /// <summary>
        /// Returns a string representation of this double rounded to 'i' decimal places.
        /// </summary>
        public static string ToDoubleString(this double value, int i) {
            // Throws ArgumentOutOfRangeException when i is below 0 or above 15.
            return Math.Round(value, i).ToString();
        }

        /// <summary>
        /// Round the double to 3 decimal places.
        /// </summary>
        public static double ToDoubleValue( this double value ) {
            return Convert.ToDouble( Math.Round( value, 3 ));
        }

        /// <summary>
        /// Round the double to 'i' decimal places.
        /// </summary>
        public static double ToDoubleValue( this double value, int i ) {
            return Convert.ToDouble( Math.Round( value, i ));
        }
    }
}
