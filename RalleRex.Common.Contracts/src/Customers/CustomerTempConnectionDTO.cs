/*
 * Temporary connection response: JSON exposes RecordCount, and data contracts expose the list plus
 * transaction and modification details.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using RalleRex.Common.Contracts;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerTempConnectionDTO : DTO
    {
        [JsonProperty]
        public int RecordCount
        {
            // Has no setter, so JSON input can't set it; a null Data list counts as 0.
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
        public List<CustomerTempConnectionInfo> Data { get; set; }

        /// <summary>
        /// These response-level fields sit beside the per-item ones in CustomerTempConnectionInfo.
        /// </summary>
        [DataMember]
        public long TransControlNo { get; set; }

        [DataMember]
        public DateTime? LastModifiedDate { get; set; }

        [DataMember]
        public string LastModifiedBy { get; set; }
    }
}
