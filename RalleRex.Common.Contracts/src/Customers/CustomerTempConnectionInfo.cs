/*
 * One customer's temporary connection entry, holding a normalised connection number,
 * TemporaryConnectionInfo details, an optional ChangeId and audit fields.
 */
using System;
using System.Runtime.Serialization;
using RalleRex.Common.Contracts.Tariff;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerTempConnectionInfo
    {
        protected string connectionNo;

        [DataMember]
        public string ConnectionNo
        {
            get { return connectionNo; }
            // Trimmed and upper-cased as in CustomerContactInfo; a null is kept.
            set { connectionNo = value != null ? value.Trim().ToUpper() : value; }
        }

        [DataMember]
        public TemporaryConnectionInfo TemporaryConnection { get; set; }

        /// <summary>
        /// Nullable, so an entry without a change id serializes as null rather than 0.
        /// </summary>
        [DataMember]
        public int? ChangeId { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }

        [DataMember]
        public string LastModifiedBy { get; set; }

        [DataMember]
        public DateTime? LastModifiedDate { get; set; }

        [DataMember]
        public bool IsTokenGenerated { get; set; }
    }
}
