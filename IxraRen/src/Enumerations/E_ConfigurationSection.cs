namespace IxraRen.Enumerations
{
    /// <summary>
    /// Section argument of ConfigurationController.GetConfigurationData.
    /// </summary>
    public enum E_ConfigurationSection
    {
        /// <summary>Guess: with IsReadAllConfiguration set the controller walks every section, so any number but the header's (34) serves.</summary>
        ReadAllConfiguration = 0
    }
}
