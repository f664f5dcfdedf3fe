/*
 * Request carrying one CustomerMsgsInfo plus the caller and operation fields inherited from VO.
 */
using System.Runtime.Serialization;
using RalleRex.Common.Contracts;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerMessageVO : VO
    {
        [DataMember]
        public CustomerMsgsInfo Data { get; set; }
    }
}
