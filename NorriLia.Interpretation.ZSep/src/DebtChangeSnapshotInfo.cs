/*
 * Decodes a debt change record from two bytes, the account type followed by the action type, and
 * returns 2 bytes consumed.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class DebtChangeSnapshotInfo
    {
        public ZbDebtAccountType DebtAccountType { get; set; }
        public ZbDebtActionType DebtActionType { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            // Enum casts from a byte are unchecked, so unknown codes are kept as plain numbers.
            DebtAccountType = (ZbDebtAccountType)buffer[offset++];
            DebtActionType = (ZbDebtActionType)buffer[offset++];

            return offset - iOffset;
        }
    }
}
