/*
 * Describes one tariff category: its code, description, consumer type, feature set number,
 * definition status and transaction control number. The string setters normalize input as it
 * arrives, so stored values come back already trimmed and, for the code and consumer type,
 * uppercased.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class TariffCategoryInfo
    {
        private string description;
        private string tariffCode;
        private string consumerType;

        /// <summary>
        /// This property has no DataMember, so neither DataContractSerializer nor Json.NET, which
        /// follows DataMember on DataContract types, serializes it; after deserialization it is 0.
        /// </summary>
        public int TariffRefNo { get; set; }

        [DataMember]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // The description is only trimmed, so its case is kept; null stays null.
                description = value == null ? value : description = value.Trim();
            }
        }

        [DataMember]
        public string TariffCode
        {
            get
            {
                return tariffCode;
            }
            set
            {
                // The code is trimmed and then uppercased, so " t01a " becomes "T01A"; null stays
                // null and an all-blank value becomes empty.
                tariffCode = value == null ? value : tariffCode = value.Trim().ToUpper();
            }
        }

        [DataMember]
        public string ConsumerType
        {
            get
            {
                return consumerType;
            }
            set
            {
                // The same rule applies as for TariffCode: trim, then uppercase, with null kept.
                consumerType = value == null ? value : consumerType = value.Trim().ToUpper();
            }
        }

        [DataMember]
        public int FeatureSetNo { get; set; }

        [DataMember]
        public TariffDefinitionStatus Status { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }
    }
}
