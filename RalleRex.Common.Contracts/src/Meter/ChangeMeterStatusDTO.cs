/*
 * Response type that adds no members beyond DTO.
 */
namespace RalleRex.Common.Contracts.Meter
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class ChangeMeterStatusDTO : DTO
    {
    }
}
