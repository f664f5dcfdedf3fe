/*
 * Holds a list of DecommissioningInfo records. JSON output carries only the derived RecordCount,
 * which is 0 for a null list and otherwise the list count, while DataContract output carries only
 * the list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class DecommissioningDTO : DTO
    {
        [DataMember]
        [JsonIgnore]
        public List<DecommissioningInfo> Data { get; set; }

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
    }
}
