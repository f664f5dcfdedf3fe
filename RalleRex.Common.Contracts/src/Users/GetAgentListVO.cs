/*
 * Request that carries a single code.
 */
namespace RalleRex.Common.Contracts.Users
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;


    [DataContract]
    public class GetAgentListVO : VO
    {
        private string rSPCode;
        [DataMember]
        public string RSPCode
        {
            get { return rSPCode; }
            // The setter trims and uppercases, so " r1 " is stored as "R1". Null stays null.
            set { rSPCode = value != null ? (value.Trim().ToUpper()) : null; }
        }
    }
}
