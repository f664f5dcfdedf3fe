using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
    /// <summary>
    /// Wraps one SettlementCodeInfo, serialized under the lower-case member name data, on top of
    /// the VO base.
    /// </summary>
    [DataContract]
    public class SettlementCodeVO : VO
    {
        [DataMember]
        public SettlementCodeInfo data { get; set; }
    }
}
