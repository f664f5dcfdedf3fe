namespace ESL.EliteConfigLibrary
{
    /// <summary>Licence product codes of the panel meter software (values from ConfigViewSPM's feature checks).</summary>
    public static class EliteProductCode
    {
        public const int ESL = 2;
        public const int Factory = 12;
    }

    /// <summary>
    /// Licence features of the factory product: each value is its index in LicenseInfo.Features.
    /// ModeFactory 0 and ModeAnsi 1 follow ConfigViewSPM's own checks; the others are guesses.
    /// </summary>
    public enum Elite510SupportedProtocols
    {
        ModeFactory = 0,
        ModeAnsi = 1,
        ModeS0 = 2,
        ModePulseI = 3,
        ModePulseII = 4,
        ModeVirtual = 5
    }
}
