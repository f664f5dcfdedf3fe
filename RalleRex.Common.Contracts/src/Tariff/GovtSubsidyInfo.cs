/*
 * Category-level government subsidy settings in two independent groups, each with its own
 * applicability flag. The energy-charge group has rate prices, a subsidy type and slab values. The
 * fixed-or-demand-charge group has slabs, a subsidy type and slab values.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class GovtSubsidyInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public double[] ECRatePrices { get; set; }

        [DataMember]
        public Boolean IsApplicableOnEnergyCharge { get; set; }

        [DataMember]
        public ECGovtSubsidyType ECGovtSubsidyType { get; set; }

        [DataMember]
        public double[] ECGovtSubsidySlabValues { get; set; }



        [DataMember]
        public Boolean IsApplicableOnFixedOrDemandCharge { get; set; }

        [DataMember]
        public Int32[] FCOrDCSlabs { get; set; }

        [DataMember]
        public FCOrDCGovtSubsidyType FCOrDCGovtSubsidyType { get; set; }

        [DataMember]
        public double[] FCOrDCGovtSubsidySlabValues { get; set; }

    
    }
}
