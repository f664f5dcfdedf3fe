namespace IxraRen.Enumerations
{
    /// <summary>
    /// Base product codes of the host (BaseListboxFrame.BaseProductCode).
    /// </summary>
    public static class ProductCodes
    {
        /// <summary>Guess: no data gives this product's code; a new one (2 and 12 are taken).</summary>
        public const int MultiPurposeTech = 14;
    }
}
