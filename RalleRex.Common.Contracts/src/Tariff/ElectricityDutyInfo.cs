/*
 * Electricity duty settings for a tariff category. It has flags for each charge the duty may apply
 * to, an EDType, and slab arrays.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class ElectricityDutyInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public bool IsApplicableOnEnergyCharge { get; set; }

        [DataMember]
        public bool IsApplicableOnFixedCharge { get; set; }

        [DataMember]
        public bool IsApplicableOnMinCharge { get; set; }

        [DataMember]
        public bool IsApplicableOnFAC { get; set; }

        /// <summary>
        /// Backing field written by the SlabDefType setter. It is protected, so derived classes can
        /// read it.
        /// </summary>
        protected SlabType _SlabDefType;

        [DataMember]
        public EDType EDType { get; set; }

        /// <summary>
        /// Slabs, SlabValues and NonTelescopicFlags are separate arrays, and nothing here checks
        /// that their lengths agree.
        /// </summary>
        [DataMember]
        public Int32[] Slabs { get; set; }

        [DataMember]
        public double[] SlabValues { get; set; }

        [DataMember]
        public Boolean[] NonTelescopicFlags { get; set; }

        public SlabType SlabDefType
        {
            get { return SlabType.Consumption; }
            set { _SlabDefType = value; }
        }
    }
}
