/*
 * Names six int values, 0 to 5, each equal to its member's suffix.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum MaskEventLogType : int
    {
        Log0 = 0,
        Log1 = 1,
        Log2 = 2,
        Log3 = 3,
        Log4 = 4,
        Log5 = 5,
    }
}
