/*
 * General details of a customer transaction, together with the payment details record it contains:
 * payment mode, cheque or draft number, bank, expiry date and amount. The general record creates
 * an empty payment details object in its constructor.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class TransactionGeneralInfo
    {
        public TransactionGeneralInfo()
        {
            // DataContractSerializer does not run constructors. After that kind of
            // deserialization, PaymentDetails is null unless the payload carries it, so the
            // constructor only covers instances created with new.
            PaymentDetails = new TransactionPaymentDetailsInfo();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ConnectionNo { get; set; }

        [DataMember]
        public string MeterNo { get; set; }

        [DataMember]
        public string ReferenceNo { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string CallCentreCode { get; set; }

        /// <summary>
        /// This is nullable, unlike the integer amounts below, which read as 0 when unset.
        /// </summary>
        [DataMember]
        public DateTime? IssueDate { get; set; }

        [DataMember]
        public string TariffCode { get; set; }

        [DataMember]
        public string TariffName { get; set; }

        [DataMember]
        public string TariffCategory { get; set; }

        [DataMember]
        public string SystemMessage { get; set; }

        [DataMember]
        public string CustomerMessage { get; set; }

        [DataMember]
        public Int64 EncServerTransNo { get; set; }

        [DataMember]
        public Int32 BalanceDebt { get; set; }

        [DataMember]
        public Int32 BalanceCredit { get; set; }

        [DataMember]
        public int DebtDeduction { get; set; }

        [DataMember]
        public TransactionPaymentDetailsInfo PaymentDetails { get; set; }

        /// <summary>
        /// Unlike its neighbours, this name is lower camel case. DataMember takes the property
        /// name, so the serialized member is named merchantTxnId as well.
        /// </summary>
        [DataMember]
        public string merchantTxnId { get; set; }
    }

    [DataContract] 
    public class TransactionPaymentDetailsInfo
    { 
        [DataMember] 
        public PaymentMode PaymentMode { get; set; } 

        [DataMember] 
        public string ChequeDDNo { get; set; } 

        [DataMember] 
        public string BankName { get; set; }

        [DataMember] 
        public DateTime? ChequeExpiryDate { get; set; }

        [DataMember]
        public int Amount { get; set; }
    }
}
