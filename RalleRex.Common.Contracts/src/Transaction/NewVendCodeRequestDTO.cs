/*
 * Defines the request for a new vend code and its response. The request carries a normalised
 * connection number, payment details and two payment identifiers. The response holds one
 * NewVendCodeInfo plus a refund status.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
	/// <summary>
	/// New Vend Code Request for SP Server
	/// </summary>
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "NewVendCodeVO")]
	public class NewVendCodeVO : VO
	{
		private string connectionNo;
		[DataMember]
		public string ConnectionNo
		{
			get { return connectionNo; }
			set { connectionNo = (value != null ? value.Trim().ToUpper() : value); }
		}
		[DataMember]
		public string merchantTxnId { get; set; }
		[DataMember]
		public int PgId { get; set; }

		[DataMember]
		public TransactionPaymentDetailsInfo PaymentDetails { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "NewVendCodeDTO")]
	public class NewVendCodeDTO : DTO
	{
		[DataMember]
		public NewVendCodeInfo Data { get; set; }
		[DataMember]
		public RefundStatus RefundStatus { get; set; }
	}
}
