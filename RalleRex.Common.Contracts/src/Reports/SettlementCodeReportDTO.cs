using System.Collections.Generic;
using System.Runtime.Serialization;

using Newtonsoft.Json;

using RalleRex.Common.Contracts.Transaction;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing for settlement code report
    /// </summary>
    [DataContract]
    public class SettlementCodeReportDTO : DTO
    {
        /// <summary>
        /// total row count returned
        /// </summary>
        [DataMember]
        public int RecordCount { get; set; } // total row count returned
        /// <summary>
        /// list of settlement code
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<SettlementCodeInfo> SettlementCodeInfoList { get; set; } // list of settlement code

        public SettlementCodeReportDTO()
            : base()
        {
            // Empty list by default; RecordCount is set independently of how many rows are added.
            this.SettlementCodeInfoList = new List<SettlementCodeInfo>();
        } // constructor
    } // end of class
}
