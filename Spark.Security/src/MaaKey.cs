namespace Spark.Security
{
    /// <summary>
    /// The 64-bit key of the message authenticator algorithm (MAA): KeyHigh is its first word J,
    /// KeyLow its second word K. Fields, not properties: callers assign them on a declared local.
    /// </summary>
    public struct MaaKey
    {
        public int KeyLow;
        public int KeyHigh;
    }
}
