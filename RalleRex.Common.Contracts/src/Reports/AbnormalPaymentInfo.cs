/*
 * One row of the abnormal payment report: connection number, customer name, status text and
 * amount.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class AbnormalPaymentInfo
    {
        #region DataMembers

        [DataMember]
        public string ConnectionNo { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public double Amount { get; set; }

        #endregion

        /// <summary>
        /// Starts the three strings as empty, so rows built in code never hold null for them.
        /// DataContractSerializer does not run this constructor when it deserializes.
        /// </summary>
        public AbnormalPaymentInfo()
        {
            this.CustomerName = string.Empty;
            this.ConnectionNo = string.Empty;
            this.Status = string.Empty;
        }
    }
}
