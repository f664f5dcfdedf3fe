/*
 * Request for the abnormal payment report. It holds a data filter, the report and customer types,
 * flags to exclude disabled and vacated entries, and a threshold.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;


    [DataContract]
    public class AbnormalPaymentReportVO : VO
    {
        #region DataMembers

        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; }

        [DataMember]
        public AbnormalPayCustType ReportType { get; set; }

        [DataMember]
        public AbnormalPayRegType CustomerType { get; set; }

        [DataMember]
        public bool ExcludeDisabled {get;set;}

        [DataMember]
        public bool ExcludeVacate { get; set; }

        /// <summary>
        /// A plain int, with no range check made here.
        /// </summary>
        [DataMember]
        public int Threshold { get; set; }

        #endregion

        /// <summary>
        /// Creates a DataFilterInfo up front, so callers can set filter values without a null
        /// check.
        /// </summary>
        public AbnormalPaymentReportVO()
        {
            this.DataFilterInfo = new DataFilterInfo();
        }
    }
}
