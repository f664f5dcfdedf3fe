/*
 * Batch request naming a connection number.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class DeleteCustomerVO : BatchProcessorVO
    {
        private string connectionNo;
        [DataMember]
        public string ConnectionNo
        {
            get { return connectionNo; }
            // Only trimmed, not upper-cased as in CustomerContactInfo, so " c-1 " is stored as
            // "c-1".
            set { connectionNo = value != null ? value.Trim() : value; }
        }
    }
}
