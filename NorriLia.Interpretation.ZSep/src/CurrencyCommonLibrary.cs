using System;
using NorriLia.Interpretation.ZSep;

namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// Common algorithms for performing various checks related to currency
    /// </summary> 
    public static class CurrencyCommonLibrary
    {
        /// <summary>
        /// EURO Symbol which needs to be concatanated with Element value.
        /// </summary>
        public static readonly String EuroSymbol = "(\u20AC)";
        /// <summary>
        /// Pound Symbol which needs to be concatanated with Element value.
        /// </summary>
        public static readonly String PoundSymbol = "(\u00A3)";
        /// <summary>
        /// Dollar Symbol which needs to be concatanated with Element value.(usdCent and AUD)
        /// </summary>
        public static readonly String DollarSymbol = "($)";
        /// <summary>
        /// OMR Symbol which needs to be concatanated with Element value.
        /// </summary>
        public static readonly String OMRSymbol = "(R)";

        /// <summary>
        /// Method for getting trailing digit as per the setlected Currency code.
        /// </summary>
        /// <param name="ASelectedCurrencyCode">Selected Currency code as per the registration date</param>
        /// <returns>Trailing digit (Precision of 2 or 3)</returns>
        public static CurrencyExpTrailingDigit GetTrailingDigit(ZbCurrencyCode ASelectedCurrencyCode)
        {
            // Two decimal places is the default, so a code found in neither enum still gets two.
            CurrencyExpTrailingDigit currencyExpTrailingDigit = CurrencyExpTrailingDigit.PRECISION_TWO_TRAILING_DIGIT;

            // The code is cast by value, so it matches here only if CurrencyExp2 defines a member
            // with the same number. That check runs first, so a value defined in both enums gets
            // two digits.
            if (Enum.IsDefined(typeof(CurrencyExp2), (CurrencyExp2)ASelectedCurrencyCode))
            {
                currencyExpTrailingDigit = CurrencyExpTrailingDigit.PRECISION_TWO_TRAILING_DIGIT;
            }
            else if (Enum.IsDefined(typeof(CurrencyExp3), (CurrencyExp3)ASelectedCurrencyCode))
            {
                currencyExpTrailingDigit = CurrencyExpTrailingDigit.PRECISION_THREE_TRAILING_DIGIT;
            }

            return currencyExpTrailingDigit;
        }

        /// <summary>
        /// Method for getting currency symbol as per the setlected Currency code.
        /// </summary>
        /// <param name="ASelectedCurrencyCode">Selected Currency code as per the registration date</param>
        /// <returns>Currency Symbol</returns>
        public static String GetCurrencySymbol(ZbCurrencyCode ASelectedCurrencyCode)
        {

            // Any code not listed below gets an empty string, so callers can append the result
            // without a null check.
            switch (ASelectedCurrencyCode)
            {
                case ZbCurrencyCode.Pound:
                    return PoundSymbol;

                case ZbCurrencyCode.Euro:
                    return EuroSymbol;

                case ZbCurrencyCode.AUD:
                    return DollarSymbol;

                case ZbCurrencyCode.OMR:
                    return OMRSymbol;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Method for getting number formart based on Decimal Places.
        /// </summary>
        /// <param name="ASelectedCurrencyCode">Selected Currency code as per the registration date</param>
        /// <returns>Number formart based on Decimal Places</returns>
        public static String GetDecimalPlacesFormat(ZbCurrencyCode ASelectedCurrencyCode)
        {
            // OMR is the only currency with three decimals; every other code, including unknown
            // ones, uses "F2".
            switch (ASelectedCurrencyCode)
            {
                case ZbCurrencyCode.Pound:
                case ZbCurrencyCode.Euro:
                case ZbCurrencyCode.AUD:
                    return "F2";

                case ZbCurrencyCode.OMR:
                    return "F3";

                default:
                    return "F2";
            }
        }

        /// <summary>
        /// Method for getting Price Label as per the setlected Currency code.
        /// </summary>
        /// <param name="ASelectedCurrencyCode">Selected Currency code as per the registration date</param>
        /// <returns>Price Label</returns>
        public static string GetPriceLabel(ZbCurrencyCode ASelectedCurrencyCode)
        {
            // Unknown codes give an empty label, while the symbol and format methods give an empty
            // string and "F2" for the same input.
            switch (ASelectedCurrencyCode)
            {
                case ZbCurrencyCode.Pound:

                    return "Price (p)";

                case ZbCurrencyCode.Euro:
                case ZbCurrencyCode.AUD:
                    return "Price (c)";

                case ZbCurrencyCode.OMR:
                    return "Price (B)";

                default:
                    return string.Empty;
            }

        }
    }
}
