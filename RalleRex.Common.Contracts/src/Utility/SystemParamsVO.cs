/*
 * Extends VO with one SystemParamsInfo as its Data.
 */
using System.Runtime.Serialization;


namespace RalleRex.Common.Contracts.Utility
{
    [DataContract]
    public class SystemParamsVO : VO
    {
        [DataMember]
        public SystemParamsInfo Data { get; set; }

    }
}
