/*
 * Response carrying a seed number, an auth string, tariff data and a config token.
 */
namespace RalleRex.Common.Contracts.Tariff
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;
    using Newtonsoft.Json;

    [DataContract]
    public class MeterTariffDataDTO : DTO
    {
        #region DataMembers
        [DataMember]
        public int TxnSeed { get; set; }

        [DataMember]
        public string TxnAuth { get; set; }

        /// <summary>
        /// JsonIgnore on this member and on ConfigToken keeps them out of Newtonsoft JSON, while
        /// the data contract still carries all four members.
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public string TariffData { get; set; }

        [DataMember]
        [JsonIgnore]
        public string ConfigToken { get; set; }
        #endregion
    }
}
