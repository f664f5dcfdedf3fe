/*
 * Defines a parameterless user details request and a response listing UserInfo records with a
 * derived count. UserInfo is a data contract whose only DataMember properties are UserID, UserName
 * and RoleType. Its other properties, including the WSE credentials, are therefore written by
 * neither DataContractSerializer nor Json.NET.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Globalization;

namespace RalleRex.Common.Contracts.Users
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "UserDetailsVO")]
	public class UserDetailsVO : VO
	{

	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "UserDetailsDTO")]
	public class UserDetailsDTO : DTO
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
		public List<UserInfo> Data { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "UserInfo")]
	public class UserInfo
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
			// Trims, then title-cases with the current culture. " jane doe " becomes "Jane Doe",
			// while an all-capital word such as "SMITH" is left as it is.
			set { userName = (value != null ? CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.Trim()) : value); }
		}
		private string roleType;
		[DataMember]
		public string RoleType
		{
			get { return roleType; }
			set { roleType = (value != null ? value.Trim().ToUpper() : value); }
		}
		
		public int UtilityRefNo { get; set; }
		public int UserRefNo { get; set; }
		public int TimeZoneOffset { get; set; }
		public bool HWSecurityEnabled { get; set; }
		
		public int mHighCurrency { get; set; }
		public int CurrencyCode { get; set; }

		public string CallCentreCode { get; set; }
		/// <summary>
		/// Assigns empty strings through the setters, which store them unchanged, so the three
		/// strings start empty rather than null.
		/// </summary>
		public UserInfo()
		{
			this.UserID = string.Empty;
			this.UserName = string.Empty;
			this.RoleType = string.Empty;
			this.CurrencyCode = 356; // Indian Rupees
		}
		public string WSEPassword { get; set; }
		public string WSEUserName { get; set; }
		public string WseSupplierCode { get; set; }

        public FeatureCode FeatureCode { get; set; }
        public ushort FeatureSetNo { get; set; }
        /// <summary>
        /// This is nullable, unlike the other numeric fields, which default to 0.
        /// </summary>
        public int? SiteId { get; set; }
		public int CallCentreRefNo { get; set; }
		public bool IsCommonUser { get; set; }
		public int LegacyUserRefNo { get; set; }
	}
}
