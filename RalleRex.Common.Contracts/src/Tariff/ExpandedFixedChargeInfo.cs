/*
 * One expanded fixed-charge entry: a sanction load, a charge value, and the FixedChargeUnit that
 * value is expressed in.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class ExpandedFixedChargeInfo
    {
        [DataMember]
        public double SanctionLoad { get; set; }

        [DataMember]
        public double ChargeValue { get; set; }

        [DataMember]
        public FixedChargeUnit ChargeValueType { get; set; }
    }
}
