/*
 * Adds an energy charge rebate value and its ECRebateType to the category-level parameters
 * inherited from CategoryLevelTariffParams.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class RebateInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public double EnergyChargeRebate { get; set; }

        [DataMember]
        public ECRebateType ECRebateType { get; set; }
    }

}
