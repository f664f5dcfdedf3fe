/*
 * Category-level minimum charge settings: integer slabs and slab values, a value-type array, an
 * optional flat minimum charge, and a charge rule.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class MinChargeInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public Int32[] Slabs { get; set; }

        [DataMember]
        public Int32[] SlabValues { get; set; }

        [DataMember]
        public MinimumChargeValueType[] SlabValuesType { get; set; }

        /// <summary>
        /// This is nullable, so a missing flat charge can be told apart from a flat charge of zero.
        /// </summary>
        [DataMember]
        public Int32? FlatMinCharge { get; set; }

        [DataMember]
        public MinChargeRule ChargeRule { get; set; }

     
    }
}
