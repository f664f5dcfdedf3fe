/*
 * Describes one ABC code record for a connection. It holds meter and connection identifiers, the
 * code, reading and issue dates, the energy register and consumption, health, credit and debt
 * figures, customer name, postcode and Mpan, the acting user, connection mode and HesId. The
 * identifier setters normalize input, and many readings are nullable so that an absent value stays
 * distinct from zero.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class ABCCodeInfo
    {
        /// <summary>
        /// These backing fields are protected, so a subclass can assign them directly and bypass
        /// the trimming and uppercasing that the setters apply.
        /// </summary>
        protected string meterNo;
        protected string connectionNo;
        protected string code;

        [DataMember]
        public String MeterNo
        {
            get
            {
                return meterNo;
            }
            set
            {
                // Meter and connection numbers are trimmed and uppercased, so " ab12 " becomes
                // "AB12"; null is kept as null.
                meterNo = value == null ? value : meterNo = value.Trim().ToUpper();
            }
        }

        [DataMember]
        public String ConnectionNo
        {
            get
            {
                return connectionNo;
            }
            set
            {
                connectionNo = value == null ? value : connectionNo = value.Trim().ToUpper();
            }
        }

        [DataMember]
        public String Code
        {
            get
            {
                return code;
            }
            set
            {
                // The code is trimmed only, so its case is preserved.
                code = value == null ? value : code = value.Trim();
            }
        }

        [DataMember]
        public DateTime? ReadingDate { get; set; }

        [DataMember]
        public DateTime? IssueDate { get; set; }

        [DataMember]
        public double EnergyRegister { get; set; }

        [DataMember]
        public double? Consumption { get; set; }

        [DataMember]
        public bool? HealthStatus { get; set; }

        [DataMember]
        public int? CreditUsed { get; set; }

        [DataMember]
        public int? OutstandingDebt { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Postcode { get; set; }

        [DataMember]
        public string Mpan { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public ConnectionMode ConnectionMode { get; set; }

        /// <summary>
        /// HesId carries JsonProperty only, so it appears in JSON but DataContractSerializer leaves
        /// it out.
        /// </summary>
        [JsonProperty]
        public int? HesId { get; set; }
    }
}
