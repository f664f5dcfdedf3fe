/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over GovtSubsidyInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class GovtSubsidyDefinitionVO : TariffVO<GovtSubsidyInfo>
    {
    }

    [DataContract]
    public class GovtSubsidyDefinitionDTO : TariffDTO<GovtSubsidyInfo>
    {
    }
}
