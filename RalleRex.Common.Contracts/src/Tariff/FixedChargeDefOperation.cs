/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over FixedChargeInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class FixedChargeDefinitionVO : TariffVO<FixedChargeInfo>
    {
    }

    [DataContract]
    public class FixedChargeDefinitionDTO : TariffDTO<FixedChargeInfo>
    {
    }
}
