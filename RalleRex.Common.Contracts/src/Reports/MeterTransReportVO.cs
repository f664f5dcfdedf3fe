/*
 * Request for a meter transaction report over a start and finish date, with a report type and a
 * meter number.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterTransReportVO : VO
    {
        #region DataMembers
        [DataMember]
        public MeterTransType ReportType { get; set; }

        private string _meterNo;
        [DataMember]
        public string MeterNo
        {
            get { return _meterNo; }
            // Trims and uppercases on each set, deserialization included. Null passes through
            // unchanged.
            set { _meterNo = value != null ? (value.Trim().ToUpper()) : value; }
        }

        /// <summary>
        /// Nothing in this type checks that StartDate is not after FinishDate.
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime FinishDate { get; set; }

        #endregion

        /// <summary>
        /// Assigns through the setter, so MeterNo starts as an empty string instead of null.
        /// </summary>
        public MeterTransReportVO()
        {
            this.MeterNo = string.Empty;
        }
    }
}
