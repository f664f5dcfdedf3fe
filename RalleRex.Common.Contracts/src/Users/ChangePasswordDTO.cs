/*
 * Defines the change password request, which holds the old and new passwords, and an empty
 * response. Both passwords are trimmed on assignment, so " pw " becomes "pw".
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Users
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "ChangePasswordVO")]
	public class ChangePasswordVO : VO
	{
		private string newPassword;
		private string oldPassword;
		/// <summary>
		/// DataMember keeps the password in data contract messages, while JsonIgnore removes it
		/// from Json.NET output.
		/// </summary>
		[DataMember]
		[JsonIgnore]
		public string OldPassword
		{
			get { return oldPassword; }
			set { oldPassword = (value != null ? value.Trim() : value); }
		}
		[DataMember]
		[JsonIgnore]
		public string NewPassword
		{
			get { return newPassword; }
			set { newPassword = (value != null ? value.Trim() : value); }
		}

		public void Clear()
		{
			this.OldPassword = null;
			this.NewPassword = null;
		}
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "ChangePasswordDTO")]
	public class ChangePasswordDTO : DTO
	{

	}
}
