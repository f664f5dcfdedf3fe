using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts
{
    /// <summary>
    /// Rest View Object
    /// </summary>
    [DataContract]
    public class ResetVO
    {
        /// <summary>
        /// IPAddress
        /// </summary>
        public string IPAddress { get; set; } // IPAddress
        /// <summary>
        /// unique Request Id
        /// </summary>
        [DataMember]
        public uint RequestID { get; set; } // unique Request Id
    }
}
