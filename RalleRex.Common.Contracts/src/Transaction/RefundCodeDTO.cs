/*
 * Holds a list of RefundCodeInfo records. JSON output carries only RecordCount, which is 0 for a
 * null list and otherwise the item count, while DataContract output carries only the list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class RefundCodeDTO : DTO
    {
        [DataMember]
        [JsonIgnore]
        public List<RefundCodeInfo> Data { get; set; }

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
