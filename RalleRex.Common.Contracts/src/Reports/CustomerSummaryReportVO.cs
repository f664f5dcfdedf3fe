/*
 * Request for the customer summary report: report type, data filter, an optional install date, and
 * criteria for tariff status, customer status and connection mode.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class CustomerSummaryReportVO : VO
    {
        #region DataMembers
        [DataMember]
        public ReportType ReportType { get; set; }

        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; }

        /// <summary>
        /// This and the three members below are public fields, not properties, but DataMember still
        /// serializes them.
        /// </summary>
        [DataMember]
        public DateTime? InstallDate;

        [DataMember]
        public CustomerTariffStatusCriteria TariffStatusCriteria;

        [DataMember]
        public CustomerStatusCriteria CustomerStatusCriteria;

        [DataMember]
        public ConnectionModeCriteria ConnectionModeCriteria;
        #endregion

        /// <summary>
        /// Only DataFilterInfo is created here, so InstallDate stays null until it is set.
        /// </summary>
        public CustomerSummaryReportVO()
        {
            this.DataFilterInfo = new DataFilterInfo();
        }
    }
}
