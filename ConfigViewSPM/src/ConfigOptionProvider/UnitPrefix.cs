namespace ConfigViewSPM.ConfigOptionProvider
{
    /// <summary>Energy unit codes of the meter's reading units (the order of the reading unit list: Wh, k, M, G).</summary>
    enum EnergyUnitPrefix
    {
        NoExponent = 0,
        Kilo = 1,
        Mega = 2,
        Giga = 3
    }

    /// <summary>Power unit codes of the meter's reading units (the order of the reading unit list: W, k, M, G).</summary>
    enum PowerUnitPrefix
    {
        NoExponent = 0,
        Kilo = 1,
        Mega = 2,
        Giga = 3
    }
}
