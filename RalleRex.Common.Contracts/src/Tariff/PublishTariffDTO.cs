/*
 * Adds a PublishStatusInfo payload and a long transaction control number to whatever the DTO base
 * already carries.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class PublishTariffDTO : DTO
    {
        [DataMember]
        public long TransControlNo { get; set; }

        [DataMember]
        public PublishStatusInfo Data { get; set; }
    }
}
