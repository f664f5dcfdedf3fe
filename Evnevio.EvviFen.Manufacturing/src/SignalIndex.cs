namespace Evnevio.EvviFen.Manufacturing
{
    /// <summary>
    /// Index of the Signals
    /// </summary>
    public enum SignalIndex : int
    {
        /// <summary>
        /// Voltages take 0 to 2 and currents 3 to 5, for use as array positions.
        /// </summary>
        U1 = 0,
        U2 = 1,
        U3 = 2,
        I1 = 3,
        I2 = 4,
        I3 = 5,
        /// <summary>
        /// Count holds the number of signals, usable as an array length.
        /// </summary>
        Count = 6
    }
}
