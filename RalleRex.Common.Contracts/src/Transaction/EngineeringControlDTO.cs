/*
 * Holds a list of EngineeringControlInfo records. JSON carries only RecordCount, which is 0 for a
 * null list and otherwise its count, while DataContract output carries only the list; the order of
 * the attributes does not matter.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class EngineeringControlDTO : DTO
    {
        [JsonProperty]
        public int RecordCount
        {
            get
            {
                if (Data == null)
                {
                    return 0;
                }
                return Data.Count;
            }
        }

        [JsonIgnore]
        [DataMember]
        public List<EngineeringControlInfo> Data { get; set; }
    }
}
