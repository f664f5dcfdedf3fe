/*
 * Decodes an account details record, which GetAccountDetails reads only after a successful status.
 * The record is an 11-byte header (16-bit currency code, trailing digit byte, 32-bit credit,
 * 32-bit accumulated debt). Three debt account records follow, read in order.
 */
namespace NorriLia.Interpretation.ZSep
{
    using Spark.Extensions;

    public class AccountDetails
    {
        public ZbCurrencyCode CurrencyCode { get; set; }

        public byte TrailingDigit { get; set; }

        public int CreditAccount { get; set; }

        public uint AccumulatedDebt { get; set; }

        public DebtAccountInfo DebtAccount1 { get; set; }

        public DebtAccountInfo DebtAccount2 { get; set; }

        public DebtAccountInfo DebtAccount3 { get; set; }

        public int Unpack(byte[] buffer, int offset)
        {
            int startOffset = offset;

            this.CurrencyCode = (ZbCurrencyCode)BufferUtils.ReadUInt16(buffer, ref offset);
            TrailingDigit = BufferUtils.ReadUInt8(buffer, ref offset);
            CreditAccount = BufferUtils.ReadInt32(buffer, ref offset);
            AccumulatedDebt = BufferUtils.ReadUInt32(buffer, ref offset);

            DebtAccount1 = new DebtAccountInfo();
            offset += DebtAccount1.Unpack(buffer, offset);

            DebtAccount2 = new DebtAccountInfo();
            offset += DebtAccount2.Unpack(buffer, offset);

            DebtAccount3 = new DebtAccountInfo();
            offset += DebtAccount3.Unpack(buffer, offset);

            // The total is 11 plus the length of each debt account record, which varies with its
            // recovery label and method.
            return offset - startOffset;
        }
    }
}
