using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A Class containing meter report information of meterno, metertyupe, metergroup, tariff, status, etc
    /// </summary>
    [DataContract]
    public class MeterReportInfo
    {
        /// <summary>
        /// Meter no, a unique no
        /// </summary>
        [DataMember]
        public string MeterNo { get; set; } // Meter no, a unique no
        /// <summary>
        /// Meter type Description
        /// </summary>
        [DataMember]
        public string MeterTypeDescription { get; set; } // Meter type Description
        /// <summary>
        /// meter code shows under which group the meter is part of
        /// </summary>
        [DataMember]
        public string GroupCode { get; set; } // meter code shows under which group the meter is part of
        /// <summary>
        /// meter group id
        /// </summary>
        [DataMember]
        public int GroupId { get; set; } // meter group id
        /// <summary>
        /// shows the tariff code associated with this meter under which group this meter is part of
        /// </summary>
        [DataMember]
        public string TariffCode { get; set; } // shows the tariff code associated with this meter under which group this meter is part of
        /// <summary>
        /// tariff categeroy assocaited to this meter;
        /// </summary>
        [DataMember]
        public string TariffCategory { get; set; } // tariff categeroy assocaited to this meter;
        /// <summary>
        /// meter status
        /// </summary>
        [DataMember]
        public MeterStatus MeterStatus { get; set; } // meter status
        /// <summary>
        /// shows the connection mode
        /// </summary>
        [DataMember]
        public ConnectionMode ConnectionMode { get; set; } // shows the connection mode
        /// <summary>
        /// shows customers tariff code
        /// </summary>
        [DataMember]
        public string CustTariffCode { get; set; } // shows customers tariff code
        /// <summary>
        /// shows customers tariff category
        /// </summary>
        [DataMember]
        public string CustTariffCategory { get; set; } // shows customers tariff category
        /// <summary>
        /// shows customers connection no
        /// </summary>
        [DataMember]
        public string ConnectionNo { get; set; } // shows customers connection no
        /// <summary>
        /// Used only for Group 4 meter
        /// </summary>
        [DataMember]
        public string AccountingEnergies { get; set; } // Used only for Group 4 meter
    }
}
