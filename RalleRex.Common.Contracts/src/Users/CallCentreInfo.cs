/*
 * Defines call centre records and their request and response wrappers. The request carries one
 * CallCentreInfo. The response carries a list with a computed count, plus its own TransControlNo.
 * Each record stores its code trimmed and uppercased and its details trimmed, and Clear empties
 * those two strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Users
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "CallCentreVO")]
	public class CallCentreVO : VO
	{
		[DataMember]
		public CallCentreInfo Data { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "CallCentreDTO")]
	public class CallCentreDTO: DTO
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
		public List<CallCentreInfo> Data { get; set; }
		/// <summary>
		/// This value is separate from the TransControlNo on each CallCentreInfo in Data.
		/// </summary>
		[DataMember]
		public long TransControlNo { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "CallCentreInfo")]
	public class CallCentreInfo
	{
		private string callCentreCode;
		[DataMember]
		public string CallCentreCode
		{
			get { return callCentreCode; }
			set { callCentreCode = (value != null ? value.Trim().ToUpper() : value); }
		}
		private string callCentreDetails;
		[DataMember]
		public string CallCentreDetails
		{
			get { return callCentreDetails; }
			set { callCentreDetails = (value != null ? value.Trim() : value); }
		}
		[DataMember]
		public long TransControlNo { get; set; }

		/// <summary>
		/// Writes the backing fields directly and leaves TransControlNo unchanged.
		/// </summary>
		public void Clear()
		{
			this.callCentreCode = null;
			this.callCentreDetails = null;
		}
	}
}
