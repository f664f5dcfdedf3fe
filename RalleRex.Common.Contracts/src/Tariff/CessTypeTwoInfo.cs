using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    /// <summary>
    /// CessNotes: 
    /// Cess can not be less than Zero . for meter it is changed to UShort
    /// Cess Used for Tankan Cess 
    /// </summary>
    [DataContract]
    public class CessTypeTwoInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public CessType CessType { get; set; }
        /// <summary>
        /// Same layout as CessTypeOneInfo; the two are kept as separate types.
        /// </summary>
        [DataMember]
        public double CessValue { get; set; }
        [DataMember]
        public int ConsumptionThresholdValue { get; set; }
    }
}
