/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over ElectricityDutyInfo;
 * every member comes from those bases.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class ElectricityDutyDefinitionVO : TariffVO<ElectricityDutyInfo>
    {
    }

    [DataContract]
    public class ElectricityDutyDefinitionDTO : TariffDTO<ElectricityDutyInfo>
    {
    }
}
