/*
 * Defines the free vend request and its response. The request's connection number is trimmed and
 * uppercased on assignment. The response wraps a single FreeVendCodeInfo in Data.
 */
using System;

using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
	/// <summary>
	/// Free Vend Request for SP Server
	/// </summary>
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "FreeVendCodeVO")]
	public class FreeVendCodeVO : VO
	{
		private string connectionNo;
		[DataMember]
		public string ConnectionNo
		{
			get { return connectionNo; }
			// A null value is stored as null rather than being normalised.
			set { connectionNo = (value != null ? value.Trim().ToUpper() : value); }
		}
		[DataMember]
		public int Amount { get; set; }
		[DataMember]
		public string ReasonCode { get; set; }
		[DataMember]
		public FreeVendType VendType { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "FreeVendCodeDTO")]
	public class FreeVendCodeDTO : DTO
	{
		[DataMember]
		public FreeVendCodeInfo Data { get; set; }
	}
}
