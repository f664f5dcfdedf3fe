/*
 * Defines a parameterless request for the login device list and a response listing LoginDeviceInfo
 * records. Each record holds a device ID and a linked user count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "GetLoginDeviceListVO")]
    public class GetLoginDeviceListVO : VO
    {
    }

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "GetLoginDeviceListDTO")]
    public class GetLoginDeviceListDTO : DTO
    {
		[JsonProperty]
		public int RecordCount
		{
			get
			{
				if (this.Data == null)
				{
					return 0;
				}
				else
				{
					return this.Data.Count;
				}
			}
		}

		[JsonIgnore]
		[DataMember]
		public List<LoginDeviceInfo> Data { get; set; }
    }

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "LoginDeviceInfo")]		
	public class LoginDeviceInfo
	{
		[DataMember]
		public string DeviceID { get; set; }
		[DataMember]
		public int LinkedUserCount { get; set; }
		/// <summary>
		/// Gives a new instance an empty DeviceID rather than null. DataContractSerializer does not
		/// run constructors, so a deserialised object can still hold null.
		/// </summary>
		public LoginDeviceInfo() { this.DeviceID = string.Empty; }
	}
}
