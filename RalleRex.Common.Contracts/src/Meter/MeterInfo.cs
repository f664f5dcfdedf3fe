/*
 * Describes one meter: number, type and its description, phase, element, status, state, tariff,
 * feature set, accounting mode, limits, manufacturer number, and group and related identifiers.
 * Every member is a DataMember without EmitDefaultValue = false, so each is written even at its
 * default value.
 */
namespace RalleRex.Common.Contracts.Meter
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterInfo
    {
        #region DataMembers

        [DataMember]
        public string MeterNo { get; set; }

        [DataMember]
        public int MeterType { get; set; }

        [DataMember]
        public string MeterTypeDescription { get; set; }

        [DataMember]
        public int Phase { get; set; }

        [DataMember]
        public int Element { get; set; }

        /// <summary>
        /// FACId and FCDaysId are public fields rather than properties. DataMember serializes them
        /// in the same way, but code that reflects only over properties will not see them.
        /// </summary>
        [DataMember]
        public int? FACId;

        [DataMember]
        public int? FCDaysId;

        [DataMember]
        public MeterStatus Status { get; set; }

        [DataMember]
        public MeterState State { get; set; }

        [DataMember]
        public string TariffCode { get; set; }

        [DataMember]
        public string TariffDescription { get; set; }

        [DataMember]
        public int FeatureSetNo { get; set; }

        [DataMember]
        public AccountingMode AccountingMode { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        /// <summary>
        /// MaxLoadLimit is a double while MaxCurrentLimit is an int, so the two limits do not share
        /// a numeric type.
        /// </summary>
        [DataMember]
        public double MaxLoadLimit { get; set; }

        [DataMember]
        public int MaxCurrentLimit { get; set; }

        [DataMember]
        public string MeterMfgNo { get; set; }

        [DataMember]
        public string TariffLabel { get; set; }

        /// <summary>
        /// Null when no debt identifier is set. By contrast, the non-nullable GroupId defaults to
        /// 0.
        /// </summary>
        [DataMember]
        public int? DebtId { get; set; }

        [DataMember]
        public string GroupCode { get; set; }

        [DataMember]
        public int GroupId { get; set; }

        [DataMember]
        public string AccountingEnergies { get; set; }

        #endregion
    }
}
