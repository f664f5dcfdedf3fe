/*
 * Extends DTO with one SystemParamsInfo as its Data.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Utility
{
    [DataContract]
    public class SystemParamsDTO : DTO
    {
        [DataMember]
        public SystemParamsInfo Data { get; set; }
    }
}
