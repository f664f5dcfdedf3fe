/*
 * Defines the supply control request and its list response. The request names a connection, an
 * operation type and mode, and an optional activation time. The response returns SupplyControlInfo
 * records, counted by RecordCount.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "SupplyControlVO")]
	public class SupplyControlVO : VO
	{
		private string connectionNo;
		[DataMember]
		public string ConnectionNo
		{
			get { return connectionNo; }
			// " c-01 " is stored as "C-01", and null is kept as null.
			set { connectionNo = (value != null ? value.Trim().ToUpper() : value); }
		}
		[DataMember]
		public SupplyControlOperationType SupplyControlOpType { get; set; }
		[DataMember]
		public DateTime? ActivationTime { get; set; }
		[DataMember]
		public SupplyControlMode SupplyControlMode { get; set; }
	}

	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "SupplyControlDTO")]
	public class SupplyControlDTO : DTO
	{
		/// <summary>
		/// The count is computed on each read and never stored, so it always matches the current
		/// Data list.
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

		[JsonIgnore]
		[DataMember]
		public List<SupplyControlInfo> Data { get; set; }
	}
}
