/*
 * Gives two precision levels as int exponents: 5 means 10^(-5) and 6 means 10^(-6).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum CurrencyExpTrailingDigit : int
    {
        PRECISION_TWO_TRAILING_DIGIT = 5,     // 10^(-5)
        PRECISION_THREE_TRAILING_DIGIT = 6,   // 10^(-6)
    }
}
