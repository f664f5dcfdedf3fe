/*
 * Defines three token result records that all extend TransactionGeneralInfo. VendCodeInfo is the
 * element of the vend code history list and has the widest set of members. It adds the transaction
 * type and status, free vend details, VAT amounts, a predefined message ID and a JSON-only HesId.
 * NewVendCodeInfo, returned for new vend codes, leaves out the free vend fields. FreeVendCodeInfo,
 * returned for free vends, leaves out the VAT amounts and the message ID. None of the string
 * members here is normalised.
 */
using System.Linq;

using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "VendCodeInfo")]
	public class VendCodeInfo : TransactionGeneralInfo
	{
		/// <summary>
		/// The token is kept exactly as set; unlike the request types, no trimming is applied.
		/// </summary>
		[DataMember]
		public string Token { get; set; }
		[DataMember]
		public int MeterCreditAmount { get; set; }
		[DataMember]
		public int FreeVendAmount { get; set; }
		[DataMember]
		public TransactionType TransactionType { get; set; }

		/// <summary>
		/// Represents Current Status of a Transaction at the time of Response is sent from Server
		/// </summary>
		[DataMember]
		public TransactionStatus TransactionStatus { get; set; }
		[DataMember]
		public FreeVendType FreeVendType { get; set; }
		[DataMember]
		public string ReasonCode { get; set; }

		[DataMember]
		public TokenType TokenType { get; set; }
		[DataMember]
		public int TariffGroupId { get; set; }
		[DataMember]
		public int VATOnEnergyAmount { get; set; }
		[DataMember]
		public int VATOnPrevChargeDeduction { get; set; }
		[DataMember]
		public int TariffID { get; set; }
		[DataMember]
		public int PredefinedMsgID { get; set; }

		/// <summary>
		/// Only Json.NET sees this attribute, so DataContractSerializer leaves the member out.
		/// NewVendCodeInfo and FreeVendCodeInfo have no such member.
		/// </summary>
		[JsonProperty]
		public int? HesId { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "NewVendCodeInfo")]
	public class NewVendCodeInfo : TransactionGeneralInfo
	{
		[DataMember]
		public string Token { get; set; }
		[DataMember]
		public int MeterCreditAmount { get; set; }
		[DataMember]
		public int FreeVendAmount { get; set; }
		[DataMember]
		public TokenType TokenType { get; set; }
		[DataMember]
		public int TariffGroupId { get; set; }
		[DataMember]
		public int VATOnEnergyAmount { get; set; }
		[DataMember]
		public int VATOnPrevChargeDeduction { get; set; }
		[DataMember]
		public int PredefinedMsgID { get; set; }
		[DataMember]
		public int TariffID { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "FreeVendCodeInfo")]
	public class FreeVendCodeInfo : TransactionGeneralInfo
	{
		[DataMember]
		public string Token { get; set; }
		/// <summary>
		/// The amounts are plain ints, with no unit or range check here.
		/// </summary>
		[DataMember]
		public int MeterCreditAmount { get; set; }
		[DataMember]
		public int FreeVendAmount { get; set; }
		[DataMember]
		public FreeVendType FreeVendType { get; set; }
		[DataMember]
		public string ReasonCode { get; set; }
		[DataMember]
		public TokenType TokenType { get; set; }
		[DataMember]
		public int TariffGroupId { get; set; }
		[DataMember]
		public int TariffID { get; set; }
	}
}
