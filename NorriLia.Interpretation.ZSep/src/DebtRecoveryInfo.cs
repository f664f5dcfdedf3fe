/*
 * Encodes and decodes a debt recovery record: a short-string label, a method byte, then a tail
 * that depends on the method. Pack and Unpack mirror each other field for field, so for the same
 * record the lengths they return match. ChangeDebt packs this record into requests, and
 * DebtAccountInfo unpacks it inside account details.
 */
namespace NorriLia.Interpretation.ZSep
{
    using Spark.Extensions;

    /// <summary>
    /// Debt recovery information
    /// </summary>
    public class DebtRecoveryInfo
    {
        public string Label { get; set; }

        public ZbDebtRecoveryMethod RecoveryMethod { get; set; }

        public TimeBasedDebtRecovery TimeBased { get; set; }

        public PaymentBasedDebtRecovery PaymentBased { get; set; }

        public int Pack(byte[] buffer, int offset)
        {
            int startOffset = offset;

            ZsepUtils.WriteShortString(buffer, ref offset, this.Label);
            BufferUtils.WriteUInt8(buffer, ref offset, (byte)RecoveryMethod);

            // TimeBased adds 5 bytes (frequency byte, 32-bit amount) and PaymentBased adds 6
            // (percentage byte, 32-bit cap, period byte). Any other method writes nothing after
            // the method byte. The sub-object matching RecoveryMethod must be non-null here.
            switch (RecoveryMethod)
            {
                case ZbDebtRecoveryMethod.TimeBased:
                    BufferUtils.WriteUInt8(buffer, ref offset, (byte)TimeBased.Frequency);
                    BufferUtils.WriteUInt32(buffer, ref offset, TimeBased.RecoveryAmount);
                    break;
                case ZbDebtRecoveryMethod.PaymentBased:
                    BufferUtils.WriteUInt8(buffer, ref offset, (byte)PaymentBased.CreditPercentage);
                    BufferUtils.WriteUInt32(buffer, ref offset, PaymentBased.CapAmount);
                    BufferUtils.WriteUInt8(buffer, ref offset, (byte)PaymentBased.CapPeriod);
                    break;
            }

            return offset - startOffset;
        }

        public int Unpack(byte[] buffer, int offset)
        {
            int startOffset = offset;

            Label = ZsepUtils.ReadShortString(buffer, ref offset);
            RecoveryMethod = (ZbDebtRecoveryMethod)BufferUtils.ReadUInt8(buffer, ref offset);

            // Only the sub-object for the decoded method is created, so on a fresh instance the
            // other stays null. An unknown method consumes no further bytes.
            switch (RecoveryMethod)
            {
                case ZbDebtRecoveryMethod.TimeBased:
                    TimeBased = new TimeBasedDebtRecovery();
                    TimeBased.Frequency = (ZbDebtCollectionFrequency)BufferUtils.ReadUInt8(buffer, ref offset);
                    TimeBased.RecoveryAmount = BufferUtils.ReadUInt32(buffer, ref offset);
                    break;
                case ZbDebtRecoveryMethod.PaymentBased:
                    PaymentBased = new PaymentBasedDebtRecovery();
                    PaymentBased.CreditPercentage = BufferUtils.ReadUInt8(buffer, ref offset);
                    PaymentBased.CapAmount = BufferUtils.ReadUInt32(buffer, ref offset);
                    PaymentBased.CapPeriod = (ZbRecoveryCapPeriod)BufferUtils.ReadUInt8(buffer, ref offset);
                    break;
            }

            return offset - startOffset;
        }
    }
}
