/*
 * Batch request identifying the customer by the integer ConnectionRefNo; RequestID comes from
 * BatchProcessorVO.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class DeactivateCustomerVO : BatchProcessorVO
    {
        [DataMember]
        public int ConnectionRefNo { get; set; }
    }
}
