namespace ModBusMasterDll
{
    /// <summary>
    /// Stop bits of the master's serial port (the transducer's own codes: one 0, two 2). BitMax
    /// sends two stop bits.
    /// </summary>
    public enum StopBitsT
    {
        Bit1 = 0,
        Bit1And1Half = 1,
        Bit2 = 2,
        BitMax = 3
    }
}
