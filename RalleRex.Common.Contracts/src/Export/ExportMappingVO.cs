/*
 * Request type that adds no members of its own beyond VO.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class ExportMappingVO : VO
    {
    }
}
