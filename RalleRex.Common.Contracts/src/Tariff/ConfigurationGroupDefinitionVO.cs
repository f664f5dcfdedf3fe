/*
 * Request and response contracts for configuration groups. The request carries one
 * ConfigurationGroupInfo and a SendAllRecords flag. The response carries an array of them with
 * export data and audit fields.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class ConfigurationGroupDefinitionVO : VO
    {
        [DataMember]
        public ConfigurationGroupInfo Data { get; set; }

        [DataMember]
        public Boolean SendAllRecords { get; set; }
    }

    [DataContract]
    public class ConfigurationGroupDefinitionDTO : DTO
    {
        /// <summary>
        /// Counts the entries in Data and gives 0 when Data is null. JSON output includes this
        /// count, while JsonIgnore keeps Data itself out.
        /// </summary>
        [JsonProperty]
        public Int32 RecordCount
        {
            get
            {
                return Data == null ? 0 : Data.Length;
            }
        }
        [JsonIgnore]
        [DataMember]
        public ConfigurationGroupInfo[] Data { get; set; }

        [DataMember]
        public TariffExportDataSet TariffExportDataSet { get; set; }  

        [DataMember]
        public DateTime? LastModifiedDate { get; set; }

        [DataMember]
        public string LastModifiedBy { get; set; }

        [DataMember]
        public Int64 TransControlNo { get; set; }

    }
}
