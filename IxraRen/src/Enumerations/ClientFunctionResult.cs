namespace IxraRen.Enumerations
{
    /// <summary>
    /// Results of the DLMS client calls; the controller returns 0 when nothing went wrong.
    /// </summary>
    public enum ClientFunctionResult
    {
        GXDLMS_OK = 0
    }
}
