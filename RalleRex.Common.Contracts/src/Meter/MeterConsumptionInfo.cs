/*
 * One month's consumption record: an AccEnergyIndex plus ConsumptionValues and EnergyCodes arrays,
 * whose lengths nothing here forces to match.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Meter
{
    [DataContract]
    public class MeterConsumptionInfo
    {
        [DataMember]
        public DateTime ConsumptionMonth { get; set; }
        [DataMember]
        public int AccEnergyIndex { get; set; }
        [DataMember]
        public double[] ConsumptionValues { get; set; }
        [DataMember]
        public int[] EnergyCodes { get; set; }
    }
}
