/*
 * Describes a role: its type (trimmed and uppercased), trimmed details, two rights strings and a
 * TransControlNo. Clear nulls the four strings through their backing fields and leaves both
 * numbers as they are.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "RoleInfo")]
	public class RoleInfo
	{
		/// <summary>
		/// This has no DataMember, and the class is a data contract, so neither
		/// DataContractSerializer nor Json.NET serializes it.
		/// </summary>
		public int RoleRefNo { get; set; }

		private string roleType;
		[DataMember]
		public string RoleType
		{
			get { return roleType; }
			set { roleType = (value != null ? value.Trim().ToUpper() : value); }
		}
		private string roleDetails;
		[DataMember]
		public string RoleDetails
		{
			get { return roleDetails; }
			set { roleDetails = (value != null ? value.Trim() :value); }
		}
		private string fullRights;
		[DataMember]
		public string FullRights
		{
			get { return fullRights; }
			set { fullRights = (value != null ? value.Trim() : value); }
		}
		private string viewRights;
		[DataMember]
		public string ViewRights
		{
			get { return viewRights; }
			set { viewRights = (value != null ? value.Trim() : value); }
		}
		[DataMember]
		public long TransControlNo { get; set; }

		public void Clear()
		{
			this.roleType = null;
			this.roleDetails = null;
			this.fullRights = null;
			this.viewRights = null;
		}
	}
}
