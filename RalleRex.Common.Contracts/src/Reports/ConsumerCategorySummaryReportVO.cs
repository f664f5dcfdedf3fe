using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A Class containing consumer category summary report
    /// </summary>
    [DataContract]
    public class ConsumerCategorySummaryReportVO : VO
    {
        /// <summary>
        /// Carries no filter of its own; only what VO holds is sent.
        /// </summary>
        public ConsumerCategorySummaryReportVO()
            : base()
        {
        } // constructor
    } // end of class
}
