using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing retain credit report vo
    /// </summary>
    [DataContract]
    public class RetainCreditReportVO : VO
    {
        /// <summary>
        /// data filter using different parameters;
        /// </summary>
        [DataMember]
        public DataFilterInfo DataFilterInfo { get; set; } // data filter using different parameters;

        public RetainCreditReportVO()
            : base()
        {
            // The filter is the only input of this request and starts with empty strings for every
            // text field.
            this.DataFilterInfo = new DataFilterInfo();
        } // constructor
    } // end of class
}
