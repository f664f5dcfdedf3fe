using Spark.Extensions;

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// A class that represents Token Response for token generation.
    /// </summary>
    public class TokenResponse
    {
        /// <summary>
        /// Gets or sets result.
        /// </summary>
        public ResultCode Result { get; set; }


        /// <summary>
        /// Gets or sets token.
        /// </summary>
        public string Token { get; set; }


        /// <summary>
        /// Gets or sets transaction number.
        /// </summary>
        public uint TxnNo { get; set; }


        /// <summary>
        /// Gets or sets group number.
        /// </summary>
        public uint GrpNo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TokenResponse"/> class.
        /// </summary>
        public TokenResponse()
        {
            // A new response reports InvalidUtrnType with an empty token until generation
            // overwrites it, so an unfilled response never reads as success.
            this.Result = ResultCode.InvalidUtrnType;
            this.Token = string.Empty;
            this.TxnNo = 0;
            this.GrpNo = 0;
        }
    }
}
