/*
 * Request for the decommissioning report that carries only a data filter.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class DecommissioningReportVO : VO
    {
        #region DataMembers

        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; }

        #endregion

        /// <summary>
        /// Creates the filter so it is not null on objects built in code.
        /// </summary>
        public DecommissioningReportVO()
        {
            this.DataFilterInfo = new DataFilterInfo();
        }
    }
}
