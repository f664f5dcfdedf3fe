using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing dashboard data for list
    /// </summary>
    [DataContract]
    public class DashboardDTO : DTO
    {
        [DataMember]
        public DashboardInfo Data { get; set; }

        /// <summary>
        /// Data is left null until the dashboard figures are assigned.
        /// </summary>
        public DashboardDTO() : base()
        {
        } // constructor
    } // end of class
}
