/*
 * An empty data contract; everything it carries comes from the DTO base.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class SubmitTariffDTO : DTO
    {
    }
}
