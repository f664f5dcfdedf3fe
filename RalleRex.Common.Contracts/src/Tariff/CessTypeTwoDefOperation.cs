/*
 * Two empty data contracts that close the TariffVO and TariffDTO bases over CessTypeTwoInfo.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{   
    [DataContract]
    public class CessTypeTwoDefinitionVO : TariffVO<CessTypeTwoInfo>
    {
    }

    [DataContract]
    public class CessTypeTwoDefinitionDTO : TariffDTO<CessTypeTwoInfo>
    {
    }
}
