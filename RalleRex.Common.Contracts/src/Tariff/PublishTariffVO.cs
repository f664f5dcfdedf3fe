/*
 * Wraps a single PublishTariffInfo as the Data payload of a VO contract.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class PublishTariffVO : VO
    {
        [DataMember]
        public PublishTariffInfo Data { get; set; }
    }
}
