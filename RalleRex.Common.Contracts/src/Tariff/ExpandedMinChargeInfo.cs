/*
 * One expanded minimum-charge entry: a sanction load, an integer charge value, the type of that
 * value, and a MinChargeRule.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class ExpandedMinChargeInfo
    {
        [DataMember]
        public double SanctionLoad { get; set; }

        [DataMember]
        public int ChargeValue { get; set; }

        [DataMember]
        public MinimumChargeValueType ChargeValueType { get; set; }

        [DataMember]
        public MinChargeRule ChargeRule { get; set; }
    }
}
