/*
 * Defines the vend code history request and its response. The request names a normalised
 * connection number and an optional transaction type. The response holds a list of VendCodeInfo
 * records.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
	/// <summary>
	/// Get Vend Code History for SP Server
	/// </summary>
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "GetVendCodeHistoryVO")]
	public class GetVendCodeHistoryVO : VO
	{
		private string connectionNo;
		[DataMember]
		public string ConnectionNo
		{
			get { return connectionNo; }
			set { connectionNo = (value != null ? value.Trim().ToUpper() : value); }
		}
		[DataMember]
		public TransactionType? TransactionType { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "GetVendCodeHistoryDTO")]
	public class GetVendCodeHistoryDTO : DTO
	{
		/// <summary>
		/// The count is derived from Data: null gives 0 and three items give 3. Data is
		/// JSON-ignored, so Json.NET output carries this count but not the list. Data contract
		/// output carries the list but not the count.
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
		public List<VendCodeInfo> Data { get; set; }
	}
}
