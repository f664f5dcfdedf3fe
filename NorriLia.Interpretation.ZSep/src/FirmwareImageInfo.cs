/*
 * Decodes a firmware image record: one type byte, then a short string read by ZsepUtils. Returns
 * the total bytes consumed.
 */
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class FirmwareImageInfo
    {
        public ZbFirmwareImageType FirmwareImageType { get; set; }
        public string FirmwareVersion { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            FirmwareImageType = (ZbFirmwareImageType)buffer[offset++];
            // The helper sets how long the string is, so the returned count varies from record to
            // record.
            FirmwareVersion = ZsepUtils.ReadShortString(buffer, ref offset);

            return offset - iOffset;
        }
    }
}
