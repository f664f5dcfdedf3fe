/*
 * Request and response for a list of RSP entries, each pairing an RSP code with a company name.
 * The request adds nothing to its base type, and the response list may be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class GetRSPListVO : VO
    {        
    }

    [DataContract]
    public class GetRSPListDTO : DTO
    {
        [DataMember]
        public List<RSPInfo> RSPList { get; set; }
    }

    [DataContract]
    public class RSPInfo
    {
        [DataMember]
        public string RSPCode { get; set; }

        [DataMember]
        public string CompanyName { get; set; }
    }
}
