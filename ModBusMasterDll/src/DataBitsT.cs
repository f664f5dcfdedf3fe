namespace ModBusMasterDll
{
    /// <summary>
    /// Data bits of a serial channel. Modbus RTU uses eight; the master always opens with eight.
    /// </summary>
    public enum DataBitsT
    {
        T8 = 0
    }
}
