namespace JalnoDor
{
    /// <summary>
    /// Delegate für den Progressbar-Status
    /// </summary>
    public delegate void UpdateProgressStatusDelegate(int ResultCode = -99);
}
