/*
 * Carries a list of RoleInfo records and a transaction control number.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class RoleDefinitionDTO : DTO
    {
        [Newtonsoft.Json.JsonProperty]
        public int RecordCount
        {
            get
            {

                // RecordCount is computed rather than stored, and a null list counts as 0.
                // JsonProperty puts it in JSON output, where Data itself is ignored.
                if (Data == null)
                {
                    return 0;
                }

                return Data.Count;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [DataMember]
        public List<RoleInfo> Data { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }
    }
}
