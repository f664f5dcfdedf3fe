/*
 * Describes one decommissioning record: connection and meter numbers, customer name, postcode and
 * Mpan, issue date, the acting user, a token, connection mode and HesId. The identifier and token
 * setters normalize input when it is assigned; the other strings are stored exactly as given.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class DecommissioningInfo
    {
        private string connectionNo;
        private string meterNo;
        private string token;

        [DataMember]
        public string ConnectionNo
        {
            get
            {
                return connectionNo;
            }
            set
            {
                // Trimmed and uppercased, so " ab12 " becomes "AB12"; null stays null and an
                // all-blank value becomes empty.
                connectionNo = value == null ? value : connectionNo = value.Trim().ToUpper();
            }
        }

        [DataMember]
        public string MeterNo
        {
            get
            {
                return meterNo;
            }
            set
            {
                meterNo = value == null ? value : meterNo = value.Trim().ToUpper();
            }
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Postcode { get; set; }

        [DataMember]
        public string Mpan { get; set; }

        [DataMember]
        public DateTime? IssueDate { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                // The token is trimmed only, so its case is kept.
                token = value == null ? value : token = value.Trim();
            }
        }

        [DataMember]
        public ConnectionMode ConnectionMode { get; set; }

        /// <summary>
        /// HesId carries JsonProperty only, so it is written to JSON but left out by
        /// DataContractSerializer.
        /// </summary>
        [JsonProperty]
        public int? HesId { get; set; }
    }
}
