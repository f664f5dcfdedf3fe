/*
 * Encodes a debt amount as a mode byte and a 32-bit amount, always 5 bytes. The count is returned
 * so ChangeDebt.PackRequest can advance its offset.
 */
namespace NorriLia.Interpretation.ZSep
{
    using Spark.Extensions;

    public class DebtAmountInfo
    {
        public ZbDebtMode Mode { get; set; }

        public uint DebtAmount { get; set; }

        public int Pack(byte[] buffer, int offset)
        {
            int startOffset = offset;

            BufferUtils.WriteUInt8(buffer, ref offset, (byte)Mode); 
            BufferUtils.WriteUInt32(buffer, ref offset, DebtAmount);

            return offset - startOffset;
        }
    }
}
