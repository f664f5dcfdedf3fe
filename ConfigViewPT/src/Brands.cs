namespace ConfigViewPT
{
    /// <summary>
    /// This enum determines the brand the product is used with. The program decides on
    /// all output with that value.
    /// </summary>
    public enum Brands
    {
        /// <summary>
        /// First brand. The reports and forms show this value.
        /// </summary>
        Talsavia = 1,
        /// <summary>
        /// Secure brand. The reports and forms show this value.
        /// </summary>
        Secure = 2,
        /// <summary>
        /// Default value.
        /// </summary>
        Unknown = 99
    }
}
