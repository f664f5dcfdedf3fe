/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over FACInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class FACDefinitionVO : TariffVO<FACInfo>
    {
    }

    [DataContract]
    public class FACDefinitionDTO : TariffDTO<FACInfo>
    {
    }
}
