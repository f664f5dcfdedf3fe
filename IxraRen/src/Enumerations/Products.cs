namespace IxraRen.Enumerations
{
    /// <summary>
    /// Product ids for the licence client (DesktopAgent's first argument).
    /// </summary>
    public static class Products
    {
        /// <summary>Guess: the id the other screens of this product pass (2).</summary>
        public const int MCubedV8 = 2;
    }
}
