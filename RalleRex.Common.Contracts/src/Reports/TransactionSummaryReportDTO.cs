using System.Collections.Generic;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing transaction summary report dto
    /// </summary>
    [DataContract]
    public class TransactionSummaryReportDTO : DTO
    {
        /// <summary>
        /// Total number of rows fetched from the database for the report
        /// </summary>
        [DataMember]
        public int DetailRecordCount { get; set; } // Total number of rows fetched from the database for the report
        /// <summary>
        /// contain transaction detail info
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<TransactionDetailInfo> TransDetailInfoList { get; set; } // contain transaction detail info
        /// <summary>
        /// contain transaction summary infor
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<TransactionSummaryInfo> TransSummaryInfoList { get; set; } // contain transaction summary infor

        public TransactionSummaryReportDTO()
            : base()
        {
            // Success is the default return code, so filling code only has to overwrite it on
            // failure.
            this.ReturnCode = ReturnCodes.RE_SUCCESS;
            // Both lists start empty so a report that fills only detail or only summary rows still
            // returns both lists non-null.
            this.TransDetailInfoList = new List<TransactionDetailInfo>();
            this.TransSummaryInfoList = new List<TransactionSummaryInfo>();
        } // constructor
    } // end of class
}
