/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over
 * FriendlyCreditDaysInfo; every member comes from those bases.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class FriendlyCreditDaysDefinitionVO : TariffVO<FriendlyCreditDaysInfo>
    {
    }

    [DataContract]
    public class FriendlyCreditDaysDefinitionDTO : TariffDTO<FriendlyCreditDaysInfo>
    {
    }
}
