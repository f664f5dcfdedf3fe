/*
 * Response wrapper that carries a single MeterInfo in Data alongside the DTO members.
 */
namespace RalleRex.Common.Contracts.Meter
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterDTO : DTO
    {
        #region DataMembers

        [DataMember]
        public MeterInfo Data { get; set; }

        #endregion
    }
}
