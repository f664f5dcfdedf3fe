using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing settlement code report 
    /// </summary>
    [DataContract]
    public class SettlementCodeReportVO : VO
    {
        /// <summary>
        /// data filter using different parameters;
        /// </summary>
        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; } // data filter using different parameters; 
        /// <summary>
        /// shows the report type for example summary or detailed
        /// </summary>
        [DataMember]
        public ReportType ReportType { get; set; } // shows the report type
        /// <summary>
        /// Is include cash?
        /// </summary>
        [DataMember]
        public bool IsIncludeCash { get; set; } // Is include cash?
        /// <summary>
        /// Is include credit account?
        /// </summary>
        [DataMember]
        public bool IsIncludeCreditAccount { get; set; } // Is include credit account?
        /// <summary>
        /// Is include cheque?
        /// </summary>
        [DataMember]
        public bool IsIncludeCheque { get; set; } // Is include cheque?
        /// <summary>
        /// Is include transfer out?
        /// </summary>
        [DataMember]
        public bool IsIncludeTransferOut { get; set; } // Is include transfer out?

        /// <summary>
        /// The four include flags default to false when not set by the caller.
        /// </summary>
        public SettlementCodeReportVO()
            : base()
        {
            // Filter created here, like the refund code request, so its text fields are empty
            // strings rather than null.
            this.DataFilterInfo = new DataFilterInfo();
        } // constructor
    } // end of class
}
