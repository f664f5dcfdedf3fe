/*
 * Holds a list of ABCCodeInfo records. JSON output carries only the derived RecordCount, which is
 * 0 for a null list and otherwise the item count, while DataContract output carries only the list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class ABCCodeDTO : DTO
    {
        [DataMember]
        [JsonIgnore]
        public List<ABCCodeInfo> Data { get; set; }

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
