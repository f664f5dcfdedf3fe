/*
 * Response for a meter transaction report: the meter number, a record count and the transaction
 * rows.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;
    using Newtonsoft.Json;

    [DataContract]
    public class MeterTransReportDTO : DTO
    {
        #region DataMembers

        [DataMember]
        public string MeterNo { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        /// <summary>
        /// JsonIgnore keeps the rows out of Newtonsoft JSON output, while the data contract still
        /// carries them.
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<MeterTransReportInfo> Data { get; set; }

        #endregion

        /// <summary>
        /// Sets ReturnCode to RE_SUCCESS and Data to an empty list before any rows are added.
        /// </summary>
        public MeterTransReportDTO()
        {
            this.ReturnCode = ReturnCodes.RE_SUCCESS;
            this.Data = new List<MeterTransReportInfo>();
        }
    }
}
