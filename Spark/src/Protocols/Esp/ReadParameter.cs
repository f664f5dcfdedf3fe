using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Spark.Protocols.Esp {
	/// <summary>
	/// A parameter received in the Esp.
	/// </summary>
	public class ReadParameter {
        /// <summary>
        /// Id of the received parameter.
        /// </summary>
        public ushort Id { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// SubId of the received parameter.
        /// </summary>
        public byte SubId { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Data of the received parameter.
        /// </summary>
        public List<ArraySegment<byte>> Data { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Status of the parameter.
        /// </summary>
        public byte Status { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Instantiates an instance of a received parameter.
        /// </summary>
        /// <param name="aId">Id of the parameter.</param>
        /// <param name="aSubId">SubId of the parameter.</param>
        /// <param name="aStatus">Status of the parameter.</param>
        /// <param name="aContainsData">A value indicating if the paraemter contains data with it.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReadParameter(ushort aId, byte aSubId, byte aStatus, bool aContainsData) {
            Id = aId;
            SubId = aSubId;
            Status = aStatus;
            // A parameter without data has a null Data list, so callers that read Data must only
            // do so for parameters built with data.
            Data = aContainsData ? new List<ArraySegment<byte>>() : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateIdAndSubId(ushort aId, byte aSubId)
        {
            Id = aId;
            SubId = aSubId;
        }
	}
}
