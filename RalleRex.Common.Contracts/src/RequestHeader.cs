using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts
{
    /// <summary>
    /// Our Local Request Header
    /// </summary>
    [DataContract]
    public class RequestHeader
    {
        /// <summary>
        /// user id property
        /// </summary>
        [DataMember]
        public string UserID { get; set; }     // user id property

        /// <summary>
        /// passwork property
        /// </summary>
        [DataMember(Name = "Password")]
        public string Password { get; set; }   // passwork property
    }
}
