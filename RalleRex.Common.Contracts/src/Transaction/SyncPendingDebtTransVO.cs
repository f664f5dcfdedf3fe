/*
 * Extends BatchProcessorVO with one integer, HesId, sent as a data member.
 */
namespace RalleRex.Common.Contracts.Transaction
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class SyncPendingDebtTransVO : BatchProcessorVO
    {
        [DataMember]
        public int HesId { get; set; }
    }
}
