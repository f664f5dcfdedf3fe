/*
 * Batch request pairing one LegacyCustomer with an IsDelete flag; IPAddress isn't serialized.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class SyncLegacyCustomerVO : BatchProcessorVO
    {
        [DataMember]
        public LegacyCustomer Data { get; set; }

        [DataMember]
        public bool IsDelete { get; set; }
    }
}
