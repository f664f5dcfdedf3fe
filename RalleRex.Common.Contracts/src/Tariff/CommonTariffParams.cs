/*
 * Base tariff dates and editor. These properties have no DataMember, so only Json.NET serializes
 * them, under the full names ActivationDate, PublishDate, LastModifiedDate and LastModifiedBy.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class CommonTariffParams
    {
        [JsonProperty(PropertyName = "ActivationDate")]
        public DateTime? ADate { get; set; }
        [JsonProperty(PropertyName = "PublishDate")]
        public DateTime? PDate { get; set; }
        [JsonProperty(PropertyName = "LastModifiedDate")]
        public DateTime? LMDate { get; set; }
        [JsonProperty(PropertyName = "LastModifiedBy")]
        public string LMBy { get; set; }
    }
}
