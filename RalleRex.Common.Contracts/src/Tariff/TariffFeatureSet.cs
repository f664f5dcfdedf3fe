using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    /// <summary>
    /// Links a feature set number to its features, held as one string.
    /// </summary>
    [DataContract]
    public class TariffFeatureSet
    {
        [DataMember]
        public int TariffFeatureSetNo { set; get; }

        [DataMember]
        public string TariffFeatures { set; get; }
    }
}
