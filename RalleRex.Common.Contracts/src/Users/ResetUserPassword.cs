/*
 * Password reset request carrying a user id, a registered email and a passkey. The response type
 * is empty.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class ResetUserPasswordVO : ResetVO
    {
        [DataMember] public string UserID { get; set; }

        [DataMember] public string RegisteredEMailId;

        private string passKey;

        [DataMember]
        public string DigiPasskey
        {
            get { return passKey; }
            // Trims surrounding spaces without changing case. Null stays null.
            set { passKey = (value != null) ? value.Trim() : value; }
        }


    }

    [DataContract]
    public class ResetUserPasswordDTO : DTO
    {
    }
}
