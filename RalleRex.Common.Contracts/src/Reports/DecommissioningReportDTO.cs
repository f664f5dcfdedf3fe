/*
 * Report response holding a record count and a list of DecommissioningInfo rows from the
 * Transaction namespace.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System.Collections.Generic;
    using Contracts = RalleRex.Common.Contracts;
    using System.Runtime.Serialization;
    using RalleRex.Common.Contracts.Transaction;
    using Newtonsoft.Json;

    [DataContract]
    public class DecommissioningReportDTO : DTO
    {
        #region DataMembers
        [DataMember]
        public int RecordCount { get; set; }

        /// <summary>
        /// JsonIgnore leaves this list out of Newtonsoft JSON, while the data contract still
        /// carries it.
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<DecommissioningInfo> DecommissioningInfoList { get; set; }
        #endregion

        /// <summary>
        /// Creates an empty list so rows can be added straight away. ReturnCode is not set here.
        /// </summary>
        public DecommissioningReportDTO()
        {
            this.DecommissioningInfoList = new List<DecommissioningInfo>();
        }
    }
}
