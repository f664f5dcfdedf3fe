/*
 * Holds a customer's identifying, name, address and contact strings as a data contract, and
 * normalises each value as it is assigned. Identifier, name, address and postcode setters trim and
 * then upper-case, while phone, fax and email setters only trim; a null passes through unchanged.
 * The backing fields are protected, so subclasses such as CustomerInfo can reset them directly
 * without going through the setters. UtilityRefNo has no DataMember, so it stays out of serialized
 * payloads.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerContactInfo
    {
        /// <summary>
        /// Not a data member: a value set here is lost on a serialize round trip and reads back as
        /// 0.
        /// </summary>
        public int UtilityRefNo { get; set; }

        protected string searchKey;
        [DataMember]
        public string SearchKey
        {
            get { return searchKey; }
            // Trim runs before ToUpper, so " ab12 " is stored as "AB12"; ToUpper follows the
            // current culture's casing rules, and an empty string stays empty.
            set { searchKey = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string connectionNo;
        [DataMember]
        public string ConnectionNo
        {
            get { return connectionNo; }
            // Same trim-and-upper rule as SearchKey, so " c-1 " and "C-1" end up as the identical
            // value "C-1".
            set { connectionNo = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string mPAN;
        [DataMember]
        public string MPAN
        {
            get { return mPAN; }
            set { mPAN = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string meterNo;
        [DataMember]
        public string MeterNo
        {
            get { return meterNo; }
            set { meterNo = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string title;
        [DataMember]
        public string Title
        {
            get { return title; }
            set { title = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string firstName;
        [DataMember]
        public string FirstName
        {
            get { return firstName; }
            // Name parts are upper-cased too, so CustomerInfo.Name is always built from upper-case
            // text.
            set { firstName = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string lastName;
        [DataMember]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string houseNo;
        [DataMember]
        public string HouseNo
        {
            get { return houseNo; }
            set { houseNo = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string addr1;
        [DataMember]
        public string Addr1
        {
            get { return addr1; }
            set { addr1 = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string addr2;
        [DataMember]
        public string Addr2
        {
            get { return addr2; }
            set { addr2 = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string addr3;
        [DataMember]
        public string Addr3
        {
            get { return addr3; }
            set { addr3 = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string addr4;
        [DataMember]
        public string Addr4
        {
            get { return addr4; }
            set { addr4 = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string postcode;
        [DataMember]
        public string Postcode
        {
            get { return postcode; }
            // Postcode is upper-cased but keeps its inner spaces: " ab1 2cd " becomes "AB1 2CD".
            set { postcode = value != null ? value.Trim().ToUpper() : value; }
        }

        protected string phone1;
        [DataMember]
        public string Phone1
        {
            get { return phone1; }
            // Phone, fax and email are only trimmed and keep the caller's case, so " Ab@x "
            // becomes "Ab@x".
            set { phone1 = value != null ? value.Trim() : value; }
        }

        protected string phone2;
        [DataMember]
        public string Phone2
        {
            get { return phone2; }
            set { phone2 = value != null ? value.Trim() : value; }
        }

        protected string fax;
        [DataMember]
        public string Fax
        {
            get { return fax; }
            set { fax = value != null ? value.Trim() : value; }
        }

        protected string email;
        [DataMember]
        public string Email
        {
            get { return email; }
            set { email = value != null ? value.Trim() : value; }
        }
    }
}
