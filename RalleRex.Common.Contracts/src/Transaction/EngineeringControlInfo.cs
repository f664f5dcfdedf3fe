/*
 * Carries the data for an engineering control operation on a meter as a data contract, with tamper
 * and overload-counter reset flags and an optional power-off setting. The setters normalise two
 * key strings, so stored values never keep surrounding whitespace.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Transaction
{
	[DataContract (Namespace=ContractConstants.DataContractNamespace, Name="EngineeringControlInfo")]
	public class EngineeringControlInfo
	{
		private string meterNo;
		[DataMember]
		public string MeterNo {
			get { return meterNo; }
			// A null value stays null. Otherwise " ab12 " is stored as "AB12", using the current
			// culture's upper-casing.
			set { meterNo = (value != null ? value.Trim().ToUpper() : value); }
		}
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Postcode { get; set; }
		[DataMember]
		public string Mpan { get; set; }
		[DataMember]
		public DateTime? IssueDate { get; set; }
		[DataMember]
		public bool TamperReset { get; set; }
		[DataMember]
		public bool MaxOverloadCounterReset { get; set; }
		[DataMember]
		public bool? PowerOffAutoDisconnect { get; set; }
		[DataMember]
		public string UserId { get; set; }
		[DataMember]
		public string UserName { get; set; }
		private string token;
		[DataMember]
		public string Token
		{
			get { return token; }
			// This is only trimmed, so the token keeps its original case.
			set { token = (value != null ? value.Trim() :value); }
		}
		[DataMember]
		public ConnectionMode ConnectionMode { get; set; }
		/// <summary>
		/// Only Json.NET sees this attribute, so DataContractSerializer skips the member.
		/// </summary>
		[JsonProperty]
		public int? HesId { get; set; }
	}
}
