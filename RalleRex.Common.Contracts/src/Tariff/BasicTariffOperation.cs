/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over BasicTariffInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class BasicTariffOperationVO : TariffVO<BasicTariffInfo>
    {
    }

    [DataContract]
    public class BasicTariffOperationDTO : TariffDTO<BasicTariffInfo>
    {
    }
}
