using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Indexes into LicenseInfo.Features the display screen reads.
    /// </summary>
    public static class LicenseFeatureIDs
    {
        /// <summary>Guess: the factory mode feature.</summary>
        public const int MCubeMasterConfigBtnSaveAsFactory = HawkFeatures.MODE_FACTORY;
        /// <summary>Guess: no data gives its number; a new one.</summary>
        public const int MCubeDisplayEnergyWithImpExpText = 97;
    }
}
