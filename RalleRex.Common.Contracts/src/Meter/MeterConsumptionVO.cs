/*
 * Request naming a meter by MeterNo, which is not normalised here, and carrying one
 * MeterConsumptionInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Meter
{
    [DataContract]
    public class MeterConsumptionVO : VO
    {
        [DataMember]
        public string MeterNo { get; set; }
        [DataMember]
        public MeterConsumptionInfo Data { get; set; }
    }
}
