/*
 * Response whose only added payload is one CustomerInfo, beside the base DTO fields.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerManagementDTO : DTO
    {
        [DataMember]
        public CustomerInfo Data { get; set; }
    }
}
