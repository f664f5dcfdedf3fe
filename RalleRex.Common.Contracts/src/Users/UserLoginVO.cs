/*
 * Extends VO with a single passkey string.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class UserLoginVO : VO
    {
        private string passKey;
        [DataMember]
        public string DigiPasskey
        {
            get 
            { 
                return passKey; 
            }
            set 
            {
                // Trims surrounding whitespace; a null value is stored as null.
                passKey = (value == null) ? value : value.Trim(); 
            }
        }
    }
}
