/*
 * Records one feature's publish state for a tariff: the feature's name, code and group, the tariff
 * ID, and activation and publish dates, which are nullable so either may be absent.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    public class PublishStatus
    {
        [DataMember]
        public string FeatureName { get; set; }

        [DataMember]
        public FeatureCode FeatureCode { get; set; }

        [DataMember]
        public DateTime? ActivationDate { get; set; }

        [DataMember]
        public DateTime? PublishDate { get;set;}

        [DataMember]
        public int TariffID { get;set;}

        [DataMember]
        public string FeatureGroup { get; set; }
    }
}
