using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing previous charge report related data
    /// </summary>
    [DataContract]
    public class PreviousChargeReportVO : VO
    {
        /// <summary>
        /// data filter using different parameters;
        /// </summary>
        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; } // data filter using different parameters;
        /// <summary>
        /// shows whether the report is based on day, month or year basis
        /// </summary>
        [DataMember]
        public DurationType DurationType { get; set; } // duration type
        /// <summary>
        /// shows the report type. It may be a detailed report or a summary report
        /// </summary>
        [DataMember]
        public DebtReportType ReportType { get; set; } // report type
        /// <summary>
        /// debt left threshold
        /// </summary>
        [DataMember]
        public int DebtLeftThreshold { get; set; } // debt left threshold
        /// <summary>
        /// include debt recovered through vend?
        /// </summary>
        [DataMember]
        public bool IncDebtRecoveredThroughVend { get; set; } // include debt recovered through vend?

        /// <summary>
        /// Duration type, report type, threshold and the vend flag keep their defaults: zero, the
        /// first enum value and false.
        /// </summary>
        public PreviousChargeReportVO() : base()
        {
            // Created here so the filter is never null for callers building the request in code; a
            // deserialized request still needs it present in the message, since DataContract
            // deserialization does not run this constructor.
            this.DataFilterInfo = new DataFilterInfo();
        } // constructor
    } // end of class
}
