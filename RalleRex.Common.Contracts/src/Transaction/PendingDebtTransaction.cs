/*
 * Plain record for a pending debt transaction, with public fields for ids, amount, recovery rate,
 * operation mode, and both Hesid and NewHesid.
 */
using System;

namespace RalleRex.Common.Contracts.Transaction
{
    public class PendingDebtTransaction
    {
        public int Hesid;
        public DateTime LogDate;
        public int UtilityRefNo;
        public int TransactionAmount;
        public PrvChargeEditionMode OperationMode;
        public int RecoveryRate;
        public int UserRefNo;
        public int ConnectionRefNo;
        public string PaymentCardId;
        public int NewHesid;
    }
}
