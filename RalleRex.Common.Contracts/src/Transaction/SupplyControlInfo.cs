/*
 * Describes one supply control result: the meter and customer fields, the issuing user, the token,
 * and the requested operation, mode and activation time. Unlike SupplyControlVO, none of its
 * strings are trimmed or uppercased on assignment.
 */
using System;

using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
	[DataContract(Namespace = ContractConstants.DataContractNamespace, Name = "SupplyControlInfo")]
	public class SupplyControlInfo
	{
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
		public string Token { get; set; }
		[DataMember]
		public DateTime? ActivationTime { get; set; }
		[DataMember]
		public SupplyControlOperationType SupplyControlOpType { get; set; }
		[DataMember]
		public SupplyControlMode SupplyControlMode { get; set; }
		[DataMember]
		public ConnectionMode ConnectionMode { get; set; }
		/// <summary>
		/// Json.NET serializes this member, but DataContractSerializer does not.
		/// </summary>
		[JsonProperty]
		public int? HesId { get; set; }
	}
}
