namespace ObteVan.GlobalData
{
    // GlobalData is a namespace, not a class: callers write ObteVan.GlobalData.eMeterType, and a class of that
    // name would clash (CS0104) with the GlobalData classes of the plug-ins that also import ObteVan.

    /// <summary>
    /// DLMS meter types. The 3P3W meters are DLMS type 3, the one type whose header carries a summation
    /// type (the tariff converter reads it only for that type).
    /// </summary>
    public enum eMeterType
    {
        eMeterType3P3W = 3
    }
}
