namespace IxraRen.Enumerations
{
    /// <summary>
    /// Index into LicenseInfo.Features.
    /// </summary>
    public enum FeatureFlags
    {
        /// <summary>Guess: no list names this feature; a free index below the list's length (128).</summary>
        IsEgateAvailable = 100
    }
}
