/*
 * Extends DTO with one LoginUserInfo as its Data.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class UserLoginDTO:DTO
    {
        [DataMember]
        public LoginUserInfo Data { get; set; }
    }
}
