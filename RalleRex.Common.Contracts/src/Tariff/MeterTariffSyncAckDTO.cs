/*
 * Response type that adds no members beyond DTO.
 */
namespace RalleRex.Common.Contracts.Tariff
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterTariffSyncAckDTO : DTO
    {
    }
}
