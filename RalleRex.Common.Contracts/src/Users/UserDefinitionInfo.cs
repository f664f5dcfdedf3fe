/*
 * Defines user account records and the request and response that carry them. The request holds one
 * UserDefinitionInfo plus a FilterByRoleType flag. The response returns a list with a derived
 * count, a NewUserID and a TransControlNo. Each record trims its text fields on assignment,
 * uppercases only RoleType, and hides Password from Json.NET output. Clear resets the identity,
 * text and date fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;


namespace RalleRex.Common.Contracts.Users
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "UserDefinitionVO")]
	public class UserDefinitionVO: VO
	{
		[DataMember]
		public UserDefinitionInfo Data { get; set; }

		[DataMember]
		public bool FilterByRoleType { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "UserDefinitionDTO")]
	public class UserDefinitionDTO : DTO
	{
		[DataMember]
		public string NewUserID { get; set; }
		/// <summary>
		/// Reads Data on each call: null gives 0 and two users give 2.
		/// </summary>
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
		[DataMember]
		[JsonIgnore]
		public List<UserDefinitionInfo> Data { get; set; }
		[DataMember]
		public long TransControlNo { get; set; }

	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "UserDefinitionInfo")]
	public class UserDefinitionInfo
	{
		private string userId;
		[DataMember]
		public string UserID
		{
			get { return userId; }
			set { userId = (value != null ? value.Trim() : value); }
		}

		private string userName;
		[DataMember]
		public string UserName
		{
			get { return userName; }
			set { userName = (value != null ? value.Trim() : value); }
		}
		private string roleType;
		[DataMember]
		public string RoleType
		{
			get { return roleType; }
			// " admin " becomes "ADMIN", which matches how RoleInfo stores RoleType.
			set { roleType = (value != null ? value.Trim().ToUpper() : value); }
		}
		[DataMember]
		public bool IsPasswordChanged { get; set; }
		private string password;
		/// <summary>
		/// The password is sent in data contract messages, but JsonIgnore leaves it out of Json.NET
		/// output.
		/// </summary>
		[DataMember]
		[JsonIgnore]
		public string Password
		{
			get { return password; }
			set { password = (value != null ? value.Trim() : value); }
		}
		private string email;
		[DataMember]
		public string Email
		{
			get { return email; }
			set { email = (value != null ? value.Trim() : value); }
		}
		private string phone;
		[DataMember]
		public string Phone
		{
			get { return phone; }
			set { phone = (value != null ? value.Trim() : value); }
		}
		private string callCentreCode;
		[DataMember]
		public string CallCentreCode
		{
			get { return callCentreCode; }
			// The code is only trimmed here, so " ab " is stored as "ab", whereas CallCentreInfo
			// uppercases the same code to "AB".
			set { callCentreCode = (value != null ? value.Trim() : value); }
		}
		[DataMember]
		public bool Status { get; set; }
		private string additionalInfo;
		[DataMember]
		public string AdditionalInfo
		{
			get { return additionalInfo; }
			set { additionalInfo = (value != null ? value.Trim() : value); }
		}
		[DataMember]
		public DateTime? AccountExpiryDate { get; set; }
		/// <summary>
		/// This is a plain int, and no range is enforced here.
		/// </summary>
		[DataMember]
		public int PasswordExpiryDays  { get; set; }
		[DataMember]
		public bool DeviceAuthRequired { get; set; }
		private string loginDeviceID;
		[DataMember]
		public string LoginDeviceID
		{
			get { return loginDeviceID; }
			set { loginDeviceID = (value != null ? value.Trim() : value); }
		}
		[DataMember]
		public int SessionTimeout { get; set; }
		[DataMember]
		public long TransControlNo { get; set; }
		[DataMember]
		public DateTime? AccountCreationDate { get; set; }
		[DataMember]
		public int? TimeZoneOffset { get; set; }
		/// <summary>
		/// Both format strings are stored as given, with no trimming.
		/// </summary>
		[DataMember]
		public string DateTimeFormat { get; set; }
		[DataMember]
		public string DateFormat { get; set; }
		/// <summary>
		/// Goes through the setters, whose null check passes null straight through. Email, Phone,
		/// the flags, the numeric fields and TimeZoneOffset keep their values.
		/// </summary>
		public void Clear()
		{
			this.UserID = null;
			this.UserName = null;
			this.RoleType = null;
			this.Password = null;
			this.CallCentreCode = null;
			this.AdditionalInfo = null;
			this.LoginDeviceID = null;
			this.AccountExpiryDate = null;
			this.AccountCreationDate = null;
			this.DateFormat = null;
			this.DateTimeFormat = null;
		}
	}
}
