using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
    /// <summary>
    /// Wraps one RefundCodeInfo, serialized under the lower-case member name data, on top of the VO
    /// base.
    /// </summary>
    [DataContract]
    public class RefundCodeVO : VO
    {
        [DataMember]
        public RefundCodeInfo data { get; set; }
    }
}
