namespace ConfigViewPT
{
    /// <summary>
    /// Determine the program version: demo, internal and customer
    /// </summary>
    public enum ProgramVersions
    {
        /// <summary>
        /// Demo version.
        /// </summary>
        DemoVersion = 0,

        /// <summary>
        /// Customer version.
        /// </summary>
        CustomerVersion = 1,

        /// <summary>
        /// Internal version.
        /// </summary>
        InternalVersion = 2,

        /// <summary>
        /// Program version value uninitialized.
        /// </summary>
        UnknownVersion = 3
    }
}
