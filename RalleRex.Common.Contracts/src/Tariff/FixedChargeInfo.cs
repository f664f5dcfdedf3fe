/*
 * Category-level fixed-charge settings: optional upper and lower bounds, an optional unit, a slab
 * definition type, and slab arrays.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class FixedChargeInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public double? MaxFixedCharge { get; set; }

        [DataMember]
        public double? MinFixedCharge { get; set; }

        //For Fixed Charge
        [DataMember]
        public FixedChargeUnit? ChargeUnit { get; set; }

        //For Fixed Charge
        [DataMember]
        public FixedChargeSlabType SlabDefType { get; set; }

        /// <summary>
        /// SlabValueType, SlabValues, Slabs and NonTelescopicFlags are independent arrays, and
        /// nothing here checks that their lengths agree.
        /// </summary>
        [DataMember]
        public FixedChargeUnit[] SlabValueType { get; set; }

        [DataMember]
        public double[] SlabValues { get; set; }

        [DataMember]
        public Int32[] Slabs { get; set; }

        [DataMember]
        public Boolean[] NonTelescopicFlags { get; set; }

    }
}
