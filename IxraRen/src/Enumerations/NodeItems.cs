namespace IxraRen.Enumerations
{
    /// <summary>
    /// SCL element names the IEC 61850 screen looks for in a CID file (compared by name through ToString()).
    /// </summary>
    public enum NodeItems
    {
        Communication,
        LN,
        DOI
    }
}
