using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A Class containing sales value
    /// </summary>
    [DataContract]
    public class SalesVO : VO
    {
        /// <summary>
        /// data filter using different parameters
        /// </summary>
        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; } // data filter using different parameters
        /// <summary>
        /// include free vend amount
        /// </summary>
        [DataMember]
        public bool IncFreeVend { get; set; } // include free vend amount
        /// <summary>
        /// include free vend amount from credit account
        /// </summary>
        [DataMember]
        public bool IncFreeVendFromCreditAc { get; set; } // include free vend amount from credit account
        /// <summary>
        /// connection mode
        /// </summary>
        [DataMember]
        public ReportConnectionMode ConnectionMode { get; set; } // connection mode
        /// <summary>
        /// which report type for example summary or detailed report.
        /// </summary>
        [DataMember]
        public ReportType ReportType { get; set; } // which report type for example summary or detailed report.
        /// <summary>
        /// get the report according to by day, week or month.
        /// </summary>
        [DataMember]
        public DurationType DurationType { get; set; } // get the report according to by day, week or month.

        public SalesVO()
            : base()
        {
            // Filter created so its text fields start as empty strings; both free vend flags
            // default to false.
            this.DataFilterInfo = new DataFilterInfo();
        } // constructor
    } // end of class
}
