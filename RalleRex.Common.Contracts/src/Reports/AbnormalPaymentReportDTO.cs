/*
 * Report response made up of a record count and the list of abnormal payment rows.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;
    using Newtonsoft.Json;

    [DataContract]
    public class AbnormalPaymentReportDTO : DTO
    {
        #region DataMembers

        [DataMember]
        public int RecordCount { get; set; }

        /// <summary>
        /// JsonIgnore keeps the rows out of Newtonsoft JSON output, while DataMember still carries
        /// them in the data contract.
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<AbnormalPaymentInfo> Data { get; set; }

        #endregion

        /// <summary>
        /// Starts as a success with an empty list, so callers can add rows without a null check.
        /// </summary>
        public AbnormalPaymentReportDTO()
        {
            this.ReturnCode = ReturnCodes.RE_SUCCESS;
            this.Data = new List<AbnormalPaymentInfo>();
        }
    }
}
