using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// class contains the transaction summary info
    /// </summary>
    [DataContract]
    public class TransactionSummaryInfo
    {
        /// <summary>
        /// Transaction Date
        /// </summary>
        [DataMember]
        public DateTime Issuedate { get; set; } // Transaction Date
        /// <summary>
        /// Vend Amount on that specific day.
        /// </summary>
        [DataMember]
        public double Amount { get; set; } // Vend Amount on that specific day.
        /// <summary>
        /// Total Number of Transaction.
        /// </summary>
        [DataMember]
        public int TransCount { get; set; } // Total Number of Transaction.
    }
}
