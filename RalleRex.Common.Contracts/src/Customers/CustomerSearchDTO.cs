/*
 * Search response: JSON carries only RecordCount, while the data contract carries the CustomerInfo
 * list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerSearchDTO : DTO
    {
        [JsonProperty]
        public int RecordCount
        {
            // A null Data list counts as 0 instead of throwing.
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
        public List<CustomerInfo> Data { get; set; }
    }
}
