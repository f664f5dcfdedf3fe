/*
 * Base request with caller credentials, request id, operation type and app and device details.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System;

namespace RalleRex.Common.Contracts
{
	[DataContract]
	public class VO
	{
        /// <summary>
        /// No DataMember, so not serialized.
        /// </summary>
        public string IPAddress { get; set; }
        [DataMember]
        public string UserID { get; set; }
        /// <summary>
        /// Sent in data contracts but dropped from Json.NET output.
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public string Password { get; set; }

        [DataMember]
        public uint RequestID { get; set; }
        [DataMember]
        public OperationType OperationType { get; set; }
        [DataMember]
        public Int64? AppId { get; set; }
        [DataMember]
        public string AppVersion { get; set; }
        [DataMember]
        public DeviceType DeviceType { get; set; }
	}
}
