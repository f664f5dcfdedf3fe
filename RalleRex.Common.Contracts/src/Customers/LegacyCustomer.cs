/*
 * Customer record carried by SyncLegacyCustomerVO. Every string setter trims and passes null
 * through, but none upper-cases, unlike CustomerContactInfo, so the stored case follows the
 * sender. Status is a plain int rather than CustomerStatus. The record adds a payment card id, a
 * Site number and LinkUtilityRefNo to the contact fields.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class LegacyCustomer
    {
        /// <summary>
        /// Backing field for PaymentCardId, declared apart from its property; its setter trims like
        /// the rest.
        /// </summary>
        private string paymentcardId;

        private string addr1;
        [DataMember]
        public string Addr1
        {
            get { return addr1; }
            // " a b " becomes "a b": inner spaces and case are kept.
            set { addr1 = value != null ? value.Trim() : value; }
        }

        private string addr2;
        [DataMember]
        public string Addr2
        {
            get { return addr2; }
            set { addr2 = value != null ? value.Trim() : value; }
        }

        private string addr3;
        [DataMember]
        public string Addr3
        {
            get { return addr3; }
            set { addr3 = value != null ? value.Trim() : value; }
        }

        private string addr4;
        [DataMember]
        public string Addr4
        {
            get { return addr4; }
            set { addr4 = value != null ? value.Trim() : value; }
        }

        [DataMember]
        public string PaymentCardId
        {
            get
            {
                return paymentcardId;
            }
            set
            {
                paymentcardId = value != null ? value.Trim() : value;
            }
        }

        private string connectionNo;
        [DataMember]
        public string ConnectionNo
        {
            get { return connectionNo; }
            // Unlike CustomerContactInfo.ConnectionNo, case is kept, so "c-1" and "C-1" stay
            // distinct values here.
            set { connectionNo = value != null ? value.Trim() : value; }
        }

        private string firstName;
        [DataMember]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value != null ? value.Trim() : value; }
        }

        private string houseNo;
        [DataMember]
        public string HouseNo
        {
            get { return houseNo; }
            set { houseNo = value != null ? value.Trim() : value; }
        }

        private string lastName;
        [DataMember]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value != null ? value.Trim() : value; }
        }

        private string meterNo;
        [DataMember]
        public string MeterNo
        {
            get { return meterNo; }
            set { meterNo = value != null ? value.Trim() : value; }
        }

        /// <summary>
        /// Plain int rather than the CustomerStatus enum used by CustomerInfo, so any int value is
        /// accepted.
        /// </summary>
        [DataMember]
        public int Status { get; set; }

        private string title;
        [DataMember]
        public string Title
        {
            get { return title; }
            set { title = value != null ? value.Trim() : value; }
        }

        /// <summary>
        /// UtilityRefNo is a data member here, whereas CustomerContactInfo leaves it out of its
        /// contract.
        /// </summary>
        [DataMember]
        public int UtilityRefNo { get; set; }

        /// <summary>
        /// Named Site here and SiteId in CustomerInfo.
        /// </summary>
        [DataMember]
        public int Site { get; set; }

        [DataMember]
        public bool IsPremiseLost { get; set; }

        private string mPAN;
        [DataMember]
        public string MPAN
        {
            get { return mPAN; }
            set { mPAN = value != null ? value.Trim() : value; }
        }

        private string postcode;
        [DataMember]
        public string Postcode
        {
            get { return postcode; }
            // Postcode keeps its case, so " ab1 2cd " becomes "ab1 2cd", not the upper-cased form
            // CustomerContactInfo stores.
            set { postcode = value != null ? value.Trim() : value; }
        }

        [DataMember]
        public int LinkUtilityRefNo { get; set; }

        private string tariffCode;
        [DataMember]
        public string TariffCode
        {
            get { return tariffCode; }
            // TariffCode is only trimmed, while CustomerInfo also upper-cases it.
            set { tariffCode = value != null ? value.Trim() : value; }
        }

        /// <summary>
        /// Same ConnectionMode enum as CustomerInfo, unlike Status.
        /// </summary>
        [DataMember]
        public ConnectionMode ConnectionMode { get; set; }

        private string phone1;
        [DataMember]
        public string Phone1
        {
            get { return phone1; }
            set { phone1 = value != null ? value.Trim() : value; }
        }

        private string phone2;
        [DataMember]
        public string Phone2
        {
            get { return phone2; }
            set { phone2 = value != null ? value.Trim() : value; }
        }

        private string email;
        [DataMember]
        public string Email
        {
            get { return email; }
            // Email, like the phones, is only trimmed, as in CustomerContactInfo.
            set { email = value != null ? value.Trim() : value; }
        }
    }
}
