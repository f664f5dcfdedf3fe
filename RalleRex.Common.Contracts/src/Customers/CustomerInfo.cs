/*
 * Full customer record carried by CustomerManagementDTO, CustomerManagementVO and
 * CustomerSearchDTO, extending the contact fields with meter, charge, limit, tariff and audit
 * data. Setters for message, installer and additional text trim, and the tariff and call-centre
 * codes are also upper-cased. Clear resets the record to a fixed baseline, and Name composes a
 * display name from the stored name parts. Several properties have no DataMember and never travel
 * in a serialized contract.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerInfo : CustomerContactInfo
    {
        [DataMember]
        public DateTime? MeterInstallDate { get; set; }

        [DataMember]
        public DateTime? InitialPreviousChargeDate { get; set; }

        [DataMember]
        public int InitialPreviousCharge { get; set; }

        [DataMember]
        public int RecoveryRate { get; set; }

        [DataMember]
        public int PreviousChargeLeft { get; set; }

        [DataMember]
        public int CreditAccount { get; set; }

        private string msgCode;
        [DataMember]
        public string MsgCode
        {
            get { return msgCode; }
            // Only trimmed, keeping its case, unlike the code-style properties that are also
            // upper-cased.
            set { msgCode = value != null ? value.Trim() : value; }
        }

        private string customerMessage;
        /// <summary>
        /// No DataMember: trimmed like MsgCode but kept only in memory, and Clear leaves it
        /// untouched.
        /// </summary>
        public string CustomerMessage
        {
            get { return customerMessage; }
            set { customerMessage = value != null ? value.Trim() : value; }
        }

        [DataMember]
        public CustomerStatus Status { get; set; }

        [DataMember]
        public DateTime? CustomerCreationDate { get; set; }

        [DataMember]
        public DateTime? CustomerEntryDate { get; set; }

        [DataMember]
        public DateTime? LastModifiedDate { get; set; }

        private string additionalInformation;
        [DataMember]
        public string AdditionalInformation
        {
            get { return additionalInformation; }
            set { additionalInformation = value != null ? value.Trim() : value; }
        }

        [DataMember]
        public bool IsPremiseLost { get; set; }

        [DataMember]
        public int PremiseChageCount { get; set; }

        /// <summary>
        /// SanctionedLoad and LoadLimit are doubles, while the credit limits below are ints.
        /// </summary>
        [DataMember]
        public double SanctionedLoad { get; set; }

        [DataMember]
        public double LoadLimit { get; set; }

        [DataMember]
        public int MaxCreditLimit { get; set; }

        [DataMember]
        public int CurrentLimit { get; set; }

        [DataMember]
        public bool IsRuleBasedMonetaryLimits { get; set; }

        [DataMember]
        public int ECL { get; set; }

        /// <summary>
        /// AccountingMode, UserRefNo, FACId, MeterTransControlNo, MeterAccountingMode and
        /// CallCentreRefNo have no DataMember, so a deserialized copy holds their type defaults.
        /// </summary>
        public AccountingMode AccountingMode { get; set; }

        [DataMember]
        public string LastModifiedBy { get; set; }

        public int UserRefNo { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }

        [DataMember]
        public DateTime? LastTransDateTime { get; set; }

        [DataMember]
        public double LastTransAmount { get; set; }

        private string tariffCode;
        [DataMember]
        public string TariffCode
        {
            get { return tariffCode; }
            // Upper-cased like the base identifiers; TariffName and TariffCategory below are
            // stored as given, with no trimming.
            set { tariffCode = value != null ? value.Trim().ToUpper() : value; }
        }

        [DataMember]
        public int LastTransType { get; set; }

        [DataMember]
        public PrvChargeEditionMode PrvChargeEditionMode { get; set; }

        [DataMember]
        public int DeltaPreviousCharge { get; set; }

        [DataMember]
        public ConnectionMode ConnectionMode { get; set; }

        private string installerInfo;
        [DataMember]
        public string InstallerInfo
        {
            get { return installerInfo; }
            set { installerInfo = value != null ? value.Trim() : value; }
        }

        private string installerContact;
        [DataMember]
        public string InstallerContact
        {
            get { return installerContact; }
            set { installerContact = value != null ? value.Trim() : value; }
        }

        [DataMember]
        public bool IsGovtEmploye { get; set; }

        /// <summary>
        /// Nullable, so an absent feature set can be told apart from set number 0.
        /// </summary>
        [DataMember]
        public int? FeatureSetNo { get; set; }

        [DataMember]
        public string TariffName { get; set; }

        [DataMember]
        public string TariffCategory { get; set; }

        private string callCentreCode;
        [DataMember]
        public string CallCentreCode
        {
            get { return callCentreCode; }
            set { callCentreCode = value != null ? value.Trim().ToUpper() : value; }
        }

        [DataMember]
        public int SiteId { get; set; }

        public int? FACId { get; set; }

        public long MeterTransControlNo { get; set; }

        public AccountingMode MeterAccountingMode { get; set; }

        public int CallCentreRefNo { get; set; }

        /// <summary>
        /// Sets strings to null, numbers to zero and enums to the named members Prepayment,
        /// Permanent, NoChange and Deactive. Base fields are written directly, while MPAN,
        /// TariffCode, Title and CallCentreCode go through their setters; with null, both routes
        /// store null. Members not assigned here, such as SiteId, TransControlNo, FeatureSetNo,
        /// UserRefNo, FACId, customerMessage and the meter fields, keep their values.
        /// </summary>
        public void Clear()
        {
            additionalInformation = null;
            addr1 = null;
            addr2 = null;
            addr3 = null;
            addr4 = null;
            connectionNo = null;
            CreditAccount = 0;
            CustomerEntryDate = null;
            CustomerCreationDate = null;
            DeltaPreviousCharge = 0;
            ECL = 0;
            email = null;
            fax = null;
            firstName = null;
            houseNo = null;
            InitialPreviousCharge = 0;
            InitialPreviousChargeDate = null;
            installerInfo = null;
            installerContact = null;
            // Enum members are assigned by name, so the reset value does not depend on the enums'
            // numeric layout.
            this.AccountingMode = AccountingMode.Prepayment;
            IsGovtEmploye = false;
            IsPremiseLost = false;
            this.ConnectionMode = ConnectionMode.Permanent;
            LastModifiedBy = null;
            LastModifiedDate = null;
            lastName = null;
            LastTransAmount = 0;
            LastTransDateTime = null;
            LastTransType = 0;
            LoadLimit = 0;
            CurrentLimit = 0;
            MPAN = null;
            MaxCreditLimit = 0;
            MeterInstallDate = null;
            meterNo = null;
            msgCode = null;
            phone1 = null;
            phone2 = null;
            postcode = null;
            PremiseChageCount = 0;
            PreviousChargeLeft = 0;
            this.PrvChargeEditionMode = PrvChargeEditionMode.NoChange;
            RecoveryRate = 0;
            IsRuleBasedMonetaryLimits = false;
            SanctionedLoad = 0;
            searchKey = null;
            Status = CustomerStatus.Deactive;
            TariffCode = null;
            Title = null;
            UtilityRefNo = 0;
            TariffName = null;
            TariffCategory = null;
            CallCentreCode = null;
        }

        /// <summary>
        /// Built from the backing fields. A null or empty title is dropped together with its space,
        /// and null first or last names concatenate as empty text. Title "DR", first "X", last "Y"
        /// gives "DR X Y"; with no title it gives "X Y"; with no last name it gives "X " with a
        /// trailing space.
        /// </summary>
        public string Name
        {
            get
            {
                return (string.IsNullOrEmpty(title) ? string.Empty : title + " ") + firstName + " " + lastName;
            }
        }
    }
}
