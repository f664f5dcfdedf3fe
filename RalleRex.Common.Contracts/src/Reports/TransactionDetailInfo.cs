using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing transaction detail information
    /// </summary>
    [DataContract]
    public class TransactionDetailInfo
    {
        /// <summary>
        /// Transaction Date
        /// </summary>
        [DataMember]
        public DateTime Issuedate { get; set; } // Transaction Date
        /// <summary>
        /// Total Number of Transaction type
        /// </summary>
        [DataMember]
        public TransType TransType { get; set; } // Total Number of Transaction type
        /// <summary>
        /// Transaction Count
        /// </summary>
        [DataMember]
        public int TransCount { get; set; } // Transaction Count
    }
}
