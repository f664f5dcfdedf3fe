/*
 * Base response with request id, return code and app and device details.
 */
using System.Runtime.Serialization;
using System;

namespace RalleRex.Common.Contracts
{
    [DataContract]
    public class DTO
    {
        [DataMember]
        public uint RequestID { get; set; }
        [DataMember]
        public ReturnCodes ReturnCode { get; set; }
        [DataMember]
        public Int64? AppId { get; set; }
        [DataMember]
        public string AppVersion { get; set; }
        [DataMember]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Json.NET calls this constructor, but DataContractSerializer skips constructors, so
        /// ReturnCode then holds the received value or the enum default.
        /// </summary>
        public DTO()
        {
            ReturnCode = ReturnCodes.RE_UNKNOWN;
        }
    }
}
