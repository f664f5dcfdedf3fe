/*
 * Byte codes for how often debt is collected, from hourly (0x00) up to quarterly (0x04).
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbDebtCollectionFrequency : byte
    {
        /* Clause 10.3.10.7.2 Table 24 146 */
        PerHour = 0x00,
        PerDay = 0x01,
        PerWeek = 0x02,
        PerMonth = 0x03,
        PerQuarter = 0x04
    }
}
