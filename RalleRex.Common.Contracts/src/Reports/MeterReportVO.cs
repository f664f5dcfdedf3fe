using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing meter report vo
    /// </summary>
    [DataContract]
    public class MeterReportVO : VO
    {
        /// <summary>
        /// Meter Report Type Either by Meter No wise or Tariff Wise
        /// </summary>
        [DataMember]
        public MeterReportType ReportType { get; set; } // Meter Report Type Either by Meter No wise or Tariff Wise
        /// <summary>
        /// Starting Meter No
        /// </summary>
        [DataMember]
        public string StartMeterNo { get; set; } // Starting Meter No
        /// <summary>
        /// End Meter No
        /// </summary>
        [DataMember]
        public string EndMeterNo { get; set; } // End Meter No
    }
}
