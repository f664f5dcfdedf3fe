/*
 * Declares the shared enumerations for printing, payment modes, refund operations, debt recovery,
 * reports, meter reading protocols and publishing. It holds no logic.
 */
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace RalleRex.Common.Contracts
{
  public enum PrintType
  {
    PT_USB,
    PT_A4
  }

  public enum PaymentMode
  {
    /// <summary>
    /// Later members count up from zero, so PM_WALLET is 8. Any stored numeric value would shift if
    /// members were inserted or reordered.
    /// </summary>
    PM_CASH = 0,
    PM_CHEQUE,
    PM_DEMAND_DRAFT,
    PM_DEBIT_CARD,
    PM_CREDIT_CARD,
    PM_STATEMENT,
    PM_NA,
    PM_NETBANKING,
    PM_WALLET
  }

  public enum RefundMoneyOperationType
  {
    /// <summary>
    /// The Description text can be read back through reflection as a label. It does not change the
    /// value, so CC_DECRYPT_CODE is 0.
    /// </summary>
    [Description("Decrypt refund money code")]
    CC_DECRYPT_CODE,
    [Description("Account Settlement")]
    CC_SETTLE_ACCOUNT
  }

  public enum RetrospectiveDebtRecoveryType : int
  {
    Lowercurrency = 0,
    Percenatge = 1
  }

  public enum RetrospectiveDebtRecoveryFrequency : int
  {
    Daily = 0,
    Monthly = 1,
    AtSlabReset = 2
  }

  public enum ReportType
  {
    RT_SUMMARY,
    RT_DETAILS
  }

  public enum ReportCode
  {
    /// <summary>
    /// Values are implicit, running from 0 here to 16 for RC_SettlementCodeReport.
    /// </summary>
    RC_ConsumerCategorySummaryReport,
    RC_SalesReport,
    RC_FreeVendReport,
    RC_RetainReport,
    RC_RefundReport,
    RC_AbnormalPaymentReport,
    RC_DebtStatementReport,
    RC_DebtChangesReport,
    RC_DebtRecoveryReport,
    RC_InvalidTransactionReport,
    RC_InvalidTransReport,
    RC_TransactionReport,
    RC_MeterStatusReport,
    RC_MeterTransactionReport,
    RC_CustomerSummaryReport,
    RC_DecommissioningReport,
    RC_SettlementCodeReport
  }

  public enum ReportConnectionMode
  {
    Permanent,
    Temporary,
    Both
  }

  public enum ReadingProtocoltype
  {
    rpDLMS,
    rpPACT
  }

  public enum RefundMoneyPaymentMode
  {
    /// <summary>
    /// Names match PaymentMode but numbers differ after PM_CHEQUE. Here 2 is PM_CONSUMER_ACCOUNT,
    /// while in PaymentMode 2 is PM_DEMAND_DRAFT, so casting between the two enums mismatches
    /// modes.
    /// </summary>
    PM_CASH = 0,
    PM_CHEQUE,
    PM_CONSUMER_ACCOUNT,
    PM_TRANSFER_OUT
  }

  public enum ReportByFilter
  {
    GR_CUSTOMER,
    GR_METERNO,
    GR_CONNECTIONNO,
    GR_PINCODEANDHOUSE,
    GR_SYSTEM
  }

  public enum RefundStatus
  {
    /// <summary>
    /// Being first, Unknown is the default value, 0.
    /// </summary>
    Unknown,
    Success,
    Fail
  }

  public enum PrvChargeEditionMode
  {
    NoChange,
    Add,
    Subtract,
    Reset
  }

  public enum PublishOption
  {
    Publish,
    Unpublish
  }
}
