/*
 * A mutable set of public fields gathered for a customer vend: vend limits and steps, customer and
 * meter identity, tariff, debt, payment, and transaction status. It has no serialization
 * attributes. Its only logic is creating PaymentDetails, so callers write and read every value
 * directly.
 */
using System;

namespace RalleRex.Common.Contracts.Transaction
{
    public class CustomerVendUserState
    {
        /// <summary>
        /// Int fields start at 0 and reference fields start at null until set, so an unset amount
        /// reads as 0, not as missing.
        /// </summary>
        public int UserRefNo;
        public int MinVendAmount;
        public int MaxVendAmount;
        public int MinVendStep;
        public int MaxVendStep;
        public int[] VendRanges;
        public TransactionType TransactionType;
        public string ReasonCode;
        public FreeVendType FreeVendType;
        public AccountingMode MeterAccountingMode;
        public string Name;
        public string contactno;
        public string Postcode;
        public string TariffCode;
        public string TariffCategory;
        public int CreditAccount;
        public string CustomerMessage;
        /// <summary>
        /// LogDate and IssueTime are non-nullable, so they hold DateTime.MinValue until assigned.
        /// NotificationDate is nullable.
        /// </summary>
        public DateTime LogDate;
        public int HesId;
        public string CustomerConfigData;
        public string MeterConfigData;
        public ConnectionMode ConnectionMode;
        public Int16 PremiseChangeCount;
        public AccountingMode AccountingMode;
        public int MpanSubmitWseId;
        public int CreditAccountUsed;
        public CustomerStatus Status;
        public bool PendingTransactionFound;
        public string TariffName;
        public string ReferenceNo;
        public string MeterNo;
        public TransactionPaymentDetailsInfo PaymentDetails;
        public int ConnectionPeriod;
        public Int16 ConnectionTerm;
        public string PaymentCardId;
        public int RecoveryRate;
        public TransactionStatus TransactionStatus;
        public int ConnectionRefNo;
        public Int64 EncServerTransNo;
        public int BalanceDebt;
        public string ConnectionNo;
        public string UserId;
        public bool IsRnspVending;
        public string AgentNo;
        public string TerminalId;
        public Int16 UtilityRefNo;
        public int TariffGroupId;
        public string UserID;
        public string UserName;
        public string RetailerCode;
        public string VendCode;
        public int MeterCreditAmount;
        public int DebtRecoveryRate;
        public int DebtDeducted;
        public int OutstandingDebt;
        public DateTime? NotificationDate;
        public DateTime IssueTime;
        public int WseId;
        public int CreditByDebt;
        public string CallCentreCode;
        public int SiteId;
        public TokenTransferMode[] SupportedTransferModes;

        /// <summary>
        /// Creates PaymentDetails up front so callers can set payment fields on a new state without
        /// a null check. VendRanges and SupportedTransferModes stay null.
        /// </summary>
        public CustomerVendUserState()
        {
            PaymentDetails = new TransactionPaymentDetailsInfo();
        }
    }
}
