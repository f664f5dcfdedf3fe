namespace IxraRen.ResourceFile
{
    /// <summary>
    /// Result of the IEC 61850 screen's file checks: 0 for no error, otherwise the status message number.
    /// </summary>
    public static class StatusCode
    {
        public const int NoError = 0;
    }
}
