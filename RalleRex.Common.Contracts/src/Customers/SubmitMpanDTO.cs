/*
 * Response type adding nothing to DTO's request id, return code and app fields.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class SubmitMpanDTO : DTO
    {
    }
}
