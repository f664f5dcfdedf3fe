namespace ZalviLin.Common
{
    /// <summary>
    /// Kinds of load survey channels, stored as ints on the reading rows.
    /// </summary>
    public enum TypeCode
    {
        Current = 0,
        Voltage = 1
    }

    public enum HarmonicType
    {
        Harmonics = 0,
        InterHarmonics = 1
    }
}
