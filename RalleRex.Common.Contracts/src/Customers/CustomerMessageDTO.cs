/*
 * Response listing customer messages: JSON sends only RecordCount, while the data-contract form
 * carries the full Data list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using RalleRex.Common.Contracts;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerMessageDTO : DTO
    {
        /// <summary>
        /// Read-only, so JSON deserialization ignores it; a null list counts as 0.
        /// </summary>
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

        [DataMember]
        [JsonIgnore]
        public List<CustomerMsgsInfo> Data { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }
    }
}
