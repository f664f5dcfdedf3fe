/*
 * Defines a general transaction request and an empty response that adds no members to DTO. The
 * request normalises both of its identifier strings, so lookups get trimmed upper-case values.
 */
using System;

using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "TransactionVO")]
	public class TransactionVO : VO
	{
		private string connectionNo;
		[DataMember]
		public string ConnectionNo
		{
			get { return connectionNo; }
			set { connectionNo = (value != null ? value.Trim().ToUpper() : value); }
		}

		/// <summary>
		/// MeterNo is normalised the same way as ConnectionNo: " m123 " is stored as "M123", and
		/// null stays null.
		/// </summary>
		private string meterNo;
		[DataMember]
		public string MeterNo
		{
			get { return meterNo; }
			set { meterNo = (value != null ? value.Trim().ToUpper() : value); }
		}

		[DataMember]
		public int Amount { get; set; }
		[DataMember]
		public int SiteId { get; set; }
	}
	
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "TransactionDTO")]
	public class TransactionDTO : DTO
	{

	}
}
