namespace IxraRen.Enumerations
{
    /// <summary>
    /// Meter constant codes (FObjListMeterConst) that fix the flashing rate. Guesses: no data gives them; distinct
    /// from the constants in imp/kWh the database lists.
    /// </summary>
    public enum REnumMetrologicalLED
    {
        ENUM_INVALIDRATE = 0,
        ENUM_PRIMARYRATE = 1
    }
}
