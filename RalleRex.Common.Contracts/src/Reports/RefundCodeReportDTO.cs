using System.Collections.Generic;
using System.Runtime.Serialization;

using Newtonsoft.Json;

using RalleRex.Common.Contracts.Transaction;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing refund code report information
    /// </summary>
    [DataContract]
    public class RefundCodeReportDTO : DTO
    {
        /// <summary>
        /// the total record count returned
        /// </summary>
        [DataMember]
        public int RecordCount { get; set; } // the total record count returned
        /// <summary>
        /// list of refundcodeinfo contains the refund code info 
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<RefundCodeInfo> RefundCodeInfoList { get; set; } // list of refundcodeinfo contains the refund code info 

        public RefundCodeReportDTO()
            : base()
        {
            // An empty list, not null, means no refund codes matched; RecordCount is set
            // separately and is not tied to the list length.
            this.RefundCodeInfoList = new List<RefundCodeInfo>();
        } // constructor
    } // end of class
}
