/*
 * Decodes a retain-credit record and returns the bytes consumed. It reads the originating device,
 * a Utrn string, a currency code, a trailing digit, a refund amount, an account balance and a
 * refund code string.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class RetainCreditUtrnInfo
    {
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public string Utrn { get; set; }
        public ZbCurrencyCode CurrencyCode { get; set; }
        public byte TrailingDigit { get; set; }
        public uint RefundAmount { get; set; }
        public int AccountBalance { get; set; }
        public string RefundCode { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            Utrn = ZsepUtils.ReadShortString(buffer, ref offset);
            // The currency code goes through ReadUInt16 before the enum cast, so it spans that
            // helper's width rather than one byte.
            CurrencyCode = (ZbCurrencyCode)BufferUtils.ReadUInt16(buffer, ref offset);
            TrailingDigit = buffer[offset++];
            RefundAmount = BufferUtils.ReadUInt32(buffer, ref offset);
            // AccountBalance is read signed, so it can be negative; RefundAmount is unsigned and
            // cannot.
            AccountBalance = BufferUtils.ReadInt32(buffer, ref offset);
            RefundCode = ZsepUtils.ReadShortString(buffer, ref offset);

            return offset - iOffset;
        }
    }
}
