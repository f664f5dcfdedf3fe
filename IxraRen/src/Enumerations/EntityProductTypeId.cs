namespace IxraRen.Enumerations
{
    /// <summary>
    /// Base product codes of the host (BaseListboxFrame.BaseProductCode) that keep their files in a folder of their own.
    /// </summary>
    public static class EntityProductTypeId
    {
        /// <summary>Guess: no data gives it; distinct from the codes 12 and 13 in use.</summary>
        public const int ALPHA_PLUS = 14;
    }
}
