/*
 * Defines the retain credit request (a connection number and an amount), a response that lists
 * RetainCreditInfo records, and that record type. Only ConnectionNo is normalised, in both the
 * request and the record. The record's MeterNo and Token are stored exactly as given.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "RetainCreditVO")]
	public class RetainCreditVO : VO
	{
		private string connectionNo;
		[DataMember]
		public string ConnectionNo
		{
			get { return connectionNo; }
			set { connectionNo = (value != null ? value.Trim().ToUpper() : value); }
		}
		[DataMember]
		public int Amount { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "RetainCreditDTO")]
	public class RetainCreditDTO : DTO
	{
		/// <summary>
		/// Counts Data and gives 0 when it is null. This read-only value appears in Json.NET output
		/// in place of the JSON-ignored list.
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
		public List<RetainCreditInfo> Data { get; set; }
	}


	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "RetainCreditInfo")]
	public class RetainCreditInfo
	{
		private string connectionNo;
		[DataMember]
		public string ConnectionNo
		{
			get { return connectionNo; }
			// The record follows the same trim-and-uppercase rule as the request, so it compares
			// directly with RetainCreditVO.ConnectionNo.
			set { connectionNo = (value != null ? value.Trim().ToUpper() : value); }
		}
		[DataMember]
		public string MeterNo { get; set; }
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Postcode { get; set; }
		[DataMember]
		public string Mpan { get; set; }
		[DataMember]
		public DateTime? IssueDate { get; set; }
		[DataMember]
		public string UserId { get; set; }
		[DataMember]
		public string UserName { get; set; }
		[DataMember]
		public int Amount { get; set; }
		[DataMember]
		public string Token { get; set; }
		[DataMember]
		public ConnectionMode ConnectionMode { get; set; }
		/// <summary>
		/// Json.NET writes this member, but data contract output leaves it out.
		/// </summary>
		[JsonProperty]
		public int? HesId { get; set; }
	}
}
