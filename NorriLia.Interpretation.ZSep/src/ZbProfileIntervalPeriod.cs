/*
 * Codes for profile interval length; they are not sorted by duration. For example, 0x08 is 20
 * minutes, longer than the 15 minutes of 0x03, and 0x05 and 0x07 are 7.5 and 2.5 minutes.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 11.4.3.3.1 Table 70 337 */
    public enum ZbProfileIntervalPeriod : byte
    {
        Daily = 0x00,
        Minutes_60 = 0x01,
        Minutes_30 = 0x02,
        Minutes_15 = 0x03,
        Minutes_10 = 0x04,
        Minutes_7_Second_30 = 0x05,
        Minutes_5 = 0x06,
        Minutes_2_Second_30 = 0x07,
        Minutes_20 = 0x08,
        Minutes_12 = 0x09,
        Minutes_6 = 0x0A,
        Minutes_4 = 0x0B,
        Minutes_3 = 0x0C,
        Minutes_2 = 0x0D,
        Minutes_1 = 0x0E
    }
}
