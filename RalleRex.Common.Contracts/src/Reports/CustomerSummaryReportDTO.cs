/*
 * Report response holding a record count and the summary rows.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;
    using Newtonsoft.Json;

    [DataContract]
    public class CustomerSummaryReportDTO : DTO
    {
        #region DataMembers
        [DataMember]
        public int RecordCount { get; set; }

        /// <summary>
        /// JsonIgnore leaves the rows out of Newtonsoft JSON. Since no constructor creates this
        /// list, it is null until assigned.
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<CustomerSummaryInfo> Data { get; set; }
        #endregion
    }
}
