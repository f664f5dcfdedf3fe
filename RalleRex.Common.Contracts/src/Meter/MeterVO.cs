/*
 * Request that carries one string in Data alongside the VO members.
 */
namespace RalleRex.Common.Contracts.Meter
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterVO : VO
    {
        #region DataMembers
        [DataMember]
        public string Data { get; set; }

        #endregion
    }
}
