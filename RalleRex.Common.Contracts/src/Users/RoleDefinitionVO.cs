/*
 * Extends VO with one RoleInfo and a flag for sending all records.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class RoleDefinitionVO : VO
    {
        [DataMember]
        public bool SendAllRecords { get; set; }
        
        [DataMember]
        public RoleInfo Data { get; set; }
    }
}
