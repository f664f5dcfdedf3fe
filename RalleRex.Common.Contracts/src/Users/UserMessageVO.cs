/*
 * Extends VO with a message string, a send-all flag and a transaction control number.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class UserMessageVO : VO
    {
        private string messageString;
        [DataMember]
        public string MessageString
        {
            get
            {
                return messageString;
            }
            set
            {
                // Null stays null; any other value loses its leading and trailing whitespace
                // before storage.
                messageString = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public bool SendAllMessages { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }
    }
}
