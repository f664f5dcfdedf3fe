/*
 * Extends the inherited category-level tariff parameters with a frequency, a type and an integer
 * rate that together describe retrospective debt recovery for a category.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class RetrospectiveDebtRecoveryInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public RetrospectiveDebtRecoveryFrequency Frequency { get; set; }

        [DataMember]
        public RetrospectiveDebtRecoveryType Type { get; set; }
        
        [DataMember]
        public int Rate { get; set; }
    }
}
