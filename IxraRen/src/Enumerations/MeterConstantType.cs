namespace IxraRen.Enumerations
{
    /// <summary>
    /// ProQ meter constant type: the index in its combo (secondary is inserted first) and the stored value
    /// (0 is shown as the first entry).
    /// </summary>
    public enum MeterConstantType
    {
        enumSECONDARY = 0,
        enumPRIMARY = 1
    }
}
