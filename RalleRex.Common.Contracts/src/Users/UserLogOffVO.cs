/*
 * Adds no members to VO; it carries only the base contract.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class UserLogOffVO:VO
    {

    }
}
