/*
 * Holds tariff categories as an array, together with a transaction control number and a record
 * count derived from the array.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class TariffCategoryDefinitionDTO : DTO
    {
        [DataMember]
        public long TransControlNo { get; set; }

        /// <summary>
        /// JSON gets only this count, because Data is JsonIgnore; DataContract output gets Data but
        /// not the count. The count is 0 when Data is null, otherwise the array length, so three
        /// categories give 3.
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
                return Data.Length;
            }
        }

        [DataMember]
        [JsonIgnore]
        public TariffCategoryInfo[] Data { get; set; }
    }
}
