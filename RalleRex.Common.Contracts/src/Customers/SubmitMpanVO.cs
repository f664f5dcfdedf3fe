/*
 * Batch request carrying only an integer ConnectionRefNo beside the inherited RequestID.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class SubmitMpanVO : BatchProcessorVO
    {
        [DataMember]
        public int ConnectionRefNo { get; set; }
    }
}
