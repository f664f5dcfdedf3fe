/*
 * Request carrying one CustomerInfo and a search type, with the caller and operation fields
 * inherited from VO.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerManagementVO : VO
    {
        [DataMember]
        public CustomerSearchType CustomerSearchType { get; set; }

        [DataMember]
        public CustomerInfo Data { get; set; }
    }
}
