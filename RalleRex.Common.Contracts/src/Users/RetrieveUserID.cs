/*
 * Request to retrieve a user id by registered email, built on the reset request base. The response
 * type is empty.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class RetrieveUserIDVO : ResetVO
    {
        [DataMember] public string RegisteredEMailId;
    }

    [DataContract]
    public class RetrieveUserIDDTO : DTO
    {
    }
}
