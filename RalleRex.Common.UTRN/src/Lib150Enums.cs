namespace RalleRex.Common.UTRN
{
    // Values are the codes the Lib150 tokens carry: they are cast into and read back from token bits
    // (Lib150TokenGenerationController, Lib150TokenDecodeController) and match the code lists in
    // CommonFunctions. Values marked "guess" have no such source.

    /// <summary>
    /// Token class; the value is also the class code written as TxnType (5 bits) and the two-digit
    /// code the decoder reads.
    /// </summary>
    public enum Lib150TokenRequestType
    {
        Vend = 0,
        TariffA = 1,
        TariffC = 2,
        TariffD1 = 3,
        TariffD2 = 4,
        TariffG = 5,
        TariffF = 6,
        TariffE = 7,
        TariffR = 8,
        TariffE1 = 9,
        TariffE2 = 10,
        TariffE3 = 11,
        TariffMeterHealth = 12,
        TariffABC = 13,
        TariffSettlementCode = 14,
        TariffRefundCode = 15,
        // Guess: no code list names it; below 32 for the 5-bit field, and not 16, which request
        // validation takes for an E2 request.
        TariffE4 = 17
    }

    public enum VendTypeForVend
    {
        Set = 0,
        Add = 1,
        Subtract = 2
    }

    public enum Lib150AmountResolution
    {
        LC1 = 0,
        LC10 = 1,
        LC100 = 2,
        LC1000 = 3,
        LC10000 = 4,
        LC100000 = 5,
        LC1000000 = 6,
        LC10000000 = 7
    }

    public enum D1AmountResolution
    {
        LCP001 = 0,
        LCP01 = 1,
        LCP1 = 2,
        LC1 = 3,
        LC10 = 4,
        LC100 = 5,
        LC1000 = 6
    }

    public enum D1FCResolution
    {
        LCP001 = 0,
        LCP01 = 1,
        LC1 = 2,
        LC10 = 3,
        LC100 = 4,
        LC1000 = 5
    }

    public enum FCDCResolution
    {
        LCP001 = 0,
        LCP01 = 1,
        LCP1 = 2,
        LC1 = 3,
        LC10 = 4,
        LC100 = 5,
        LC1000 = 6
    }

    public enum E2Resolution
    {
        LC1 = 0,
        LC10 = 1,
        LC100 = 2,
        LC1000 = 3
    }

    public enum SlabResolutionD1
    {
        OnekWhperOnekVAh = 0,
        FivekWhperFivekVAh = 1,
        TenkWhperTenkVAh = 2
    }

    public enum TimeZoneResolution
    {
        ThirtyMinute = 0,
        SixtyMinute = 1
    }

    /// <summary>
    /// Number of day types less one: a second set of rate registers follows when it is above 0.
    /// </summary>
    public enum D2DayType
    {
        One = 0,
        Two = 1
    }

    public enum SlabResetPeriod
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Bimonthly = 3,
        Quarterly = 4
    }

    public enum AccountingEnergy
    {
        ActiveType1 = 0,
        ActiveType2 = 1,
        Apparant = 2
    }

    public enum FCType
    {
        Currency_Slab_Month = 0,
        Currency_kWORkVA_Month = 1,
        Currency_Slab_Billingperiod = 2,
        Currency_kWORkVA_Billingperiod = 3
    }

    public enum FCDCGovtSubsidyType
    {
        high_currency_month = 0,
        high_currencyPer_kWorkVA_PerMonth = 1,
        high_currencyPer_Billing_Period = 2,
        high_currencyPer_kWorkVA_PerBilling_Period = 3
    }

    public enum GSECType
    {
        LowCurrency_kWhorkVAh = 0,
        PercentOnEC = 1,
        HighCurrency_Month = 2
    }

    public enum ECType
    {
        NegativeEC = 0,
        PositiveEC = 1
    }

    public enum EDType
    {
        Multiply = 0,
        Divide = 1
    }

    public enum UrbanCessType
    {
        UrbanCess_Applied_as_Rate = 0,
        UrbanCess_Applied_as_Fixed_Amount = 1
    }

    public enum WaterCessType
    {
        Cess_Applied_as_Rate = 0,
        Cess_Applied_As_Fixed_Amount = 1
    }

    public enum AdjustmentDuration
    {
        Daily = 0,
        Monthly = 1,
        AtSlabResetDuration = 2
    }

    public enum AdjustmentType
    {
        Fixed = 0,
        Percentage = 1
    }

    public enum MinChargeType
    {
        HighcurrencyPerBillingPeriod = 0,
        HighcurrencPerkW_or_KVAPerBillingPeriod = 1
    }

    /// <summary>
    /// Names from D1MinChFormulaDisplay, codes from MiniChargeFormula.
    /// </summary>
    public enum MinimumChargeFormula
    {
        OnEC = 0,
        OnEC_FC = 1
    }

    public enum BitSize
    {
        Bit6 = 0,
        Bit7 = 1,
        Bit9 = 2,
        Bit12 = 3
    }

    public enum d1BitSize
    {
        Bit11 = 0,
        Bit12 = 1,
        Bit13 = 2,
        Bit14 = 3
    }

    public enum d1MinChBitSize
    {
        Bit10 = 0,
        Bit14 = 1
    }

    public enum d1FCBitSize
    {
        Bit8 = 0,
        Bit10 = 1,
        Bit12 = 2,
        Bit16 = 3
    }

    public enum ECGSBitSize
    {
        Bit11 = 0,
        Bit12 = 1,
        Bit13 = 2,
        Bit14 = 3
    }

    public enum FCGSBitSize
    {
        Bit8 = 0,
        Bit10 = 1,
        Bit11 = 2
    }

    public enum EDSlabBitSize
    {
        Bit10 = 0,
        Bit11 = 1,
        Bit14 = 2,
        Bit16 = 3
    }

    public enum EDValueBitSize
    {
        Bit10 = 0,
        Bit12 = 1,
        Bit14 = 2
    }

    public enum UCBitSize
    {
        Bit10 = 0,
        Bit12 = 1,
        Bit14 = 2
    }

    public enum WCCBitSize
    {
        Bit10 = 0,
        Bit12 = 1,
        Bit14 = 2
    }

    public enum DiffEDSlabs
    {
        Same_Slabs_as_D1 = 0,
        Different_Slabs = 1
    }

    public enum SendTelescopicData
    {
        Data_Not_Sent = 0,
        Data_Sent = 1
    }

    public enum OnlyEDPrices
    {
        All_ED_Prices = 0,
        Only_Difference_in_ED_Prices = 1
    }

    public enum SlabTypeInToken
    {
        TelMaskBits_Not_Present_In_Token = 0,
        TelMaskBits_Present_In_Token = 1
    }

    public enum FACType
    {
        FACinPaisa = 0,
        Reserved = 1
    }

    public enum FACFrequency
    {
        Monthly = 0,
        Bimonthly = 1,
        Quarterly = 2,
        Sixmonthly = 3
    }

    public enum ConnectDisconnect
    {
        Disconnect = 0,
        Connect = 1
    }

    public enum GenerationType
    {
        GenerateRefundCode = 0,
        GenerateSettlementCode = 1
    }

    public enum Lib150ConnType
    {
        ShortTerm = 0,
        LongTerm = 1
    }

    public enum Lib150ConnectionDaysSetting
    {
        Set = 0,
        Add = 1
    }

    public enum CodeIdentifier
    {
        ABC = 0,
        SettlementCode = 1
    }

    public enum RefundCodeIdentifier
    {
        ABC = 0,
        SettlementCode = 1,
        RefundCode = 2
    }

    /// <summary>
    /// Which head-end key MeterInfo.SetKeys agrees the meter keys with.
    /// </summary>
    public enum KeyType
    {
        // Guess: the static key pair, the path SetKeys takes for any value but EphemeralPublicKey.
        StaticPublicKey = 0,
        EphemeralPublicKey = 1
    }

    // Counts and categories: the token carries the raw number. Member names come from the
    // *Display lists in CommonFunctions; the code stores one less than the number of zones,
    // slabs or values, so One is 0 (a guess for CategoryC, which follows the same pattern).

    public enum CategoryC
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3,
        Five = 4,
        Six = 5
    }

    /// <summary>
    /// The number of D1 slabs itself (0 to 15); no list names its values.
    /// </summary>
    public enum D1SlabCount
    {
    }

    public enum ECGSSlabCount
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3,
        Five = 4,
        Six = 5,
        Seven = 6,
        Eight = 7,
        Nine = 8,
        Ten = 9
    }

    public enum EDSlabCount
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3
    }

    public enum TimeZoneCount
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3,
        Five = 4,
        Six = 5,
        Seven = 6,
        Eight = 7
    }
}
