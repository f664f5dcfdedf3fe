using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing transaction summary report vo
    /// </summary>
    [DataContract]
    public class TransactionSummaryReportVO : VO
    {
        /// <summary>
        /// specifies which credit transaction to fetch
        /// </summary>
        [DataMember]
        public TransType TransType { get; set; } // specifies which credit transaction to fetch
        /// <summary>
        /// Get the report according to by week month or year basis
        /// </summary>
        [DataMember]
        public DurationType DurationType { get; set; } // Get the report according to by week month or year basis
        /// <summary>
        /// data filter using different parameters.
        /// </summary>
        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; } // data filter using different parameters.
    }
}
