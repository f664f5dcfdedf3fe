namespace LibertyMeters.Common
{
    /// <summary>
    /// Type byte of a stored tariff-set token. FillSetDetails stores (byte)Lib150TokenRequestType as
    /// the type, so each member carries the value of the request type it is decoded as.
    /// </summary>
    public enum Lib150TokenIdentification : byte
    {
        TariffCCode = 2,
        TariffD1Code = 3,
        TariffD2Code = 4,
        TariffGCode = 5,
        TariffFCode = 6,
        TariffECode = 7,
        /// <summary>Debt recovery token (decoded as a Tariff R request).</summary>
        RehitEnabler = 8
    }

    /// <summary>
    /// Slot of a tariff-set token in PrepaymentInfo.setNconfig. Unpacking puts an entry at the slot
    /// equal to its type byte, so each slot equals the type byte of the token kept there.
    /// </summary>
    public enum TokenTypes
    {
        Tariff_C_Code = 2,
        Tariff_D1_Code = 3,
        Tariff_D2_Code = 4,
        Tariff_G_Code = 5,
        /// <summary>Slot of the Tariff F (fixed-charge days) token.</summary>
        Authentication_Key_Rollover = 6,
        /// <summary>Slot of the Tariff E (electricity duty and cess) token.</summary>
        Engineering_Key_Rollover = 7,
        /// <summary>Slot of the Tariff R (debt recovery) token.</summary>
        LibertyCustomTokenType_D0 = 8
    }
}
