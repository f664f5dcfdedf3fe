namespace PririNo
{
    /// <summary>
    /// IO pin type codes (IOPinType.FIOPinTypeRefNo), as GetPinTypeCode returns them and the IO screen (034)
    /// switches on them.
    /// </summary>
    public enum IOPinDefintions
    {
        OUTPIN = 0,
        INPIN = 1,
        CONFIGURABLEPIN = 2,
        ALARMPIN = 3
    }
}
