using System.Collections.Generic;
using System.Runtime.Serialization;

using Newtonsoft.Json;

using RalleRex.Common.Contracts.Transaction;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing retain credit report dto
    /// </summary>
    [DataContract]
    public class RetainCreditReportDTO : DTO
    {
        /// <summary>
        /// The total row count
        /// </summary>
        [DataMember]
        public int RecordCount { get; set; } // The total row count
        /// <summary>
        /// list of retaincreditinfo containing the retain credit info
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<RetainCreditInfo> RetainCreditInfoList { get; set; } // list of retaincreditinfo containing the retain credit info

        public RetainCreditReportDTO()
            : base()
        {
            // Starts empty so callers can add rows without a null check; the list is left out of
            // Json output.
            this.RetainCreditInfoList = new List<RetainCreditInfo>();
        } // constructor
    } // end of class
}
