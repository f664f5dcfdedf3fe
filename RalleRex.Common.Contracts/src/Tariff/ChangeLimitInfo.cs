/*
 * Adds change-limit slabs to the category-level tariff parameters: slab boundaries plus two int
 * arrays of slab values.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    /// <summary>
    /// Add Change Limit Info
    /// </summary>
    [DataContract]
    public class ChangeLimitInfo : CategoryLevelTariffParams
    {
        protected SlabType _SlabDefType;
        [DataMember]
        public int[] Slabs { get; set; }
        [DataMember]
        public int[] ECLSlabValues { get; set; }
        [DataMember]
        public int[] MCLSlabValues { get; set; }
        /// <summary>
        /// Lacks DataMember, so it is left out of the data contract; reading it gives
        /// SlabType.Demand.
        /// </summary>
        public SlabType SlabDefType 
        {
            get
            {
                return SlabType.Demand;
            }
            set
            {
                _SlabDefType = value;
            }
        }
    }
}
