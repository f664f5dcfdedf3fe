namespace NorriLia.Interpretation.ZSep
{
    using System;
    using Spark;
    using Spark.Extensions;
    
    /// <summary>
    /// The ChangeDebt Request message. Used to modify debt configuration information
    /// </summary>
    public class ChangeDebt
    {
        /// <summary>
        /// Packs the Request. 
        /// </summary>
        /// <param name="buffer">The output buffer.</param>
        /// <param name="offset">The offset to start packing at.</param>
        /// <param name="issuerEventId">Issuer supplied event id for diagnostic purposes.</param>
        /// <param name="debtInfo">Debt configuration information</param>
        /// <returns>
        /// Request length.
        /// </returns>
        public static int PackRequest(byte[] buffer, int offset, uint issuerEventId, ChangeDebtInfo debtInfo)
        {
            // Fixed header layout: issuer event id (4 bytes), account type, action type, currency
            // code (2 bytes), trailing digit; 9 bytes before any optional block.
            int startOffset = offset;

            BufferUtils.WriteUInt32(buffer, ref offset, issuerEventId);
            BufferUtils.WriteUInt8(buffer, ref offset, (byte)debtInfo.AccountType);
            BufferUtils.WriteUInt8(buffer, ref offset, (byte)debtInfo.ActionType);
            BufferUtils.WriteUInt16(buffer, ref offset, (ushort)debtInfo.CurrencyCode);
            BufferUtils.WriteUInt8(buffer, ref offset, (byte)debtInfo.TrailingDigit);

            // The amount block is written only for ChangeDebtAmount or Both; for other action
            // types AmountInfo is never read and may be null.
            if (debtInfo.ActionType == ZbDebtActionType.ChangeDebtAmount || debtInfo.ActionType == ZbDebtActionType.ChangeDebtAmountAndRecoveryMethod)
            {
                offset += debtInfo.AmountInfo.Pack(buffer, offset);
            }

            // The recovery block always follows the amount block when both are present, so a
            // reader must expect them in this order.
            if (debtInfo.ActionType == ZbDebtActionType.ChangeRecoveryMethod || debtInfo.ActionType == ZbDebtActionType.ChangeDebtAmountAndRecoveryMethod)
            {
                offset += debtInfo.RecoveryInfo.Pack(buffer, offset);
            }

            // Example: Both with a time based recovery and a label written as N bytes gives 9 + 5
            // + N + 1 + 5 bytes.
            return offset - startOffset;
        }

        /// <summary>
        /// Unpacks the Response. 
        /// </summary>
        /// <param name="buffer">The input buffer.</param>
        /// <param name="offset">The offset to start unpacking at.</param>
        /// <param name="performTaskResponse">The unpacked task response.</param>
        /// <returns>
        /// Response length.
        /// </returns>
        public static int UnpackResponse(byte[] buffer, int offset, out PerformTaskResponse performTaskResponse)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "aBuffer"));
            }

            int startOffset = offset;
            performTaskResponse = new PerformTaskResponse();

            // The status byte comes first and is cast without a range check, so unknown values
            // pass through as undefined enum members.
            performTaskResponse.Status = (ZbTaskStatus)buffer[offset++];
            performTaskResponse.IssuerEventId = BufferUtils.ReadUInt32(buffer, ref offset);
            performTaskResponse.ResponseTime = ZsepUtils.ReadUtcTime(buffer, ref offset);

            return offset - startOffset;
        }
    }
}
