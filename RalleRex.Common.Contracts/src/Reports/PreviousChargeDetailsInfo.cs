/*
 * One row of previous-charge details. It holds the connection number, customer name and address,
 * then the charge, its date, the amount left and the recovery rate both before and after a change.
 * It also records who made the change and when.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class PreviousChargeDetailsInfo
    {
        #region DataMembers
        [DataMember]
        public string ConnectionNo { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string HouseNo { get; set; }

        [DataMember]
        public string Addr1 { get; set; }

        [DataMember]
        public string Addr2 { get; set; }

        [DataMember]
        public string Addr3 { get; set; }

        [DataMember]
        public string Addr4 { get; set; }

        [DataMember]
        public string PostCode { get; set; }

        /// <summary>
        /// Each value from here through RecoveryRate has a counterpart with a New prefix below. The
        /// pairs are InitialPreviousCharge, InitialPreviousDate, PreviousChargeLeft and
        /// RecoveryRate.
        /// </summary>
        [DataMember]
        public double InitialPreviousCharge { get; set; }

        [DataMember]
        public DateTime? InitialPreviousDate { get; set; }

        [DataMember]
        public double PreviousChargeLeft { get; set; }

        [DataMember]
        public double RecoveryRate { get; set; }

        /// <summary>
        /// Together with ChangeDate, this records who made the change and when.
        /// </summary>
        [DataMember]
        public string ChangedByLoginID { get; set; }

        [DataMember]
        public DateTime? ChangeDate { get; set; }

        [DataMember]
        public double NewInitialPreviousCharge { get; set; }

        [DataMember]
        public DateTime? NewInitialPreviousDate { get; set; }

        [DataMember]
        public double NewPreviousChargeLeft { get; set; }

        [DataMember]
        public double NewRecoveryRate { get; set; }

        /// <summary>
        /// Unlike the other New members, this one has no earlier counterpart in this type.
        /// </summary>
        [DataMember]
        public DateTime? NewRecoveryStartDate { get; set; }
        #endregion

        /// <summary>
        /// Sets the nine string members to empty, while doubles stay 0 and nullable dates stay null
        /// until set. DataContractSerializer skips this constructor on deserialization, so any
        /// string missing from the input comes back null.
        /// </summary>
        public PreviousChargeDetailsInfo()
        {
            this.ConnectionNo = string.Empty;
            this.CustomerName = string.Empty;
            this.HouseNo = string.Empty;
            this.Addr1 = string.Empty;
            this.Addr2 = string.Empty;
            this.Addr3 = string.Empty;
            this.Addr4 = string.Empty;
            this.PostCode = string.Empty;
            this.ChangedByLoginID = string.Empty;
        }
    }
}
