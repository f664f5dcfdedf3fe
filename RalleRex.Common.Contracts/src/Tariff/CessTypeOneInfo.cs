using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    /// <summary>
    /// CessNotes: 
    /// Cess can not be less than Zero . for meter it is changed to UShort
    /// Cess Used for Banking Cess
    /// </summary>
    [DataContract]
    public class CessTypeOneInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public CessType CessType { get; set; }
        /// <summary>
        /// A double here even though the class notes say the meter side uses an unsigned short.
        /// </summary>
        [DataMember]
        public double CessValue { get; set; }
        /// <summary>
        /// ConsumptionThresholdValue
        /// </summary>
        [DataMember]
        public int ConsumptionThresholdValue { get; set; }
    }
}
