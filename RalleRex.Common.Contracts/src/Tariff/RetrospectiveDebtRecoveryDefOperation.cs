/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over
 * RetrospectiveDebtRecoveryInfo; every member comes from those bases.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class RetrospectiveDebtRecoveryDefinitionVO : TariffVO<RetrospectiveDebtRecoveryInfo>
    {
    }

    [DataContract]
    public class RetrospectiveDebtRecoveryDefinitionDTO : TariffDTO<RetrospectiveDebtRecoveryInfo>
    {
    }
}
