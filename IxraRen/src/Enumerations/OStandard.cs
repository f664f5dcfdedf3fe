namespace IxraRen.Enumerations
{
    /// <summary>
    /// Tree levels and licence feature indexes of the plug-in root.
    /// </summary>
    public static class OStandard
    {
        /// <summary>
        /// Tree node levels under the plug-in root (0): the meter (1), its Config/Reading/Actions groups (2), their pages (3).
        /// Guesses from the tree the plug-in builds.
        /// </summary>
        public enum LncPItemslvl
        {
            Len_TabLVL = 1,
            Len_GroupMeterConfigurationLVL = 2
        }

        /// <summary>
        /// Indexes into LicenseInfo.Features.
        /// </summary>
        public enum SecureEnergyLicense
        {
            /// <summary>Guess: the summator feature ConfigFrame checks (66).</summary>
            SummationPack = 66
        }
    }
}
