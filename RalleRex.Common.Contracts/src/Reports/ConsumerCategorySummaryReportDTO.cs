using System.Runtime.Serialization;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing consumer category summary report
    /// </summary>
    [DataContract]
    public class ConsumerCategorySummaryReportDTO : DTO
    {
        /// <summary>
        /// Number of rows fetched from the database for the report
        /// </summary>
        [DataMember]
        public int RecordCount { get; set; } // Number of rows fetched from the database for the report
        /// <summary>
        /// contains list of consumer category summary info 
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<ConsumerCategorySummaryInfo> Data { get; set; } // contains list of consumer category summary info 

        /// <summary>
        /// Unlike the other report results, Data is not created here and stays null until the
        /// filling code assigns it.
        /// </summary>
        public ConsumerCategorySummaryReportDTO()
            : base()
        {
        } // constructor
    } // end of class
}
