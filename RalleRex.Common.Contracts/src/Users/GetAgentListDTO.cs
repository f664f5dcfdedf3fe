/*
 * Response that lists agents as plain strings. The list stays null unless it is assigned.
 */
namespace RalleRex.Common.Contracts.Users
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class GetAgentListDTO : DTO
    {
        [DataMember]
        public List<String> AgentList { get; set; }
    }
}
