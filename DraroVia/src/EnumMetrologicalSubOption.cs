namespace DraroVia
{
    /// <summary>
    /// SubOptionKey values of the metrological LED rows (the configuration database's sub options).
    /// </summary>
    public enum EnumMetrologicalSubOption
    {
        OLEDEnabledSubOptionKey = 1,
        TLEDSubOptionKey = 2,
        FlashingRateSubOptionKey = 3,
        MeterConstantSubOptionKey = 4
    }
}
