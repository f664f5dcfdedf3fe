/*
 * Describes one utility's configuration as a data contract. It holds company and supplier naming,
 * currency symbols and field labels, and flags for which customer fields are required. It also
 * holds vend, range and publish limits, and the supported meter feature sets and token transfer
 * modes. The class is a property bag with no behavior. UtilityValidationParameters beside it holds
 * length limits as public fields and carries no serialization attributes.
 */
using System;
using System.Runtime.Serialization;
using RalleRex.Common.Contracts.Meter;
using RalleRex.Common.Contracts.Tariff;

namespace RalleRex.Common.Contracts.Utility
{
    [DataContract]
    public class UtilityInfo
    {
        /// <summary>
        /// RefNo has no DataMember, so it is excluded from data-contract output, and Json.NET's
        /// opt-in rule for DataContract classes excludes it from JSON too.
        /// </summary>
        public Int32 RefNo { get; set; }

        [DataMember]
        public String CompanyName { get; set; }

        [DataMember]
        public String UtilitySupplierCode { get; set; }

        [DataMember]
        public int ConnectionNoLength { get; set; }

        [DataMember]
        public CardNumberType CardNumberType { get; set; }

        [DataMember]
        public Boolean IsVendInHighCurrency { get; set; }

        [DataMember]
        public Boolean IsDecimalEntry { get; set; }

        [DataMember]
        public String HighCurrencyDesc { get; set; }

        [DataMember]
        public String LowerCurrencyDesc { get; set; }

        [DataMember]
        public String ConnectionDesc { get; set; }

        /// <summary>
        /// Postcode and MPAN each come as a label, a size and a required flag; the sizes are plain
        /// ints with no range applied here.
        /// </summary>
        [DataMember]
        public String PostcodeDesc { get; set; }

        [DataMember]
        public int PostcodeSize { get; set; }

        [DataMember]
        public bool IsPostcode_Req { get; set; }

        [DataMember]
        public int MPANSize { get; set; }

        [DataMember]
        public string MPANDesc { get; set; }

        [DataMember]
        public bool IsMPAN_Req { get; set; }

        [DataMember]
        public String TicketTopLabel { get; set; }

        [DataMember]
        public String PrinterAmtFormat { get; set; }

        [DataMember]
        public String AdditionalInfo { get; set; }

        [DataMember]
        public String CurrencySymbolHigher { get; set; }

        [DataMember]
        public String CurrencySymbolLower { get; set; }

        [DataMember]
        public Int32 mHighCurrency { get; set; }

        /// <summary>
        /// These are four address line labels, each paired with an IsAddrN_Req flag further down.
        /// </summary>
        [DataMember]
        public String Addr1_Desc { get; set; }

        [DataMember]
        public String Addr2_Desc { get; set; }

        [DataMember]
        public String Addr3_Desc { get; set; }

        [DataMember]
        public String Addr4_Desc { get; set; }

        [DataMember]
        public Boolean HWSecurityEnabled { get; set; }

        [DataMember]
        public String DefaultTariffCode { get; set; }

        [DataMember]
        public String SystemMessage { get; set; }

        [DataMember]
        public bool IsAddr1_Req { get; set; }

        [DataMember]
        public bool IsAddr2_Req { get; set; }

        [DataMember]
        public bool IsAddr3_Req { get; set; }

        [DataMember]
        public bool IsAddr4_Req { get; set; }

        [DataMember]
        public bool IsTitle_Req { get; set; }

        [DataMember]
        public bool IsHouseNo_Req { get; set; }

        [DataMember]
        public string RateLabel { get; set; }

        [DataMember]
        public string StandingChargeLabel { get; set; }

        [DataMember]
        public bool IsLuhnCheckReq { get; set; }

        [DataMember]
        public int DefaultDebtRecoveryRate { get; set; }

        /// <summary>
        /// Array properties default to null until assigned, since nothing in this class initializes
        /// them.
        /// </summary>
        [DataMember]
        public MeterFeatureSetInfo[] SupportedFeatureSets { get; set; }

        [DataMember]
        public String[] FeatureCodes { get; set; }

        /// <summary>
        /// The quick vend amounts are held as one string here, whereas SystemParamsInfo keeps them
        /// as an int array.
        /// </summary>
        [DataMember]
        public String QuickVendAmounts { get; set; }

        [DataMember]
        public int MaxPublishOffset { get; set; }

        [DataMember]
        public int MinPublishOffset { get; set; }

        /// <summary>
        /// Each Min/Max pair is two independent ints; nothing in this class checks that a minimum
        /// does not exceed its maximum.
        /// </summary>
        [DataMember]
        public int MinRangeAmount { get; set; }

        [DataMember]
        public int MaxRangeAmount { get; set; }

        [DataMember]
        public int MinVendAmount { get; set; }

        [DataMember]
        public int MaxVendAmount { get; set; }

        [DataMember]
        public int MinFreeVendAmount { get; set; }

        [DataMember]
        public int MaxFreeVendAmount { get; set; }

        [DataMember]
        public int MinVendStep { get; set; }

        [DataMember]
        public int MaxVendStep { get; set; }

        [DataMember]
        public int[] VendStepMultipliers { get; set; }

        [DataMember]
        public int ConsumptionUnitResolution { get; set; }

        [DataMember]
        public int MaxFixedFCDays { get; set; }

        [DataMember]
        public int MaxVariableFCDays { get; set; }

        [DataMember]
        public TokenTransferMode[] SupportedTokentransfermodes { get; set; }

        [DataMember]
        public TariffParameterFormatInfo TariffParameterFormatInfo { get; set; }

    }

    /// <summary>
    /// Uses public fields rather than properties. ReasonCodeLength is a full range, while the other
    /// members are single maximum values.
    /// </summary>
    public class UtilityValidationParameters
    {
        public Int32 GlobalMessageMaxLength;
        public ValidationParameter ReasonCodeLength;
        public int DescriptionMaxLength;
        public int SupplierCodeMaxLength;
        public int RetailerCodeMaxLength;
        public int TerminalIdMaxLength;
        public int AgentNoMaxLength;
    }

}
