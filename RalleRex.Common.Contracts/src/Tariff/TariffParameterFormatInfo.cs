using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    /// <summary>
    /// Tariff Parameter Format Information
    /// </summary>
    [Serializable()]
    [DataContract]
    public class TariffParameterFormatInfo
    {
        /// <summary>
        /// TariffParameterFormat
        /// </summary>
        [DataMember]
        public TariffParameterFormat[] TariffParameterFormat { get; set; }  // TariffParameterFormat
    }

    /// <summary>
    /// Tariff Parameter Format
    /// </summary>
    [Serializable()]
    [DataContract]
    public class TariffParameterFormat
    {
        /// <summary>
        /// TariffParameterType
        /// </summary>
        [DataMember]
        public TariffParameterType TariffParameterType { get; set; }
        /// <summary>
        /// FormatString
        /// </summary>
        [DataMember]
        public string FormatString { get; set; }
        /// <summary>
        /// ResolutionIndexForUI
        /// </summary>
        [DataMember]
        public ushort ResolutionIndexForUI { get; set; }
        /// <summary>
        /// ResolutionIndexForMeter
        /// </summary>
        [DataMember]
        public ushort ResolutionIndexForMeter { get; set; }
        /// <summary>
        /// HandlingType
        /// </summary>
        [DataMember]
        public HandlingMethodType HandlingType { get; set; }
        /// <summary>
        /// HandlingFormat
        /// </summary>
        [DataMember]
        public int HandlingFormat { get; set; }
    }

}  //end namespace
