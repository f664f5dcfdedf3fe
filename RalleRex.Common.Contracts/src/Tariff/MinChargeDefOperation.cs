/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over MinChargeInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class MinChargeDefinitionVO : TariffVO<MinChargeInfo>
    {
    }

    [DataContract]
    public class MinChargeDefinitionDTO : TariffDTO<MinChargeInfo>
    {
    }
}
