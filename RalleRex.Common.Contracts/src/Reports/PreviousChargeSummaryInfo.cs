/*
 * One row of the previous-charge summary: customer entry date, connection and meter numbers,
 * initial charge and its date, the amount left and the recovery rate.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class PreviousChargeSummaryInfo
    {
        [DataMember]
        public DateTime? CustomerEntryDate { get; set; }

        [DataMember]
        public string ConnectionNo { get; set; }

        [DataMember]
        public string MeterNo { get; set; }

        [DataMember]
        public DateTime? InitialPreviousDate { get; set; }

        [DataMember]
        public double InitialPreviousCharge { get; set; }

        [DataMember]
        public double PreviousChargeLeft { get; set; }

        [DataMember]
        public double RecoveryRate { get; set; }

        /// <summary>
        /// ConnectionNo and MeterNo start empty. Both dates stay null and the amounts stay 0 until
        /// set.
        /// </summary>
        public PreviousChargeSummaryInfo()
        {
            this.ConnectionNo = string.Empty;
            this.MeterNo = string.Empty;
        }
    }
}
