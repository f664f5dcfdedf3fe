/*
 * Decodes one debt account record: a type byte, a 32-bit outstanding amount, then a nested
 * recovery record. The total bytes consumed are returned so AccountDetails can move past it.
 */
namespace NorriLia.Interpretation.ZSep
{
    using Spark.Extensions;

    public class DebtAccountInfo
    {
        public ZbDebtAccountType AccountType { get; set; }

        public uint OutstandingAmount { get; set; }

        public DebtRecoveryInfo RecoveryInfo { get; set; }

        public int Unpack(byte[] buffer, int offset)
        {
            int startOffset = offset;

            this.AccountType = (ZbDebtAccountType)BufferUtils.ReadUInt8(buffer, ref offset);
            this.OutstandingAmount = BufferUtils.ReadUInt32(buffer, ref offset);

            this.RecoveryInfo = new DebtRecoveryInfo();
            offset += this.RecoveryInfo.Unpack(buffer, offset);

            return offset - startOffset;
        }
    }
}
