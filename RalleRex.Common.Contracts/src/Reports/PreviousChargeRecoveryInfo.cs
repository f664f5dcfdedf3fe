using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing prechargerecovery information
    /// </summary>
    [DataContract]
    public class PreviousChargeRecoveryInfo
    {
        /// <summary>
        /// Recovery Date
        /// </summary>
        [DataMember]
        public DateTime? Date { get; set; } // Recovery Date

        /// <summary>
        /// Total number of transactions.
        /// </summary>
        [DataMember]
        public short TransCount { get; set; }  // Total number of recovery

        /// <summary>
        /// Debt recovered value
        /// </summary>
        [DataMember]
        public double DebtRecovered { get; set; } // Debts recovered on this day.

        /// <summary>
        /// remaining debt to be recovered
        /// </summary>
        [DataMember]
        public double FreeDebt { get; set; } // Remaining debt to be recovered
    }
}
