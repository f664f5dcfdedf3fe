namespace ModBusMasterDll
{
    /// <summary>
    /// Parity of the master's serial port (the transducer's own codes: Even 0, None 2, Odd 3).
    /// </summary>
    public enum ParityT
    {
        Even = 0,
        Mark = 1,
        None = 2,
        Odd = 3
    }
}
