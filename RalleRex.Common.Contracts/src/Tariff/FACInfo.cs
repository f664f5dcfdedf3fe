/*
 * Category-level FAC settings holding a type, a frequency and a single double value.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{

    [DataContract]
    public class FACInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public FACType Type { get; set; }

        [DataMember]
        public FACFrequency Frequency { get; set; }

        [DataMember]
        public double Value { get; set; }
    }
}
