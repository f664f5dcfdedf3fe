using System.Runtime.Serialization;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing meter report data existin in the list
    /// </summary>
    [DataContract]
    public class MeterReportDTO : DTO
    {
        /// <summary>
        /// Number of rows fetched from the database for the report
        /// </summary>
        [DataMember]
        public int RecordCount { get; set; } // Number of rows fetched from the database for the report
        /// <summary>
        /// contains the meter report information in the list of meterreportinfo
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<MeterReportInfo> Data { get; set; } // contains the meter report information in the list of meterreportinfo
    }
}
