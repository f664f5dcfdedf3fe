/*
 * One subsidy part: SubsidyType, a public field still serialized through DataMember, and its
 * values.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class SubsidyPartInfo
    {
        [DataMember]
        public SubsityPartType SubsidyType;
        [DataMember]
        public double[] SubsidyValues { get; set; }
    }
}
