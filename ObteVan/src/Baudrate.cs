namespace ObteVan
{
    /// <summary>
    /// IEC1107 baud rate codes (the standard's codes 0 to 6).
    /// </summary>
    internal enum Baudrate
    {
        BaudRate300 = 0,
        BaudRate600 = 1,
        BaudRate1200 = 2,
        BaudRate2400 = 3,
        BaudRate4800 = 4,
        BaudRate9600 = 5,
        BaudRate19200 = 6
    }
}
