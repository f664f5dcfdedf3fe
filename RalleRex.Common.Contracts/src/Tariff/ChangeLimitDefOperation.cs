/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over ChangeLimitInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class ChangeLimitDefinitionVO : TariffVO<ChangeLimitInfo>
    {
    }

    [DataContract]
    public class ChangeLimitDefinitionDTO : TariffDTO<ChangeLimitInfo>
    {
    }
}
