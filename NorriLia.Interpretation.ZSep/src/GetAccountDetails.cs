namespace NorriLia.Interpretation.ZSep
{
    using System;
    using Spark;
    using Spark.Extensions;

    /// <summary>
    /// The GetAccountDetails Response.
    /// </summary>
    public class GetAccountDetails
    {
        /// <summary>
        /// Unpacks the Response. 
        /// </summary>
        /// <param name="buffer">The input buffer.</param>
        /// <param name="offset">The offset to start unpacking at.</param>
        /// <param name="status">Task Status</param>
        /// <param name="responseTime">Time when task ran</param>
        /// <param name="accDetails">The unpacked account details</param>
        /// <returns>
        /// Response length.
        /// </returns>
        public static int UnpackResponse(byte[] buffer, int offset, out ZbRequestStatus status, out DateTime responseTime, out AccountDetails accDetails)
        {
            // Layout: status byte, UTC time, then the account details only when the request
            // succeeded.
            int startOffset = offset;
            accDetails = null;
            status = (ZbRequestStatus)BufferUtils.ReadUInt8(buffer, ref offset);
            responseTime = ZsepUtils.ReadUtcTime(buffer, ref offset);

            // On any failure status the body is not read and accDetails stays null, so callers
            // must check status before using it.
            if (status != ZbRequestStatus.Success)
            {
                return offset - startOffset;
            }

            accDetails = new AccountDetails();
            offset += accDetails.Unpack(buffer, offset);

            return offset - startOffset;
        }
    }

}
