namespace IxraRen.Enumerations
{
    /// <summary>
    /// Index of each energy limit in the section's limit list (FObjListEnergyLimitsDef); the energy screen reads
    /// the list at the fixed indexes 0 to 4 in this order.
    /// </summary>
    public enum EnergyLimit
    {
        HighReacVolt = 0,
        LowReacVolt = 1,
        LowVolt = 2,
        Hysteresis = 3,
        ZeroVlotage = 4
    }
}
