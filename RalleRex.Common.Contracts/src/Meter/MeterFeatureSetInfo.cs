/*
 * Describes one meter feature set: its number, a description and the integer feature codes it
 * contains.
 */
namespace RalleRex.Common.Contracts.Meter
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterFeatureSetInfo
    {
        #region "Data Members"
        [DataMember]
        public int FeatureSetNo { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// The type does not enforce anything about this array, so it may be null, empty or contain
        /// repeated codes.
        /// </summary>
        [DataMember]
        public int[] FeatureCodes { get; set; }
        #endregion
    }
}
