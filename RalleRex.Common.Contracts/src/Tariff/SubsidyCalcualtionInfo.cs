/*
 * Tariff parameters with Slabs, NonTelescopicFlags and SubsidyParts arrays; nothing here ties
 * their lengths together.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class SubsidyCalcualtionInfo: CategoryLevelTariffParams
    {
        [DataMember]
        public int[] Slabs { get; set; }
        [DataMember]
        public int[] NonTelescopicFlags { get; set; }
        [DataMember]
        public SubsidyPartInfo[] SubsidyParts { get; set; }
    }
}
