namespace MultiUtilityPipit.ConfigurationData
{
    /// <summary>
    /// Section numbers asked of ConfigurationUtility.IsSectionSupported; the IHD configuration
    /// section has the number of ConstantDeclaration.SectionNames.IHDCONFIG.
    /// </summary>
    public class ConfigSection
    {
        public const int ConfigSectionIhd = 1;
    }
}
