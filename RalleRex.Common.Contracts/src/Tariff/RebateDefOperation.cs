/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over RebateInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class RebateDefinitionVO : TariffVO<RebateInfo>
    {
    }

    [DataContract]
    public class RebateDefinitionDTO : TariffDTO<RebateInfo>
    {
    }
}
