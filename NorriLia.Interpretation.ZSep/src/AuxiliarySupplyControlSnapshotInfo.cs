/*
 * Decodes an auxiliary switch control record from a byte buffer into its properties. Fields are
 * read in a fixed order from the start offset, and the method returns the number of bytes
 * consumed.
 */
using Spark.Extensions;
using System;

namespace NorriLia.Interpretation.ZSep
{
    public class AuxiliarySupplyControlSnapshotInfo
    {
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public ZbAuxiliarySwitchID AuxiliarySwitchID { get; set; }
        public DateTime ActivationTime { get; set; }
        public ZbAuxiliarySwitchIntendedState AuxiliarySwitchIntendedState { get; set; }
        public uint Duration { get; set; }

        /// <summary>
        /// The order of the reads defines the record layout, so swapping two of them shifts every
        /// later field. The returned difference counts the single bytes plus whatever the time and
        /// 24-bit helpers advance the offset by.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            AuxiliarySwitchID = (ZbAuxiliarySwitchID)buffer[offset++];
            ActivationTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            AuxiliarySwitchIntendedState = (ZbAuxiliarySwitchIntendedState)buffer[offset++];
            Duration = BufferUtils.ReadUInt24(buffer, ref offset);

            return offset - iOffset;
        }
    }
}
