using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing sales information
    /// </summary>
    public class SalesInfo
    {
        /// <summary>
        /// transaction issue date  
        /// </summary>
        [DataMember]
        public DateTime Issuedate { get; set; } // transaction issue date  
        /// <summary>
        /// transaction count
        /// </summary>
        [DataMember]
        public long TransactionCount { get; set; } // transaction count
        /// <summary>
        /// Meter credit amount
        /// </summary>
        [DataMember]
        public double MeterCreditAmount { get; set; } // Meter credit amount
        /// <summary>
        /// previous charge deduction amount
        /// </summary>
        [DataMember]
        public double PrevChargeDeduction { get; set; } // previous charge deduction amount
        /// <summary>
        /// Free Vend amount
        /// </summary>
        [DataMember]
        public double FreeVendAmount { get; set; } // Free Vend amount
        /// <summary>
        /// transaction amount
        /// </summary>
        [DataMember]
        public double TransactionAmount { get; set; } // transaction amount
        /// <summary>
        /// ConnectionNo 
        /// </summary>
        [DataMember]
        public string ConnectionNo { get; set; } // ConnectionNo 
        /// <summary>
        /// PaymentMode 
        /// </summary>
        [DataMember]
        public PaymentMode PaymentMode { get; set; } // PaymentMode 
        /// <summary>
        /// ChequeDDNo 
        /// </summary>
        [DataMember]
        public string ChequeDDNo { get; set; } // ChequeDDNo 

        /// <summary>
        /// This class has no DataContract attribute, so its DataMember marks do not opt it into a
        /// data contract the way the other report rows are.
        /// </summary>
        public SalesInfo()
        {
        }
    }
}
