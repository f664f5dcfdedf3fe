namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// Source: ZigBee Smart Energy Profile Specification 1.2 Table 426
    /// </summary>
    public enum ZbMeterconfigSectionType : byte
    {
        /// <summary>
        /// Represents the supplier section
        /// </summary>
        SupplierSection = 0x00,

        /// <summary>
        /// Represents the tariff section
        /// </summary>
        TariffSection = 0x01,

        /// <summary>
        /// Represents tou special day section
        /// </summary>
        TouSpecialDaySection = 0x02,

        /// <summary>
        /// Represents the price section
        /// </summary>
        PriceSection = 0x03,

        /// <summary>
        /// Represents the billing section
        /// </summary>
        BillingSection = 0x04,

        /// <summary>
        /// Represents the cv cf section
        /// </summary>
        GasMeterCvCfSection = 0x05,

        /// <summary>
        /// Represents the prepayment section
        /// </summary>
        PrepaymentSection = 0x06,

        /// <summary>
        /// Represents the Fiscalyear Special Days Section.
        /// </summary>
        FCSpecialDaySection = 0x07,

        /// <summary>
        /// Section that sets a new currency.
        /// </summary>
        NewCurrencySection = 0x08,

        /// <summary>
        /// Section holding CO2 settings, with units from ZbCO2Unit.
        /// </summary>
        CO2Section = 0x09,

        /// <summary>
        /// Represents the general parameters section
        /// </summary>
        GeneralSection = 0x0a,

    }
}
