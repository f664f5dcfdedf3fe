/*
 * Result row for one tariff and month, holding a consumption value and a SubsidyValues array;
 * TariffCode is stored as given, without the trimming CategoryLevelTariffParams applies.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class CalulatedSubsidyInfo
    {
        [DataMember]
        public string TariffCode { get; set; }

        [DataMember]
        public int TariffId { get; set; }

        [DataMember]
        public double ConsumptionValue { get; set; }

        [DataMember]
        public DateTime ConsumptionMonth { get; set; }

        [DataMember]
        public double[] SubsidyValues { get; set; }
    }
}
