using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing refund code report 
    /// </summary>
    [DataContract]
    public class RefundCodeReportVO : VO
    {
        /// <summary>
        /// data filter using different parameters;
        /// </summary>
        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; } // data filter using different parameters;
        /// <summary>
        /// shows the report type for example summary or detailed report
        /// </summary>
        [DataMember]
        public ReportType ReportType { get; set; } // shows the report type for example summary or detailed report
        /// <summary>
        /// sre the includes cash?
        /// </summary>
        [DataMember]
        public bool IsIncludeCash { get; set; } // sre the includes cash?
        /// <summary>
        /// include credit account?
        /// </summary>
        [DataMember]
        public bool IsIncludeCreditAccount { get; set; } // include credit account?
        /// <summary>
        /// include cheque?
        /// </summary>
        [DataMember]
        public bool IsIncludeCheque { get; set; } // include cheque?
        /// <summary>
        /// include transfer out?
        /// </summary>
        [DataMember]
        public bool IsIncludeTransferOut { get; set; } // include transfer out?

        /// <summary>
        /// The four include flags default to false, so a request that sets none of them asks for no
        /// payment kind.
        /// </summary>
        public RefundCodeReportVO() : base()
        {
            // Filter created eagerly so its string fields begin as empty strings, not null, when
            // the request is built in code.
            this.DataFilterInfo = new DataFilterInfo();
        } // constructor
    } // end of class
}
