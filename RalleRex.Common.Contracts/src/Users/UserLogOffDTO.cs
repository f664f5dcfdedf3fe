/*
 * Adds no members to DTO; it carries only the base contract.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class UserLogOffDTO:DTO
    {
    }
}
