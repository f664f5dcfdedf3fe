/*
 * Carries a list of UserMessageInfo records and a transaction control number.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class UserMessageDTO:DTO
    {
        [Newtonsoft.Json.JsonProperty]
        public int RecordCount
        {
            get
            {
                
                // A null list reports 0. JSON output carries this count, while JsonIgnore removes
                // Data from it.
                if (Data == null)
                {
                    return 0;
                }

                return Data.Count;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [DataMember]
        public List<UserMessageInfo> Data { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }
    }
}
