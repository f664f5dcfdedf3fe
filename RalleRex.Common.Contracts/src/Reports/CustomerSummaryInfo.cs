/*
 * One row of the customer summary report: tariff category, code and name, contact details from
 * CustomerContactInfo, and customer, connection and tariff status.
 */
namespace RalleRex.Common.Contracts.Reports
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;
    using RalleRex.Common.Contracts.Customers;

    [DataContract]
    public class CustomerSummaryInfo
    {
        #region DataMembers

        [DataMember]
        public string TariffCategory { get; set; }

        [DataMember]
        public string TariffCode { get; set; }

        [DataMember]
        public string TariffName { get; set; }

        [DataMember]
        public CustomerContactInfo CustomerInfo { get; set; }

        [DataMember]
        public CustomerStatus CustomerStatus { get; set; }

        [DataMember]
        public ConnectionMode ConnectionMode { get; set; }

        [DataMember]
        public CustomerTariffStatus TariffStatus { get; set; }
        #endregion

        /// <summary>
        /// Only TariffCode and TariffName start as empty strings. TariffCategory and CustomerInfo
        /// stay null until they are set.
        /// </summary>
        public CustomerSummaryInfo()
        {
            this.TariffCode = string.Empty;
            this.TariffName = string.Empty;
        }
    }
}
