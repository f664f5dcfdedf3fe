namespace MultiUtilityPipit.ConfigurationData
{
    /// <summary>
    /// Settings for a single in-home display configuration, filled by the setup pages through
    /// SaveConfig.
    /// </summary>
    public class IHDConfiguration
    {
        public string ConfigurationID
        {
            get;
            set;
        }

        /// <summary>
        /// Only SECURE and CALRETRA are offered in the supplier list built by CommonFunctions.
        /// </summary>
        public MultiUtilityPipit.Common.ConstantDeclaration.SupplierSelection SupplierCode
        {
            get;
            set;
        }

        public string SuppliePhoneNo
        {
            get;
            set;
        }

        public bool IsCurrencyConfigured
        {
            get;
            set;
        }

        public MultiUtilityPipit.Common.ConstantDeclaration.CurrencySelection CurrencyCode
        {
            get;
            set;
        }
    }
}
