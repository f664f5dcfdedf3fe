using System.Collections.Generic;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing previous charge report
    /// </summary>
    [DataContract]
    public class PreviousChargeReportDTO : DTO
    {
        /// <summary>
        /// the total number of rows fetched from the database for the report
        /// </summary>
        [DataMember]
        public int DetailsRecordCount { get; set; } // the total number of rows fetched from the database for the report
        /// <summary>
        /// list of prechargedetailsinfo contains the details previous charge report
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<PreviousChargeDetailsInfo> PreviousChargeDetailsList { get; set; } // list of prechargedetailsinfo contains the details previous charge report
        /// <summary>
        /// list of prechargesummaryinfo contains the summary previous charge report
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<PreviousChargeSummaryInfo> PreviousChargeSummaryList { get; set; } // list of prechargesummaryinfo contains the summary previous charge report
        /// <summary>
        /// list of prechargerecoveryinfo contains the previous charge recovery report
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<PreviousChargeRecoveryInfo> PreviousChargeRecoveryList { get; set; } // list of prechargerecoveryinfo contains the previous charge recovery report

        /// <summary>
        /// DetailsRecordCount stays zero until the filling code sets it; it is not derived from the
        /// list sizes.
        /// </summary>
        public PreviousChargeReportDTO()
            : base()
        {
            // All three lists start empty so a report that fills only one of them still returns
            // non-null lists for the others.
            PreviousChargeDetailsList = new List<PreviousChargeDetailsInfo>();
            // The details, summary and recovery lists are each excluded from Json output by
            // JsonIgnore but still go out through the DataContract.
            PreviousChargeSummaryList = new List<PreviousChargeSummaryInfo>();
            PreviousChargeRecoveryList = new List<PreviousChargeRecoveryInfo>();
        } // constructor
    } // end of class
}
