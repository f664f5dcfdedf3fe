namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// Settings shared by the whole library, set by the host program.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// When set, CommonFunctions.CurrentTime returns UTC instead of local time.
        /// </summary>
        public static bool IsUtcTime;

        /// <summary>
        /// Identifies the application session in every log line.
        /// </summary>
        public static string appSessionID;
    }
}
