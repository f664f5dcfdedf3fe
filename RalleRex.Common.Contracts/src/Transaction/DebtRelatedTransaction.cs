/*
 * Request and response contracts for debt payments and debt payment history. Both request types
 * normalise the connection number as it is assigned. The history response reports a count derived
 * from its list.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class DebtPaymentInfo : TransactionGeneralInfo
    {
    }

    [DataContract]
    public class DebtPaymentVO : VO
    {
        private string connectionNo;

        [DataMember]
        public string ConnectionNo
        {
            get
            {
                return connectionNo;
            }
            set
            {
                // Null passes through unchanged. Any other value is trimmed and upper-cased with
                // the current culture, so " ab12 " becomes "AB12".
                connectionNo = (value != null) ? value.Trim().ToUpper() : value;
            }
        }

        [DataMember]
        public TransactionPaymentDetailsInfo PaymentDetails { get; set; }


    }

    [DataContract]
    public class DebtPaymentDTO : DTO
    {
        [DataMember]
        public DebtPaymentInfo Data { get; set; }
    }

    [DataContract]
    public class DebtPaymentHistoryVO : VO
    {
        private string connectionNo;

        [DataMember]
        public string ConnectionNo
        {
            get
            {
                return connectionNo;
            }
            set
            {
                // Uses the same normalisation as DebtPaymentVO.ConnectionNo.
                connectionNo = (value != null) ? value.Trim().ToUpper() : value;
            }
        }

    }

    [DataContract]
    public class DebtPaymentHistoryDTO : DTO
    {
        [JsonProperty]
        public int RecordCount
        {
            get
            {
                // Gives 0 when Data is null and the list's Count otherwise. JSON output includes
                // this count and leaves the list out.
                return Data == null ? 0 : Data.Count;
            }
        }
        [JsonIgnore]
        [DataMember]
        public System.Collections.Generic.List<DebtPaymentInfo> Data { get; set; }
    }
}
