namespace ModBusMasterDll
{
    /// <summary>
    /// Baud rates of the master. 008 also writes these values to the transducer's baud rate
    /// register and reads them back, so they are the codes 0 to 7.
    /// </summary>
    public enum BaudRateT
    {
        E300 = 0,
        E600 = 1,
        E1200 = 2,
        E2400 = 3,
        E4800 = 4,
        E9600 = 5,
        E19200 = 6,
        E38400 = 7
    }
}
