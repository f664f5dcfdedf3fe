/*
 * Acknowledgement request that carries a meter serial number and a config token. Both are stored
 * as given, with no trimming or case change.
 */
namespace RalleRex.Common.Contracts.Tariff
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterTariffSyncAckVO : VO
    {
        #region DataMembers
        [DataMember]
        public string MeterSerialNo { get; set; }

        [DataMember]
        public string ConfigToken { get; set; }
        #endregion
    }
}
