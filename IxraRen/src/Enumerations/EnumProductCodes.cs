namespace IxraRen.Enumerations
{
    /// <summary>
    /// Host product codes (BaseListboxFrame.BaseProductCode) the load survey screen compares with.
    /// </summary>
    public enum EnumProductCodes
    {
        /// <summary>Guess: a product code of its own, none the host starts with.</summary>
        MX_430 = 631
    }
}
