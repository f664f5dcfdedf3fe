/*
 * Pairs a request that pays for a pending transaction with its response. The request identifies
 * the transaction by a long number and carries payment details. The response's Data is a plain
 * string.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "PayForPendingTransactionVO")]
	public class PayForPendingTransactionVO : VO
	{
		[DataMember]
		public long EncServerTransNo { get; set; }
		[DataMember]
		public TransactionPaymentDetailsInfo PaymentDetails { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "PayForPendingTransactionDTO")]
	public class PayForPendingTransactionDTO : DTO
	{
		[DataMember]
		public string Data { get; set; }
	}
}
