/*
 * One transaction row for the meter report: issue date, amount, token text, tariff code, and the
 * transaction type, token type and status.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterTransReportInfo
    {
        #region DataMembers
        
        [DataMember]
        public DateTime Issuedate { get; set; }

        [DataMember]
        public double Amount { get; set; }

        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public string TariffCode { get; set; }

        [DataMember]
        public TransactionType TransType { get; set; }

        /// <summary>
        /// GlobalHelper.getTokenType can derive a value of this type from a token string by its
        /// length.
        /// </summary>
        [DataMember]
        public TokenType TokenType { get; set; }

        [DataMember]
        public TransactionStatus TransStatus { get; set; }

        #endregion

        /// <summary>
        /// Token and TariffCode start empty rather than null. Issuedate holds DateTime.MinValue
        /// until it is set.
        /// </summary>
        public MeterTransReportInfo()
        {
            this.Token = string.Empty;
            this.TariffCode = string.Empty;
        }
    }
}
