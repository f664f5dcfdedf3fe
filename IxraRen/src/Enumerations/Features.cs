namespace IxraRen.Enumerations
{
    /// <summary>
    /// Indexes into LicenseInfo.Features.
    /// </summary>
    public enum Features
    {
        /// <summary>Guess: next to the general comms feature (60).</summary>
        ConfigGeneralCommsDisableValue = 61
    }
}
