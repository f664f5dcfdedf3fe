/*
 * Holds two types: an empty request, and a response listing the supported feature sets along with
 * the feature codes as integer-to-text pairs.
 */
namespace RalleRex.Common.Contracts.Meter
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterFeatureSetListVO : VO
    {
    }

    [DataContract]
    public class MeterFeatureSetListDTO : DTO
    {
        #region "Data Members"
        [DataMember]
        public MeterFeatureSetInfo[] SupportedMeterFeatures { get; set; }

        /// <summary>
        /// Because this is an array of pairs rather than a dictionary, nothing here prevents two
        /// entries from sharing the same code.
        /// </summary>
        [DataMember]
        public KeyValuePair<int,string>[] FeatureCodes { get; set; }
        #endregion
    }
}
