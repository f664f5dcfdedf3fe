/*
 * Decodes the prepayment-information section as a fixed sequence of fields: card ID, currency,
 * account digit and balance, total credit, credit status, repayment amount and three outstanding
 * debts. It returns the bytes consumed so the caller can continue with the next tag.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class PrepaymentInformationSectiontype
    {
        public string PrepaymentCardId { get; set; }

        public ZbCurrencyCode CurrencyCode { get; set; }

        public byte AccountTrailingDigit { get; set; }

        public Int32 AccountBalance { get; set; }

        public UInt64 TotalCreditAdded { get; set; }

        public byte CreditStatus { get; set; }

        public UInt32 RepaymentAmount { get; set; }

        public UInt32 OutstandingDebt1 { get; set; }

        public UInt32 OutstandingDebt2 { get; set; }

        public UInt32 OutstandingDebt3 { get; set; }

        public static int UnpackPrepaymentInformationData(byte[] buffer, int offset, 
                                                          out PrepaymentInformationSectiontype dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            int originalOffset = offset;

            dataset = new PrepaymentInformationSectiontype();

            // The card ID comes first and has variable length, so every later field's position
            // depends on how many bytes ZsepUtils.ReadShortString consumes.
            dataset.PrepaymentCardId = ZsepUtils.ReadShortString(buffer, ref offset);
            // The 16-bit currency value is cast without a range check, so an undefined code
            // survives as a numeric enum value.
            dataset.CurrencyCode = (ZbCurrencyCode)BufferUtils.ReadUInt16(buffer, ref offset);
            dataset.AccountTrailingDigit = buffer[offset++];
            // AccountBalance is read signed while the other amounts are unsigned, so only the
            // balance can be negative.
            dataset.AccountBalance = BufferUtils.ReadInt32(buffer, ref offset);
            dataset.TotalCreditAdded = BufferUtils.ReadUInt48_LE(buffer,ref offset);
            dataset.CreditStatus = buffer[offset++];
            dataset.RepaymentAmount = BufferUtils.ReadUInt32(buffer, ref offset);
            dataset.OutstandingDebt1 = BufferUtils.ReadUInt32(buffer, ref offset);
            dataset.OutstandingDebt2 = BufferUtils.ReadUInt32(buffer, ref offset);
            dataset.OutstandingDebt3 = BufferUtils.ReadUInt32(buffer, ref offset);

            return offset - originalOffset;
        } 
    }
}
