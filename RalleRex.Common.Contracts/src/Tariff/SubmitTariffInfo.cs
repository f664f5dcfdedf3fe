/*
 * Bundles a complete tariff as one object: there is one info member for each definition kind, from
 * basic tariff through retrospective debt recovery, plus a label, expanded minimum and fixed
 * charge data, activation and publish dates, parameter format info and mHighCurrency.
 * TariffExportDataSet ships an array of these objects. Each reference member stays null until it
 * is assigned, so a tariff can omit any definition kind.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class SubmitTariffInfo
    {
        [DataMember]
        public BasicTariffInfo BasicTariffInfo { get; set; }

        [DataMember]
        public ChangeLimitInfo ChangeLimitInfo { get; set; }

        [DataMember]
        public ElectricityDutyInfo ElectricityDutyInfo { get; set; }

        [DataMember]
        public FACInfo FACInfo { get; set; }

        [DataMember]
        public FixedChargeInfo FixedChargeInfo { get; set; }

        [DataMember]
        public MinChargeInfo MinChargeInfo { get; set; }

        [DataMember]
        public RebateInfo RebateInfo { get; set; }

        [DataMember]
        public CessTypeOneInfo CessTypeOneInfo { get; set; }

        [DataMember]
        public CessTypeTwoInfo CessTypeTwoInfo { get; set; }

        [DataMember]
        public FriendlyCreditDaysInfo FriendlyCreditDaysInfo { get; set; }

        [DataMember]
        public GovtSubsidyInfo GovtSubsidyInfo { get; set; }

        [DataMember]
        public RetrospectiveDebtRecoveryInfo RetrospectiveDebtRecoveryInfo { get; set; }

        /// <summary>
        /// From here on, members carry only JsonProperty. Json.NET writes them, but
        /// DataContractSerializer needs DataMember on a DataContract type, so it leaves them out.
        /// The twelve DataMember members above appear in both outputs.
        /// </summary>
        [JsonProperty]
        public string TariffLabel { get; set; }

        [JsonProperty]
        public ExpandedMinChargeInfo ExpandedMinChargeInfo { get; set; }

        [JsonProperty]
        public ExpandedFixedChargeInfo ExpandedFixedChargeInfo { get; set; }

        [JsonProperty]
        public DateTime? ActivationDate { get; set; }

        [JsonProperty]
        public DateTime? PublishDate { get; set; }

        [JsonProperty]
        public TariffParameterFormatInfo TariffParameterFormatInfo { get; set; }

        [JsonProperty]
        public int mHighCurrency { get; set; }
    }
}
