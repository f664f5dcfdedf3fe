/*
 * Holds a message attached to a user, with the user's ID, name and role type, a last modified time
 * and a TransControlNo. Every string is trimmed on assignment, and RoleType is also uppercased.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Users
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "UserMessageInfo")]
	public class UserMessageInfo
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
			set { roleType = (value != null ? value.Trim().ToUpper() : value); }
		}

		private string msgString;
		[DataMember]
		public string MsgString
		{
			get { return msgString; }
			set { msgString = (value != null ? value.Trim() : value); }
		}
		[DataMember]
		public DateTime? LastModifiedOn { get; set; }
		[DataMember]
		public long TransControlNo { get; set; }

		/// <summary>
		/// Resets the strings through their setters and clears LastModifiedOn, but leaves
		/// TransControlNo as it was.
		/// </summary>
		public void Clear()
        {
            this.UserID = null;
            this.UserName = null;
            this.RoleType = null;
            this.MsgString = null;
            this.LastModifiedOn = null;
        }
	}
}
