/*
 * Request and response contracts for free vend reports. The request bundles a data filter, three
 * inclusion flags, duration and report type, a threshold and a reason code. The response holds a
 * detail list, a summary list and a detail count. Both constructors create their nested objects,
 * so a new instance has no null filter or list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using RalleRex.Common.Contracts.Reports;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class FreeVendCodeSummaryInfo
    {
        /// <summary>
        /// One summary row per issue date, with a transaction count and two amounts stored as
        /// double.
        /// </summary>
        [DataMember]
        public DateTime Issuedate { get; set; }

        [DataMember]
        public long TransactionCount { get; set; }

        [DataMember]
        public double MeterCreditAmount { get; set; }

        [DataMember]
        public double TransactionAmount { get; set; }
    }

    [DataContract]
    public class FreeVendReportVO : VO
    {      
        public FreeVendReportVO()
        {
            this.DataFilterInfo = new DataFilterInfo();
        }

        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; }

        [DataMember]
        public Boolean IncFreeVend { get; set; }

        [DataMember]
        public Boolean IncFreeVendFromCreditAc { get; set; }

        [DataMember]
        public Boolean IncFreeVendAndFreeFromCredit { get; set; }

        [DataMember]
        public DurationType DurationType { get; set; }

        [DataMember]
        public ReportType ReportType { get; set; }

        [DataMember]
        public long FreeVendThreshold { get; set; }

        [DataMember]
        public string ReasonCode { get; set; }        
     
    }

    [DataContract]
    public class FreeVendReportDTO : DTO
    {
        public FreeVendReportDTO()
        {
            this.FreeVendDetailsList = new List<FreeVendCodeInfo>();
            this.FreeVendSummaryList = new List<FreeVendCodeSummaryInfo>();
        }

        /// <summary>
        /// The caller sets this value; it is not derived from FreeVendDetailsList, so it can differ
        /// from that list's Count. JSON output includes this count, while JsonIgnore keeps both
        /// lists out.
        /// </summary>
        [DataMember]
        public Int32 DetailsRecordCount { get; set; }

        [DataMember]
        [JsonIgnore]
        public List<FreeVendCodeInfo> FreeVendDetailsList { get; set; }

        [DataMember]
        [JsonIgnore]
        public List<FreeVendCodeSummaryInfo> FreeVendSummaryList { get; set; }
    }   

    
}
