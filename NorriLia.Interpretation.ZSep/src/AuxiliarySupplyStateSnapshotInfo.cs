/*
 * Decodes a record of two single bytes, auxiliary switch ID then state reason code, and returns 2
 * unless the buffer ends first.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class AuxiliarySupplyStateSnapshotInfo
    {
        public ZbAuxiliarySwitchID AuxiliarySwitchID { get; set; }
        public ZbAuxSupplyStateReasonCode AuxiliarySwitchStateReasonCode { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            // Casting a byte to an enum does no range check, so unknown codes stay as raw numbers.
            AuxiliarySwitchID = (ZbAuxiliarySwitchID)buffer[offset++];
            AuxiliarySwitchStateReasonCode = (ZbAuxSupplyStateReasonCode)buffer[offset++];

            return offset - iOffset;
        }
    }
}
