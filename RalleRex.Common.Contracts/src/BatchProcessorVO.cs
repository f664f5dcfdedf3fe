/*
 * Request base carrying RequestID; IPAddress has no DataMember, so the data contract never
 * serializes it.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts
{
    [DataContract]
    public class BatchProcessorVO
    {
        public string IPAddress { get; set; }
        [DataMember]
        public uint RequestID { get; set; }
    }
}
