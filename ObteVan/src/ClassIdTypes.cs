namespace ObteVan
{
    /// <summary>
    /// Meter class ids taken by CommonLibrary.SetDefaultBehaviourBits. Callers pass the header's class type
    /// id (1 by default, the high nibble of header byte 5), so the members take those ids; the order is a guess.
    /// </summary>
    internal enum ClassIdTypes
    {
        Extended_Register = 1,
        Demand_Register = 2,
        Profile_Generic = 3
    }
}
