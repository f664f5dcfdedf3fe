namespace IxraRen.Enumerations
{
    /// <summary>
    /// Indexes into LicenseInfo.Features read by the load survey screen.
    /// </summary>
    public enum SEMLicenseFeatures
    {
        /// <summary>Guess: an index no other feature list names, below the length of the licence's feature array.</summary>
        BilateralCommS0YES = 99
    }
}
