/*
 * Declares a VO and a DTO of identical shape, each carrying a time zone offset and a transaction
 * control number.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class UserTimeZoneVO : VO
    {
        [DataMember]
        public int TimeZoneOffset { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }
    }

    [DataContract]
    public class UserTimeZoneDTO : DTO
    {
        [DataMember]
        public int TimeZoneOffset { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }

    }
}
