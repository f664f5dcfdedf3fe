/*
 * Packages a tariff export as one configuration group plus an array of SubmitTariffInfo, with a
 * record count derived from that array.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class TariffExportDataSet
    {
        [DataMember]
        public ConfigurationGroupInfo ConfigurationGroupInfo { get; set; }

        /// <summary>
        /// Only this count reaches JSON, because the array is JsonIgnore, while DataContract output
        /// carries the array but not the count. The count is 0 for a null array, otherwise its
        /// length.
        /// </summary>
        [JsonProperty]
        public int RecordCount
        {
            get
            {
                if (TariffDataSet == null)
                {
                    return 0;
                }
                return TariffDataSet.Length;
            }
        }

        [DataMember]
        [JsonIgnore]
        public SubmitTariffInfo[] TariffDataSet { get; set; }
    }
}
