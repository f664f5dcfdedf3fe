/*
 * Describes one settlement code record. It holds connection and meter numbers, customer name,
 * postcode, Mpan and address, generation and issue dates, and amount, credit, debt and balance
 * figures. It also holds the token, refund operation type, payment mode and details, a transaction
 * acknowledgement number, health status, a reason code with remarks, the acting user, connection
 * mode and HesId. Only the connection number, meter number and token are normalized on set.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class SettlementCodeInfo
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
                connectionNo = value == null ? value : connectionNo = value.Trim().ToUpper(); ;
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
        public DateTime? GenerationDate { get; set; }

        [DataMember]
        public DateTime? IssueDate { get; set; }

        /// <summary>
        /// Amount, Credit, Debt and Balance are stored independently, and nothing in this type
        /// derives Balance from the other three.
        /// </summary>
        [DataMember]
        public int Amount { get; set; }

        [DataMember]
        public int Credit { get; set; }

        [DataMember]
        public int Debt { get; set; }

        [DataMember]
        public int Balance { get; set; }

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
        public RefundMoneyOperationType RefundMoneyOperationType { get; set; }

        [DataMember]
        public long TransAckNo { get; set; }

        [DataMember]
        public string PaymentDetails { get; set; }

        [DataMember]
        public RefundMoneyPaymentMode RefundMoneyPaymentMode { get; set; }

        /// <summary>
        /// Unlike the nullable HealthStatus on ABCCodeInfo, this is a plain bool, so a missing
        /// value deserializes as false.
        /// </summary>
        [DataMember]
        public bool HealthStatus { get; set; }

        [DataMember]
        public SettlementReasonCode ReasonCode { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public ConnectionMode ConnectionMode { get; set; }

        /// <summary>
        /// The address lines and the house number are stored as given, without trimming or case
        /// change.
        /// </summary>
        [DataMember]
        public string Addr1 { get; set; }

        [DataMember]
        public string Addr2 { get; set; }

        [DataMember]
        public string Addr3 { get; set; }

        [DataMember]
        public string Addr4 { get; set; }

        [DataMember]
        public string HouseNo { get; set; }

        /// <summary>
        /// HesId carries JsonProperty only, so it is written to JSON but omitted by
        /// DataContractSerializer.
        /// </summary>
        [JsonProperty]
        public int? HesId { get; set; }
    }
}
