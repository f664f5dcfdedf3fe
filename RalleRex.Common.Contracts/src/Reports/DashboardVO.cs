using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A Class containing dashboard vo
    /// </summary>
    [DataContract]
    public class DashboardVO : VO
    {
        /// <summary>
        /// shows whether the report is based on day, month or year basis
        /// </summary>
        [DataMember]
        public DurationType DurationType { get; set; } // shows whether the report is based on day, month or year basis
        /// <summary>
        /// sales start date for the dashboard
        /// </summary>
        [DataMember]
        public DateTime? SalesStartDate { get; set; } // sales start date for the dashboard
        /// <summary>
        /// sales by day, month or year
        /// </summary>
        [DataMember]
        public string SalesBy { get; set; } // sales by day, month or year
        /// <summary>
        /// months for the irregular recharge
        /// </summary>
        [DataMember]
        public int IrregularRechargeMonths { get; set; } // months for the irregular recharge
        /// <summary>
        /// ThresholdAmount for the irregular recharge
        /// </summary>
        [DataMember]
        public int? IrregularRechargeThresholdAmount { get; set; } // threshold amount for the irregular recharge

        /// <summary>
        /// Nothing is initialised: SalesStartDate and the threshold amount stay null,
        /// IrregularRechargeMonths stays zero and SalesBy stays null unless the caller sets them.
        /// </summary>
        public DashboardVO()
            : base()
        {
            
        } // constructor
    } // end of class
}
