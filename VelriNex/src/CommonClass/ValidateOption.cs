namespace VelriNex.CommonClass
{
    /// <summary>
    /// Section numbers handed to the record validation together with the carrier of the value
    /// to check.
    /// </summary>
    public static class ValidateOption
    {
        /// <summary>
        /// The configuration name (section 1), which holds one record only.
        /// </summary>
        public const int OnlyOne = 1;
    }
}
