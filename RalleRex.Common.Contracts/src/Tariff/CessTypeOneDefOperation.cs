/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over CessTypeOneInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class CessTypeOneDefinitionVO : TariffVO<CessTypeOneInfo>
    {
    }

    [DataContract]
    public class CessTypeOneDefinitionDTO : TariffDTO<CessTypeOneInfo>
    {
    }
}
