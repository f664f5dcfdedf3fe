/*
 * Carries one string status code, serialized under the name StatusCode.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts
{
    [DataContract]
    public class ResponseHeader
    {
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
    }
}
